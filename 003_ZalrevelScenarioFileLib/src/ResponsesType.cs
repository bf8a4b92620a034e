namespace Zalrevel.ScenarioFileLib
{
    using Zalrevel.ScenarioFile;
    using LiquidTechnologies.Runtime.Net40;
    using LiquidTechnologies.Runtime.Net40.XPath;
    using LiquidTechnologies.Runtime.Net40.XmlSchemaDefinitions;
    using LiquidTechnologies.Runtime.Net40.XmlSchemaDefinitions.XmlSchemaTypes;
    using System;

    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.None, "ResponsesType", "http://www.zalrevel.com/Scenario", 
        true, false, Conversions.ConversionType.None, null, false)]
    public class ResponsesType : XmlCommonBase
    {
        protected SingleValueResponsesType m_SingleValueResponses;
        protected HandlerResponseType m_HandlerResponse;
        protected CommentResponsesType m_CommentResponses;
        protected InstructorFeedbackResponsesType m_InstructorFeedbackResponses;
        protected MediaResponsesType m_MediaResponses;
        protected TrendResponseType m_TrendResponse;
        protected VocalSoundResponsesType m_VocalSoundResponses;
        protected SingleValueResponsesType m_UserDefinedVariableResponses;
        protected TimerVariableResponsesType m_TimerVariableResponses;
        protected ScenarioControlResponseType m_ScenarioControlResponse;

        /// <remarks>
        /// The name provided here should always match the name of the class
        /// </remarks>
        public ResponsesType()
        {
            this._elementName = "ResponsesType";
            Init();
        }

        /// <summary>
        /// Use this constructor if you want to override the default name of this element
        /// </summary>
        /// <param name="elementName">The name you want to use when serializing this element</param>
        /// <remarks>
        /// This constructor is useful when using a polymorphic collection of objects where an 
        /// element needs to be named differently to its type
        /// </remarks>
        public ResponsesType(string elementName)
        {
            this._elementName = elementName;
            Init();
        }

        /// <summary>
        /// This method is called by the constructor and should be treated like a private 
        /// constructor.  It will only need to be altered if you add custom constructors
        /// to your objects that perform additional behavior.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            this.m_SingleValueResponses = null;
            this.m_HandlerResponse = null;
            this.m_CommentResponses = null;
            this.m_InstructorFeedbackResponses = null;
            this.m_MediaResponses = null;
            this.m_TrendResponse = null;
            this.m_VocalSoundResponses = null;
            this.m_UserDefinedVariableResponses = null;
            this.m_TimerVariableResponses = null;
            this.m_ScenarioControlResponse = null;
        }

        /// <summary>
        /// Performs a deep copy of this object and all its children
        /// </summary>
        /// <returns>The resulting clone of this object.  Cast to the derived class you cloned</returns>
        /// <remarks>
        /// If you need to modify this method to reset any internal state (e.g. _counter++) you can
        /// do so in the Init() method, which is called by this method.
        /// </remarks>
        public override object Clone()
        {
            ResponsesType clone = new ResponsesType(this._elementName);

            if (this.m_SingleValueResponses == null)
                clone.m_SingleValueResponses = null;
            else
                clone.m_SingleValueResponses = (SingleValueResponsesType)this.m_SingleValueResponses.Clone();

            if (this.m_HandlerResponse == null)
                clone.m_HandlerResponse = null;
            else
                clone.m_HandlerResponse = (HandlerResponseType)this.m_HandlerResponse.Clone();

            if (this.m_CommentResponses == null)
                clone.m_CommentResponses = null;
            else
                clone.m_CommentResponses = (CommentResponsesType)this.m_CommentResponses.Clone();

            if (this.m_InstructorFeedbackResponses == null)
                clone.m_InstructorFeedbackResponses = null;
            else
                clone.m_InstructorFeedbackResponses = (InstructorFeedbackResponsesType)this.m_InstructorFeedbackResponses.Clone();

            if (this.m_MediaResponses == null)
                clone.m_MediaResponses = null;
            else
                clone.m_MediaResponses = (MediaResponsesType)this.m_MediaResponses.Clone();

            if (this.m_TrendResponse == null)
                clone.m_TrendResponse = null;
            else
                clone.m_TrendResponse = (TrendResponseType)this.m_TrendResponse.Clone();

            if (this.m_VocalSoundResponses == null)
                clone.m_VocalSoundResponses = null;
            else
                clone.m_VocalSoundResponses = (VocalSoundResponsesType)this.m_VocalSoundResponses.Clone();

            if (this.m_UserDefinedVariableResponses == null)
                clone.m_UserDefinedVariableResponses = null;
            else
                clone.m_UserDefinedVariableResponses = (SingleValueResponsesType)this.m_UserDefinedVariableResponses.Clone();

            if (this.m_TimerVariableResponses == null)
                clone.m_TimerVariableResponses = null;
            else
                clone.m_TimerVariableResponses = (TimerVariableResponsesType)this.m_TimerVariableResponses.Clone();

            if (this.m_ScenarioControlResponse == null)
                clone.m_ScenarioControlResponse = null;
            else
                clone.m_ScenarioControlResponse = (ScenarioControlResponseType)this.m_ScenarioControlResponse.Clone();

            return clone;
        }

        /// <summary>
        /// Gets the namespace of the schema that this class was generated from
        /// </summary>
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        [ElementInfoSeqClsOpt("SingleValueResponses", "", XmlObjectBase.XmlElementType.None, typeof(SingleValueResponsesType))]
        public SingleValueResponsesType SingleValueResponses
        {
            get
            {
                return this.m_SingleValueResponses;
            }
            set
            {
                if (value == null)
                {
                    this.m_SingleValueResponses = null;
                }
                else
                {
                    SetElementName(value, "SingleValueResponses");
                    this.m_SingleValueResponses = value;
                }
                NotifyPropertyChanged("SingleValueResponses");
            }
        }

        [ElementInfoSeqClsOpt("HandlerResponse", "", XmlObjectBase.XmlElementType.None, typeof(HandlerResponseType))]
        public HandlerResponseType HandlerResponse
        {
            get
            {
                return this.m_HandlerResponse;
            }
            set
            {
                if (value == null)
                {
                    this.m_HandlerResponse = null;
                }
                else
                {
                    SetElementName(value, "HandlerResponse");
                    this.m_HandlerResponse = value;
                }
                NotifyPropertyChanged("HandlerResponse");
            }
        }

        [ElementInfoSeqClsOpt("CommentResponses", "", XmlObjectBase.XmlElementType.None, typeof(CommentResponsesType))]
        public CommentResponsesType CommentResponses
        {
            get
            {
                return this.m_CommentResponses;
            }
            set
            {
                if (value == null)
                {
                    this.m_CommentResponses = null;
                }
                else
                {
                    SetElementName(value, "CommentResponses");
                    this.m_CommentResponses = value;
                }
                NotifyPropertyChanged("CommentResponses");
            }
        }

        [ElementInfoSeqClsOpt("InstructorFeedbackResponses", "", XmlObjectBase.XmlElementType.None, typeof(InstructorFeedbackResponsesType))]
        public InstructorFeedbackResponsesType InstructorFeedbackResponses
        {
            get
            {
                return this.m_InstructorFeedbackResponses;
            }
            set
            {
                if (value == null)
                {
                    this.m_InstructorFeedbackResponses = null;
                }
                else
                {
                    SetElementName(value, "InstructorFeedbackResponses");
                    this.m_InstructorFeedbackResponses = value;
                }
                NotifyPropertyChanged("InstructorFeedbackResponses");
            }
        }

        [ElementInfoSeqClsOpt("MediaResponses", "", XmlObjectBase.XmlElementType.None, typeof(MediaResponsesType))]
        public MediaResponsesType MediaResponses
        {
            get
            {
                return this.m_MediaResponses;
            }
            set
            {
                if (value == null)
                {
                    this.m_MediaResponses = null;
                }
                else
                {
                    SetElementName(value, "MediaResponses");
                    this.m_MediaResponses = value;
                }
                NotifyPropertyChanged("MediaResponses");
            }
        }

        [ElementInfoSeqClsOpt("TrendResponse", "", XmlObjectBase.XmlElementType.None, typeof(TrendResponseType))]
        public TrendResponseType TrendResponse
        {
            get
            {
                return this.m_TrendResponse;
            }
            set
            {
                if (value == null)
                {
                    this.m_TrendResponse = null;
                }
                else
                {
                    SetElementName(value, "TrendResponse");
                    this.m_TrendResponse = value;
                }
                NotifyPropertyChanged("TrendResponse");
            }
        }

        [ElementInfoSeqClsOpt("VocalSoundResponses", "", XmlObjectBase.XmlElementType.None, typeof(VocalSoundResponsesType))]
        public VocalSoundResponsesType VocalSoundResponses
        {
            get
            {
                return this.m_VocalSoundResponses;
            }
            set
            {
                if (value == null)
                {
                    this.m_VocalSoundResponses = null;
                }
                else
                {
                    SetElementName(value, "VocalSoundResponses");
                    this.m_VocalSoundResponses = value;
                }
                NotifyPropertyChanged("VocalSoundResponses");
            }
        }

        [ElementInfoSeqClsOpt("UserDefinedVariableResponses", "", XmlObjectBase.XmlElementType.None, typeof(SingleValueResponsesType))]
        public SingleValueResponsesType UserDefinedVariableResponses
        {
            get
            {
                return this.m_UserDefinedVariableResponses;
            }
            set
            {
                if (value == null)
                {
                    this.m_UserDefinedVariableResponses = null;
                }
                else
                {
                    SetElementName(value, "UserDefinedVariableResponses");
                    this.m_UserDefinedVariableResponses = value;
                }
                NotifyPropertyChanged("UserDefinedVariableResponses");
            }
        }

        [ElementInfoSeqClsOpt("TimerVariableResponses", "", XmlObjectBase.XmlElementType.None, typeof(TimerVariableResponsesType))]
        public TimerVariableResponsesType TimerVariableResponses
        {
            get
            {
                return this.m_TimerVariableResponses;
            }
            set
            {
                if (value == null)
                {
                    this.m_TimerVariableResponses = null;
                }
                else
                {
                    SetElementName(value, "TimerVariableResponses");
                    this.m_TimerVariableResponses = value;
                }
                NotifyPropertyChanged("TimerVariableResponses");
            }
        }

        [ElementInfoSeqClsOpt("ScenarioControlResponse", "", XmlObjectBase.XmlElementType.None, typeof(ScenarioControlResponseType))]
        public ScenarioControlResponseType ScenarioControlResponse
        {
            get
            {
                return this.m_ScenarioControlResponse;
            }
            set
            {
                if (value == null)
                {
                    this.m_ScenarioControlResponse = null;
                }
                else
                {
                    SetElementName(value, "ScenarioControlResponse");
                    this.m_ScenarioControlResponse = value;
                }
                NotifyPropertyChanged("ScenarioControlResponse");
            }
        }

        /// <summary>
        /// Gets the namespace of this element
        /// </summary>
        /// <remarks>You may want to cast the als object to the generated
        /// interface of this element, which looks like [ElementName]Type</remarks>
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Returns the object upcast to its base type
        /// </summary>
        /// <remarks>This method is used to get the object upcast
        /// to its base type.  This is necessary for the default memory manager to work.
        /// You may also want to cast the als object to the generated
        /// interface of this element, which looks like [ElementName]Type, to 
        /// preserve complex and simple content type handling
        /// </remarks>
        /// <returns> This object
        /// </returns>
        public override XmlObjectBase GetBase()
        {
            return this as XmlObjectBase;
        }
    }
}

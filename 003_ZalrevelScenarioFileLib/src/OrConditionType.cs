using System;
using System.Linq;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Compound, "OrConditionType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.Unknown, null, false)]
	public class OrConditionType : XmlCommonBase, IConditionType, XmlObjectInterface, ICloneable
	{
		public OrConditionType()
		{
			_elementName = "OrConditionType";
			Init();
		}

		/// <summary>
		/// When using a namespace manager, initialise the object in this CTOR, the element name is not required the type is.
		/// /// </summary>
		/// <param name="elementName"></param>
		public OrConditionType(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Initialise every element of the object describing the underling XML
		/// </summary>
		protected override void Init()
		{
			 //Ensure the ObjectClassFactory is available
			
	Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_Transition = Enumerations.TransitionEnum.NONE;
			m_IsValidTransition = true;

			m_NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidNextExecutionElementStorageId = true;

			m_Description = null;

			m_Response = null;

			// auto populate the members of nested classes which have a default ctor
			m_LeftTerm = new AnyConditionType("LeftTerm");

			m_RightTerm = new AnyConditionType("RightTerm");




		}

		/// <summary>
		/// Deep copy of the object
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			OrConditionType Obj = new OrConditionType(_elementName);

			Obj.m_Transition = m_Transition;
			Obj.m_IsValidTransition = m_IsValidTransition;
			Obj.m_NextExecutionElementStorageId = m_NextExecutionElementStorageId;
			Obj.m_IsValidNextExecutionElementStorageId = m_IsValidNextExecutionElementStorageId;
			Obj.m_Description = null;
			if (m_Description != null)
				Obj.m_Description = (TranslatableStringType)m_Description.Clone();
			Obj.m_Response = null;
			if (m_Response != null)
				Obj.m_Response = (ResponseGroupType)m_Response.Clone();
			Obj.m_LeftTerm = null;
			if (m_LeftTerm != null)
				Obj.m_LeftTerm = (AnyConditionType)m_LeftTerm.Clone();
			Obj.m_RightTerm = null;
			if (m_RightTerm != null)
				Obj.m_RightTerm = (AnyConditionType)m_RightTerm.Clone();

			return Obj;

		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		/// <summary>
		/// Define the property 'Transition'
		/// </summary>
		[AttributeInfoEnum("Transition", @"", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")]
		public Enumerations.TransitionEnum Transition
		{
			get
			{
				if (!m_IsValidTransition)
					throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
				return m_Transition;
			}
			set
			{
				m_Transition = value;
				m_IsValidTransition = true;

				NotifyPropertyChanged("Transition");
			}
		}

		public bool IsValidTransition
		{
			get
			{
				return m_IsValidTransition;
			}
			set
			{
				if (m_IsValidTransition != value)
				{
					//null out the value
					Transition   = Enumerations.TransitionEnum.NONE; 
	
					m_IsValidTransition = value;

				}
			}
		}

		protected bool m_IsValidTransition;
		protected Enumerations.TransitionEnum m_Transition;

		/// <summary>
		/// Define the property 'NextExecutionElementStorageId'
		/// </summary>
		[AttributeInfoPrimitive("NextExecutionElementStorageId", @"", "IsValidNextExecutionElementStorageId", Conversions.ConversionType.UI4, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", @"", "-1", "-1", @"", @"", @"", @"", "-1")]
		public UInt32 NextExecutionElementStorageId
		{
			get
			{
				if (!m_IsValidNextExecutionElementStorageId)
					throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
				return m_NextExecutionElementStorageId;
			}
			set
			{
				CheckAttributeRestriction(1, value);
				m_IsValidNextExecutionElementStorageId = true;
				m_NextExecutionElementStorageId = value;

				NotifyPropertyChanged("NextExecutionElementStorageId");
			}
		}

		public bool IsValidNextExecutionElementStorageId
		{
			get
			{
				return m_IsValidNextExecutionElementStorageId;
			}
			set
			{
				if (value == false)
					throw new LtInvalidStateException("The Property NextExecutionElementStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}

		protected bool m_IsValidNextExecutionElementStorageId;
		protected UInt32 m_NextExecutionElementStorageId;

		/// <summary>
		/// Definition of Property 'Description'
		/// </summary>
		[ElementInfoSeqClsOpt("Description", @"", XmlObjectBase.XmlElementType.Compound, typeof(TranslatableStringType))]
		public TranslatableStringType Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				if (value == null)
				{
					m_Description = null;
				}
				else
				{
					SetElementName(value, "Description"); // Indicates an override has taken place
					m_Description = value;
				}
				NotifyPropertyChanged("Description");

			}
		}

		protected TranslatableStringType m_Description = null;

		/// <summary>
		/// Definition of Property 'Response'
		/// </summary>
		[ElementInfoSeqClsOpt("Response", @"", XmlObjectBase.XmlElementType.Compound, typeof(ResponseGroupType))]
		public ResponseGroupType Response
		{
			get
			{
				return m_Response;
			}
			set
			{
				if (value == null)
				{
					m_Response = null;
				}
				else
				{
					SetElementName(value, "Response"); // Indicates an override has taken place
					m_Response = value;
				}
				NotifyPropertyChanged("Response");

			}
		}

		protected ResponseGroupType m_Response = null;

		/// <summary>
		/// Definition of Property 'LeftTerm'
		/// </summary>
		[ElementInfoSeqClsMnd("LeftTerm", @"", XmlObjectBase.XmlElementType.Compound, typeof(AnyConditionType), false)]
		public AnyConditionType LeftTerm
		{
			get
			{
				return m_LeftTerm;
			}
			set
			{
				Throw_IfPropertyIsNull(value, "LeftTerm");
				if (value != null)
					SetElementName(value, "LeftTerm"); // Indicates an override has taken place
				m_LeftTerm = value;
				NotifyPropertyChanged("LeftTerm");

			}
		}

		protected AnyConditionType m_LeftTerm;

		/// <summary>
		/// Definition of Property 'RightTerm'
		/// </summary>
		[ElementInfoSeqClsMnd("RightTerm", @"", XmlObjectBase.XmlElementType.Compound, typeof(AnyConditionType), false)]
		public AnyConditionType RightTerm
		{
			get
			{
				return m_RightTerm;
			}
			set
			{
				Throw_IfPropertyIsNull(value, "RightTerm");
				if (value != null)
					SetElementName(value, "RightTerm"); // Indicates an override has taken place
				m_RightTerm = value;
				NotifyPropertyChanged("RightTerm");

			}
		}

		protected AnyConditionType m_RightTerm;

		/// <summary>
		/// Get this objects local namespace, may be empty string
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

		/// <summary>
		/// Return this object the XmlObjectBase interface
		/// </summary>
		/// <returns></returns>
		public override XmlObjectBase GetBase()
		{
			return this;
		}

	}
}

using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Collections.Generic;

using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFile
{
    /// <summary>
    /// Used to create .NET class instances from XML documents
    /// </summary>
    public static class ClassFactory
    {
        private static Dictionary<string, Dictionary<string, Type>> _nsMap = null;

        static ClassFactory()
        {
            _nsMap = new Dictionary<string, Dictionary<string, Type>>();
            Dictionary<string, Type> m = null;
            m = new Dictionary<string, Type>();			
			m.Add("AllowedValuesType", typeof(Zalrevel.ScenarioFileLib.AllowedValuesType));
            m.Add("AndConditionType", typeof(Zalrevel.ScenarioFileLib.AndConditionType));
            m.Add("AnyConditionType", typeof(Zalrevel.ScenarioFileLib.AnyConditionType));
            m.Add("AnyViewItemType", typeof(Zalrevel.ScenarioFileLib.AnyViewItemType));
            m.Add("BoolEventType", typeof(Zalrevel.ScenarioFileLib.BoolEventType));
            m.Add("CategoriesType", typeof(Zalrevel.ScenarioFileLib.CategoriesType));
            m.Add("CategoryType", typeof(Zalrevel.ScenarioFileLib.CategoryType));
            m.Add("CommentResponsesType", typeof(Zalrevel.ScenarioFileLib.CommentResponsesType));
            m.Add("CommentResponseType", typeof(Zalrevel.ScenarioFileLib.CommentResponseType));
            m.Add("CompositeEventConditionType", typeof(Zalrevel.ScenarioFileLib.CompositeEventConditionType));
            m.Add("CompositeSubEventsType", typeof(Zalrevel.ScenarioFileLib.CompositeSubEventsType));
            m.Add("CompositeViewItemType", typeof(Zalrevel.ScenarioFileLib.CompositeViewItemType));
            m.Add("ConditionsType", typeof(Zalrevel.ScenarioFileLib.ConditionsType));
            m.Add("ConditionType", typeof(Zalrevel.ScenarioFileLib.ConditionType));
            m.Add("CtgParam", typeof(Zalrevel.ScenarioFileLib.CtgParam));
            m.Add("CtgPatterns", typeof(Zalrevel.ScenarioFileLib.CtgPatterns));
            m.Add("CtgPatternType", typeof(Zalrevel.ScenarioFileLib.CtgPatternType));
            m.Add("CtgPhase", typeof(Zalrevel.ScenarioFileLib.CtgPhase));
            m.Add("DoubleEventType", typeof(Zalrevel.ScenarioFileLib.DoubleEventType));
            m.Add("DrugAdminType", typeof(Zalrevel.ScenarioFileLib.DrugAdminType));
            m.Add("DrugAmountConditionType", typeof(Zalrevel.ScenarioFileLib.DrugAmountConditionType));
            m.Add("DrugAmountType", typeof(Zalrevel.ScenarioFileLib.DrugAmountType));
            m.Add("DrugConcentrationType", typeof(Zalrevel.ScenarioFileLib.DrugConcentrationType));
            m.Add("DrugConditionType", typeof(Zalrevel.ScenarioFileLib.DrugConditionType));
            m.Add("DrugDoseOrRateType", typeof(Zalrevel.ScenarioFileLib.DrugDoseOrRateType));
            m.Add("DrugEventType", typeof(Zalrevel.ScenarioFileLib.DrugEventType));
            m.Add("DrugInfusionConditionType", typeof(Zalrevel.ScenarioFileLib.DrugInfusionConditionType));
            m.Add("ElementLayoutExtensionType", typeof(Zalrevel.ScenarioFileLib.ElementLayoutExtensionType));
            m.Add("ElementLayoutsType", typeof(Zalrevel.ScenarioFileLib.ElementLayoutsType));
            m.Add("ElementLayoutType", typeof(Zalrevel.ScenarioFileLib.ElementLayoutType));
            m.Add("EnumEventType", typeof(Zalrevel.ScenarioFileLib.EnumEventType));
            m.Add("EnumValueType", typeof(Zalrevel.ScenarioFileLib.EnumValueType));
            m.Add("EquipmentCheckListType", typeof(Zalrevel.ScenarioFileLib.EquipmentCheckListType));
            m.Add("EventAliasType", typeof(Zalrevel.ScenarioFileLib.EventAliasType));
            m.Add("EventCountConditionType", typeof(Zalrevel.ScenarioFileLib.EventCountConditionType));
            m.Add("EventLibraryStandard", typeof(Zalrevel.ScenarioFileLib.EventLibraryStandard));
            m.Add("EventType", typeof(Zalrevel.ScenarioFileLib.EventType));
            m.Add("EventViewsType", typeof(Zalrevel.ScenarioFileLib.EventViewsType));
            m.Add("EventViewType", typeof(Zalrevel.ScenarioFileLib.EventViewType));
            m.Add("ExecutionElementsType", typeof(Zalrevel.ScenarioFileLib.ExecutionElementsType));
            m.Add("ExecutionElementType", typeof(Zalrevel.ScenarioFileLib.ExecutionElementType));
            m.Add("ExpressionConditionType", typeof(Zalrevel.ScenarioFileLib.ExpressionConditionType));
            m.Add("HandlerExecutionElementsType", typeof(Zalrevel.ScenarioFileLib.HandlerExecutionElementsType));
            m.Add("HandlerResponseType", typeof(Zalrevel.ScenarioFileLib.HandlerResponseType));
            m.Add("HandlersType", typeof(Zalrevel.ScenarioFileLib.HandlersType));
            m.Add("HandlerType", typeof(Zalrevel.ScenarioFileLib.HandlerType));
            m.Add("InitialEventValuesType", typeof(Zalrevel.ScenarioFileLib.InitialEventValuesType));
            m.Add("InitialEventValueType", typeof(Zalrevel.ScenarioFileLib.InitialEventValueType));
            m.Add("InstantTrendType", typeof(Zalrevel.ScenarioFileLib.InstantTrendType));
            m.Add("InstructorFeedbackResponsesType", typeof(Zalrevel.ScenarioFileLib.InstructorFeedbackResponsesType));
            m.Add("InstructorFeedbackResponseType", typeof(Zalrevel.ScenarioFileLib.InstructorFeedbackResponseType));
            m.Add("InstructorPropertiesType", typeof(Zalrevel.ScenarioFileLib.InstructorPropertiesType));
            m.Add("IntEventType", typeof(Zalrevel.ScenarioFileLib.IntEventType));
            m.Add("KeywordsType", typeof(Zalrevel.ScenarioFileLib.KeywordsType));
            m.Add("ZalrevelEquipmentType", typeof(Zalrevel.ScenarioFileLib.ZalrevelEquipmentType));
            m.Add("LearningObjectivesType", typeof(Zalrevel.ScenarioFileLib.LearningObjectivesType));
            m.Add("MediaResponsesType", typeof(Zalrevel.ScenarioFileLib.MediaResponsesType));
            m.Add("MediaResponseType", typeof(Zalrevel.ScenarioFileLib.MediaResponseType));
            m.Add("MedicalEventLibrary", typeof(Zalrevel.ScenarioFileLib.MedicalEventLibrary));
            m.Add("NameListType", typeof(Zalrevel.ScenarioFileLib.NameListType));
            m.Add("OrConditionType", typeof(Zalrevel.ScenarioFileLib.OrConditionType));
            m.Add("PresetType", typeof(Zalrevel.ScenarioFileLib.PresetType));
            m.Add("ResponseGroupType", typeof(Zalrevel.ScenarioFileLib.ResponseGroupType));
            m.Add("ResponsesType", typeof(Zalrevel.ScenarioFileLib.ResponsesType));
            m.Add("ResponseType", typeof(Zalrevel.ScenarioFileLib.ResponseType));
            m.Add("RFIDMappings", typeof(Zalrevel.ScenarioFileLib.RFIDMappings));
            m.Add("RFIDMappingType", typeof(Zalrevel.ScenarioFileLib.RFIDMappingType));
            m.Add("RolesType", typeof(Zalrevel.ScenarioFileLib.RolesType));
            m.Add("ScenarioControlResponseType", typeof(Zalrevel.ScenarioFileLib.ScenarioControlResponseType));
            m.Add("ScenarioFile", typeof(Zalrevel.ScenarioFileLib.ScenarioFile));
            m.Add("ScenarioInfo", typeof(Zalrevel.ScenarioFileLib.ScenarioInfo));
            m.Add("ScenarioPatient", typeof(Zalrevel.ScenarioFileLib.ScenarioPatient));
            m.Add("SimpleConditionType", typeof(Zalrevel.ScenarioFileLib.SimpleConditionType));
            m.Add("SingleValueConditionType", typeof(Zalrevel.ScenarioFileLib.SingleValueConditionType));
            m.Add("SingleValueResponsesType", typeof(Zalrevel.ScenarioFileLib.SingleValueResponsesType));
            m.Add("SingleValueResponseType", typeof(Zalrevel.ScenarioFileLib.SingleValueResponseType));
            m.Add("SizeLocationType", typeof(Zalrevel.ScenarioFileLib.SizeLocationType));
            m.Add("soundPresets", typeof(Zalrevel.ScenarioFileLib.SoundPresets));
            m.Add("StringEventType", typeof(Zalrevel.ScenarioFileLib.StringEventType));
            m.Add("TimeoutConditionType", typeof(Zalrevel.ScenarioFileLib.TimeoutConditionType));
            m.Add("TimerVariableResponsesType", typeof(Zalrevel.ScenarioFileLib.TimerVariableResponsesType));
            m.Add("TimerVariableResponseType", typeof(Zalrevel.ScenarioFileLib.TimerVariableResponseType));
            m.Add("TranslatableStringType", typeof(Zalrevel.ScenarioFileLib.TranslatableStringType));
            m.Add("TrendResponseType", typeof(Zalrevel.ScenarioFileLib.TrendResponseType));
            m.Add("TrendType", typeof(Zalrevel.ScenarioFileLib.TrendType));
            m.Add("UnsetEventType", typeof(Zalrevel.ScenarioFileLib.UnsetEventType));
            m.Add("ValidAntennasType", typeof(Zalrevel.ScenarioFileLib.ValidAntennasType));
            m.Add("ValueEventType", typeof(Zalrevel.ScenarioFileLib.ValueEventType));
            m.Add("ValueSetConditionType", typeof(Zalrevel.ScenarioFileLib.ValueSetConditionType));
            m.Add("VariableDefinitionsType", typeof(Zalrevel.ScenarioFileLib.VariableDefinitionsType));
            m.Add("VariableDefinitionType", typeof(Zalrevel.ScenarioFileLib.VariableDefinitionType));
            m.Add("ViewItemsType", typeof(Zalrevel.ScenarioFileLib.ViewItemsType));
            m.Add("ViewItemType", typeof(Zalrevel.ScenarioFileLib.ViewItemType));
            m.Add("VocalSoundResponsesType", typeof(Zalrevel.ScenarioFileLib.VocalSoundResponsesType));
            m.Add("VocalSoundResponseType", typeof(Zalrevel.ScenarioFileLib.VocalSoundResponseType));            
			_nsMap.Add("http://www.zalrevel.com/Scenario", m);
			
        }
		/// <summary>
        /// Creates a .NET class instance from an XML document given as a string
        /// </summary>
        /// <param name="xmlIn">XML document as a string</param>
        /// <returns>.NET class instance that represents the XML document</returns>
        public static XmlObjectBase FromXml(string xmlIn)
        {
            return ClassFactory.FromXml(xmlIn, XmlSerializationContext.Default);
        }
        /// <summary>
        /// Creates a .NET class instance from an XML document given as a string
        /// </summary>
        /// <param name="xmlIn">XML document as a string</param>
        /// <param name="context">An XmlSerializationContext instance defining the serialization context to use when deserializing the document</param>
        /// <returns>.NET class instance that represents the XML document</returns>
        public static XmlObjectBase FromXml(string xmlIn, XmlSerializationContext context)
        {
            XmlDocument xmlDoc = XmlObjectBase.LoadXmlDocument(xmlIn, context);
            return ClassFactory.FromXmlElement(xmlDoc.DocumentElement, context);
        }
        /// <summary>
        /// Creates a .NET class instance from an XML document given as a filename
        /// </summary>
        /// <param name="FileName">Filename of an XML document</param>
        /// <returns>.NET class instance that represents the XML document</returns>
        public static XmlObjectBase FromXmlFile(string FileName)
        {
            return ClassFactory.FromXmlFile(FileName, XmlSerializationContext.Default);
        }
        /// <summary>
        /// Creates a .NET class instance from an XML document given as a filename
        /// </summary>
        /// <param name="FileName">Filename of an XML document</param>
        /// <param name="context">An XmlSerializationContext instance defining the serialization context to use when deserializing the document</param>
        /// <returns>.NET class instance that represents the XML document</returns>
        public static XmlObjectBase FromXmlFile(string FileName, XmlSerializationContext context)
        {
            using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return ClassFactory.FromXmlStream(fs, context);
            }
        }
        /// <summary>
        /// Creates a .NET class instance from an XML document given as a stream
        /// </summary>
        /// <param name="stream">Stream containing an XML document</param>
        /// <returns>.NET class instance that represents the XML document</returns>
        public static XmlObjectBase FromXmlStream(Stream stream)
        {
            return ClassFactory.FromXmlStream(stream, XmlSerializationContext.Default);
        }
        /// <summary>
        /// Creates a .NET class instance from an XML document given as a stream
        /// </summary>
        /// <param name="stream">Stream containing an XML document</param>
        /// <param name="context">An XmlSerializationContext instance defining the serialization context to use when deserializing the document</param>
        /// <returns>.NET class instance that represents the XML document</returns>
        public static XmlObjectBase FromXmlStream(Stream stream, XmlSerializationContext context)
        {
            XmlDocument xmlDoc = XmlObjectBase.LoadXmlDocument(stream, context);
            return ClassFactory.FromXmlElement(xmlDoc.DocumentElement, context);
        }
        /// <summary>
        /// Creates a .NET class instance that represents a given XML element
        /// </summary>
        /// <param name="xmlParent">XmlElement instance to represent</param>
        /// <returns>.NET class instance that represents the XML element</returns>
        public static XmlObjectBase FromXmlElement(XmlElement xmlParent)
        {
            return ClassFactory.FromXmlElement(xmlParent, XmlSerializationContext.Default);
        }
        /// <summary>
        /// Creates a .NET class instance that represents a given XML element with a given serialization context
        /// </summary>
        /// <param name="xmlParent">XmlElement instance to represent</param>
        /// <param name="context">An XmlSerializationContext instance defining the serialization context to use when deserializing the element</param>
        /// <returns>.NET class instance that represents the XML element</returns>
        public static XmlObjectBase FromXmlElement(XmlElement xmlParent, XmlSerializationContext context)
        {
            XmlObjectBase obj = null;
			string name, uri;
			if(ClassFactoryHelper.GetElementType(xmlParent) == "")
			{
				name = xmlParent.LocalName;
				uri = xmlParent.NamespaceURI;				
			}
			else
			{
				name = ClassFactoryHelper.GetElementType(xmlParent);
				uri = ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent);				
			}
			obj = ClassFactoryHelper.CreateObject(_nsMap, name, uri, context);			
			if(obj == null) throw new LtException(String.Format("Failed load the element {0}:{1}. No appropriate class exists to load the data into. Ensure that the XML document complies with the schema.", name, uri));			
            obj.FromXmlElement(xmlParent, context);
            return obj;
        }		
    }	
}

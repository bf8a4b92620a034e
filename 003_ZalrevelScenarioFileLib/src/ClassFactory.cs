using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Collections.Generic;

using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
    /// <summary>
    /// Used to create .NET class instances from XML documents
    /// </summary>
    public static class ClassFactory
    {
        private static Dictionary<string, Dictionary<string, Type>> _IConditionTypeMap = null;
		private static Dictionary<string, Dictionary<string, Type>> _IDrugConditionTypeMap = null;
		private static Dictionary<string, Dictionary<string, Type>> _IEventTypeMap = null;
		private static Dictionary<string, Dictionary<string, Type>> _IExecutionElementsTypeMap = null;
		private static Dictionary<string, Dictionary<string, Type>> _IResponseTypeMap = null;
		private static Dictionary<string, Dictionary<string, Type>> _ISimpleConditionTypeMap = null;
		private static Dictionary<string, Dictionary<string, Type>> _IValueEventTypeMap = null;
		private static Dictionary<string, Dictionary<string, Type>> _IViewItemTypeMap = null;
		

        static ClassFactory()
        {
            Dictionary<string, Type> m = null;
			_IConditionTypeMap = new Dictionary<string, Dictionary<string, Type>>();
			m = new Dictionary<string, Type>();
            m.Add("ConditionType", typeof(Zalrevel.ScenarioFileLib.ConditionType));
            m.Add("SimpleConditionType", typeof(Zalrevel.ScenarioFileLib.SimpleConditionType));
            m.Add("OrConditionType", typeof(Zalrevel.ScenarioFileLib.OrConditionType));
            m.Add("TimeoutConditionType", typeof(Zalrevel.ScenarioFileLib.TimeoutConditionType));
            m.Add("AndConditionType", typeof(Zalrevel.ScenarioFileLib.AndConditionType));
            _IConditionTypeMap.Add("http://www.zalrevel.com/Scenario", m);
			_IDrugConditionTypeMap = new Dictionary<string, Dictionary<string, Type>>();
			m = new Dictionary<string, Type>();
            m.Add("DrugConditionType", typeof(Zalrevel.ScenarioFileLib.DrugConditionType));
            m.Add("DrugInfusionConditionType", typeof(Zalrevel.ScenarioFileLib.DrugInfusionConditionType));
            m.Add("DrugAmountConditionType", typeof(Zalrevel.ScenarioFileLib.DrugAmountConditionType));
            _IDrugConditionTypeMap.Add("http://www.zalrevel.com/Scenario", m);
			_IEventTypeMap = new Dictionary<string, Dictionary<string, Type>>();
			m = new Dictionary<string, Type>();
            m.Add("EventType", typeof(Zalrevel.ScenarioFileLib.EventType));
            m.Add("ValueEventType", typeof(Zalrevel.ScenarioFileLib.ValueEventType));
            m.Add("UnsetEventType", typeof(Zalrevel.ScenarioFileLib.UnsetEventType));
            m.Add("DrugEventType", typeof(Zalrevel.ScenarioFileLib.DrugEventType));
            _IEventTypeMap.Add("http://www.zalrevel.com/Scenario", m);
			_IExecutionElementsTypeMap = new Dictionary<string, Dictionary<string, Type>>();
			m = new Dictionary<string, Type>();
            m.Add("ExecutionElementsType", typeof(Zalrevel.ScenarioFileLib.ExecutionElementsType));
            m.Add("HandlerExecutionElementsType", typeof(Zalrevel.ScenarioFileLib.HandlerExecutionElementsType));
            _IExecutionElementsTypeMap.Add("http://www.zalrevel.com/Scenario", m);
			_IResponseTypeMap = new Dictionary<string, Dictionary<string, Type>>();
			m = new Dictionary<string, Type>();
            m.Add("ResponseType", typeof(Zalrevel.ScenarioFileLib.ResponseType));
            m.Add("HandlerType", typeof(Zalrevel.ScenarioFileLib.HandlerType));
            m.Add("SingleValueResponseType", typeof(Zalrevel.ScenarioFileLib.SingleValueResponseType));
            m.Add("TimerVariableResponseType", typeof(Zalrevel.ScenarioFileLib.TimerVariableResponseType));
            m.Add("CommentResponseType", typeof(Zalrevel.ScenarioFileLib.CommentResponseType));
            m.Add("ScenarioControlResponseType", typeof(Zalrevel.ScenarioFileLib.ScenarioControlResponseType));
            m.Add("VocalSoundResponseType", typeof(Zalrevel.ScenarioFileLib.VocalSoundResponseType));
            m.Add("MediaResponseType", typeof(Zalrevel.ScenarioFileLib.MediaResponseType));
            m.Add("TrendType", typeof(Zalrevel.ScenarioFileLib.TrendType));
            m.Add("InstructorFeedbackResponseType", typeof(Zalrevel.ScenarioFileLib.InstructorFeedbackResponseType));
            _IResponseTypeMap.Add("http://www.zalrevel.com/Scenario", m);
			_ISimpleConditionTypeMap = new Dictionary<string, Dictionary<string, Type>>();
			m = new Dictionary<string, Type>();
            m.Add("SimpleConditionType", typeof(Zalrevel.ScenarioFileLib.SimpleConditionType));
            m.Add("ExpressionConditionType", typeof(Zalrevel.ScenarioFileLib.ExpressionConditionType));
            m.Add("DrugConditionType", typeof(Zalrevel.ScenarioFileLib.DrugConditionType));
            m.Add("SingleValueConditionType", typeof(Zalrevel.ScenarioFileLib.SingleValueConditionType));
            m.Add("ValueSetConditionType", typeof(Zalrevel.ScenarioFileLib.ValueSetConditionType));
            m.Add("CompositeEventConditionType", typeof(Zalrevel.ScenarioFileLib.CompositeEventConditionType));
            m.Add("EventCountConditionType", typeof(Zalrevel.ScenarioFileLib.EventCountConditionType));
            _ISimpleConditionTypeMap.Add("http://www.zalrevel.com/Scenario", m);
			_IValueEventTypeMap = new Dictionary<string, Dictionary<string, Type>>();
			m = new Dictionary<string, Type>();
            m.Add("ValueEventType", typeof(Zalrevel.ScenarioFileLib.ValueEventType));
            m.Add("BoolEventType", typeof(Zalrevel.ScenarioFileLib.BoolEventType));
            m.Add("EnumEventType", typeof(Zalrevel.ScenarioFileLib.EnumEventType));
            m.Add("DoubleEventType", typeof(Zalrevel.ScenarioFileLib.DoubleEventType));
            m.Add("StringEventType", typeof(Zalrevel.ScenarioFileLib.StringEventType));
            m.Add("IntEventType", typeof(Zalrevel.ScenarioFileLib.IntEventType));
            _IValueEventTypeMap.Add("http://www.zalrevel.com/Scenario", m);
			_IViewItemTypeMap = new Dictionary<string, Dictionary<string, Type>>();
			m = new Dictionary<string, Type>();
            m.Add("ViewItemType", typeof(Zalrevel.ScenarioFileLib.ViewItemType));
            m.Add("CompositeViewItemType", typeof(Zalrevel.ScenarioFileLib.CompositeViewItemType));
            m.Add("EventType", typeof(Zalrevel.ScenarioFileLib.EventType));
            _IViewItemTypeMap.Add("http://www.zalrevel.com/Scenario", m);
			
        }
		
        /// <summary>
        /// Factory function used to create instances of .NET classes that implement the IConditionType based on a document XML element
        /// </summary>
        /// <param name="xmlParent">Document element</param>
        /// <param name="context">An instance of XmlSerializationContext that defines how the new .NET object will read and write XML data</param>
        /// <returns>An instance of a .NET class that implements IConditionType</returns>
        public static IConditionType IConditionTypeCreateObject(XmlElement xmlParent, XmlSerializationContext context)
        {
            IConditionType retVal = null;
			string schemaTypeName = ClassFactoryHelper.GetElementType(xmlParent);
			if(schemaTypeName == "") return new ConditionType();			
            if(retVal == null) retVal = ISimpleConditionTypeCreateObject(xmlParent, context);
			if(retVal == null) retVal = ClassFactoryHelper.CreateObject(_IConditionTypeMap, schemaTypeName, ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent), context) as IConditionType;
            return retVal;
        }
		/// <summary>
        /// Factory function used to create instances of .NET classes that implement the IDrugConditionType based on a document XML element
        /// </summary>
        /// <param name="xmlParent">Document element</param>
        /// <param name="context">An instance of XmlSerializationContext that defines how the new .NET object will read and write XML data</param>
        /// <returns>An instance of a .NET class that implements IDrugConditionType</returns>
        public static IDrugConditionType IDrugConditionTypeCreateObject(XmlElement xmlParent, XmlSerializationContext context)
        {
            IDrugConditionType retVal = null;
			string schemaTypeName = ClassFactoryHelper.GetElementType(xmlParent);
			if(schemaTypeName == "") return new DrugConditionType();			
			if(retVal == null) retVal = ClassFactoryHelper.CreateObject(_IDrugConditionTypeMap, schemaTypeName, ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent), context) as IDrugConditionType;
            return retVal;
        }
		/// <summary>
        /// Factory function used to create instances of .NET classes that implement the IEventType based on a document XML element
        /// </summary>
        /// <param name="xmlParent">Document element</param>
        /// <param name="context">An instance of XmlSerializationContext that defines how the new .NET object will read and write XML data</param>
        /// <returns>An instance of a .NET class that implements IEventType</returns>
        public static IEventType IEventTypeCreateObject(XmlElement xmlParent, XmlSerializationContext context)
        {
            IEventType retVal = null;
			string schemaTypeName = ClassFactoryHelper.GetElementType(xmlParent);
			if(schemaTypeName == "") return new EventType();			
            if(retVal == null) retVal = IValueEventTypeCreateObject(xmlParent, context);
			if(retVal == null) retVal = ClassFactoryHelper.CreateObject(_IEventTypeMap, schemaTypeName, ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent), context) as IEventType;
            return retVal;
        }
		/// <summary>
        /// Factory function used to create instances of .NET classes that implement the IExecutionElementsType based on a document XML element
        /// </summary>
        /// <param name="xmlParent">Document element</param>
        /// <param name="context">An instance of XmlSerializationContext that defines how the new .NET object will read and write XML data</param>
        /// <returns>An instance of a .NET class that implements IExecutionElementsType</returns>
        public static IExecutionElementsType IExecutionElementsTypeCreateObject(XmlElement xmlParent, XmlSerializationContext context)
        {
            IExecutionElementsType retVal = null;
			string schemaTypeName = ClassFactoryHelper.GetElementType(xmlParent);
			if(schemaTypeName == "") return new ExecutionElementsType();			
			if(retVal == null) retVal = ClassFactoryHelper.CreateObject(_IExecutionElementsTypeMap, schemaTypeName, ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent), context) as IExecutionElementsType;
            return retVal;
        }
		/// <summary>
        /// Factory function used to create instances of .NET classes that implement the IResponseType based on a document XML element
        /// </summary>
        /// <param name="xmlParent">Document element</param>
        /// <param name="context">An instance of XmlSerializationContext that defines how the new .NET object will read and write XML data</param>
        /// <returns>An instance of a .NET class that implements IResponseType</returns>
        public static IResponseType IResponseTypeCreateObject(XmlElement xmlParent, XmlSerializationContext context)
        {
            IResponseType retVal = null;
			string schemaTypeName = ClassFactoryHelper.GetElementType(xmlParent);
			if(schemaTypeName == "") return new ResponseType();			
			if(retVal == null) retVal = ClassFactoryHelper.CreateObject(_IResponseTypeMap, schemaTypeName, ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent), context) as IResponseType;
            return retVal;
        }
		/// <summary>
        /// Factory function used to create instances of .NET classes that implement the ISimpleConditionType based on a document XML element
        /// </summary>
        /// <param name="xmlParent">Document element</param>
        /// <param name="context">An instance of XmlSerializationContext that defines how the new .NET object will read and write XML data</param>
        /// <returns>An instance of a .NET class that implements ISimpleConditionType</returns>
        public static ISimpleConditionType ISimpleConditionTypeCreateObject(XmlElement xmlParent, XmlSerializationContext context)
        {
            ISimpleConditionType retVal = null;
			string schemaTypeName = ClassFactoryHelper.GetElementType(xmlParent);
			if(schemaTypeName == "") return new SimpleConditionType();			
            if(retVal == null) retVal = IDrugConditionTypeCreateObject(xmlParent, context);
			if(retVal == null) retVal = ClassFactoryHelper.CreateObject(_ISimpleConditionTypeMap, schemaTypeName, ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent), context) as ISimpleConditionType;
            return retVal;
        }
		/// <summary>
        /// Factory function used to create instances of .NET classes that implement the IValueEventType based on a document XML element
        /// </summary>
        /// <param name="xmlParent">Document element</param>
        /// <param name="context">An instance of XmlSerializationContext that defines how the new .NET object will read and write XML data</param>
        /// <returns>An instance of a .NET class that implements IValueEventType</returns>
        public static IValueEventType IValueEventTypeCreateObject(XmlElement xmlParent, XmlSerializationContext context)
        {
            IValueEventType retVal = null;
			string schemaTypeName = ClassFactoryHelper.GetElementType(xmlParent);
			if(schemaTypeName == "") return new ValueEventType();			
			if(retVal == null) retVal = ClassFactoryHelper.CreateObject(_IValueEventTypeMap, schemaTypeName, ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent), context) as IValueEventType;
            return retVal;
        }
		/// <summary>
        /// Factory function used to create instances of .NET classes that implement the IViewItemType based on a document XML element
        /// </summary>
        /// <param name="xmlParent">Document element</param>
        /// <param name="context">An instance of XmlSerializationContext that defines how the new .NET object will read and write XML data</param>
        /// <returns>An instance of a .NET class that implements IViewItemType</returns>
        public static IViewItemType IViewItemTypeCreateObject(XmlElement xmlParent, XmlSerializationContext context)
        {
            IViewItemType retVal = null;
			string schemaTypeName = ClassFactoryHelper.GetElementType(xmlParent);
			if(schemaTypeName == "") return new ViewItemType();			
            if(retVal == null) retVal = IEventTypeCreateObject(xmlParent, context);
			if(retVal == null) retVal = ClassFactoryHelper.CreateObject(_IViewItemTypeMap, schemaTypeName, ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent), context) as IViewItemType;
            return retVal;
        }
		
    }    
    
}

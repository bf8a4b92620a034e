/*
 * Wraps one collection of ExecutionElementType items and implements IExecutionElementsType, which
 * is how EventViewType.Frames can hold it. Init creates the collection once and exposes it only
 * through a getter, so callers change its contents rather than replace it. Clone builds a new
 * instance with the same element name and adds a clone of each item in order.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{

	// XmlObjectInfoAttribute:
	//    groupType = sequenceChoice, type = complexType, xmlName = "ExecutionElementsType", xmlNamespace = "http://www.zalrevel.com/Scenario", isStrict = true, isMixed = true, conversionType = localTime, customValidation = false.
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.sequenceChoice, XmlObjectBase.XmlElementType.complexType, "ExecutionElementsType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.localTime, null, false)]
	public class ExecutionElementsType : XmlCommonBase, IExecutionElementsType, ICloneable
	{
		
        protected XmlObjectCollection<ExecutionElementType> m_ExecutionElementCol;    
		
#region Constructors

		public ExecutionElementsType()
		{
			_elementName="ExecutionElementsType";
			Init();
		}
		
		public ExecutionElementsType(string elementName)
		{
			_elementName = elementName;
			Init();
		}

#endregion

        // Init
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			m_ExecutionElementCol					= new XmlObjectCollection<ExecutionElementType>("ExecutionElement", "", 1, -1, false);
		}

		public override object Clone()
		{
		
			ExecutionElementsType newColl			= new ExecutionElementsType(_elementName);


			// Adds one clone per item to the collection that the new object's constructor made
			// through Init.
			foreach(ExecutionElementType curObj in m_ExecutionElementCol)
				newColl.m_ExecutionElementCol.Add((ExecutionElementType)curObj.Clone());
			return newColl;
		}


		// gets the target namespace for the type
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }		

        //----------------------------------------------------------------- 
        // ExecutionElement
		[ElementInfoSeqClsCol("ExecutionElement", "", XmlObjectBase.XmlElementType.complexType)]
		 public XmlObjectCollection<ExecutionElementType> ExecutionElementCol 
				{ 
				get  { return m_ExecutionElementCol; } 
				}
		 public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
		/// <summary>
		/// Returns this object; EventViewType.Frames passes this result to SetElementName when an
		/// instance is stored there.
		/// </summary>
		public override XmlObjectBase GetBase() { return this; }
		
	}
}

/*
 * Holds a list of EquipmentNeeded entries, each a TranslatableStringType, in a single collection
 * that Init creates and callers reach only through a getter. Clone makes a new instance, whose
 * Init supplies an empty collection, and appends a Clone of every entry in order, so the copy
 * shares no entries with the source.
 */
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib {
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.NotOne, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence, "EquipmentCheckListType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
	public class EquipmentCheckListType : Zalrevel.ScenarioFile.XmlCommonBase {
		protected Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType>	m_EquipmentNeededCol;
        
		public EquipmentCheckListType() {
			_elementName = "EquipmentCheckListType";
			Init();
		}
		public EquipmentCheckListType(string elementName) {
			_elementName = elementName;
			Init();
		}        

		protected override void Init() {
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			// Entries are written under the element name EquipmentNeeded, qualified with the
			// scenario namespace.
			m_EquipmentNeededCol = new Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType>("EquipmentNeeded", "http://www.zalrevel.com/Scenario", 0, -1, false);
		}
        
		public override object Clone() {
			EquipmentCheckListType clone = new EquipmentCheckListType(_elementName);
			foreach(TranslatableStringType val in m_EquipmentNeededCol) clone.m_EquipmentNeededCol.Add((TranslatableStringType) val.Clone());
			return clone;
		}
		protected override string TargetNamespace {
			get {
				return "http://www.zalrevel.com/Scenario";
			}
		}
		#region Elements

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("EquipmentNeeded", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence)]
		public Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType> EquipmentNeededCol {
			get { return m_EquipmentNeededCol; }
		}
		#endregion
		public override string Namespace
		{get {return "http://www.zalrevel.com/Scenario";}}

		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{return this;}
	}

}

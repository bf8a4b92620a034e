/*
 * Represents a group of view items in the scenario XML: an optional Key attribute, an optional
 * DisplayName child and a list of ViewItem elements of type AnyViewItemType. Key follows the
 * present/absent pattern through m_IsValidKey, DisplayName is absent when null, and the list may
 * be empty. Clone copies Key and its flag, clones DisplayName when it is set, and clones each view
 * item into the new list.
 */
using System;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{

  [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.SequenceEl, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement, "ViewItemsType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.NoConversion, null, false)]
  public class ViewItemsType : XmlCommonBase
  {
    protected bool m_IsValidKey;
    protected UInt32 m_Key;
    protected TranslatableStringType m_DisplayName;
    protected XmlObjectCollection<AnyViewItemType> m_ViewItemCol;

    public ViewItemsType() : base() 
    {
      _elementName = "ViewItemsType";
      Init();
    }

    public ViewItemsType(string elementName) : base() 
    {
      _elementName = elementName;
      Init();
    }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // Key has no schema default, so it starts absent with a placeholder 0. Reading Key before
      // assigning it throws.
      m_Key = 0;
      m_IsValidKey = false;
			m_DisplayName = null;
      
      m_ViewItemCol = new XmlObjectCollection<AnyViewItemType>("ViewItem", "", 0, -1, false);
    }

    public override object Clone()
    {
       ViewItemsType c = new ViewItemsType(_elementName);
       c.m_Key = m_Key;
       c.m_IsValidKey = m_IsValidKey;
       c.m_DisplayName = null;
       if (m_DisplayName != null) c.m_DisplayName = (TranslatableStringType)m_DisplayName.Clone();
       foreach (AnyViewItemType o in m_ViewItemCol)
        c.m_ViewItemCol.Add((AnyViewItemType)o.Clone());
       return c;
    }

    protected override string TargetNamespace
    { get { return "http://www.zalrevel.com/Scenario";}}

    [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Key", "", "IsValidKey", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt32, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
    public System.UInt32 Key 
    {
      get 
      {   if (!m_IsValidKey) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
        return m_Key;
      }
      set 
      {
        // Restriction index 0: Key is the only attribute in this class.
        CheckAttributeRestriction(0, value);
        m_IsValidKey = true;
        m_Key = value;
        NotifyPropertyChanged("Key");
      }
    }

    public bool IsValidKey
    {
      get
      {
        return m_IsValidKey;
      }
      set
      {
        // Toggling assigns 0 through the Key setter, which runs the restriction check and marks
        // Key present; then the requested flag overwrites that. So after IsValidKey = false the
        // stored Key is 0 and the getter throws.
        if (value != m_IsValidKey)
        {
          Key = 0;
          m_IsValidKey = value;
        }
      }
    }


    [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("DisplayName", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement, typeof(TranslatableStringType))]   public TranslatableStringType DisplayName
    {
      get { return m_DisplayName; }
      set 
      { 
		    // Assigning null removes the optional child. A non-null object is passed to
		    // SetElementName with "DisplayName" and stored by reference.
		    if (value == null) m_DisplayName = null;
        else
        {
          SetElementName(value, "DisplayName");
          m_DisplayName = value;
        }
        NotifyPropertyChanged("DisplayName");
      }
    }

    /// <summary>
    /// There is no setter, so items are added to the returned collection itself. Clone copies the
    /// items one by one through AnyViewItemType.Clone.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("ViewItem", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement)]   public XmlObjectCollection<AnyViewItemType> ViewItemCol
    {
      get { return m_ViewItemCol; }
    }

    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
    {
      return this;
    }
  }
}

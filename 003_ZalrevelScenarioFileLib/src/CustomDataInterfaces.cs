namespace Zalrevel.ScenarioFileLib
{
  using System;
  using System.Xml.XPath;
  using LiquidTechnologies.Runtime.Net40;
  using Zalrevel.ScenarioFile;



  /// <summary>
  /// An abstract representation of an item on a view, for example, button, option group or slider control.
  /// </summary>
    public interface IViewItemType : XmlObjectInterface, System.ICloneable
    {
    ///<summary>
    /// Represents the "Id" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream without any further condition</remarks>
    string Id { get; set; }
    ///<summary>
    /// Represents the "Alias" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidAlias=true</remarks>
    string Alias { get ; set; }
    bool IsValidAlias { get ; set; }
    ///<summary>
    /// Represents the "Lang" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidLang=true</remarks>
    string Lang { get ; set; }
    bool IsValidLang { get ; set; }
    ///<summary>
    /// Represents the "Description" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidDescription=true</remarks>
    string Description { get ; set; }
    bool IsValidDescription { get ; set; }
    ///<summary>
    /// Represents the "Key" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidKey=true</remarks>
    uint Key { get ; set; }
    bool IsValidKey { get ; set; }

      /// <summary>
      /// Represents the XML Element "Keywords" defined in the schema as "KeywordsType"
      /// </summary>
      /// <remarks>
      /// The property may be null; if it is not null, it is written to the XML data stream.
      /// </remarks>
        KeywordsType Keywords { get ; set; }

      /// <summary>
      /// Represents the XML Element "Roles" defined in the schema as "RolesType"
      /// </summary>
      /// <remarks>
      /// The property may be null; if it is not null, it is written to the XML data stream.
      /// </remarks>
        RolesType Roles { get ; set; }

      /// <summary>
      /// Represents the XML Element "InstructorProperties" defined in the schema as "InstructorPropertiesType"
      /// </summary>
      /// <remarks>
      /// The property may be null; if it is not null, it is written to the XML data stream.
      /// </remarks>
        InstructorPropertiesType InstructorProperties { get ; set; }
    }

    public interface IDrugConditionType : ISimpleConditionType, IConditionType, XmlObjectInterface, System.ICloneable
    {
    ///<summary>
    /// Represents the "RouteEnumId" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidRouteEnumId=true</remarks>
    string RouteEnumId { get ; set; }
    bool IsValidRouteEnumId { get ; set; }
    }
    public interface IValueEventType : IEventType, IViewItemType, XmlObjectInterface, System.ICloneable
    {
    ///<summary>
    /// Represents the "FilterTag" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidFilterTag=true</remarks>
    string FilterTag { get ; set; }
    bool IsValidFilterTag { get ; set; }
    ///<summary>
    /// Represents the "AllowReportWithoutValue" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidAllowReportWithoutValue=true</remarks>
    bool AllowReportWithoutValue { get ; set; }
    bool IsValidAllowReportWithoutValue { get ; set; }
    ///<summary>
    /// Represents the "Unit" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidUnit=true</remarks>
    string Unit { get ; set; }
    bool IsValidUnit { get ; set; }

      /// <summary>
      /// Represents the XML Element "UnsetEvent" defined in the schema as "UnsetEventType"
      /// </summary>
      /// <remarks>
      /// The property may be null; if it is not null, it is written to the XML data stream.
      /// </remarks>
        UnsetEventType UnsetEvent { get ; set; }
    }
    public interface IEventType : IViewItemType, XmlObjectInterface, System.ICloneable
    {
      /// <summary>
      /// Represents the XML Element "LogMessage" defined in the schema as "TranslatableStringType"
      /// </summary>
      /// <remarks>
      /// The property must be set; it is written to the XML data stream.
      /// </remarks>
        TranslatableStringType LogMessage { get ; set; }
    }
    
 
    public interface IConditionType : XmlObjectInterface, System.ICloneable
    {
    ///<summary>
    /// Represents the "Transition" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidTransition=true</remarks>
    Enumerations.TransitionEnum Transition { get ; set; }
    bool IsValidTransition { get ; set; }
    ///<summary>
    /// Represents the "NextExecutionElementStorageId" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidNextExecutionElementStorageId=true</remarks>
    uint NextExecutionElementStorageId { get ; set; }
    bool IsValidNextExecutionElementStorageId { get ; set; }

      /// <summary>
      /// Represents the XML Element "Description" defined in the schema as "TranslatableStringType"
      /// </summary>
      /// <remarks>
      /// The property may be null; if it is not null, it is written to the XML data stream.
      /// </remarks>
        TranslatableStringType Description { get ; set; }

      /// <summary>
      /// Represents the XML Element "Response" defined in the schema as "ResponseGroupType"
      /// </summary>
      /// <remarks>
      /// The property may be null; if it is not null, it is written to the XML data stream.
      /// </remarks>
        ResponseGroupType Response { get ; set; }
    }
    public interface IResponseType : XmlObjectInterface, System.ICloneable
    {
    ///<summary>
    /// Represents the "Delay_Seconds" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidDelay_Seconds=true</remarks>
    uint Delay_Seconds { get ; set; }
    bool IsValidDelay_Seconds { get ; set; }
    }
    public interface ISimpleConditionType : IConditionType, XmlObjectInterface, System.ICloneable
    {
    ///<summary>
    /// Represents the "IdToTest" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream without any further condition</remarks>
    string IdToTest { get ; set; }
    ///<summary>
    /// Represents the "TrueWhen" attribute
    ///</summary>
    Enumerations.TrueWhenEnum TrueWhen { get ; set; }
    ///<summary>
    /// Represents the "MustBeTrueFor_Seconds" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidMustBeTrueFor_Seconds=true</remarks>
    uint MustBeTrueFor_Seconds { get ; set; }
    bool IsValidMustBeTrueFor_Seconds { get ; set; }
    ///<summary>
    /// Represents the "Timeout_Seconds" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidTimeout_Seconds=true</remarks>
    uint Timeout_Seconds { get ; set; }
    bool IsValidTimeout_Seconds { get ; set; }
    ///<summary>
    /// Represents the "TypeOfTimeout" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidTypeOfTimeout=true</remarks>
    Enumerations.TimeoutEnum TypeOfTimeout { get ; set; }
    bool IsValidTypeOfTimeout { get ; set; }
    ///<summary>
    /// Represents the "TimerId" attribute
    ///</summary>
    ///<remarks> The attribute is written to the XML data stream if isValidTimerId=true</remarks>
    string TimerId { get ; set; }
    bool IsValidTimerId { get ; set; }
    }
    
    /// <summary>
    /// Represents a collection of executable elements
    /// </summary>
    public interface IExecutionElementsType : XmlObjectInterface, System.ICloneable
    {

      /// <summary>
      /// Represents the XML Element "ExecutionElement" defined in the schema as "ExecutionElementType"
      /// </summary>
      /// <remarks>
      /// The property represents a XmlObjectCollection object. The collection may
      /// contain zero or more items; all items are written to the XML data stream.
      /// </remarks>
        Zalrevel.ScenarioFile.XmlObjectCollection<ExecutionElementType> ExecutionElementCol {get;}
    }

}

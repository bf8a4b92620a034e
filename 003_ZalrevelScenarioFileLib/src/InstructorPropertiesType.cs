/*
 * Holds the eleven optional values of one InstructorPropertiesType XML element: eight booleans,
 * two unsigned integers and one string. Each value has a protected field paired with an m_IsValid
 * flag. Both constructors call Init, which gives every value its default and clears every flag.
 * Each value getter throws while its flag is false. Each setter calls CheckElementRestriction with
 * the element's index, sets the flag, stores the value and raises NotifyPropertyChanged. The
 * IsValid properties change a flag only by going through that setter, so toggling a flag resets
 * the value to its default. Clone writes fields directly and bypasses the setters.
 */
namespace Zalrevel.ScenarioFileLib {
    /// <summary>
    /// The attribute repeats the type name and the same namespace URI that TargetNamespace and
    /// Namespace return, so the three copies have to be edited together.
    /// </summary>
    [global::LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute((LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType)0, (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, "InstructorPropertiesType", "http://www.zalrevel.com/Scenario", true, false, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)0, (string)null, false)]
    public class InstructorPropertiesType : Zalrevel.ScenarioFile.XmlCommonBase {
        
        /// <summary>
        /// Presence flag for Critical. While it is false, the Critical getter throws whatever
        /// m_Critical holds. The same flag-and-value pairing repeats for every field below.
        /// </summary>
        protected bool m_IsValidCritical;
        
        protected bool m_Critical;
        
        protected bool m_IsValidCount;
        
        /// <summary>
        /// Unsigned 32-bit, so negative counts cannot be held at all; Init starts it at 0.
        /// </summary>
        protected uint m_Count;
        
        protected bool m_IsValidHighlight;
        
        protected bool m_Highlight;
        
        protected bool m_IsValidTrigger;
        
        protected bool m_Trigger;
        
        protected bool m_IsValidPartialTrigger;
        
        protected bool m_PartialTrigger;
        
        protected bool m_IsValidCanAutoTrigger;
        
        protected bool m_CanAutoTrigger;
        
        protected bool m_IsValidChecked;
        
        protected bool m_Checked;
        
        protected bool m_IsValidCheckable;
        
        protected bool m_Checkable;
        
        protected bool m_IsValidShowOnceInView;
        
        protected bool m_ShowOnceInView;
        
        protected bool m_IsValidHideWhenTimeInView_Seconds;
        
        /// <summary>
        /// Like m_Count, this is a uint that Init starts at 0.
        /// </summary>
        protected uint m_HideWhenTimeInView_Seconds;
        
        protected bool m_IsValidEventInfo;
        
        /// <summary>
        /// Starts as the empty string, not null, so a new object holds "" here even before
        /// EventInfo is set.
        /// </summary>
        protected string m_EventInfo;
        
        /// <summary>
        /// Uses the type name itself as the element name; the other constructor lets callers supply
        /// a different one for the same content.
        /// </summary>
        public InstructorPropertiesType() {
            this._elementName = "InstructorPropertiesType";
            // Without this call m_EventInfo would stay null instead of "", and the shared
            // registration indicator would not be reset.
            this.Init();
        }
        
        /// <summary>
        /// Clone uses this overload, so a copy keeps the element name of its source.
        /// </summary>
        public InstructorPropertiesType(string elementName) {
            this._elementName = elementName;
            this.Init();
        }
        
        /// <summary>
        /// After Init every flag is false, so all eleven value getters throw until a value or flag
        /// is set.
        /// </summary>
        protected override void Init() {
            // A static field shared by every instance; each construction, including the one inside
            // each Clone, writes 0 to it.
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // The defaults are obtained by parsing the text "false" and "0" through the runtime
            // conversion helpers. These are the same calls the IsValid setters use, so a reset
            // value equals the construction value.
            this.m_Critical = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
            this.m_IsValidCritical = false;
            this.m_Count = global::LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
            this.m_IsValidCount = false;
            this.m_Highlight = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
            this.m_IsValidHighlight = false;
            this.m_Trigger = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
            this.m_IsValidTrigger = false;
            this.m_PartialTrigger = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
            this.m_IsValidPartialTrigger = false;
            this.m_CanAutoTrigger = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
            this.m_IsValidCanAutoTrigger = false;
            this.m_Checked = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
            this.m_IsValidChecked = false;
            this.m_Checkable = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
            this.m_IsValidCheckable = false;
            this.m_ShowOnceInView = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
            this.m_IsValidShowOnceInView = false;
            this.m_HideWhenTimeInView_Seconds = global::LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
            this.m_IsValidHideWhenTimeInView_Seconds = false;
            // Fields are assigned directly here, not through the properties, so construction runs
            // no restriction check, no Preserve call and no change notification.
            this.m_EventInfo = "";
            this.m_IsValidEventInfo = false;
        }
        
        /// <summary>
        /// Builds a new object with the same element name, then copies each value and its flag
        /// straight into the fields. Because the setters are bypassed, the copy raises no
        /// NotifyPropertyChanged and skips CheckElementRestriction. The EventInfo string reference
        /// is shared, which is harmless because strings are immutable.
        /// </summary>
        public override object Clone() {
            // The constructor runs Init first, so the copy starts from defaults and resets the
            // shared registration indicator before the assignments below overwrite every field.
            InstructorPropertiesType m = new InstructorPropertiesType(this._elementName);
            m.m_Critical = this.m_Critical;
            m.m_IsValidCritical = this.m_IsValidCritical;
            m.m_Count = this.m_Count;
            m.m_IsValidCount = this.m_IsValidCount;
            m.m_Highlight = this.m_Highlight;
            m.m_IsValidHighlight = this.m_IsValidHighlight;
            m.m_Trigger = this.m_Trigger;
            m.m_IsValidTrigger = this.m_IsValidTrigger;
            m.m_PartialTrigger = this.m_PartialTrigger;
            m.m_IsValidPartialTrigger = this.m_IsValidPartialTrigger;
            m.m_CanAutoTrigger = this.m_CanAutoTrigger;
            m.m_IsValidCanAutoTrigger = this.m_IsValidCanAutoTrigger;
            m.m_Checked = this.m_Checked;
            m.m_IsValidChecked = this.m_IsValidChecked;
            m.m_Checkable = this.m_Checkable;
            m.m_IsValidCheckable = this.m_IsValidCheckable;
            m.m_ShowOnceInView = this.m_ShowOnceInView;
            m.m_IsValidShowOnceInView = this.m_IsValidShowOnceInView;
            m.m_HideWhenTimeInView_Seconds = this.m_HideWhenTimeInView_Seconds;
            m.m_IsValidHideWhenTimeInView_Seconds = this.m_IsValidHideWhenTimeInView_Seconds;
            m.m_EventInfo = this.m_EventInfo;
            // Any new value/flag pair must also be copied here; otherwise clones will quietly
            // carry its Init default instead of the source's value.
            m.m_IsValidEventInfo = this.m_IsValidEventInfo;
            return m;
        }
        
        /// <summary>
        /// Returns the same URI as Namespace and the class attribute; the two overrides are
        /// separate members and are kept identical here.
        /// </summary>
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// The attribute names the XML element "Critical" and its presence property
        /// IsValidCritical. Each value property below carries the same pattern with its own element
        /// and flag names.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Critical", "", "IsValidCritical", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1")]
        public bool Critical {
            get {
                // Reading an unset value is an error rather than a silent default: on a fresh
                // object this throws until Critical is assigned or IsValidCritical is set to true.
                if ((this.m_IsValidCritical == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Critical is not valid. Set CriticalValid = true");
                }
                return this.m_Critical;
            }
            set {
                // The restriction check runs before anything changes, with index 0. The indices
                // run from 0 to 10 in the same order as the properties. If the check throws, the
                // flag and value keep their old contents and no notification fires.
                this.CheckElementRestriction(0, ((object)(value)));
                this.m_IsValidCritical = true;
                this.m_Critical = value;
                // The notification fires on every assignment, even when the new value equals the
                // old one.
                this.NotifyPropertyChanged("Critical");
            }
        }
        
        public bool IsValidCritical {
            get {
                return this.m_IsValidCritical;
            }
            // A flag change always passes through the Critical setter with the default false, then
            // overwrites the flag. Trace on a fresh object with true: Critical = false sets the
            // flag true, stores false and raises "Critical", then the flag is set true. Trace with
            // false after Critical = true: the value becomes false, the flag briefly becomes true
            // and ends false.
            set {
                // Assigning the flag its current value does nothing, so setting IsValidCritical =
                // true when it is already true never wipes an existing value.
                if ((value != this.m_IsValidCritical)) {
                    this.Critical = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
                    this.m_IsValidCritical = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Count", "", "IsValidCount", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)9, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1")]
        public uint Count {
            get {
                if ((this.m_IsValidCount == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Count is not valid. Set CountValid = true");
                }
                return this.m_Count;
            }
            set {
                // Index 1. The uint type already limits the value to 0 through 4294967295, so only
                // CheckElementRestriction can reject values inside that range.
                this.CheckElementRestriction(1, ((object)(value)));
                this.m_IsValidCount = true;
                this.m_Count = value;
                this.NotifyPropertyChanged("Count");
            }
        }
        
        public bool IsValidCount {
            get {
                return this.m_IsValidCount;
            }
            set {
                if ((value != this.m_IsValidCount)) {
                    // The value is reset to 0 on every flag change, so switching the flag off and
                    // on loses the earlier count. Trace: Count = 5, then IsValidCount = false
                    // stores 0 and clears the flag, then IsValidCount = true stores 0 again and
                    // sets the flag, leaving Count at 0.
                    this.Count = global::LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
                    this.m_IsValidCount = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Highlight", "", "IsValidHighlight", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1")]
        public bool Highlight {
            get {
                if ((this.m_IsValidHighlight == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Highlight is not valid. Set HighlightValid = true");
                }
                return this.m_Highlight;
            }
            set {
                // Index 2; the same check, flag, store and notify order as Critical.
                this.CheckElementRestriction(2, ((object)(value)));
                this.m_IsValidHighlight = true;
                this.m_Highlight = value;
                this.NotifyPropertyChanged("Highlight");
            }
        }
        
        public bool IsValidHighlight {
            get {
                return this.m_IsValidHighlight;
            }
            set {
                if ((value != this.m_IsValidHighlight)) {
                    // Even when the flag is being cleared, this assignment raises a "Highlight"
                    // change notification before the flag goes false.
                    this.Highlight = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
                    this.m_IsValidHighlight = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Trigger", "", "IsValidTrigger", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1")]
        public bool Trigger {
            get {
                if ((this.m_IsValidTrigger == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Trigger is not valid. Set TriggerValid = true");
                }
                return this.m_Trigger;
            }
            set {
                // Index 3. Trigger, PartialTrigger and CanAutoTrigger are independent fields;
                // setting one neither reads nor changes the others.
                this.CheckElementRestriction(3, ((object)(value)));
                this.m_IsValidTrigger = true;
                this.m_Trigger = value;
                this.NotifyPropertyChanged("Trigger");
            }
        }
        
        public bool IsValidTrigger {
            get {
                return this.m_IsValidTrigger;
            }
            set {
                if ((value != this.m_IsValidTrigger)) {
                    this.Trigger = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
                    this.m_IsValidTrigger = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("PartialTrigger", "", "IsValidPartialTrigger", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1")]
        public bool PartialTrigger {
            get {
                if ((this.m_IsValidPartialTrigger == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property PartialTrigger is not valid. Set PartialTriggerValid = true");
                }
                return this.m_PartialTrigger;
            }
            set {
                // Index 4; the check sees the boxed bool, exactly as for the other boolean
                // elements.
                this.CheckElementRestriction(4, ((object)(value)));
                this.m_IsValidPartialTrigger = true;
                this.m_PartialTrigger = value;
                this.NotifyPropertyChanged("PartialTrigger");
            }
        }
        
        public bool IsValidPartialTrigger {
            get {
                return this.m_IsValidPartialTrigger;
            }
            set {
                if ((value != this.m_IsValidPartialTrigger)) {
                    this.PartialTrigger = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
                    this.m_IsValidPartialTrigger = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("CanAutoTrigger", "", "IsValidCanAutoTrigger", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1")]
        public bool CanAutoTrigger {
            get {
                if ((this.m_IsValidCanAutoTrigger == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property CanAutoTrigger is not valid. Set CanAutoTriggerValid = true");
                }
                return this.m_CanAutoTrigger;
            }
            set {
                // Index 5; like every setter, it leaves the flag true after a successful
                // assignment.
                this.CheckElementRestriction(5, ((object)(value)));
                this.m_IsValidCanAutoTrigger = true;
                this.m_CanAutoTrigger = value;
                this.NotifyPropertyChanged("CanAutoTrigger");
            }
        }
        
        public bool IsValidCanAutoTrigger {
            get {
                return this.m_IsValidCanAutoTrigger;
            }
            set {
                if ((value != this.m_IsValidCanAutoTrigger)) {
                    this.CanAutoTrigger = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
                    this.m_IsValidCanAutoTrigger = value;
                }
            }
        }
        
        /// <summary>
        /// The element is named "Checked" but the property is checked_, since checked is a C#
        /// keyword; its flag property keeps the name IsValidChecked.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Checked", "", "IsValidChecked", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1")]
        public bool checked_ {
            get {
                if ((this.m_IsValidChecked == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property checked_ is not valid. Set checked_Valid = true");
                }
                return this.m_Checked;
            }
            set {
                this.CheckElementRestriction(6, ((object)(value)));
                this.m_IsValidChecked = true;
                this.m_Checked = value;
                // The change is announced under "checked_", not "Checked", so listeners must watch
                // for that name.
                this.NotifyPropertyChanged("checked_");
            }
        }
        
        public bool IsValidChecked {
            get {
                return this.m_IsValidChecked;
            }
            set {
                if ((value != this.m_IsValidChecked)) {
                    // Like the other flag setters, this goes through the checked_ setter, so a
                    // flag change also raises a "checked_" notification.
                    this.checked_ = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
                    this.m_IsValidChecked = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Checkable", "", "IsValidCheckable", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1")]
        public bool Checkable {
            get {
                if ((this.m_IsValidCheckable == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Checkable is not valid. Set CheckableValid = true");
                }
                return this.m_Checkable;
            }
            set {
                // Index 7. Checkable and checked_ are stored separately, and setting checked_ true
                // does not require Checkable to be set.
                this.CheckElementRestriction(7, ((object)(value)));
                this.m_IsValidCheckable = true;
                this.m_Checkable = value;
                this.NotifyPropertyChanged("Checkable");
            }
        }
        
        public bool IsValidCheckable {
            get {
                return this.m_IsValidCheckable;
            }
            set {
                if ((value != this.m_IsValidCheckable)) {
                    this.Checkable = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
                    this.m_IsValidCheckable = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("ShowOnceInView", "", "IsValidShowOnceInView", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1")]
        public bool ShowOnceInView {
            get {
                if ((this.m_IsValidShowOnceInView == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property ShowOnceInView is not valid. Set ShowOnceInViewValid = true");
                }
                return this.m_ShowOnceInView;
            }
            set {
                // Index 8; the same pattern as the other boolean values.
                this.CheckElementRestriction(8, ((object)(value)));
                this.m_IsValidShowOnceInView = true;
                this.m_ShowOnceInView = value;
                this.NotifyPropertyChanged("ShowOnceInView");
            }
        }
        
        public bool IsValidShowOnceInView {
            get {
                return this.m_IsValidShowOnceInView;
            }
            set {
                if ((value != this.m_IsValidShowOnceInView)) {
                    this.ShowOnceInView = global::LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
                    this.m_IsValidShowOnceInView = value;
                }
            }
        }
        
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("HideWhenTimeInView_Seconds", "", "IsValidHideWhenTimeInView_Seconds", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)9, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1")]
        public uint HideWhenTimeInView_Seconds {
            get {
                if ((this.m_IsValidHideWhenTimeInView_Seconds == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property HideWhenTimeInView_Seconds is not valid. Set HideWhenTimeInView_SecondsValid = true");
                }
                return this.m_HideWhenTimeInView_Seconds;
            }
            set {
                // Index 9. The value is stored exactly as given, with no scaling or unit
                // conversion in this class.
                this.CheckElementRestriction(9, ((object)(value)));
                this.m_IsValidHideWhenTimeInView_Seconds = true;
                this.m_HideWhenTimeInView_Seconds = value;
                this.NotifyPropertyChanged("HideWhenTimeInView_Seconds");
            }
        }
        
        public bool IsValidHideWhenTimeInView_Seconds {
            get {
                return this.m_IsValidHideWhenTimeInView_Seconds;
            }
            set {
                if ((value != this.m_IsValidHideWhenTimeInView_Seconds)) {
                    // The value resets to 0 on a flag change, as with Count; a value set earlier
                    // is lost when the flag is turned off.
                    this.HideWhenTimeInView_Seconds = global::LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
                    this.m_IsValidHideWhenTimeInView_Seconds = value;
                }
            }
        }
        
        /// <summary>
        /// Unlike the other ten attributes, this one passes conversion code 23 and whitespace rule
        /// 1 instead of rule 3. Its setter is also the only one that calls
        /// WhitespaceUtils.Preserve.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("EventInfo", "", "IsValidEventInfo", (string)null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, (string)null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)1, "", "-1", "-1", "", "", "", "", "-1")]
        public string EventInfo {
            get {
                if ((this.m_IsValidEventInfo == false)) {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property EventInfo is not valid. Set EventInfoValid = true");
                }
                return this.m_EventInfo;
            }
            set {
                // The restriction check, with index 10, sees the caller's string before Preserve
                // is applied.
                this.CheckElementRestriction(10, ((object)(value)));
                // m_EventInfo receives the result of Preserve rather than the argument itself.
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                this.m_IsValidEventInfo = true;
                this.m_EventInfo = value;
                this.NotifyPropertyChanged("EventInfo");
            }
        }
        
        public bool IsValidEventInfo {
            get {
                return this.m_IsValidEventInfo;
            }
            set {
                if ((value != this.m_IsValidEventInfo)) {
                    // The reset goes through the EventInfo setter, so the empty string also passes
                    // through CheckElementRestriction and Preserve before the flag is overwritten.
                    this.EventInfo = "";
                    this.m_IsValidEventInfo = value;
                }
            }
        }
        
        /// <summary>
        /// The public counterpart of TargetNamespace, returning the identical URI.
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Returns the object itself, so code working at the base-class level operates on this very
        /// instance, not on a copy or wrapper.
        /// </summary>
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() {
            return this;
        }
    }
}

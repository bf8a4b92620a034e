/*
 * Holds the values of one XML namespace's elements and attributes as objects that the
 * LiquidTechnologies runtime reads and writes through the attributes placed on each class and
 * property. Four container classes each own one typed collection of child objects:
 * ManikinWeightsType holds ManikinWeightType items, MapEnumToNumericsType holds
 * MapEnumToNumericType items, PlatformsType holds PlatformType items and ResponsesType holds
 * ResponseType items. Leaf classes keep each attribute in a protected field, and the setters pass
 * values through CheckAttributeRestriction before storing them. Every constructor sets
 * _elementName and then calls Init, and every Init writes 0 to the shared static
 * Registration.iRegistrationIndicator, so creating or cloning any of these objects resets that
 * field.
 */
#pragma warning disable 0219
#pragma warning restore 0219

namespace Zalrevel.ManikinCapabilitiesLib
{
   #region XmlObjects

   #region SchemaObject ManikinWeightsType

    /// <summary>
    /// Container for a list of ManikinWeightType entries kept under the child element name
    /// DefaultWeight; it has no attributes of its own.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal, "ManikinWeightsType", "http://www.zalrevel.com/ManikinCapabilities", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class ManikinWeightsType : Zalrevel.ManikinCapabilities.XmlCommonBase
    {
        /// <summary>
        /// Created in Init and never replaced afterwards, so a reference taken from
        /// DefaultWeightCol stays attached to this object.
        /// </summary>
        protected Zalrevel.ManikinCapabilities.XmlObjectCollection<ManikinWeightType> m_DefaultWeightCol;

        /// <summary>
        /// The parameterless form uses the type name as the element name; _elementName must be set
        /// before Init runs because Init is the overridden hook that builds the collection.
        /// </summary>
        public ManikinWeightsType()
        {
            _elementName = "ManikinWeightsType";
            this.Init();
        }

        /// <summary>
        /// Clone calls this overload with the current _elementName, so a copy keeps a
        /// caller-supplied element name rather than reverting to the type name.
        /// </summary>
        public ManikinWeightsType(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        protected override void Init()
        {
            // A shared static field rather than per-object state; every Init in this namespace
            // writes the same 0 to it.
            Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
            // This collection is given 0 as its third argument, while the Mapping, Platform and
            // Response collections are given 1; all four pass -1 and false for the remaining
            // arguments.
            m_DefaultWeightCol = new Zalrevel.ManikinCapabilities.XmlObjectCollection<ManikinWeightType>("DefaultWeight", "", 0, -1, false);

        }

        /// <summary>
        /// Deep copy: the new object starts with an empty collection from Init, and each child is
        /// cloned and added in the same order, so changes to the copy's children do not reach the
        /// original's children.
        /// </summary>
        public override object Clone()
        {
            ManikinWeightsType tmp = new ManikinWeightsType(_elementName);
            foreach (ManikinWeightType obj in m_DefaultWeightCol)
            {
                tmp.m_DefaultWeightCol.Add((ManikinWeightType) obj.Clone());
            }
            return tmp;
        }

        /// <summary>
        /// Returns the same URI string as Namespace and the class-level XmlObjectInfo attribute;
        /// all three must change together if the namespace changes.
        /// </summary>
        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/ManikinCapabilities"; }
        }
        /// <summary>
        /// Read-only property: callers change the list through the collection's own methods, never
        /// by assigning a new collection.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("DefaultWeight", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal)]
        public Zalrevel.ManikinCapabilities.XmlObjectCollection<ManikinWeightType> DefaultWeightCol
        {
            get { return m_DefaultWeightCol; }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/ManikinCapabilities";
            }
        }
        /// <summary>
        /// Returns the object itself, so the runtime works on this instance and not on a wrapper.
        /// </summary>
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

    }

   #endregion SchemaObject ManikinWeightsType





   #region SchemaObject ManikinWeightType

    /// <summary>
    /// One weight entry: ManikinName and Weight are plain attributes that can always be read, while
    /// Age_years, Length_cm and IsNormallyMale are each paired with an IsValid flag that records
    /// whether a value has been set.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal, "ManikinWeightType", "http://www.zalrevel.com/ManikinCapabilities", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class ManikinWeightType : Zalrevel.ManikinCapabilities.XmlCommonBase
    {
        protected string m_ManikinName;
        protected double m_Weight;
        /// <summary>
        /// Each m_IsValid flag guards the value field that follows it; the getters of the paired
        /// properties read the value only while the flag is true.
        /// </summary>
        protected bool m_IsValidAge_years;
        protected double m_Age_years;
        protected bool m_IsValidLength_cm;
        protected int m_Length_cm;
        protected bool m_IsValidIsNormallyMale;
        protected bool m_IsNormallyMale;

        public ManikinWeightType()
        {
            _elementName = "ManikinWeightType";
            this.Init();
        }

        public ManikinWeightType(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        /// <summary>
        /// Resets every field to its zero value and clears all three validity flags, so a new entry
        /// has no age, length or sex value until one is set.
        /// </summary>
        protected override void Init()
        {
            Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
            m_ManikinName = "";
            m_Weight = 0;
            m_Age_years = 0;
            m_IsValidAge_years = false;
            m_Length_cm = 0;
            m_IsValidLength_cm = false;
            m_IsNormallyMale = false; m_IsValidIsNormallyMale = false;

        }

        /// <summary>
        /// Copies the fields directly instead of going through the setters, so no restriction check
        /// runs and the validity flags carry over unchanged; an unset Age_years in the original is
        /// still unset in the copy.
        /// </summary>
        public override object Clone()
        {
            ManikinWeightType tmp = new ManikinWeightType(_elementName);
            tmp.m_ManikinName = m_ManikinName;
            tmp.m_Weight = m_Weight;
            tmp.m_Age_years = m_Age_years;
            tmp.m_IsValidAge_years = m_IsValidAge_years;
            tmp.m_Length_cm = m_Length_cm;
            tmp.m_IsValidLength_cm = m_IsValidLength_cm;
            tmp.m_IsNormallyMale = m_IsNormallyMale;
            tmp.m_IsValidIsNormallyMale = m_IsValidIsNormallyMale;
            return tmp;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/ManikinCapabilities"; }
        }

        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("ManikinName", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
        public  string ManikinName
        {
            get { return m_ManikinName; }
            // The preserve whitespace rule is applied first, so the restriction check at index 0
            // and the stored field both see the adjusted string.
            set {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    CheckAttributeRestriction(0, value);
                m_ManikinName = value; }
        }

        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Weight", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Double, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
        public  double Weight
        {
            get { return m_Weight; }
            // Numeric setters have no whitespace step; the value goes straight to the check at
            // index 1 and is stored if the check returns.
            set {
                

                    CheckAttributeRestriction(1, value);
                m_Weight = value; }
        }

        /// <summary>
        /// The extra third argument names IsValidAge_years, linking this attribute to its flag;
        /// ManikinName and Weight have no such argument.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Age_years", "", "IsValidAge_years", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Double, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
        public  double Age_years
        {
            // Reading before any value is set throws LtInvalidStateException instead of returning
            // the default 0, so callers should test IsValidAge_years first.
            get { if (m_IsValidAge_years == false) throw (new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Age_years is not valid. Set Age_yearsValid = true"));
                return m_Age_years; }
            // Setting any value, including 0, marks the attribute valid; the restriction check at
            // index 2 runs first, so if it throws both the flag and the old value are left as they
            // were.
            set {
                CheckAttributeRestriction(2, value);
                
                m_IsValidAge_years = true;
                m_Age_years = value; }
        }

        public bool IsValidAge_years
        {
            get { return m_IsValidAge_years; }
            // Only a change of state does anything: going from false to true calls Age_years = 0,
            // which stores 0 and sets the flag, then the flag is set to true, giving a valid age
            // of 0. Going from true to false also stores 0, then clears the flag. Setting true
            // when already true keeps the existing age.
            set
            {
                if (value != m_IsValidAge_years)
                {
                    Age_years = 0;
                    m_IsValidAge_years = value;
                }
            }
        }

        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Length_cm", "", "IsValidLength_cm", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
        public  int Length_cm
        {
            // Same guard as Age_years: an unset length throws rather than reading as 0.
            get { if (m_IsValidLength_cm == false) throw (new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Length_cm is not valid. Set Length_cmValid = true"));
                return m_Length_cm; }
            // Integer value checked at restriction index 3 before the flag and the field are
            // updated.
            set {
                CheckAttributeRestriction(3, value);
                
                m_IsValidLength_cm = true;
                m_Length_cm = value; }
        }

        public bool IsValidLength_cm
        {
            get { return m_IsValidLength_cm; }
            set
            {
                // Resetting runs through the Length_cm setter, so the value 0 is also passed to
                // the index 3 restriction check before the flag takes the requested state.
                if (value != m_IsValidLength_cm)
                {
                    Length_cm = 0;
                    m_IsValidLength_cm = value;
                }
            }
        }

        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("IsNormallyMale", "", "IsValidIsNormallyMale", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Bool, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
        public  bool IsNormallyMale
        {
            // Throws while unset, so an unset value is never mistaken for false.
            get { if (m_IsValidIsNormallyMale == false) throw (new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property IsNormallyMale is not valid. Set IsNormallyMaleValid = true"));
                return m_IsNormallyMale; }
            set {
                // Checked at restriction index 4; after this the flag reads true even when the
                // stored value is false.
                CheckAttributeRestriction(4, value);
                
                m_IsValidIsNormallyMale = true;
                m_IsNormallyMale = value; }
        }

        public bool IsValidIsNormallyMale
        {
            get { return m_IsValidIsNormallyMale; }
            set
            {
                // The reset value here is false rather than 0; turning the flag on therefore
                // yields a valid IsNormallyMale of false.
                if (value != m_IsValidIsNormallyMale)
                {
                    IsNormallyMale = false;
                    m_IsValidIsNormallyMale = value;
                }
            }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/ManikinCapabilities";
            }
        }
        /// <summary>
        /// Returns this instance itself as the runtime's base object.
        /// </summary>
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

   }

   #endregion SchemaObject ManikinWeightType





   #region SchemaObject MapEnumToNumericsType

    /// <summary>
    /// Container for one list of MapEnumToNumericType entries under the child element name Mapping.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal, "MapEnumToNumericsType", "http://www.zalrevel.com/ManikinCapabilities", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class MapEnumToNumericsType : Zalrevel.ManikinCapabilities.XmlCommonBase
    {
        protected Zalrevel.ManikinCapabilities.XmlObjectCollection<MapEnumToNumericType> m_MappingCol;

        public MapEnumToNumericsType()
        {
            _elementName = "MapEnumToNumericsType";
            this.Init();
        }

        public MapEnumToNumericsType(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        protected override void Init()
        {
            Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
            // The only member created here; Clone depends on Init having built it empty before
            // copies are added.
            m_MappingCol = new Zalrevel.ManikinCapabilities.XmlObjectCollection<MapEnumToNumericType>("Mapping", "", 1, -1, false);

        }

        /// <summary>
        /// Rebuilds the list with a Clone of each mapping in order, so the two objects share no
        /// entries.
        /// </summary>
        public override object Clone()
        {
            MapEnumToNumericsType tmp = new MapEnumToNumericsType(_elementName);
            foreach (MapEnumToNumericType obj in m_MappingCol)
            {
                tmp.m_MappingCol.Add((MapEnumToNumericType) obj.Clone());
            }
            return tmp;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/ManikinCapabilities"; }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("Mapping", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal)]
        public Zalrevel.ManikinCapabilities.XmlObjectCollection<MapEnumToNumericType> MappingCol
        {
            get { return m_MappingCol; }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/ManikinCapabilities";
            }
        }
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

    }

   #endregion SchemaObject MapEnumToNumericsType





   #region SchemaObject MapEnumToNumericType

    /// <summary>
    /// One name-to-number pair: Name holds a string and MapsTo the double it is paired with;
    /// neither has a validity flag, so both read as their Init defaults until set.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal, "MapEnumToNumericType", "http://www.zalrevel.com/ManikinCapabilities", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class MapEnumToNumericType : Zalrevel.ManikinCapabilities.XmlCommonBase
    {
        protected string m_Name;
        protected double m_MapsTo;

        public MapEnumToNumericType()
        {
            _elementName = "MapEnumToNumericType";
            this.Init();
        }

        public MapEnumToNumericType(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        protected override void Init()
        {
            Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
            // Starting values are an empty string and 0, which the getters return if nothing is
            // assigned.
            m_Name = "";
            m_MapsTo = 0;

        }

        /// <summary>
        /// Field-by-field copy that skips the setters and their checks; the string is shared, which
        /// is harmless because strings cannot change.
        /// </summary>
        public override object Clone()
        {
            MapEnumToNumericType tmp = new MapEnumToNumericType(_elementName);
            tmp.m_Name = m_Name;
            tmp.m_MapsTo = m_MapsTo;
            return tmp;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/ManikinCapabilities"; }
        }

        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Name", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
        public  string Name
        {
            get { return m_Name; }
            // The whitespace rule runs before the index 0 check, as in ManikinName, so the stored
            // name is the adjusted string.
            set {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    CheckAttributeRestriction(0, value);
                m_Name = value; }
        }

        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("MapsTo", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Double, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
        public  double MapsTo
        {
            get { return m_MapsTo; }
            // Checked at restriction index 1 and then stored; there is no flag, so 0 is
            // indistinguishable from an unset value.
            set {
                

                    CheckAttributeRestriction(1, value);
                m_MapsTo = value; }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/ManikinCapabilities";
            }
        }
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

   }

   #endregion SchemaObject MapEnumToNumericType






   #region SchemaObject NumericRangeType

    /// <summary>
    /// A pair of doubles, Min and Max, each stored as a plain attribute with no validity flag.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal, "NumericRangeType", "http://www.zalrevel.com/ManikinCapabilities", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class NumericRangeType : Zalrevel.ManikinCapabilities.XmlCommonBase
    {
        protected double m_Min;
        protected double m_Max;

        public NumericRangeType()
        {
            _elementName = "NumericRangeType";
            this.Init();
        }

        public NumericRangeType(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        /// <summary>
        /// Both bounds start at 0, so a new range covers only the single value 0 until either bound
        /// is set.
        /// </summary>
        protected override void Init()
        {
            Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
            m_Min = 0;
            m_Max = 0;

        }

        public override object Clone()
        {
            NumericRangeType tmp = new NumericRangeType(_elementName);
            tmp.m_Min = m_Min;
            tmp.m_Max = m_Max;
            return tmp;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/ManikinCapabilities"; }
        }

        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Min", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Double, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
        public  double Min
        {
            get { return m_Min; }
            // Min is checked at index 0 and Max at index 1 independently; neither setter reads the
            // other field, so they can be assigned in either order.
            set {
                CheckAttributeRestriction(0, value);
                m_Min = value; }
        }

        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Max", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Double, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
        public  double Max
        {
            get { return m_Max; }
            set {
                CheckAttributeRestriction(1, value);
                m_Max = value; }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/ManikinCapabilities";
            }
        }
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

   }

   #endregion SchemaObject NumericRangeType

   #region SchemaObject PlatformsType

    /// <summary>
    /// Container for one list of PlatformType entries under the child element name Platform.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal, "PlatformsType", "http://www.zalrevel.com/ManikinCapabilities", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class PlatformsType : Zalrevel.ManikinCapabilities.XmlCommonBase
    {
        protected Zalrevel.ManikinCapabilities.XmlObjectCollection<PlatformType> m_PlatformCol;

        public PlatformsType()
        {
            _elementName = "PlatformsType";
            this.Init();
        }

        public PlatformsType(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        protected override void Init()
        {
            Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
            m_PlatformCol = new Zalrevel.ManikinCapabilities.XmlObjectCollection<PlatformType>("Platform", "", 1, -1, false);

        }

        /// <summary>
        /// Deep copy, as in the other containers: each platform entry is cloned into the new list
        /// in the same order.
        /// </summary>
        public override object Clone()
        {
            PlatformsType tmp = new PlatformsType(_elementName);
            foreach (PlatformType obj in m_PlatformCol)
            {
                tmp.m_PlatformCol.Add((PlatformType) obj.Clone());
            }
            return tmp;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/ManikinCapabilities"; }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("Platform", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal)]
        public Zalrevel.ManikinCapabilities.XmlObjectCollection<PlatformType> PlatformCol
        {
            get { return m_PlatformCol; }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/ManikinCapabilities";
            }
        }
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

    }

   #endregion SchemaObject PlatformsType





   #region SchemaObject PlatformType

    /// <summary>
    /// Unlike the other classes here, XmlObjectInfo declares ConversionType.String, matching the
    /// element's own string value held in _primitiveValue next to its ContainerName attribute.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal, "PlatformType", "http://www.zalrevel.com/ManikinCapabilities", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, false)]
    public class PlatformType : Zalrevel.ManikinCapabilities.XmlCommonBase
    {
        protected string m_ContainerName;
        /// <summary>
        /// Holds the element's text content, separate from the ContainerName attribute.
        /// </summary>
        protected string _primitiveValue;

        public PlatformType()
        {
            _elementName = "PlatformType";
            this.Init();
        }

        public PlatformType(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        /// <summary>
        /// Both the attribute and the text start as empty strings.
        /// </summary>
        protected override void Init()
        {
            Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
            m_ContainerName = "";
            _primitiveValue = "";

        }

        /// <summary>
        /// Copies the attribute and the text value directly, without any restriction check.
        /// </summary>
        public override object Clone()
        {
            PlatformType tmp = new PlatformType(_elementName);
            tmp.m_ContainerName = m_ContainerName;
            tmp._primitiveValue = _primitiveValue;
            return tmp;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/ManikinCapabilities"; }
        }

        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("ContainerName", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
        public  string ContainerName
        {
            get { return m_ContainerName; }
            // The preserve whitespace rule is applied before the check at index 0, as for the
            // other string attributes.
            set {
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    CheckAttributeRestriction(0, value);
                m_ContainerName = value; }
        }

        /// <summary>
        /// Exposes the element's text; the setter applies the preserve whitespace rule but calls no
        /// CheckAttributeRestriction, since this is content rather than an attribute.
        /// </summary>
        public   string PrimitiveValue
        {
            get
            {
                return _primitiveValue;
            }
            set
            {
                _primitiveValue = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value); 
            }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/ManikinCapabilities";
            }
        }
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

    }

   #endregion SchemaObject PlatformType





   #region SchemaObject ResponsesType

    /// <summary>
    /// Container for one list of ResponseType entries under the child element name Response.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal, "ResponsesType", "http://www.zalrevel.com/ManikinCapabilities", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class ResponsesType : Zalrevel.ManikinCapabilities.XmlCommonBase
    {
        protected Zalrevel.ManikinCapabilities.XmlObjectCollection<ResponseType> m_ResponseCol;

        public ResponsesType()
        {
            _elementName = "ResponsesType";
            this.Init();
        }

        public ResponsesType(string elementName)
        {
            _elementName = elementName;
            this.Init();
        }

        protected override void Init()
        {
            Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
            // Like Mapping and Platform, this collection is given 1 as its third argument.
            m_ResponseCol = new Zalrevel.ManikinCapabilities.XmlObjectCollection<ResponseType>("Response", "", 1, -1, false);

        }

        /// <summary>
        /// Each entry's Clone result is cast back to ResponseType before it is added, so entries of
        /// the copy are separate objects from the original's.
        /// </summary>
        public override object Clone()
        {
            ResponsesType tmp = new ResponsesType(_elementName);
            foreach (ResponseType obj in m_ResponseCol)
            {
                tmp.m_ResponseCol.Add((ResponseType) obj.Clone());
            }
            return tmp;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/ManikinCapabilities"; }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("Response", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal)]
        public Zalrevel.ManikinCapabilities.XmlObjectCollection<ResponseType> ResponseCol
        {
            get { return m_ResponseCol; }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/ManikinCapabilities";
            }
        }
        /// <summary>
        /// Returns this instance itself as the runtime's base object.
        /// </summary>
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }

    }

   #endregion SchemaObject ResponsesType
   #endregion XmlObjects

}

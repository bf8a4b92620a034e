namespace Zalrevel.ScenarioFileLib
{
#pragma warning disable 1591    // Ignore missing documentation warnings

/// <summary>Class representing an element of type 'PresetType' in namespace 'http://www.zalrevel.com/Scenario'</summary>
#if NET_4_0 || NET_4_5 || SILVERLIGHT
[LiquidTechnologies.Runtime.Net40.XmlObjectInfo( LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.NotSet, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Normal, "PresetType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.NotSet, null, false)]
#endif
public class PresetType : Zalrevel.ScenarioFile.XmlCommonBase
{

	// Protected fields
	protected string m_MyType;
	protected string m_PresetName;
	protected int m_TypeIndex;
	protected bool m_IsValidAorticArea;
	protected string m_AorticArea;
	protected bool m_IsValidAorticVolume;
	protected int m_AorticVolume;
	protected bool m_IsValidPulmonaryArea;
	protected string m_PulmonaryArea;
	protected bool m_IsValidPulmonaryVolume;
	protected int m_PulmonaryVolume;
	protected bool m_IsValidTricuspidArea;
	protected string m_TricuspidArea;
	protected bool m_IsValidTricuspidVolume;
	protected int m_TricuspidVolume;
	protected bool m_IsValidMitralArea;
	protected string m_MitralArea;
	protected bool m_IsValidMitralVolume;
	protected int m_MitralVolume;
	protected bool m_IsValidLeftUpperLobeAnteriorPresetLungsAudio;
	protected string m_LeftUpperLobeAnteriorPresetLungsAudio;
	protected bool m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio;
	protected int m_LeftUpperLobeAnteriorPresetVolumeLungsAudio;
	protected bool m_IsValidLeftLowerLobeAnteriorPresetLungsAudio;
	protected string m_LeftLowerLobeAnteriorPresetLungsAudio;
	protected bool m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio;
	protected int m_LeftLowerLobeAnteriorPresetVolumeLungsAudio;
	protected bool m_IsValidLeftUpperLobePosteriorPresetLungsAudio;
	protected string m_LeftUpperLobePosteriorPresetLungsAudio;
	protected bool m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio;
	protected int m_LeftUpperLobePosteriorPresetVolumeLungsAudio;
	protected bool m_IsValidLeftLowerLobePosteriorPresetLungsAudio;
	protected string m_LeftLowerLobePosteriorPresetLungsAudio;
	protected bool m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio;
	protected int m_LeftLowerLobePosteriorPresetVolumeLungsAudio;
	protected bool m_IsValidRightUpperLobeAnteriorPresetLungsAudio;
	protected string m_RightUpperLobeAnteriorPresetLungsAudio;
	protected bool m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio;
	protected int m_RightUpperLobeAnteriorPresetVolumeLungsAudio;
	protected bool m_IsValidRightMiddleLobeAnteriorPresetLungsAudio;
	protected string m_RightMiddleLobeAnteriorPresetLungsAudio;
	protected bool m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio;
	protected int m_RightMiddleLobeAnteriorPresetVolumeLungsAudio;
	protected bool m_IsValidRightLowerLobeAnteriorPresetLungsAudio;
	protected string m_RightLowerLobeAnteriorPresetLungsAudio;
	protected bool m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio;
	protected int m_RightLowerLobeAnteriorPresetVolumeLungsAudio;
	protected bool m_IsValidRightUpperLobePosteriorPresetLungsAudio;
	protected string m_RightUpperLobePosteriorPresetLungsAudio;
	protected bool m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio;
	protected int m_RightUpperLobePosteriorPresetVolumeLungsAudio;
	protected bool m_IsValidRightLowerLobePosteriorPresetLungsAudio;
	protected string m_RightLowerLobePosteriorPresetLungsAudio;
	protected bool m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio;
	protected int m_RightLowerLobePosteriorPresetVolumeLungsAudio;
	protected bool m_IsValidBowel;
	protected string m_Bowel;
	protected bool m_IsValidBowelVolume;
	protected int m_BowelVolume;

	/// <summary>Initialises a new instance of the <see cref="PresetType"/> class.</summary>
	public PresetType()
	{
		_elementName = @"PresetType";
		Init();
	}

	/// <summary>Initialises a new instance of the <see cref="PresetType"/> class.</summary>
	/// <param name="elementName">The name to use for this instance of the <see cref="PresetType"/> class.</param>
	public PresetType(string elementName)
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
		m_MyType = System.String.Empty;
		m_PresetName = System.String.Empty;
		m_TypeIndex = 0;
		m_AorticArea = System.String.Empty;
		m_IsValidAorticArea = false;
		m_AorticVolume = 0;
		m_IsValidAorticVolume = false;
		m_PulmonaryArea = System.String.Empty;
		m_IsValidPulmonaryArea = false;
		m_PulmonaryVolume = 0;
		m_IsValidPulmonaryVolume = false;
		m_TricuspidArea = System.String.Empty;
		m_IsValidTricuspidArea = false;
		m_TricuspidVolume = 0;
		m_IsValidTricuspidVolume = false;
		m_MitralArea = System.String.Empty;
		m_IsValidMitralArea = false;
		m_MitralVolume = 0;
		m_IsValidMitralVolume = false;
		m_LeftUpperLobeAnteriorPresetLungsAudio = System.String.Empty;
		m_IsValidLeftUpperLobeAnteriorPresetLungsAudio = false;
		m_LeftUpperLobeAnteriorPresetVolumeLungsAudio = 0;
		m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio = false;
		m_LeftLowerLobeAnteriorPresetLungsAudio = System.String.Empty;
		m_IsValidLeftLowerLobeAnteriorPresetLungsAudio = false;
		m_LeftLowerLobeAnteriorPresetVolumeLungsAudio = 0;
		m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio = false;
		m_LeftUpperLobePosteriorPresetLungsAudio = System.String.Empty;
		m_IsValidLeftUpperLobePosteriorPresetLungsAudio = false;
		m_LeftUpperLobePosteriorPresetVolumeLungsAudio = 0;
		m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio = false;
		m_LeftLowerLobePosteriorPresetLungsAudio = System.String.Empty;
		m_IsValidLeftLowerLobePosteriorPresetLungsAudio = false;
		m_LeftLowerLobePosteriorPresetVolumeLungsAudio = 0;
		m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio = false;
		m_RightUpperLobeAnteriorPresetLungsAudio = System.String.Empty;
		m_IsValidRightUpperLobeAnteriorPresetLungsAudio = false;
		m_RightUpperLobeAnteriorPresetVolumeLungsAudio = 0;
		m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio = false;
		m_RightMiddleLobeAnteriorPresetLungsAudio = System.String.Empty;
		m_IsValidRightMiddleLobeAnteriorPresetLungsAudio = false;
		m_RightMiddleLobeAnteriorPresetVolumeLungsAudio = 0;
		m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio = false;
		m_RightLowerLobeAnteriorPresetLungsAudio = System.String.Empty;
		m_IsValidRightLowerLobeAnteriorPresetLungsAudio = false;
		m_RightLowerLobeAnteriorPresetVolumeLungsAudio = 0;
		m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio = false;
		m_RightUpperLobePosteriorPresetLungsAudio = System.String.Empty;
		m_IsValidRightUpperLobePosteriorPresetLungsAudio = false;
		m_RightUpperLobePosteriorPresetVolumeLungsAudio = 0;
		m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio = false;
		m_RightLowerLobePosteriorPresetLungsAudio = System.String.Empty;
		m_IsValidRightLowerLobePosteriorPresetLungsAudio = false;
		m_RightLowerLobePosteriorPresetVolumeLungsAudio = 0;
		m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio = false;
		m_Bowel = System.String.Empty;
		m_IsValidBowel = false;
		m_BowelVolume = 0;
		m_IsValidBowelVolume = false;
	}


	/// <summary>Creates a clone of this instance</summary>
	/// <returns>A clone of this instance</returns>
	public override System.Object Clone()
	{
		PresetType thisClone = new PresetType(_elementName);
		thisClone.m_MyType = m_MyType;
		thisClone.m_PresetName = m_PresetName;
		thisClone.m_TypeIndex = m_TypeIndex;
		thisClone.m_AorticArea = m_AorticArea;
		thisClone.m_IsValidAorticArea = m_IsValidAorticArea;
		thisClone.m_AorticVolume = m_AorticVolume;
		thisClone.m_IsValidAorticVolume = m_IsValidAorticVolume;
		thisClone.m_PulmonaryArea = m_PulmonaryArea;
		thisClone.m_IsValidPulmonaryArea = m_IsValidPulmonaryArea;
		thisClone.m_PulmonaryVolume = m_PulmonaryVolume;
		thisClone.m_IsValidPulmonaryVolume = m_IsValidPulmonaryVolume;
		thisClone.m_TricuspidArea = m_TricuspidArea;
		thisClone.m_IsValidTricuspidArea = m_IsValidTricuspidArea;
		thisClone.m_TricuspidVolume = m_TricuspidVolume;
		thisClone.m_IsValidTricuspidVolume = m_IsValidTricuspidVolume;
		thisClone.m_MitralArea = m_MitralArea;
		thisClone.m_IsValidMitralArea = m_IsValidMitralArea;
		thisClone.m_MitralVolume = m_MitralVolume;
		thisClone.m_IsValidMitralVolume = m_IsValidMitralVolume;
		thisClone.m_LeftUpperLobeAnteriorPresetLungsAudio = m_LeftUpperLobeAnteriorPresetLungsAudio;
		thisClone.m_IsValidLeftUpperLobeAnteriorPresetLungsAudio = m_IsValidLeftUpperLobeAnteriorPresetLungsAudio;
		thisClone.m_LeftUpperLobeAnteriorPresetVolumeLungsAudio = m_LeftUpperLobeAnteriorPresetVolumeLungsAudio;
		thisClone.m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio = m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio;
		thisClone.m_LeftLowerLobeAnteriorPresetLungsAudio = m_LeftLowerLobeAnteriorPresetLungsAudio;
		thisClone.m_IsValidLeftLowerLobeAnteriorPresetLungsAudio = m_IsValidLeftLowerLobeAnteriorPresetLungsAudio;
		thisClone.m_LeftLowerLobeAnteriorPresetVolumeLungsAudio = m_LeftLowerLobeAnteriorPresetVolumeLungsAudio;
		thisClone.m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio = m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio;
		thisClone.m_LeftUpperLobePosteriorPresetLungsAudio = m_LeftUpperLobePosteriorPresetLungsAudio;
		thisClone.m_IsValidLeftUpperLobePosteriorPresetLungsAudio = m_IsValidLeftUpperLobePosteriorPresetLungsAudio;
		thisClone.m_LeftUpperLobePosteriorPresetVolumeLungsAudio = m_LeftUpperLobePosteriorPresetVolumeLungsAudio;
		thisClone.m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio = m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio;
		thisClone.m_LeftLowerLobePosteriorPresetLungsAudio = m_LeftLowerLobePosteriorPresetLungsAudio;
		thisClone.m_IsValidLeftLowerLobePosteriorPresetLungsAudio = m_IsValidLeftLowerLobePosteriorPresetLungsAudio;
		thisClone.m_LeftLowerLobePosteriorPresetVolumeLungsAudio = m_LeftLowerLobePosteriorPresetVolumeLungsAudio;
		thisClone.m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio = m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio;
		thisClone.m_RightUpperLobeAnteriorPresetLungsAudio = m_RightUpperLobeAnteriorPresetLungsAudio;
		thisClone.m_IsValidRightUpperLobeAnteriorPresetLungsAudio = m_IsValidRightUpperLobeAnteriorPresetLungsAudio;
		thisClone.m_RightUpperLobeAnteriorPresetVolumeLungsAudio = m_RightUpperLobeAnteriorPresetVolumeLungsAudio;
		thisClone.m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio = m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio;
		thisClone.m_RightMiddleLobeAnteriorPresetLungsAudio = m_RightMiddleLobeAnteriorPresetLungsAudio;
		thisClone.m_IsValidRightMiddleLobeAnteriorPresetLungsAudio = m_IsValidRightMiddleLobeAnteriorPresetLungsAudio;
		thisClone.m_RightMiddleLobeAnteriorPresetVolumeLungsAudio = m_RightMiddleLobeAnteriorPresetVolumeLungsAudio;
		thisClone.m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio = m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio;
		thisClone.m_RightLowerLobeAnteriorPresetLungsAudio = m_RightLowerLobeAnteriorPresetLungsAudio;
		thisClone.m_IsValidRightLowerLobeAnteriorPresetLungsAudio = m_IsValidRightLowerLobeAnteriorPresetLungsAudio;
		thisClone.m_RightLowerLobeAnteriorPresetVolumeLungsAudio = m_RightLowerLobeAnteriorPresetVolumeLungsAudio;
		thisClone.m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio = m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio;
		thisClone.m_RightUpperLobePosteriorPresetLungsAudio = m_RightUpperLobePosteriorPresetLungsAudio;
		thisClone.m_IsValidRightUpperLobePosteriorPresetLungsAudio = m_IsValidRightUpperLobePosteriorPresetLungsAudio;
		thisClone.m_RightUpperLobePosteriorPresetVolumeLungsAudio = m_RightUpperLobePosteriorPresetVolumeLungsAudio;
		thisClone.m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio = m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio;
		thisClone.m_RightLowerLobePosteriorPresetLungsAudio = m_RightLowerLobePosteriorPresetLungsAudio;
		thisClone.m_IsValidRightLowerLobePosteriorPresetLungsAudio = m_IsValidRightLowerLobePosteriorPresetLungsAudio;
		thisClone.m_RightLowerLobePosteriorPresetVolumeLungsAudio = m_RightLowerLobePosteriorPresetVolumeLungsAudio;
		thisClone.m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio = m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio;
		thisClone.m_Bowel = m_Bowel;
		thisClone.m_IsValidBowel = m_IsValidBowel;
		thisClone.m_BowelVolume = m_BowelVolume;
		thisClone.m_IsValidBowelVolume = m_IsValidBowelVolume;
		return thisClone;
	}


#region Public Properties

	/// <summary>Gets the target namespace of the class.</summary>
	protected override string TargetNamespace
	{
		get { return "http://www.zalrevel.com/Scenario"; }
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "myType", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'myType' attribute</summary>
	public string MyType
	{
		get { return m_MyType; }
		set 
		{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			CheckAttributeRestriction( 0, value); // myType[@myType]
			#endif
			m_MyType = value;
			NotifyPropertyChanged("MyType");
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "presetName", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'presetName' attribute</summary>
	public string PresetName
	{
		get { return m_PresetName; }
		set 
		{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			CheckAttributeRestriction( 1, value); // presetName[@presetName]
			#endif
			m_PresetName = value;
			NotifyPropertyChanged("PresetName");
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "typeIndex", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'typeIndex' attribute</summary>
	public int TypeIndex
	{
		get { return m_TypeIndex; }
		set 
		{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 2, value); // typeIndex[@typeIndex]
			#endif
			m_TypeIndex = value;
			NotifyPropertyChanged("TypeIndex");
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "aorticArea", "", "IsValidAorticArea", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'aorticArea' attribute</summary>
	public string AorticArea
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidAorticArea) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property aorticArea is not valid. Set aorticAreaValid = true");
			#endif
			return m_AorticArea;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 3, value); // aorticArea[@aorticArea]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidAorticArea = true; // Indicate that this element is valid
			m_AorticArea = value;
			NotifyPropertyChanged("AorticArea");
		}
	}

	/// <summary>Gets or sets whether the 'aorticArea' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidAorticArea to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidAorticArea
	{
		get { return m_IsValidAorticArea; }
		set
		{
			if( value != m_IsValidAorticArea)
			{
				AorticArea = System.String.Empty;
				m_IsValidAorticArea = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "aorticVolume", "", "IsValidAorticVolume", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'aorticVolume' attribute</summary>
	public int AorticVolume
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidAorticVolume) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property aorticVolume is not valid. Set aorticVolumeValid = true");
			#endif
			return m_AorticVolume;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 4, value); // aorticVolume[@aorticVolume]
			#endif
			m_IsValidAorticVolume = true; // Indicate that this element is valid
			m_AorticVolume = value;
			NotifyPropertyChanged("AorticVolume");
		}
	}

	/// <summary>Gets or sets whether the 'aorticVolume' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidAorticVolume to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidAorticVolume
	{
		get { return m_IsValidAorticVolume; }
		set
		{
			if( value != m_IsValidAorticVolume)
			{
				AorticVolume = 0;
				m_IsValidAorticVolume = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "pulmonaryArea", "", "IsValidPulmonaryArea", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'pulmonaryArea' attribute</summary>
	public string PulmonaryArea
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidPulmonaryArea) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property pulmonaryArea is not valid. Set pulmonaryAreaValid = true");
			#endif
			return m_PulmonaryArea;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 5, value); // pulmonaryArea[@pulmonaryArea]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidPulmonaryArea = true; // Indicate that this element is valid
			m_PulmonaryArea = value;
			NotifyPropertyChanged("PulmonaryArea");
		}
	}

	/// <summary>Gets or sets whether the 'pulmonaryArea' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidPulmonaryArea to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidPulmonaryArea
	{
		get { return m_IsValidPulmonaryArea; }
		set
		{
			if( value != m_IsValidPulmonaryArea)
			{
				PulmonaryArea = System.String.Empty;
				m_IsValidPulmonaryArea = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "pulmonaryVolume", "", "IsValidPulmonaryVolume", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'pulmonaryVolume' attribute</summary>
	public int PulmonaryVolume
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidPulmonaryVolume) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property pulmonaryVolume is not valid. Set pulmonaryVolumeValid = true");
			#endif
			return m_PulmonaryVolume;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 6, value); // pulmonaryVolume[@pulmonaryVolume]
			#endif
			m_IsValidPulmonaryVolume = true; // Indicate that this element is valid
			m_PulmonaryVolume = value;
			NotifyPropertyChanged("PulmonaryVolume");
		}
	}

	/// <summary>Gets or sets whether the 'pulmonaryVolume' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidPulmonaryVolume to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidPulmonaryVolume
	{
		get { return m_IsValidPulmonaryVolume; }
		set
		{
			if( value != m_IsValidPulmonaryVolume)
			{
				PulmonaryVolume = 0;
				m_IsValidPulmonaryVolume = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "tricuspidArea", "", "IsValidTricuspidArea", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'tricuspidArea' attribute</summary>
	public string TricuspidArea
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidTricuspidArea) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property tricuspidArea is not valid. Set tricuspidAreaValid = true");
			#endif
			return m_TricuspidArea;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 7, value); // tricuspidArea[@tricuspidArea]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidTricuspidArea = true; // Indicate that this element is valid
			m_TricuspidArea = value;
			NotifyPropertyChanged("TricuspidArea");
		}
	}

	/// <summary>Gets or sets whether the 'tricuspidArea' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidTricuspidArea to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidTricuspidArea
	{
		get { return m_IsValidTricuspidArea; }
		set
		{
			if( value != m_IsValidTricuspidArea)
			{
				TricuspidArea = System.String.Empty;
				m_IsValidTricuspidArea = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "tricuspidVolume", "", "IsValidTricuspidVolume", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'tricuspidVolume' attribute</summary>
	public int TricuspidVolume
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidTricuspidVolume) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property tricuspidVolume is not valid. Set tricuspidVolumeValid = true");
			#endif
			return m_TricuspidVolume;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 8, value); // tricuspidVolume[@tricuspidVolume]
			#endif
			m_IsValidTricuspidVolume = true; // Indicate that this element is valid
			m_TricuspidVolume = value;
			NotifyPropertyChanged("TricuspidVolume");
		}
	}

	/// <summary>Gets or sets whether the 'tricuspidVolume' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidTricuspidVolume to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidTricuspidVolume
	{
		get { return m_IsValidTricuspidVolume; }
		set
		{
			if( value != m_IsValidTricuspidVolume)
			{
				TricuspidVolume = 0;
				m_IsValidTricuspidVolume = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "mitralArea", "", "IsValidMitralArea", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'mitralArea' attribute</summary>
	public string MitralArea
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidMitralArea) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property mitralArea is not valid. Set mitralAreaValid = true");
			#endif
			return m_MitralArea;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 9, value); // mitralArea[@mitralArea]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidMitralArea = true; // Indicate that this element is valid
			m_MitralArea = value;
			NotifyPropertyChanged("MitralArea");
		}
	}

	/// <summary>Gets or sets whether the 'mitralArea' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidMitralArea to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidMitralArea
	{
		get { return m_IsValidMitralArea; }
		set
		{
			if( value != m_IsValidMitralArea)
			{
				MitralArea = System.String.Empty;
				m_IsValidMitralArea = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "mitralVolume", "", "IsValidMitralVolume", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'mitralVolume' attribute</summary>
	public int MitralVolume
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidMitralVolume) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property mitralVolume is not valid. Set mitralVolumeValid = true");
			#endif
			return m_MitralVolume;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 10, value); // mitralVolume[@mitralVolume]
			#endif
			m_IsValidMitralVolume = true; // Indicate that this element is valid
			m_MitralVolume = value;
			NotifyPropertyChanged("MitralVolume");
		}
	}

	/// <summary>Gets or sets whether the 'mitralVolume' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidMitralVolume to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidMitralVolume
	{
		get { return m_IsValidMitralVolume; }
		set
		{
			if( value != m_IsValidMitralVolume)
			{
				MitralVolume = 0;
				m_IsValidMitralVolume = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "leftUpperLobeAnteriorPresetLungsAudio", "", "IsValidLeftUpperLobeAnteriorPresetLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'leftUpperLobeAnteriorPresetLungsAudio' attribute</summary>
	public string LeftUpperLobeAnteriorPresetLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidLeftUpperLobeAnteriorPresetLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property leftUpperLobeAnteriorPresetLungsAudio is not valid. Set leftUpperLobeAnteriorPresetLungsAudioValid = true");
			#endif
			return m_LeftUpperLobeAnteriorPresetLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 11, value); // leftUpperLobeAnteriorPresetLungsAudio[@leftUpperLobeAnteriorPresetLungsAudio]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidLeftUpperLobeAnteriorPresetLungsAudio = true; // Indicate that this element is valid
			m_LeftUpperLobeAnteriorPresetLungsAudio = value;
			NotifyPropertyChanged("LeftUpperLobeAnteriorPresetLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'leftUpperLobeAnteriorPresetLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidLeftUpperLobeAnteriorPresetLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidLeftUpperLobeAnteriorPresetLungsAudio
	{
		get { return m_IsValidLeftUpperLobeAnteriorPresetLungsAudio; }
		set
		{
			if( value != m_IsValidLeftUpperLobeAnteriorPresetLungsAudio)
			{
				LeftUpperLobeAnteriorPresetLungsAudio = System.String.Empty;
				m_IsValidLeftUpperLobeAnteriorPresetLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "leftUpperLobeAnteriorPresetVolumeLungsAudio", "", "IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'leftUpperLobeAnteriorPresetVolumeLungsAudio' attribute</summary>
	public int LeftUpperLobeAnteriorPresetVolumeLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property leftUpperLobeAnteriorPresetVolumeLungsAudio is not valid. Set leftUpperLobeAnteriorPresetVolumeLungsAudioValid = true");
			#endif
			return m_LeftUpperLobeAnteriorPresetVolumeLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 12, value); // leftUpperLobeAnteriorPresetVolumeLungsAudio[@leftUpperLobeAnteriorPresetVolumeLungsAudio]
			#endif
			m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio = true; // Indicate that this element is valid
			m_LeftUpperLobeAnteriorPresetVolumeLungsAudio = value;
			NotifyPropertyChanged("LeftUpperLobeAnteriorPresetVolumeLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'leftUpperLobeAnteriorPresetVolumeLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio
	{
		get { return m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio; }
		set
		{
			if( value != m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio)
			{
				LeftUpperLobeAnteriorPresetVolumeLungsAudio = 0;
				m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "leftLowerLobeAnteriorPresetLungsAudio", "", "IsValidLeftLowerLobeAnteriorPresetLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'leftLowerLobeAnteriorPresetLungsAudio' attribute</summary>
	public string LeftLowerLobeAnteriorPresetLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidLeftLowerLobeAnteriorPresetLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property leftLowerLobeAnteriorPresetLungsAudio is not valid. Set leftLowerLobeAnteriorPresetLungsAudioValid = true");
			#endif
			return m_LeftLowerLobeAnteriorPresetLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 13, value); // leftLowerLobeAnteriorPresetLungsAudio[@leftLowerLobeAnteriorPresetLungsAudio]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidLeftLowerLobeAnteriorPresetLungsAudio = true; // Indicate that this element is valid
			m_LeftLowerLobeAnteriorPresetLungsAudio = value;
			NotifyPropertyChanged("LeftLowerLobeAnteriorPresetLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'leftLowerLobeAnteriorPresetLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidLeftLowerLobeAnteriorPresetLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidLeftLowerLobeAnteriorPresetLungsAudio
	{
		get { return m_IsValidLeftLowerLobeAnteriorPresetLungsAudio; }
		set
		{
			if( value != m_IsValidLeftLowerLobeAnteriorPresetLungsAudio)
			{
				LeftLowerLobeAnteriorPresetLungsAudio = System.String.Empty;
				m_IsValidLeftLowerLobeAnteriorPresetLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "leftLowerLobeAnteriorPresetVolumeLungsAudio", "", "IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'leftLowerLobeAnteriorPresetVolumeLungsAudio' attribute</summary>
	public int LeftLowerLobeAnteriorPresetVolumeLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property leftLowerLobeAnteriorPresetVolumeLungsAudio is not valid. Set leftLowerLobeAnteriorPresetVolumeLungsAudioValid = true");
			#endif
			return m_LeftLowerLobeAnteriorPresetVolumeLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 14, value); // leftLowerLobeAnteriorPresetVolumeLungsAudio[@leftLowerLobeAnteriorPresetVolumeLungsAudio]
			#endif
			m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio = true; // Indicate that this element is valid
			m_LeftLowerLobeAnteriorPresetVolumeLungsAudio = value;
			NotifyPropertyChanged("LeftLowerLobeAnteriorPresetVolumeLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'leftLowerLobeAnteriorPresetVolumeLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio
	{
		get { return m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio; }
		set
		{
			if( value != m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio)
			{
				LeftLowerLobeAnteriorPresetVolumeLungsAudio = 0;
				m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "leftUpperLobePosteriorPresetLungsAudio", "", "IsValidLeftUpperLobePosteriorPresetLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'leftUpperLobePosteriorPresetLungsAudio' attribute</summary>
	public string LeftUpperLobePosteriorPresetLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidLeftUpperLobePosteriorPresetLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property leftUpperLobePosteriorPresetLungsAudio is not valid. Set leftUpperLobePosteriorPresetLungsAudioValid = true");
			#endif
			return m_LeftUpperLobePosteriorPresetLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 15, value); // leftUpperLobePosteriorPresetLungsAudio[@leftUpperLobePosteriorPresetLungsAudio]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidLeftUpperLobePosteriorPresetLungsAudio = true; // Indicate that this element is valid
			m_LeftUpperLobePosteriorPresetLungsAudio = value;
			NotifyPropertyChanged("LeftUpperLobePosteriorPresetLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'leftUpperLobePosteriorPresetLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidLeftUpperLobePosteriorPresetLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidLeftUpperLobePosteriorPresetLungsAudio
	{
		get { return m_IsValidLeftUpperLobePosteriorPresetLungsAudio; }
		set
		{
			if( value != m_IsValidLeftUpperLobePosteriorPresetLungsAudio)
			{
				LeftUpperLobePosteriorPresetLungsAudio = System.String.Empty;
				m_IsValidLeftUpperLobePosteriorPresetLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "leftUpperLobePosteriorPresetVolumeLungsAudio", "", "IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'leftUpperLobePosteriorPresetVolumeLungsAudio' attribute</summary>
	public int LeftUpperLobePosteriorPresetVolumeLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property leftUpperLobePosteriorPresetVolumeLungsAudio is not valid. Set leftUpperLobePosteriorPresetVolumeLungsAudioValid = true");
			#endif
			return m_LeftUpperLobePosteriorPresetVolumeLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 16, value); // leftUpperLobePosteriorPresetVolumeLungsAudio[@leftUpperLobePosteriorPresetVolumeLungsAudio]
			#endif
			m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio = true; // Indicate that this element is valid
			m_LeftUpperLobePosteriorPresetVolumeLungsAudio = value;
			NotifyPropertyChanged("LeftUpperLobePosteriorPresetVolumeLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'leftUpperLobePosteriorPresetVolumeLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio
	{
		get { return m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio; }
		set
		{
			if( value != m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio)
			{
				LeftUpperLobePosteriorPresetVolumeLungsAudio = 0;
				m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "leftLowerLobePosteriorPresetLungsAudio", "", "IsValidLeftLowerLobePosteriorPresetLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'leftLowerLobePosteriorPresetLungsAudio' attribute</summary>
	public string LeftLowerLobePosteriorPresetLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidLeftLowerLobePosteriorPresetLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property leftLowerLobePosteriorPresetLungsAudio is not valid. Set leftLowerLobePosteriorPresetLungsAudioValid = true");
			#endif
			return m_LeftLowerLobePosteriorPresetLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 17, value); // leftLowerLobePosteriorPresetLungsAudio[@leftLowerLobePosteriorPresetLungsAudio]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidLeftLowerLobePosteriorPresetLungsAudio = true; // Indicate that this element is valid
			m_LeftLowerLobePosteriorPresetLungsAudio = value;
			NotifyPropertyChanged("LeftLowerLobePosteriorPresetLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'leftLowerLobePosteriorPresetLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidLeftLowerLobePosteriorPresetLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidLeftLowerLobePosteriorPresetLungsAudio
	{
		get { return m_IsValidLeftLowerLobePosteriorPresetLungsAudio; }
		set
		{
			if( value != m_IsValidLeftLowerLobePosteriorPresetLungsAudio)
			{
				LeftLowerLobePosteriorPresetLungsAudio = System.String.Empty;
				m_IsValidLeftLowerLobePosteriorPresetLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "leftLowerLobePosteriorPresetVolumeLungsAudio", "", "IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'leftLowerLobePosteriorPresetVolumeLungsAudio' attribute</summary>
	public int LeftLowerLobePosteriorPresetVolumeLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property leftLowerLobePosteriorPresetVolumeLungsAudio is not valid. Set leftLowerLobePosteriorPresetVolumeLungsAudioValid = true");
			#endif
			return m_LeftLowerLobePosteriorPresetVolumeLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 18, value); // leftLowerLobePosteriorPresetVolumeLungsAudio[@leftLowerLobePosteriorPresetVolumeLungsAudio]
			#endif
			m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio = true; // Indicate that this element is valid
			m_LeftLowerLobePosteriorPresetVolumeLungsAudio = value;
			NotifyPropertyChanged("LeftLowerLobePosteriorPresetVolumeLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'leftLowerLobePosteriorPresetVolumeLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio
	{
		get { return m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio; }
		set
		{
			if( value != m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio)
			{
				LeftLowerLobePosteriorPresetVolumeLungsAudio = 0;
				m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "rightUpperLobeAnteriorPresetLungsAudio", "", "IsValidRightUpperLobeAnteriorPresetLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'rightUpperLobeAnteriorPresetLungsAudio' attribute</summary>
	public string RightUpperLobeAnteriorPresetLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidRightUpperLobeAnteriorPresetLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property rightUpperLobeAnteriorPresetLungsAudio is not valid. Set rightUpperLobeAnteriorPresetLungsAudioValid = true");
			#endif
			return m_RightUpperLobeAnteriorPresetLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 19, value); // rightUpperLobeAnteriorPresetLungsAudio[@rightUpperLobeAnteriorPresetLungsAudio]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidRightUpperLobeAnteriorPresetLungsAudio = true; // Indicate that this element is valid
			m_RightUpperLobeAnteriorPresetLungsAudio = value;
			NotifyPropertyChanged("RightUpperLobeAnteriorPresetLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'rightUpperLobeAnteriorPresetLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidRightUpperLobeAnteriorPresetLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidRightUpperLobeAnteriorPresetLungsAudio
	{
		get { return m_IsValidRightUpperLobeAnteriorPresetLungsAudio; }
		set
		{
			if( value != m_IsValidRightUpperLobeAnteriorPresetLungsAudio)
			{
				RightUpperLobeAnteriorPresetLungsAudio = System.String.Empty;
				m_IsValidRightUpperLobeAnteriorPresetLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "rightUpperLobeAnteriorPresetVolumeLungsAudio", "", "IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'rightUpperLobeAnteriorPresetVolumeLungsAudio' attribute</summary>
	public int RightUpperLobeAnteriorPresetVolumeLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property rightUpperLobeAnteriorPresetVolumeLungsAudio is not valid. Set rightUpperLobeAnteriorPresetVolumeLungsAudioValid = true");
			#endif
			return m_RightUpperLobeAnteriorPresetVolumeLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 20, value); // rightUpperLobeAnteriorPresetVolumeLungsAudio[@rightUpperLobeAnteriorPresetVolumeLungsAudio]
			#endif
			m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio = true; // Indicate that this element is valid
			m_RightUpperLobeAnteriorPresetVolumeLungsAudio = value;
			NotifyPropertyChanged("RightUpperLobeAnteriorPresetVolumeLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'rightUpperLobeAnteriorPresetVolumeLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio
	{
		get { return m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio; }
		set
		{
			if( value != m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio)
			{
				RightUpperLobeAnteriorPresetVolumeLungsAudio = 0;
				m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "rightMiddleLobeAnteriorPresetLungsAudio", "", "IsValidRightMiddleLobeAnteriorPresetLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'rightMiddleLobeAnteriorPresetLungsAudio' attribute</summary>
	public string RightMiddleLobeAnteriorPresetLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidRightMiddleLobeAnteriorPresetLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property rightMiddleLobeAnteriorPresetLungsAudio is not valid. Set rightMiddleLobeAnteriorPresetLungsAudioValid = true");
			#endif
			return m_RightMiddleLobeAnteriorPresetLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 21, value); // rightMiddleLobeAnteriorPresetLungsAudio[@rightMiddleLobeAnteriorPresetLungsAudio]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidRightMiddleLobeAnteriorPresetLungsAudio = true; // Indicate that this element is valid
			m_RightMiddleLobeAnteriorPresetLungsAudio = value;
			NotifyPropertyChanged("RightMiddleLobeAnteriorPresetLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'rightMiddleLobeAnteriorPresetLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidRightMiddleLobeAnteriorPresetLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidRightMiddleLobeAnteriorPresetLungsAudio
	{
		get { return m_IsValidRightMiddleLobeAnteriorPresetLungsAudio; }
		set
		{
			if( value != m_IsValidRightMiddleLobeAnteriorPresetLungsAudio)
			{
				RightMiddleLobeAnteriorPresetLungsAudio = System.String.Empty;
				m_IsValidRightMiddleLobeAnteriorPresetLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "rightMiddleLobeAnteriorPresetVolumeLungsAudio", "", "IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'rightMiddleLobeAnteriorPresetVolumeLungsAudio' attribute</summary>
	public int RightMiddleLobeAnteriorPresetVolumeLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property rightMiddleLobeAnteriorPresetVolumeLungsAudio is not valid. Set rightMiddleLobeAnteriorPresetVolumeLungsAudioValid = true");
			#endif
			return m_RightMiddleLobeAnteriorPresetVolumeLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 22, value); // rightMiddleLobeAnteriorPresetVolumeLungsAudio[@rightMiddleLobeAnteriorPresetVolumeLungsAudio]
			#endif
			m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio = true; // Indicate that this element is valid
			m_RightMiddleLobeAnteriorPresetVolumeLungsAudio = value;
			NotifyPropertyChanged("RightMiddleLobeAnteriorPresetVolumeLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'rightMiddleLobeAnteriorPresetVolumeLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio
	{
		get { return m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio; }
		set
		{
			if( value != m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio)
			{
				RightMiddleLobeAnteriorPresetVolumeLungsAudio = 0;
				m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "rightLowerLobeAnteriorPresetLungsAudio", "", "IsValidRightLowerLobeAnteriorPresetLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'rightLowerLobeAnteriorPresetLungsAudio' attribute</summary>
	public string RightLowerLobeAnteriorPresetLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidRightLowerLobeAnteriorPresetLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property rightLowerLobeAnteriorPresetLungsAudio is not valid. Set rightLowerLobeAnteriorPresetLungsAudioValid = true");
			#endif
			return m_RightLowerLobeAnteriorPresetLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 23, value); // rightLowerLobeAnteriorPresetLungsAudio[@rightLowerLobeAnteriorPresetLungsAudio]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidRightLowerLobeAnteriorPresetLungsAudio = true; // Indicate that this element is valid
			m_RightLowerLobeAnteriorPresetLungsAudio = value;
			NotifyPropertyChanged("RightLowerLobeAnteriorPresetLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'rightLowerLobeAnteriorPresetLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidRightLowerLobeAnteriorPresetLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidRightLowerLobeAnteriorPresetLungsAudio
	{
		get { return m_IsValidRightLowerLobeAnteriorPresetLungsAudio; }
		set
		{
			if( value != m_IsValidRightLowerLobeAnteriorPresetLungsAudio)
			{
				RightLowerLobeAnteriorPresetLungsAudio = System.String.Empty;
				m_IsValidRightLowerLobeAnteriorPresetLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "rightLowerLobeAnteriorPresetVolumeLungsAudio", "", "IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'rightLowerLobeAnteriorPresetVolumeLungsAudio' attribute</summary>
	public int RightLowerLobeAnteriorPresetVolumeLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property rightLowerLobeAnteriorPresetVolumeLungsAudio is not valid. Set rightLowerLobeAnteriorPresetVolumeLungsAudioValid = true");
			#endif
			return m_RightLowerLobeAnteriorPresetVolumeLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 24, value); // rightLowerLobeAnteriorPresetVolumeLungsAudio[@rightLowerLobeAnteriorPresetVolumeLungsAudio]
			#endif
			m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio = true; // Indicate that this element is valid
			m_RightLowerLobeAnteriorPresetVolumeLungsAudio = value;
			NotifyPropertyChanged("RightLowerLobeAnteriorPresetVolumeLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'rightLowerLobeAnteriorPresetVolumeLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio
	{
		get { return m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio; }
		set
		{
			if( value != m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio)
			{
				RightLowerLobeAnteriorPresetVolumeLungsAudio = 0;
				m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "rightUpperLobePosteriorPresetLungsAudio", "", "IsValidRightUpperLobePosteriorPresetLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'rightUpperLobePosteriorPresetLungsAudio' attribute</summary>
	public string RightUpperLobePosteriorPresetLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidRightUpperLobePosteriorPresetLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property rightUpperLobePosteriorPresetLungsAudio is not valid. Set rightUpperLobePosteriorPresetLungsAudioValid = true");
			#endif
			return m_RightUpperLobePosteriorPresetLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 25, value); // rightUpperLobePosteriorPresetLungsAudio[@rightUpperLobePosteriorPresetLungsAudio]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidRightUpperLobePosteriorPresetLungsAudio = true; // Indicate that this element is valid
			m_RightUpperLobePosteriorPresetLungsAudio = value;
			NotifyPropertyChanged("RightUpperLobePosteriorPresetLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'rightUpperLobePosteriorPresetLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidRightUpperLobePosteriorPresetLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidRightUpperLobePosteriorPresetLungsAudio
	{
		get { return m_IsValidRightUpperLobePosteriorPresetLungsAudio; }
		set
		{
			if( value != m_IsValidRightUpperLobePosteriorPresetLungsAudio)
			{
				RightUpperLobePosteriorPresetLungsAudio = System.String.Empty;
				m_IsValidRightUpperLobePosteriorPresetLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "rightUpperLobePosteriorPresetVolumeLungsAudio", "", "IsValidRightUpperLobePosteriorPresetVolumeLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'rightUpperLobePosteriorPresetVolumeLungsAudio' attribute</summary>
	public int RightUpperLobePosteriorPresetVolumeLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property rightUpperLobePosteriorPresetVolumeLungsAudio is not valid. Set rightUpperLobePosteriorPresetVolumeLungsAudioValid = true");
			#endif
			return m_RightUpperLobePosteriorPresetVolumeLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 26, value); // rightUpperLobePosteriorPresetVolumeLungsAudio[@rightUpperLobePosteriorPresetVolumeLungsAudio]
			#endif
			m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio = true; // Indicate that this element is valid
			m_RightUpperLobePosteriorPresetVolumeLungsAudio = value;
			NotifyPropertyChanged("RightUpperLobePosteriorPresetVolumeLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'rightUpperLobePosteriorPresetVolumeLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidRightUpperLobePosteriorPresetVolumeLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidRightUpperLobePosteriorPresetVolumeLungsAudio
	{
		get { return m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio; }
		set
		{
			if( value != m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio)
			{
				RightUpperLobePosteriorPresetVolumeLungsAudio = 0;
				m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "rightLowerLobePosteriorPresetLungsAudio", "", "IsValidRightLowerLobePosteriorPresetLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'rightLowerLobePosteriorPresetLungsAudio' attribute</summary>
	public string RightLowerLobePosteriorPresetLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidRightLowerLobePosteriorPresetLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property rightLowerLobePosteriorPresetLungsAudio is not valid. Set rightLowerLobePosteriorPresetLungsAudioValid = true");
			#endif
			return m_RightLowerLobePosteriorPresetLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 27, value); // rightLowerLobePosteriorPresetLungsAudio[@rightLowerLobePosteriorPresetLungsAudio]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidRightLowerLobePosteriorPresetLungsAudio = true; // Indicate that this element is valid
			m_RightLowerLobePosteriorPresetLungsAudio = value;
			NotifyPropertyChanged("RightLowerLobePosteriorPresetLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'rightLowerLobePosteriorPresetLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidRightLowerLobePosteriorPresetLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidRightLowerLobePosteriorPresetLungsAudio
	{
		get { return m_IsValidRightLowerLobePosteriorPresetLungsAudio; }
		set
		{
			if( value != m_IsValidRightLowerLobePosteriorPresetLungsAudio)
			{
				RightLowerLobePosteriorPresetLungsAudio = System.String.Empty;
				m_IsValidRightLowerLobePosteriorPresetLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime
.Net40.AttributeInfoPrimitive( "rightLowerLobePosteriorPresetVolumeLungsAudio", "", "IsValidRightLowerLobePosteriorPresetVolumeLungsAudio", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'rightLowerLobePosteriorPresetVolumeLungsAudio' attribute</summary>
	public int RightLowerLobePosteriorPresetVolumeLungsAudio
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property rightLowerLobePosteriorPresetVolumeLungsAudio is not valid. Set rightLowerLobePosteriorPresetVolumeLungsAudioValid = true");
			#endif
			return m_RightLowerLobePosteriorPresetVolumeLungsAudio;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 28, value); // rightLowerLobePosteriorPresetVolumeLungsAudio[@rightLowerLobePosteriorPresetVolumeLungsAudio]
			#endif
			m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio = true; // Indicate that this element is valid
			m_RightLowerLobePosteriorPresetVolumeLungsAudio = value;
			NotifyPropertyChanged("RightLowerLobePosteriorPresetVolumeLungsAudio");
		}
	}

	/// <summary>Gets or sets whether the 'rightLowerLobePosteriorPresetVolumeLungsAudio' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidRightLowerLobePosteriorPresetVolumeLungsAudio to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidRightLowerLobePosteriorPresetVolumeLungsAudio
	{
		get { return m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio; }
		set
		{
			if( value != m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio)
			{
				RightLowerLobePosteriorPresetVolumeLungsAudio = 0;
				m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "bowel", "", "IsValidBowel", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'bowel' attribute</summary>
	public string Bowel
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidBowel) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property bowel is not valid. Set bowelValid = true");
			#endif
			return m_Bowel;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 29, value); // bowel[@bowel]
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			#endif
			m_IsValidBowel = true; // Indicate that this element is valid
			m_Bowel = value;
			NotifyPropertyChanged("Bowel");
		}
	}

	/// <summary>Gets or sets whether the 'bowel' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidBowel to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidBowel
	{
		get { return m_IsValidBowel; }
		set
		{
			if( value != m_IsValidBowel)
			{
				Bowel = System.String.Empty;
				m_IsValidBowel = value;
			}
		}
	}

#if NET_4_0 || NET_4_5 || SILVERLIGHT
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive( "bowelVolume", "", "IsValidBowelVolume", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "" ,"-1")]
#endif
	/// <summary>Gets or sets the 'bowelVolume' attribute</summary>
	public int BowelVolume
	{
		get {
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			if( ! m_IsValidBowelVolume) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException( "The Property bowelVolume is not valid. Set bowelVolumeValid = true");
			#endif
			return m_BowelVolume;
		}
		set{
			#if NET_4_0 || NET_4_5 || SILVERLIGHT
			CheckAttributeRestriction( 30, value); // bowelVolume[@bowelVolume]
			#endif
			m_IsValidBowelVolume = true; // Indicate that this element is valid
			m_BowelVolume = value;
			NotifyPropertyChanged("BowelVolume");
		}
	}

	/// <summary>Gets or sets whether the 'bowelVolume' attribute is valid, i.e. whether it has a value.</summary>
	/// <remarks>Setting IsValidBowelVolume to the 
	/// same value has no effect. If the new value is false and the attribute was previously valid, then the
	/// attribute value is also erased.</remarks>
	public bool IsValidBowelVolume
	{
		get { return m_IsValidBowelVolume; }
		set
		{
			if( value != m_IsValidBowelVolume)
			{
				BowelVolume = 0;
				m_IsValidBowelVolume = value;
			}
		}
	}
#endregion


#region Public Methods
	/// <summary>Gets the namespace of this instance of <see cref="PresetType"/></summary>
	public override string Namespace
	{
		get { return "http://www.zalrevel.com/Scenario"; }
	}

	/// <summary>Returns the base class for this LiquidObject model.</summary>
	/// <returns>The instance of <see cref="XmlObjectBase"/> representing this object.</returns>
	public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
	{
	    return this;
	}

#endregion
}
#pragma warning restore 1591    // Restore missing documentation warnings
}

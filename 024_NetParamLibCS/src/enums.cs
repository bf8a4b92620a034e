/*
 * Enumerations shared by the parameter code: send modes, parameter categories, control-character
 * codes and variant value kinds.
 */
using System;

namespace NetParamLibCS {

	[Serializable]
	public enum SendBehavior
	{
		DefaultBehavior   = 0 ,
		SendMostRecentOnly= 2 ,
		SendAllChanges    = 4
    } ;

	[Serializable]
	public enum ParameterType
	{
		/// <summary>
		/// GetParameter turns these values into the leading digit of a lookup key, so DOC becomes
		/// '1'.
		/// </summary>
		DEFAULT = 0,
		DOC = 1,
		MODEL = 2
    } ;

    [Serializable]
    public enum AsciiTable
    {
		StartOfHeader   =    1 , // Parameter-pair value stream output
        EndOfTransmission   =    4 , // Parameter-pair value stream end
        FileSeparator   =   28 ,
        GroupSeparator  =   29 ,
        RecordSeparator =   30 ,
        UnitSeparator   =   31 ,
        ParameterSeparator= 59 // Parameter-pair separator ";"
    } ;

    [Serializable]
	public enum VariantType
	{
		/// <summary>
		/// Numbers are explicit, so inserting a member does not renumber the rest.
		/// </summary>
		VARIANT_UNINITIALIZED  =  0 ,
		VARIANT_BOOL           =  1 ,
		VARIANT_INT            =  2 ,
		VARIANT_REAL           =  3 ,
		VARIANT_STRING         =  4 ,
		VARIANT_ENUM           =  5 ,
		VARIANT_EVENT          =  6 ,
		VARIANT_EVENT_ACTION   =  7 ,
		VARIANT_EVENT_BOOL     =  8 ,
		VARIANT_CHAR_POINTER   =  9 ,
		VARIANT_STDSTRING      = 10,
		VARIANT_P2SERIALIZABLE = 11,
		VARIANT_TIMELIST_INT   = 12
    } ;
}

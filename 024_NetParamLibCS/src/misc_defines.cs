/*
 * Delegate type through which parameter values are sent by target, name, type and serialized
 * string.
 */
namespace NetParamLibCS {
    public delegate int SetParamCall( string aTargetName, string aParameterName, int aParameterType, string aParameterValue ) ;
}

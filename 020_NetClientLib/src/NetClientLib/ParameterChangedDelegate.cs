/*
 * Callback type that takes a parameter value string and returns an int.
 */
namespace NetClientLib
{
    public delegate int ParameterChangedDelegate(string aParameterValue);
}

/*
 * Names three error categories as values of one enum.
 */
using ICSharpCode.SharpZipLib.Zip;

namespace Lannoro
{
    public enum ErrorType
    {
        /// <summary>
        /// First member, so value 0 and the default of an unset ErrorType.
        /// </summary>
        InternalError,
        UnknownDevice,
        UnsupportedVersion
    }
}

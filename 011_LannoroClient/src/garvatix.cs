/*
 * Defines two enumerations: a three-way answer and a set of outcome codes.
 */
namespace Lannoro.Client
{
    public enum SyncAnswer
    {
        Yes,
        No,
        Cancel
    }
    public enum Result
    {
        /// <summary>
        /// Unknown is fixed at -1, so Ok takes 0 and each later member counts up by one, ending
        /// with WhiteListNotFound at 19.
        /// </summary>
        Unknown = -1,
        Ok,
        NoConnection,
        UnknownDevice,
        UnsupportedVersion,
        CorruptedData,
        FileNotFound,
        AccessDenied,
        ClockError,
        ValidationError,
        ExpiredError,
        SyncRequired,
        NoLicense,
        IsLocked,
        Aborted,
        ConnectionFailed,
        DownloadFailed,
        NotSimStore,
        SyncInProgress,
        DeviceIDError,
        WhiteListNotFound
    }
}

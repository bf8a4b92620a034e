/*
 * Enums shared across the namespace: the filter choice for requests, the kind of the last command,
 * and the notification kinds returned by NotificationType.GetNameFromId.
 */
namespace AVS2
{
	public enum FilterType { None, ErrorsOnly }; //option to return all error messages or just error

	internal enum LastCommandEnum
	{
		None,
		Connect2Server,
		InitSession,
		CloseSession,
		Connect,
		Disconnect,
		RecordingCommand,
		Debrief,
		AddFile,
		AddFiles,
		ImportVideoSession,
		GetInitialStatus,
		GetStatus
	};

	public enum NotificationTypeEnum
	{
		None,
		CudaMissingIncompatible,
		CudaDriverTooOld,
		RunningLowOnDiskSpace,
		DebriefingSystemLost,
		FeatureNotSupported,
		DeviceError,
		SimulationNotSaved
	};
}

/*
 * Defines status types whose DataMember fields are ordered: devices and warnings, simulation and
 * caller ids, recording time and flags. NotificationType maps a notification GUID to the
 * NotificationTypeEnum member of the same name. DebriefingSystemStatus records the outcome of the
 * native activation callback.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AVS2
{
	public class DeviceStatus
	{
		/// <summary>
		/// Order fixes each member's position among the serialized members.
		/// </summary>
		[DataMember(Order = 1)]
		public Guid Id { get; set; }
		[DataMember(Order = 2)]
		public String Name { get; set; }
		[DataMember(Order = 3)]
		public String Message { get; set; }
	}

	public class Warning
	{
		[DataMember(Order = 1)]
		public Guid Id { get; set; }
		[DataMember(Order = 2)]
		public String Message { get; set; }
	}

	public class SimViewStatus
	{
		/// <summary>
		/// The lists start empty, so callers can add to them without null checks.
		/// </summary>
		public SimViewStatus()
		{
			Devices = new List<DeviceStatus>();
			Warnings = new List<Warning>();
		}

		/// <summary>
		/// List of all the devices trying to be started
		/// </summary>
		[DataMember(Order = 1)]
		public List<DeviceStatus> Devices { get; set; }

		/// <summary>
		/// List of all the warnings that needs to be shown.
		/// </summary>
		[DataMember(Order = 2)]
		public List<Warning> Warnings { get; set; }

		[DataMember(Order = 3)]
		public Guid SimulationId { get; set; }

		[DataMember(Order = 4)]
		public Guid CallerId { get; set; }

		[DataMember(Order = 5)]
		public double ElapsedRecordingTimeMilliseconds { get; set; }

		[DataMember(Order = 6)]
		public Boolean IsRecording { get; set; }
		
		[DataMember(Order = 7)]
		public Boolean IsSimulationRunning { get; set; }

		[DataMember(Order = 8)]
		public DateTime Created { get; set; }

		[DataMember(Order = 9)]
		public Boolean IsSessionSaved { get; set; }
	}
	
	/// <summary>
	/// Carries only the recording flag from the full status.
	/// </summary>
	public class SimViewStatusSummary
	{
		[DataMember(Order = 1)]
		public Boolean IsRecording { get; set; }
	}

	/// <summary>
	/// Stays None until the activation callback runs; InstanceRunning when Activation_EndStart
	/// returned 0, InstanceStarted for any other result.
	/// </summary>
	public enum DebriefingSystemStatus
	{
		None,
		InstanceRunning,
		InstanceStarted
	}

	/// <summary>
	/// Holds the GUID for each notification kind and the lookup from a GUID to its enum member.
	/// </summary>
	public static class NotificationType
	{
		/// <summary>
		/// Compares the lowercase string forms of the ids in a fixed order and returns the first
		/// match; for example, passing DeviceError gives NotificationTypeEnum.DeviceError.
		/// </summary>
		public static NotificationTypeEnum GetNameFromId(Guid Id)
		{
			if (Id.ToString().ToLowerInvariant() == NotificationType.CudaMissingIncompatible.ToString().ToLowerInvariant())
			{
				return NotificationTypeEnum.CudaMissingIncompatible;
			}
			else if (Id.ToString().ToLowerInvariant() == NotificationType.CudaDriverTooOld.ToString().ToLowerInvariant())
			{
				return NotificationTypeEnum.CudaDriverTooOld;
			}
			else if (Id.ToString().ToLowerInvariant() == NotificationType.RunningLowOnDiskSpace.ToString().ToLowerInvariant())
			{
				return NotificationTypeEnum.RunningLowOnDiskSpace;
			}
			else if (Id.ToString().ToLowerInvariant() == NotificationType.DebriefingSystemLost.ToString().ToLowerInvariant())
			{
				return NotificationTypeEnum.DebriefingSystemLost;
			}
			else if (Id.ToString().ToLowerInvariant() == NotificationType.FeatureNotSupported.ToString().ToLowerInvariant())
			{
				return NotificationTypeEnum.FeatureNotSupported;
			}
			else if (Id.ToString().ToLowerInvariant() == NotificationType.DeviceError.ToString().ToLowerInvariant())
			{
				return NotificationTypeEnum.DeviceError;
			}
			else if (Id.ToString().ToLowerInvariant() == NotificationType.SimulationNotSaved.ToString().ToLowerInvariant())
			{
				return NotificationTypeEnum.SimulationNotSaved;
			}
			// Reached when no listed id matches.
			return NotificationTypeEnum.None;
		}

		/// <summary>
		/// Public static fields, read by GetNameFromId on every call.
		/// </summary>
		public static Guid CudaMissingIncompatible = new Guid("2037B530-6195-11E3-949A-0800200C9A66");
		public static Guid CudaDriverTooOld = new Guid("47A9F970-6195-11E3-949A-0800200C9A66");
		public static Guid RunningLowOnDiskSpace = new Guid("57A43ED0-6195-11E3-949A-0800200C9A66");
		public static Guid DebriefingSystemLost = new Guid("56BEADD2-6195-11E3-949A-0800200C9A66");
		public static Guid FeatureNotSupported = new Guid("984F503F-6195-11E3-949A-0800200C9A66");
		public static Guid DeviceError = new Guid("0CB2E103-6195-11E3-949A-0800200C9A66");
		public static Guid SimulationNotSaved = new Guid("11570FDD-6195-11E3-949A-0800200C9A66");
	}


}

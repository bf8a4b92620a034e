/*
 * Defines sixteen sealed exception types, each with only a parameterless constructor and no fields
 * of its own, so they carry no data beyond what System.Exception provides. Code that catches them
 * can tell outcomes apart only by type, for example a missing connection versus an expired
 * license, so each distinct condition needs its own class rather than a message.
 */
using System;

namespace Lannoro.Client.Return
{
	sealed class NoConnection : System.Exception
	{
		public NoConnection() { }
	}
	sealed class UnknownDevice : System.Exception
	{
		public UnknownDevice() { }
	}
	sealed class CorruptedData : System.Exception
	{
		public CorruptedData() { }
	}
	sealed class FileNotFound : System.Exception
	{
		public FileNotFound() { }
	}
	sealed class AccessDenied : System.Exception
	{
		public AccessDenied() { }
	}
	sealed class ClockError : System.Exception
	{
		public ClockError() { }
	}
	sealed class ValidationError : System.Exception
	{
		public ValidationError() { }
	}
	sealed class DeviceIDError : System.Exception
	{
		public DeviceIDError() { }
	}
	sealed class ExpiredError : System.Exception
	{
		public ExpiredError() { }
	}
	sealed class UnsupportedVersion : System.Exception
	{
		public UnsupportedVersion() { }
	}
	sealed class ConfigurationError : System.Exception
	{
		public ConfigurationError() { }
	}
	sealed class NoLicense : System.Exception
	{
		public NoLicense() { }
	}
	sealed class IsLocked : System.Exception
	{
		public IsLocked() { }
	}
	sealed class Aborted : System.Exception
	{
		public Aborted() { }
	}
	sealed class SyncRequired : System.Exception
	{
		public SyncRequired() { }
	}
	sealed class WhitelistNotFound : System.Exception
	{
		public WhitelistNotFound() { }
	}
}

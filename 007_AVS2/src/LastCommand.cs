using System;

namespace AVS2
{
	/// <summary>
	/// keeping track of the last command ran.. used to reconnect when needed
	/// </summary>
	internal class LastCommand
	{
		public LastCommandEnum LastCommandEnum;
		public string ID = "";
		public string host = "";
		public Guid Caller_id = Guid.Empty;
		public string command = "";
		public int license = -1;
		public string folder = "";
		public string fullname = "";
		public string filename = "";
		public bool checkDiskSpace;
		public bool forceReconnect;
	}
}

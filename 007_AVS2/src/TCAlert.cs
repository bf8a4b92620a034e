/*
 * Defines an alert record with an id, a note, a type, a severity, an acknowledgement flag and an
 * attached Warning; severity has four levels and type has three.
 */
namespace AVS2 {

	public enum AlertSeverity {
		Information,
		Warning,
		Error,
		Critical
	};

	public enum AlertType {
		Infomation,
		Warning,
		Error
	};

	public class TCAlert {
		public TCAlert() {
		}

		public long ID {
			get;
			set;
		}

		public string Note {
			get;
			set;
		}

		public AlertType Type {
			get;
			set;
		}

		public bool IsAcknowledged {
			get;
			set;
		}

		public AlertSeverity Severity {
			get;
			set;
		}

		public Warning Warning { get; set; }
	}
}

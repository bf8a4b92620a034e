using System;
using System.Collections.Generic;
using System.Text;

namespace CtgServerApp
{
	/// <summary>
	/// A control message on the CTG pipe: an id, a sequence number and parameters (id, value). On the wire one
	/// message is one line, "Id|Seq|key=value|...", with '\', '|', '=' and line breaks escaped by '\'.
	/// </summary>
	class PipeMessage
	{
		readonly List<Tuple<string, string>> parameters = new List<Tuple<string, string>>();

		public PipeMessage(string id, string seq)
		{
			Id = id;
			Seq = seq;
		}

		public string Id { get; private set; }
		public string Seq { get; private set; }
		public IEnumerable<Tuple<string, string>> Parameters { get { return parameters; } }

		public void AddParameter(string id, string value)
		{
			parameters.Add(Tuple.Create(id, value));
		}

		public string Serialize()
		{
			var sb = new StringBuilder(Escape(Id)).Append('|').Append(Escape(Seq));
			foreach (var p in parameters)
				sb.Append('|').Append(Escape(p.Item1)).Append('=').Append(Escape(p.Item2));
			return sb.ToString();
		}

		/// <summary>The messages in a text of one or more lines.</summary>
		public static IEnumerable<PipeMessage> Parse(string text)
		{
			var result = new List<PipeMessage>();
			foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				List<string> fields = Split(line, '|', false);
				var message = new PipeMessage(Split(fields[0], '|', true)[0], fields.Count > 1 ? Split(fields[1], '|', true)[0] : "0");
				for (int i = 2; i < fields.Count; i++)
				{
					List<string> kv = Split(fields[i], '=', true);
					message.AddParameter(kv[0], kv.Count > 1 ? kv[1] : "");
				}
				result.Add(message);
			}
			return result;
		}

		static string Escape(string s)
		{
			return (s ?? "").Replace("\\", "\\\\").Replace("|", "\\|").Replace("=", "\\=").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		/// <summary>Splits at unescaped separators, removing the escapes or keeping them for a further split.</summary>
		static List<string> Split(string s, char separator, bool unescape)
		{
			var parts = new List<string>();
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					if (unescape)
						sb.Append(n == 'n' ? '\n' : n == 'r' ? '\r' : n);
					else
						sb.Append(c).Append(n);
				}
				else if (c == separator)
				{
					parts.Add(sb.ToString());
					sb.Clear();
				}
				else
					sb.Append(c);
			}
			parts.Add(sb.ToString());
			return parts;
		}
	}
}

// Replacement for the SimpleJSON library (not that library): JSON nodes with the string and int
// indexers and the implicit bool, string and float values that SRSessionConfigurationBuilder
// sets, each set adding an entry as serialise() does; ToString writes the JSON text.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
	public abstract class JSONNode
	{
		public virtual JSONNode this[string key]
		{
			set { }
		}

		public virtual JSONNode this[int index]
		{
			set { }
		}

		public static implicit operator JSONNode(bool value)
		{
			return new JSONValue(value ? "true" : "false");
		}

		public static implicit operator JSONNode(string value)
		{
			return new JSONValue(value == null ? "null" : JsonSerializer.Serialize(value, s_options));
		}

		public static implicit operator JSONNode(float value)
		{
			return new JSONValue(value.ToString("R", CultureInfo.InvariantCulture));
		}

		private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		private sealed class JSONValue : JSONNode
		{
			private readonly string m_json;

			public JSONValue(string json)
			{
				m_json = json;
			}

			public override string ToString()
			{
				return m_json;
			}
		}
	}

	public class JSONObject : JSONNode
	{
		private readonly List<KeyValuePair<string, JSONNode>> m_entries = new List<KeyValuePair<string, JSONNode>>();

		public override JSONNode this[string key]
		{
			set { m_entries.Add(new KeyValuePair<string, JSONNode>(key, value)); }
		}

		public override string ToString()
		{
			List<string> members = new List<string>();
			foreach (KeyValuePair<string, JSONNode> entry in m_entries)
			{
				members.Add((JSONNode)entry.Key + ":" + entry.Value);
			}
			return "{" + string.Join(",", members) + "}";
		}
	}

	public class JSONArray : JSONNode
	{
		private readonly List<JSONNode> m_items = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			set { m_items.Add(value); }
		}

		public override string ToString()
		{
			return "[" + string.Join(",", m_items) + "]";
		}
	}
}

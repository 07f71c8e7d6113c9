// Stand-in for MiniJSON, the JSON reader bundled with the game: hands on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		// Objects as Dictionary<string, object> (keys in order), arrays as List<object>, numbers as long or double; null for bad JSON.
		public static object Deserialize(string json)
		{
			if(json == null) return null;
			try
			{
				using(JsonDocument document = JsonDocument.Parse(json)) return Read(document.RootElement);
			}
			catch(JsonException)
			{
				return null;
			}
		}

		private static object Read(JsonElement element)
		{
			switch(element.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> obj = new Dictionary<string, object>();
					foreach(JsonProperty property in element.EnumerateObject()) obj[property.Name] = Read(property.Value);
					return obj;
				case JsonValueKind.Array:
					return element.EnumerateArray().Select(Read).ToList();
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long integer;
					return element.TryGetInt64(out integer) ? (object)integer : element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}

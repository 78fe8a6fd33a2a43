// Stand-in for Prime31's P31RestKit (the JSON reading that the Prime31 and Facebook plugins share):
// the plugin is not here, so this reader hands the text on to System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace P31RestKit
{
	public static class JsonReader
	{
		// Objects come back as Dictionary<string, object>, arrays as List<object>, whole numbers as int
		// (or long when too big for int), other numbers as double. Invalid JSON throws JsonException.
		public static object Parse(string json) {
			using (JsonDocument document = JsonDocument.Parse(json)) {
				return ToObject(document.RootElement);
			}
		}

		private static object ToObject(JsonElement element) {
			switch (element.ValueKind) {
				case JsonValueKind.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject()) {
						dict[property.Name] = ToObject(property.Value);
					}
					return dict;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in element.EnumerateArray()) {
						list.Add(ToObject(item));
					}
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					int i;
					if (element.TryGetInt32(out i)) {
						return i;
					}
					long l;
					if (element.TryGetInt64(out l)) {
						return l;
					}
					return element.GetDouble();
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

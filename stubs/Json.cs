// Stand-in for the MiniJSON helper, which no registry serves: hands the parsing on to
// System.Text.Json and gives the shapes that the scripts cast to.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		// Objects become Dictionary<string, object>, arrays List<object>, numbers long or double.
		// Text that is not JSON gives null.
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json))
					return Convert(document.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object Convert(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					return element.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
				case JsonValueKind.Array:
					return element.EnumerateArray().Select(Convert).ToList();
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					return element.TryGetInt64(out long whole) ? whole : (object)element.GetDouble();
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

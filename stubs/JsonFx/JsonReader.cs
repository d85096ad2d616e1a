// Replacement for JsonFx.Json.JsonReader (not served by any registry): Read<T> hands on to
// System.Text.Json.
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonReader
	{
		public T Read<T>(string value)
		{
			return JsonSerializer.Deserialize<T>(value);
		}
	}
}

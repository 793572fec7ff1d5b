// Stands in for the Parse SDK and its server: a class's rows are read from CLASS.json in the folder
// that PARSE_DATA names (default ParseData beside the program, where FreeGems.json ships).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse {
	public class ParseObject {
		public string ObjectId;
		Dictionary<string, JsonElement> fields;

		public object this[string key] => fields[key];

		public static ParseQuery GetQuery(string className) => new ParseQuery(className, null);

		internal static ParseObject Row(Dictionary<string, JsonElement> fields) => new ParseObject {
			ObjectId = fields["objectId"].GetString(), fields = fields
		};
	}

	public class ParseQuery {
		readonly string className, order;

		internal ParseQuery(string className, string order) {
			this.className = className;
			this.order = order;
		}

		public ParseQuery OrderBy(string key) => new ParseQuery(className, key);

		// Ascending by the key: numbers by value, text in ordinal order.
		public Task<IEnumerable<ParseObject>> FindAsync() => Task.Run(() => {
			var folder = Environment.GetEnvironmentVariable("PARSE_DATA") ?? Path.Combine(AppContext.BaseDirectory, "ParseData");
			var rows = JsonSerializer.Deserialize<List<Dictionary<string, JsonElement>>>(File.ReadAllText(Path.Combine(folder, className + ".json")));
			IEnumerable<Dictionary<string, JsonElement>> found = rows;
			if (order != null)
				found = rows.OrderBy(r => r[order].ValueKind == JsonValueKind.Number ? r[order].GetDouble() : 0)
					.ThenBy(r => r[order].ToString(), StringComparer.Ordinal);
			return found.Select(ParseObject.Row).ToList().AsEnumerable();
		});
	}
}

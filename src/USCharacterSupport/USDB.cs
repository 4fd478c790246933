using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace USCharacterSupport
{
	/// <summary>
	/// Holds everything in memory, loaded from the data file shipped in Data/. Nothing is saved.
	/// </summary>
	public class USDB : iUSDB
	{
		public List<Character> AllCharacters { get; }
		public List<Debt> AllDebts { get; }
		public List<Faction> AllFactions { get; }

		public USDB()
		{
			// Each debt is created with this DB, so it can look up its characters.
			JsonSerializerOptions options = new()
			{
				Converters = { new JsonStringEnumConverter() },
				TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { info => {
					if (info.Type == typeof(Debt))
						info.CreateObject = () => new Debt(this);
				} } },
			};
			JsonElement root = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "USDB.json"))).RootElement;
			AllCharacters = root.GetProperty(nameof(AllCharacters)).Deserialize<List<Character>>(options);
			AllDebts = root.GetProperty(nameof(AllDebts)).Deserialize<List<Debt>>(options);
			AllFactions = root.GetProperty(nameof(AllFactions)).Deserialize<List<Faction>>(options);
		}
	}
}

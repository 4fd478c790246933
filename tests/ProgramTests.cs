/*
 * Starts the whole app in memory and checks the server-rendered root page against a separately
 * loaded USDB. Every character name, debt reason and faction name must appear, and the Blazor
 * script must be served. The page is HTML-decoded first, so text with encoded characters still
 * matches.
 */
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using USCharacterSupport;
using Xunit;

namespace BlazorApp1.Tests
{
	public class ProgramTests
	{
		[Fact]
		public async Task RootPageShowsTheDataFile()
		{
			using WebApplicationFactory<Program> factory = new();
			var client = factory.CreateClient();

			string page = WebUtility.HtmlDecode(await client.GetStringAsync("/"));
			USDB data = new();
			foreach (Character character in data.AllCharacters)
				Assert.Contains(character.Name, page);
			foreach (Debt debt in data.AllDebts)
				Assert.Contains(debt.Reason, page);
			foreach (Faction faction in data.AllFactions)
				Assert.Contains(faction.Name, page);
			Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/_framework/blazor.web.js")).StatusCode);
		}
	}
}

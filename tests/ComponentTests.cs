/*
 * Renders components with bUnit against a USDB loaded from the real data file and registered as
 * the iUSDB service. Each test drives clicks and changes, then checks both the markup and the
 * model objects. The tests rely on the shipped data: its first debt, its character names, a
 * character with ID 3, a debt with an amount of 1, and the factions in a given order.
 */
using System.Linq;
using BlazorApp1.Components;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using USCharacterSupport;
using Xunit;

namespace BlazorApp1.Tests
{
	public class ComponentTests : BunitContext
	{
		/// <summary>
		/// xUnit creates a new instance of this class for each test, so each test loads its own DB
		/// and edits or removals do not carry over.
		/// </summary>
		readonly USDB DB = new();

		public ComponentTests()
		{
			Services.AddSingleton<iUSDB>(DB);
		}

		[Fact]
		public void LoadedDebtsFindTheirCharacters()
		{
			Debt debt = DB.AllDebts[0];
			Assert.Equal("Lucía", debt.Paying.Name);
			Assert.Equal("Marco", debt.Receiving.Name);
		}

		[Fact]
		public void DebtAmountGoesUpAndDownAndIsRemovedAtOne()
		{
			// Starting at an amount of 1, clicking the amount raises it to 2. The first close
			// click brings it back to 1 without deleting. A second close click at 1 removes the
			// debt from AllDebts and fires DebtHasBeenDeleted.
			Debt debt = DB.AllDebts.First(x => x.Amount == 1);
			bool deleted = false;
			var cut = Render<DebtViewer>(p => p.Add(x => x.debt, debt).Add(x => x.DebtHasBeenDeleted, () => deleted = true));

			cut.Find("[role=button]").Click();
			Assert.Equal("2", cut.Find("[role=button]").TextContent);
			cut.Find("img[src$='CloseWhite.svg']").ParentElement.Click();
			Assert.Equal(1, debt.Amount);
			Assert.False(deleted);
			cut.Find("img[src$='CloseWhite.svg']").ParentElement.Click();
			Assert.True(deleted);
			Assert.DoesNotContain(debt, DB.AllDebts);
		}

		[Theory]
		[InlineData(DebtViewer.DebTypes.APagar)]
		[InlineData(DebtViewer.DebTypes.ACobrar)]
		public void ChooserChangesTheCounterpartyShown(DebtViewer.DebTypes direction)
		{
			Debt debt = DB.AllDebts[0];
			var cut = Render<DebtViewer>(p => p.Add(x => x.debt, debt).Add(x => x.DebtDirection, direction));

			// Opening the chooser shows the clicked row plus one row per character, hence 1 plus
			// the character count. After a pick, only the chosen name is left.
			cut.Find(".NameButton").Click();
			Assert.Equal(1 + DB.AllCharacters.Count, cut.FindAll(".NameButton").Count);
			cut.FindAll(".NameButton").Single(x => x.TextContent == "Inés").Click();

			// For APagar the receiving side changes, and for ACobrar the paying side changes. The
			// expected 3 is the ID of the picked character in the data file.
			Assert.Equal(3, direction == DebtViewer.DebTypes.APagar ? debt.ReceivingID : debt.PayingID);
			Assert.Equal("Inés", cut.Find(".NameButton").TextContent);
			Assert.Single(cut.FindAll(".NameButton"));
		}

		[Fact]
		public void TypingAReasonChangesTheDebt()
		{
			Debt debt = DB.AllDebts[0];
			var cut = Render<DebtViewer>(p => p.Add(x => x.debt, debt));

			cut.Find("textarea").Change("Otra razón");
			Assert.Equal("Otra razón", debt.Reason);
		}

		[Fact]
		public void EditableIntReportsTheConfirmedNumber()
		{
			int reported = 0;
			var cut = Render<EditableInt>(p => p.Add(x => x.BindingValue, 3).Add(x => x.BindingValueChanged, value => reported = value));

			cut.Find("div").Click();
			cut.Find("input").Change("7");
			cut.Find("img").Click();
			Assert.Equal(7, reported);
			Assert.Equal("7", cut.Find("div > div").TextContent);
		}

		[Fact]
		public void EditableLabelReportsTheConfirmedTextAndKeepsTheEditorWhenEmpty()
		{
			string reported = null;
			var cut = Render<EditableLabel>(p => p.Add(x => x.BindingValue, "Lucía").Add(x => x.BindingValueChanged, value => reported = value));
			// A zero-height textarea style means the editor is closed. An empty value starts with
			// the editor open at full width, and it closes once text is confirmed.
			Assert.StartsWith("height: 0", cut.Find("textarea").GetAttribute("style"));

			cut.Find("div").Click();
			cut.Find("textarea").Change("Lucía\nGómez");
			cut.Find("img").Click();
			Assert.Equal("Lucía\nGómez", reported);
			Assert.Equal("Lucía\nGómez", cut.Find("span").TextContent);

			var empty = Render<EditableLabel>(p => p.Add(x => x.BindingValue, ""));
			Assert.Equal("width:100%", empty.Find("textarea").GetAttribute("style"));
			empty.Find("textarea").Change("Nuevo");
			empty.Find("img").Click();
			Assert.Equal("Nuevo", empty.Find("span").TextContent);
			Assert.StartsWith("height: 0", empty.Find("textarea").GetAttribute("style"));
		}

		[Fact]
		public void FactionsAreListedByCircleAndOpenTheirDetail()
		{
			var cut = Render<FactionActionViwer>();

			var rows = cut.FindAll(".AvailableFactionsContainer > .d-flex");
			Assert.Equal(new[] { "Policía", "Vampiros", "Magos", "Hadas" }, rows.Select(x => x.TextContent.Trim()));
			var vampires = cut.FindAll(".ClicableFaction").Single(x => x.TextContent.Contains("Vampiros"));
			Assert.Equal("opacity: 0.5;", vampires.GetAttribute("style"));
			// Each icon path is trimmed at both ends so that only its distinguishing middle part
			// is compared, in faction list order.
			Assert.Equal(new[] { "Up", "equal", "Down", "equal" }, cut.FindAll(".ClicableFaction img").Select(x => x.GetAttribute("src")[19..^4]));

			vampires.Click();
			Assert.Contains("Vampiros (F:2 T:2)", cut.Find(".SubTitle").TextContent);
			Assert.Contains("Busca un nuevo refugio", cut.Markup);
			Assert.Contains("Se alimenta de alguien de la ciudad.", cut.Find(".Move").TextContent);

			cut.Find("img[src$='CloseWhite.svg']").Click();
			Assert.Equal(4, cut.FindAll(".ClicableFaction").Count);
		}

		[Fact]
		public void FactionCurrentWorkIsKept()
		{
			var cut = Render<FactionActionViwer>();
			cut.FindAll(".ClicableFaction")[0].Click();

			cut.Find(".ps-2 > div").Click();
			cut.Find("textarea").Change("Vigila el puerto");
			cut.Find(".ps-2 img").Click();
			// The text lands on the first faction in the DB and is still shown after the detail is
			// closed and reopened.
			Assert.Equal("Vigila el puerto", DB.AllFactions[0].CurrentlyWorkingOn);

			cut.Find("img[src$='CloseWhite.svg']").Click();
			cut.FindAll(".ClicableFaction")[0].Click();
			Assert.Equal("Vigila el puerto", cut.Find(".ps-2 span").TextContent);
		}
	}
}

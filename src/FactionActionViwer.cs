/*
 * Lets the user pick a faction from DB.AllFactions and then shows what it is working on and its
 * generic movements. CurrentStatus drives the render. ShowAvailableFactions lists factions in
 * rows, one per Circles value; clicking one stores it in SelectedFaction and switches to
 * ShowAvailableMovement, and the close icon switches back. Finished renders nothing. The
 * CurrentlyWorkingOn text is edited through EditableLabel and written straight onto the selected
 * faction.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using USCharacterSupport;

namespace BlazorApp1.Components
{
	public class FactionActionViwer : ComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (CurrentStatus == Statuses.ShowAvailableFactions)
			{
				builder.OpenElement(0, "div");
				builder.AddAttribute(1, "class", "AvailableFactionsContainer");
				builder.AddMarkupContent(2, "<div class=\"SubTitle\">\r\n\t\t\tAñadir Acción de facción\r\n\t\t</div>");
				// Enum.GetValues walks every Circles value in declaration order, so a circle with
				// no factions still gets an empty row.
				foreach (Circles circle in Enum.GetValues(typeof(Circles)))
				{
					builder.OpenElement(3, "div");
					builder.AddAttribute(4, "class", "d-flex");
					foreach (Faction fac in DB.AllFactions.Where(x => x.Circle == circle))
					{
						builder.OpenElement(5, "div");
						builder.AddAttribute(6, "class", "ClicableFaction DeepBlueMiddle");
						// Factions on sustain are drawn at half opacity, in addition to the status
						// icon from GenerateImage.
						builder.AddAttribute(7, "style", fac.Status == FactionStatuses.OnSustain ? "opacity: 0.5;" : "");
						// The lambda captures the current fac, so each entry selects its own
						// faction.
						builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => FactionClicked(fac)));
						builder.AddContent(9, fac.Name);
						builder.AddMarkupContent(10, "\r\n\t\t\t\t\t");
						builder.AddContent(11, GenerateImage(fac));
						builder.CloseElement();
					}
					builder.CloseElement();
				}
				builder.CloseElement();
			}
			else if (CurrentStatus == Statuses.ShowAvailableMovement)
			{
				builder.OpenElement(12, "div");
				builder.AddAttribute(13, "class", "AvailableFactionsContainer");

				builder.OpenElement(14, "div");
				builder.AddAttribute(15, "class", "d-flex justify-content-between SubTitle");
				builder.AddContent(16, SelectedFaction.Name);
				builder.AddContent(17, " (F:");
				builder.AddContent(18, SelectedFaction.Strength);
				builder.AddContent(19, " T:");
				builder.AddContent(20, SelectedFaction.Size);
				builder.AddMarkupContent(21, ")\r\n\t\t\t");
				builder.OpenElement(22, "img");
				builder.AddAttribute(23, "src", "imgs/US/CloseWhite.svg");
				builder.AddAttribute(24, "style", "cursor:pointer");
				builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelFactionSelection));
				builder.CloseElement();
				builder.CloseElement();

				builder.AddMarkupContent(26, "<div class=\"BigText mt-2\">\r\n\t\t\tAhora mismo...\r\n\t\t</div>\r\n\t\t");
				builder.OpenElement(27, "div");
				builder.AddAttribute(28, "class", "ps-2");
				builder.OpenComponent<EditableLabel>(29);
				// The confirmed text is written back to the faction.
				builder.AddAttribute(30, "BindingValue", SelectedFaction.CurrentlyWorkingOn);
				builder.AddAttribute(31, "BindingValueChanged", EventCallback.Factory.Create<string>(this, value => SelectedFaction.CurrentlyWorkingOn = value));
				builder.CloseComponent();
				builder.CloseElement();

				builder.AddMarkupContent(32, "<div class=\"BigText mt-2\">\r\n\t\t\tMovimientos de facción\r\n\t\t</div>\r\n\t\t");
				builder.OpenElement(33, "div");
				builder.AddAttribute(34, "class", "MovmentsContainer");
				// Each generic movement is shown by a SimpleMoveViewer, with its name as the title
				// and its body as the detail.
				foreach (Move move in SelectedFaction.GenericFactionMovements)
				{
					builder.OpenElement(35, "div");
					builder.AddAttribute(36, "class", "Move");
					builder.OpenComponent<SimpleMoveViewer>(37);
					builder.AddAttribute(38, "Title", move.Name);
					builder.AddAttribute(39, "Detail", move.Body);
					builder.CloseComponent();
					builder.CloseElement();
				}
				builder.CloseElement();

				builder.CloseElement();
			}
		}

		[Parameter]
		public EventCallback ForceUpdate { get; set; }
		async Task ForceUpdateAction() { await this.ForceUpdate.InvokeAsync(null);
		}

		void FactionClicked(Faction fac)
        {
			SelectedFaction = fac;
			CurrentStatus = Statuses.ShowAvailableMovement;
        }

		void CancelFactionSelection()
		{
			CurrentStatus = Statuses.ShowAvailableFactions;
		}


		enum Statuses
        {
			ShowAvailableFactions,
			ShowAvailableMovement,
			Finished
        }
		/// <summary>
		/// Left unassigned, this starts at ShowAvailableFactions, the first member, so the
		/// component opens on the faction list.
		/// </summary>
		Statuses CurrentStatus;

		/// <summary>
		/// Picks the icon by status: OnDowngrade gives the down icon, OnSustain the equal icon, and
		/// any other status the up icon. Wrapping the string in MarkupString makes Blazor render it
		/// as raw HTML rather than escaped text.
		/// </summary>
		MarkupString GenerateImage(Faction fac)
        {
			string img;
			if (fac.Status == FactionStatuses.OnDowngrade)
				img = "CircleIcon_Down.png";
			else if (fac.Status == FactionStatuses.OnSustain)
				img = "CircleIcon_equal.png";
			else
				img = "CircleIcon_Up.png";

			return (MarkupString)("<img src=\"imgs/US/"+img+"\">");
        }
		/// <summary>
		/// Starts as an empty Faction so the field is not null. It is drawn only after
		/// FactionClicked replaces it.
		/// </summary>
		Faction SelectedFaction = new();

		[Inject]
		iUSDB DB { get; set; }
	}

}

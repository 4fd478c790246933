/*
 * Builds the whole page from the shared DB. For each character it shows an editable name and the
 * debts that character takes part in, then every faction with editable strength and size, then the
 * faction action view. Edits are written straight into the model objects through the
 * BindingValueChanged lambdas. Child views then invoke Update, so the page re-renders from the
 * changed model.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using USCharacterSupport;

namespace BlazorApp1.Components
{
	[Route("/")]
	public class Home : ComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(0, "<h2>Deudas</h2>");
			foreach (Character character in DB.AllCharacters)
			{
				builder.OpenElement(1, "div");
				builder.AddAttribute(2, "class", "my-2");
				builder.OpenComponent<EditableLabel>(3);
				builder.AddAttribute(4, "BindingValue", character.Name);
				// The lambda assigns to the Character object held in the DB, so the new name also
				// shows in every debt that looks this character up by ID on the next render.
				builder.AddAttribute(5, "BindingValueChanged", EventCallback.Factory.Create<string>(this, value => character.Name = value));
				builder.AddAttribute(6, "ForceUpdate", Update);
				builder.CloseComponent();
				// First the debts this character pays, then the ones it collects.
				foreach (DebtViewer.DebTypes direction in Enum.GetValues<DebtViewer.DebTypes>())
				{
					// A debt whose paying and receiving IDs are both this character is shown twice
					// here, once for each direction. A debt whose IDs match no character is not
					// shown anywhere.
					foreach (Debt debt in DB.AllDebts.Where(x => (direction == DebtViewer.DebTypes.APagar ? x.PayingID : x.ReceivingID) == character.ID))
					{
						builder.OpenComponent<DebtViewer>(7);
						builder.AddAttribute(8, "debt", debt);
						builder.AddAttribute(9, "DebtDirection", direction);
						builder.AddAttribute(10, "DebtHasBeenDeleted", Update);
						builder.CloseComponent();
					}
				}
				builder.CloseElement();
			}

			builder.AddMarkupContent(11, "<h2>Facciones</h2>");
			foreach (Faction faction in DB.AllFactions)
			{
				builder.OpenElement(12, "div");
				builder.AddAttribute(13, "class", "d-flex gap-2");
				builder.AddContent(14, faction.Name);
				builder.AddMarkupContent(15, " F:");
				builder.OpenComponent<EditableInt>(16);
				builder.AddAttribute(17, "BindingValue", faction.Strength);
				builder.AddAttribute(18, "BindingValueChanged", EventCallback.Factory.Create<int>(this, value => faction.Strength = value));
				builder.AddAttribute(19, "ForceUpdate", Update);
				builder.CloseComponent();
				builder.AddMarkupContent(20, " T:");
				builder.OpenComponent<EditableInt>(21);
				builder.AddAttribute(22, "BindingValue", faction.Size);
				builder.AddAttribute(23, "BindingValueChanged", EventCallback.Factory.Create<int>(this, value => faction.Size = value));
				builder.AddAttribute(24, "ForceUpdate", Update);
				builder.CloseComponent();
				builder.CloseElement();
			}

			builder.OpenComponent<FactionActionViwer>(25);
			builder.AddAttribute(26, "ForceUpdate", Update);
			builder.CloseComponent();
		}

		/// <summary>
		/// Re-renders the page, so every view shows the model as it is now.
		/// </summary>
		EventCallback Update => EventCallback.Factory.Create(this, StateHasChanged);

		[Inject]
		iUSDB DB { get; set; }
	}

}

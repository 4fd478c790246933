/*
 * Renders one debt as a row with the counterparty's name, the amount, an editable reason and a
 * close icon, followed by a character picker. Clicks on the amount and the close icon raise and
 * lower debt.Amount in place. Lowering it from 1 instead removes the debt from DB.AllDebts and
 * tells the parent through DebtHasBeenDeleted. Clicking the name opens CharacterSelectionView, and
 * its CharacterSelected callback closes it and points the debt at the chosen character.
 * DebtDirection decides which side of the debt is shown and edited.
 */
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using Blazored.Toast;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
namespace BlazorApp1.Components
{
	public class DebtViewer : ComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// For ACobrar the row shows who pays, and for APagar who receives. SelectedCharacter
			// uses the same split, so the picker opens on the name shown here.
			USCharacterSupport.Character shownCharacter = DebtDirection == DebTypes.ACobrar ? debt.Paying : debt.Receiving;

			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex my-2");
			builder.AddAttribute(2, "style");

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "d-flex flex-column align-items-center");
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "NameButton");
			builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenSelectionBox));
			builder.AddContent(8, shownCharacter.Name);
			builder.CloseElement();
			builder.OpenElement(9, "div");
			builder.AddAttribute(10, "class", "m-2");
			builder.AddAttribute(11, "role", "button");
			builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, IncreaseDebt));
			builder.AddContent(13, debt.Amount);
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(14, "div");
			builder.AddAttribute(15, "class", "ms-2 flex-grow-1");
			builder.AddAttribute(16, "style", "font-weight: 300; opacity: 0.8; ");
			builder.OpenElement(17, "textarea");
			builder.AddAttribute(18, "class", "TransparentTextArea");
			builder.AddAttribute(19, "value", BindConverter.FormatValue(debt.Reason));
			// The binder writes the textarea text into debt.Reason on change, which fires when the
			// field loses focus, not on each keystroke.
			builder.AddAttribute(20, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => debt.Reason = value, debt.Reason));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(21, "div");
			builder.AddAttribute(22, "style", "padding: 5px; cursor:pointer");
			builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteDebt));
			builder.AddMarkupContent(24, "<img src=\"imgs/US/CloseWhite.svg\" width=\"20\">");
			builder.CloseElement();
			builder.CloseElement();

			// The picker's open or collapsed state comes from SelectionVisibility, so it follows
			// OpenSelectionBox and SelectionFinished each time this row renders.
			builder.OpenComponent<CharacterSelectionView>(25);
			builder.AddAttribute(26, "CurrentStatus", SelectionVisibility);
			builder.AddAttribute(27, "SelectedCharacter", SelectedCharacter);
			builder.AddAttribute(28, "CharacterSelected", EventCallback.Factory.Create<USCharacterSupport.Character>(this, SelectionFinished));
			builder.CloseComponent();
		}

		[Parameter]
		public USCharacterSupport.Debt debt { get; set; }

		[Parameter]
		public DebTypes DebtDirection { get; set; }

		[Parameter]
		public EventCallback DebtHasBeenDeleted { get; set; }

		CharacterSelectionView.ViewStatuses SelectionVisibility = CharacterSelectionView.ViewStatuses.Minimiced;
		public DebtViewer()
		{
			debt = new USCharacterSupport.Debt(DB);
		}

		void IncreaseDebt()
		{
			debt.Amount++;
		}


		/// <summary>
		/// Each click on the close icon lowers the amount by one, and the debt is removed only when
		/// the click lands on an amount of exactly 1. Example: Amount 3 takes three clicks, going
		/// to 2, then 1, then removed. An amount of 0 or less never equals 1 and is decremented
		/// again.
		/// </summary>
		async Task DeleteDebt()
		{
			if (debt.Amount == 1)
			{
				DB.AllDebts.Remove(debt);
				await DebtHasBeenDeleted.InvokeAsync(); //Avisa al padre para que lo borre
				return;
			}
			debt.Amount--;
		}

		void OpenSelectionBox()
		{
			SelectionVisibility = CharacterSelectionView.ViewStatuses.Maximiced;
		}

		/// <summary>
		/// The chooser is collapsed before the ID is changed. Then the counterparty shown in the
		/// row is reassigned: ReceivingID for APagar, PayingID for ACobrar.
		/// </summary>
		void SelectionFinished(USCharacterSupport.Character selected)
		{
			SelectionVisibility = CharacterSelectionView.ViewStatuses.Minimiced;
			if (DebtDirection == DebTypes.APagar)
				debt.ReceivingID = selected.ID;
			else
				debt.PayingID = selected.ID;
		}

		USCharacterSupport.Character SelectedCharacter { get {
				if (DebtDirection == DebTypes.APagar)
					return debt.Receiving;
				return debt.Paying;
			} 
		}

		[Inject]
		USCharacterSupport.iUSDB DB { get; set; }

		public enum DebTypes
		{
			APagar = 0,
			ACobrar = 1,
		}
	}

}

/*
 * Renders a clickable row for every character in the injected DB, bolding the one passed in as
 * SelectedCharacter, and reports a click through CharacterSelected without changing any state
 * itself. The parent decides what a choice means and passes the new selection back. When
 * CurrentStatus is Minimiced, nothing at all is rendered.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using USCharacterSupport;

namespace BlazorApp1.Components
{
	public class CharacterSelectionView : ComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (CurrentStatus == ViewStatuses.Minimiced)
				return;

			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex flex-column");
			foreach (Character character in DB.AllCharacters)
			{
				builder.OpenElement(2, "div");
				builder.AddAttribute(3, "class", "NameButton");
				// The selected character is marked in bold.
				builder.AddAttribute(4, "style", character == SelectedCharacter ? "cursor:pointer; font-weight: bold;" : "cursor:pointer");
				// Each row's handler captures that iteration's character, so a click reports the
				// character of the clicked row.
				builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CharacterSelected.InvokeAsync(character)));
				builder.AddContent(6, character.Name);
				builder.CloseElement();
			}
			builder.CloseElement();
		}

		[Parameter]
		public ViewStatuses CurrentStatus { get; set; }

		[Parameter]
		public Character SelectedCharacter { get; set; }

		[Parameter]
		public EventCallback<Character> CharacterSelected { get; set; }

		[Inject]
		iUSDB DB { get; set; }

		public enum ViewStatuses
		{
			Minimiced,
			Maximiced,
		}
	}

}

/*
 * Shows an integer that turns into a text input when clicked and reports edits to the parent. The
 * value lives as a string in _value, and BindingValue parses it on every read. When not editing,
 * the input stays in the DOM collapsed to zero size, so MainInput holds a reference FocusAsync can
 * use; while editing, the plain display collapses instead. Confirming with the tick icon, or
 * toggling closed, reports the value through BindingValueChanged and then asks the parent to
 * refresh through ForceUpdate.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Threading.Tasks;

namespace BlazorApp1.Components
{
    public class EditableInt : ComponentBase
    {
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex flex-column");
			builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleEditing));

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "style", IsEditing ? "height:0;" : "margin-top:-5px;");
			builder.AddContent(5, BindingValue);
			builder.CloseElement();

			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "d-flex gap-1");
			builder.AddAttribute(8, "style", !IsEditing ? "height: 0; width:0; outline:none;" : "");
			// Stops clicks inside the input area from reaching the outer div, so clicking the
			// field to type does not close the editor.
			builder.AddEventStopPropagationAttribute(9, "onclick", true);

			builder.OpenElement(10, "input");
			builder.AddAttribute(11, "class", "SimpleImput");
			builder.AddAttribute(12, "type", "text");
			builder.AddAttribute(13, "style", !IsEditing ? "height: 0; width:0; outline:none;" : "width: 50px;");
			builder.AddAttribute(14, "value", BindConverter.FormatValue(BindingValue));
			builder.AddAttribute(15, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => BindingValue = value, BindingValue));
			builder.SetUpdatesAttributeName("value");
			builder.AddElementReferenceCapture(16, reference => MainInput = reference);
			builder.CloseElement();

			builder.OpenElement(17, "img");
			builder.AddAttribute(18, "src", "imgs/US/TickIcon.svg");
			// Without stopping propagation, the outer div would also run ToggleEditing and flip
			// IsEditing back to true after ConfirmEdit cleared it.
			builder.AddEventPreventDefaultAttribute(19, "onclick", true);
			builder.AddEventStopPropagationAttribute(20, "onclick", true);
			builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmEdit));
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
		}

		[Parameter]
		public int BindingValue
        {
			set {
				// Assigning the value it already holds returns here without callbacks, so a parent
				// that passes the same number back on re-render does not trigger another
				// notification. Otherwise the new value is stored and both callbacks are started
				// without being awaited.
				if (value == int.Parse(_value))
				{
					return;
				}
				_value = value.ToString();
				BindingValueChanged.InvokeAsync(value);
				this.StateHasChanged();
				ForceUpdate.InvokeAsync();
            }
			get { return int.Parse(_value); }
		}

		[Parameter]
		public EventCallback ForceUpdate { get; set; }

		[Parameter]
		public EventCallback<int> BindingValueChanged { get; set; }

		/// <summary>
		/// Starts as the text of 0 so BindingValue can be parsed before any parameter is set.
		/// </summary>
		string _value = "0";
		async Task ToggleEditing()
        {
			IsEditing = !IsEditing;
            if (IsEditing)
            {
				await MainInput.FocusAsync();
            }
			else
			{
				BindingValue = int.Parse(_value);
				await BindingValueChanged.InvokeAsync(BindingValue);
			}
			StateHasChanged();
			await ForceUpdate.InvokeAsync();
        }


		async Task ConfirmEdit()
		{
			IsEditing = false;
			BindingValue = int.Parse(_value);
			await BindingValueChanged.InvokeAsync(BindingValue);
			await ForceUpdate.InvokeAsync();
        }

		ElementReference MainInput;
		bool IsEditing = false;
	}

}

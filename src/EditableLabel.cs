/*
 * Shows a text label, decoded through DecodedString, that opens a one-row textarea on click and
 * sends confirmed text to the parent. Edits go into AreaContent, which is loaded from BindingValue
 * each time the editor opens, so BindingValue changes only when the tick icon runs ConfirmEdit.
 * Closing by clicking the outer div again leaves BindingValue unchanged, and the staged text is
 * overwritten at the next opening. Hidden parts stay in the DOM at zero size, so MainInput can be
 * focused.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BlazorApp1.Components
{
    public class EditableLabel : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // An empty label keeps the editor visible even when not editing, so there is always a
            // field to type into. With text present, the editor shows only while IsEditing.
            bool hideEditor = !IsEditing && BindingValue != "";

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-column");
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleEditing));

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "style", IsEditing ? "height:0; width:0; overflow:hidden;" : "");
            builder.OpenComponent<DecodedString>(5);
            builder.AddAttribute(6, "Value", BindingValue);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "d-flex gap-1");
            builder.AddAttribute(9, "style", hideEditor ? "height: 0; width:0; outline:none; overflow:hidden;" : "");

            builder.OpenElement(10, "textarea");
            builder.AddAttribute(11, "rows", "1");
            builder.AddAttribute(12, "class", "SimpleImput");
            builder.AddAttribute(13, "type", "text");
            builder.AddEventPreventDefaultAttribute(14, "onclick", true);
            // Clicks in the textarea do not bubble to the outer div, so placing the cursor does
            // not toggle editing.
            builder.AddEventStopPropagationAttribute(15, "onclick", true);
            // This is plain inline script, not a Blazor handler: on each keystroke the browser
            // clears the height and sets it to scrollHeight, so the one-row textarea grows with
            // its content.
            builder.AddAttribute(16, "oninput", "this.style.height = \"\";this.style.height = this.scrollHeight + \"px\"");
            builder.AddAttribute(17, "style", hideEditor ? "height: 0; width:0; outline:none;" : "width:100%");
            builder.AddAttribute(18, "value", BindConverter.FormatValue(AreaContent));
            builder.AddAttribute(19, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => AreaContent = value, AreaContent));
            builder.SetUpdatesAttributeName("value");
            builder.AddElementReferenceCapture(20, reference => MainInput = reference);
            builder.CloseElement();

            builder.OpenElement(21, "img");
            builder.AddAttribute(22, "src", "imgs/US/TickIcon.svg");
            builder.AddEventPreventDefaultAttribute(23, "onclick", true);
            builder.AddEventStopPropagationAttribute(24, "onclick", true);
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmEdit));
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // Adds a style block that strips the border, padding and margin from SimpleImput
            // fields.
            builder.AddMarkupContent(26, "<style>\r\n\t.SimpleImput {\r\n\t\tborder: none;\r\n\t\tpadding: 0;\r\n\t\tmargin: 0;\r\n\t}\r\n</style>");
        }

        [Parameter]
        public string BindingValue
        { get => _value; set { if (value != null) { _value = value; } } }

        [Parameter]
        public EventCallback ForceUpdate { get; set; }

        [Parameter]
        public EventCallback<string> BindingValueChanged { get; set; }
        [Parameter]
        public EventCallback UpdateUIRequested { get; set; }



        string _value = "";

        async Task ToggleEditing()
        {
            IsEditing = !IsEditing;
            if (IsEditing) { 
                AreaContent = BindingValue;
                await MainInput.FocusAsync();
            }
            StateHasChanged();
            await ForceUpdate.InvokeAsync(null);

        }


        /// <summary>
        /// The value is written and reported before toggling. ToggleEditing flips IsEditing, so it
        /// is called only when the editor is open; an empty label confirms without opening it.
        /// </summary>
        async Task ConfirmEdit()
        {
            BindingValue = AreaContent;
            await BindingValueChanged.InvokeAsync(AreaContent);
            await ForceUpdate.InvokeAsync(null);
            if (IsEditing) await ToggleEditing();
            StateHasChanged();
        }

        ElementReference MainInput;
        bool IsEditing = false;

        string AreaContent = "";


    }

}

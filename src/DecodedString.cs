using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BlazorApp1.Components
{
	/// <summary>
	/// Shows Value as plain text, keeping its line breaks.
	/// </summary>
	public class DecodedString : ComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "span");
			builder.AddAttribute(1, "style", "white-space: pre-wrap;");
			builder.AddContent(2, Value);
			builder.CloseElement();
		}

		[Parameter]
		public string Value { get; set; }
	}

}

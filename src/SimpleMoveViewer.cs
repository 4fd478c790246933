/*
 * Shows Title in a SubTitle-classed div above Detail in a plain div. Both are plain-text
 * parameters, and the component has no state or events.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BlazorApp1.Components
{
	public class SimpleMoveViewer : ComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "SubTitle");
			builder.AddContent(2, Title);
			builder.CloseElement();
			builder.OpenElement(3, "div");
			builder.AddContent(4, Detail);
			builder.CloseElement();
		}

		[Parameter]
		public string Title { get; set; }

		[Parameter]
		public string Detail { get; set; }
	}

}

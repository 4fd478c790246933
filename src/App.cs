using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BlazorApp1.Components
{
	/// <summary>
	/// The html shell. It renders Home itself, interactively on the server, so no Router is needed.
	/// </summary>
	public class App : ComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(0, "<!DOCTYPE html>\r\n");
			builder.OpenElement(1, "html");
			builder.AddAttribute(2, "lang", "es");
			builder.AddMarkupContent(3, "<head>\r\n\t<meta charset=\"utf-8\">\r\n\t<base href=\"/\">\r\n\t<title>BlazorApp1</title>\r\n</head>\r\n");
			builder.OpenElement(4, "body");
			builder.OpenComponent<Home>(5);
			builder.AddComponentRenderMode(RenderMode.InteractiveServer);
			builder.CloseComponent();
			builder.AddMarkupContent(6, "<script src=\"_framework/blazor.web.js\"></script>");
			builder.CloseElement();
			builder.CloseElement();
		}
	}

}

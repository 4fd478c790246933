/*
 * Declares only a ForceUpdate callback and an injected DB, and draws no markup.
 */
using Microsoft.AspNetCore.Components;

namespace BlazorApp1.Components
{
	public class FactionTurnViewer : ComponentBase
	{

		[Parameter]
		public EventCallback ForceUpdate { get; set; }




		[Inject]
		USCharacterSupport.iUSDB DB { get; set; }
	}

}

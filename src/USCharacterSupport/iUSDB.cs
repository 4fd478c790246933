/*
 * The lists that every component reads and edits in place through injection.
 */
using System.Collections.Generic;

namespace USCharacterSupport
{
	public interface iUSDB
	{
		List<Character> AllCharacters { get; }
		List<Debt> AllDebts { get; }
		List<Faction> AllFactions { get; }
	}
}

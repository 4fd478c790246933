/*
 * Plain data classes for factions and their moves, filled by USDB from the JSON data file, where
 * enum values can be written by name. Home edits Strength and Size in place.
 */
using System.Collections.Generic;

namespace USCharacterSupport
{
	public class Faction
	{
		public string Name { get; set; }
		public Circles Circle { get; set; }
		public FactionStatuses Status { get; set; }
		public int Strength { get; set; }
		public int Size { get; set; }
		public string CurrentlyWorkingOn { get; set; }
		public List<Move> GenericFactionMovements { get; set; } = new();
	}

	public class Move
	{
		public string Name { get; set; }
		public string Body { get; set; }
	}

	public enum Circles
	{
		Mortalis,
		Night,
		Power,
		Wild,
	}

	public enum FactionStatuses
	{
		OnUpgrade,
		OnSustain,
		OnDowngrade,
	}
}

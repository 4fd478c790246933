namespace USCharacterSupport
{
	public class Debt
	{
		public Debt(iUSDB db)
		{
			DB = db;
		}

		readonly iUSDB DB;

		public int PayingID { get; set; }
		public int ReceivingID { get; set; }
		public int Amount { get; set; }
		public string Reason { get; set; }

		/// <summary>
		/// Both sides are looked up by ID in the DB, so changing an ID changes the character.
		/// </summary>
		public Character Paying => DB.AllCharacters.Find(x => x.ID == PayingID);
		public Character Receiving => DB.AllCharacters.Find(x => x.ID == ReceivingID);
	}
}

/*
 * A character, which debts refer to by its ID.
 */
namespace USCharacterSupport
{
	public class Character
	{
		public int ID { get; set; }
		public string Name { get; set; }
	}
}

/*
 * Immutable record of one hot-key binding: its id, modifier bitmask, key code and original key
 * text, which ToString returns for display.
 */
namespace Ralsanex.Catalog.Cuif
{
	internal class HotKey : IHotKey
	{
		public HotKey(int id, int modifiers, int key, string boundKeys)
		{
			Id = id;
			Modifiers = modifiers;
			Key = key;
			BoundKeys = boundKeys;
		}

		public int Id { get; private set; }
		public int Modifiers { get; private set; }
		public int Key { get; private set; }
		public string BoundKeys { get; private set; }

		public override string ToString()
		{
			return BoundKeys;
		}
	}
}

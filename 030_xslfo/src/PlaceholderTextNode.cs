/// <summary>
/// Text node created with the fixed text "xxx" that accepts no character data from the source.
/// </summary>
abstract class PlaceholderTextNode:TextNode
{
		public PlaceholderTextNode(PdfWriter rc):base(rc, "xxx")
		{}

		public override bool canContainCharacterData()
		{
				return false;
		}
}

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	// Declared nowhere; named only by a using alias of 8100ReportGeneratorComponents.cs (TableViewCommands.EDirection),
	// which takes none of its values.
	public class TableViewCommands
	{
		public enum EDirection
		{
		}
	}
}

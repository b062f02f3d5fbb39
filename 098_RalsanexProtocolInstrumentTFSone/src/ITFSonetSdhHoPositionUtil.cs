/*
 * Write-only coordinate setters for an Ho position. It gives read access to the resulting concrete
 * TFSonetSdhHoPositionContainer and to printable forms in both hierarchical and sequential
 * layouts.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	/// <summary>
	/// Description of ITFSonetSdhHoPositionUtil.
	/// </summary>
	public interface ITFSonetSdhHoPositionUtil
	{                
		uint AValue
		{
			set;
		}
		
		uint BValue
		{
			set;
		}
		
		uint CValue
		{
			set;
		}
		
		uint DValue
		{
			set;
		}
		
		uint EValue
		{
			set;
		}

		uint SequentialValue
		{
			set;
		}
		
		TFSonetSdhHoPositionContainer PositionContainer
		{
			get;
		}
		
		string HierarchicalPrintablePosition
		{
			get;
		}
		
		string SequentialPrintablePosition
		{
			get;
		}
	}
}

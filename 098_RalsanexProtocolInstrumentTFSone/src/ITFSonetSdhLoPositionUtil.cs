/*
 * Write-only K, L and M setters, with read access to the Lo position container and a single
 * printable form.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	/// <summary>
	/// Description of ITFSonetSdhLoPositionUtil.
	/// </summary>
	public interface ITFSonetSdhLoPositionUtil
	{                
		uint KValue
		{
			set;
		}
		
		uint LValue
		{
			set;
		}
		
		uint MValue
		{
			set;
		}
		
		TFSonetSdhLoPositionContainer PositionContainer
		{
			get;
		}
		
		string PrintablePosition
		{
			get;
		}
	}
}

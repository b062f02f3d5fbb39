/*
 * Describes one power reading with raw and corrected values, a display factor, a unit and its
 * owning measure data.
 */
namespace Ralsanex.Umm.Olts
{
	internal interface IPowerValue
	{
		string Id { get; }
		double DisplayFactor { get; }
		double Value { get; }
		double CorrectedValue { get; }
		bool Persisted { get; }
		PowerUnit PowerUnit { get; }
		IOltsMeasureData MeasureData { get; }

		decimal GetResolution(PowerUnit pUnit);
	}
}

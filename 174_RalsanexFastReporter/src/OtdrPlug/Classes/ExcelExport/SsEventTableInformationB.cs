using Ralsanex.FastReporter.OtdrPlug.Classes.Events;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	/// <summary>
	/// Names the variant B columns, mostly B-prefixed; unlike variant A, it has no position,
	/// direction, distance unit or trace filename columns.
	/// </summary>
	public enum SsEventTableInformationB
	{
		BssType,
		Wavelength,
		BssNumber,
		UniqueId,
		MeasurementId,
		BLength,
		BLengthVerdict,
		BLengthSignificant,
		BLoss,
		BLossVerdict,
		BLossSignificant,
		BReflectance,
		BReflectanceVerdict,
		BReflectanceSignificant,
		BssDescription
	}
}

/*
 * Names the event table columns. Several measured values are followed by Verdict and/or
 * Significant companion columns, and length and loss are split into A to B and B to A.
 */
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum EventTableInformation
	{
		Type,
		UniqueId,
		MeasurementId,
		Number,
		SsNumber,
		LengthAB,
		LengthABSignificant,
		LengthBA,
		LengthBASignificant,
		AvgAtt,
		AvgAttSignificant,
		AvgAttVerdict,
		AvgLoss,
		AvgLossVerdict,
		AvgLossSignificant,
		Cumul,
		LossAB,
		LossABVerdict,
		LossABSignificant,
		LossBA,
		LossBAVerdict,
		LossBASignificant,
		Description
	}
}

/*
 * Holds the header values of an OLTS report: test date, fiber length, identifiers, customer,
 * company, comments, and the location, operator and unit details for the A and B ends. Strings
 * default to empty and FiberLength to NaN, so any field the source measure does not supply stays
 * empty or NaN instead of null.
 */
using System;

namespace Ralsanex.FastReporter.OltsPlug.MeasurementStatistics
{
    public class OltsGeneralInformation
    {
		internal DateTime TestDateTime { get; set; }
		internal double FiberLength { get; set; } = double.NaN;
		internal string CableId { get; set; } = string.Empty;
		internal string FiberId { get; set; } = string.Empty;
		internal string Customer { get; set; } = string.Empty;
		internal string Company { get; set; } = string.Empty;
		internal string LocationA { get; set; } = string.Empty;
		internal string LocationB { get; set; } = string.Empty;
		internal string OperatorA { get; set; } = string.Empty;
		internal string OperatorB { get; set; } = string.Empty;
		internal string UnitModelA { get; set; } = string.Empty;
		internal string UnitModelB { get; set; } = string.Empty;
		internal string UnitSerialNoA { get; set; } = string.Empty;
		internal string UnitSerialNoB { get; set; } = string.Empty;
		internal string Comments { get; set; } = string.Empty;
		internal string JobId { get; set; } = string.Empty;
	}
}

/*
 * Certification measure combining the power meter and OLTS measure contracts, adding a reference
 * type and a span start, end and unit.
 */
using System;
using Ralsanex.Umm.PM;
using Ralsanex.Umm.Olts;
using Ralsanex.CertificationOlts;

namespace Ralsanex.Umm.PMCertification
{
	
	public interface IPMCertificationMeasure : IPMMeasure, IOltsMeasure
	{
		ReferenceType ReferenceType  { get; }
		Double SpanEnd  { get; }
		Double SpanStart  { get; }
		PowerUnit SpanUnit  { get; }
		}
}

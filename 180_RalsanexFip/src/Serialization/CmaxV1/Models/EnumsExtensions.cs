/*
 * Translates each enum read from the older Cmax format into the same-named enum of the Fip model,
 * with one Convert extension per enum. Each overload is a switch over every member of the source
 * enum. Any other value, such as an integer cast to the enum, throws ArgumentOutOfRangeException
 * naming the parameter rather than passing through.
 */
using System;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
	internal static class EnumsExtensions
	{
		/// <summary>
		/// Case labels without a namespace resolve to the CmaxV1 enum, because the enclosing
		/// namespace is searched before the using directive for Ralsanex.Fip.Models. The three
		/// members map by identical name.
		/// </summary>
		public static Ralsanex.Fip.Models.FocusLikeliness Convert(this CmaxV1.Models.FocusLikeliness focus)
		{
			switch(focus)
			{
				case FocusLikeliness.Marginal:
					return Ralsanex.Fip.Models.FocusLikeliness.Marginal;
				case FocusLikeliness.Nominal:
					return Ralsanex.Fip.Models.FocusLikeliness.Nominal;
				case FocusLikeliness.Weak:
					return Ralsanex.Fip.Models.FocusLikeliness.Weak;
				default:
					throw new ArgumentOutOfRangeException("focus");
			}
		}

		/// <summary>
		/// All seven errors map one to one by name. NoError is among them, so a successful analysis
		/// also passes through this switch.
		/// </summary>
		public static Ralsanex.Fip.Models.AnalysisError Convert(this CmaxV1.Models.AnalysisError error)
		{
			switch(error)
			{
				case AnalysisError.BadContrastOrBrightness:
					return Ralsanex.Fip.Models.AnalysisError.BadContrastOrBrightness;
				case AnalysisError.BadFocus:
					return Ralsanex.Fip.Models.AnalysisError.BadFocus;
				case AnalysisError.BadImage:
					return Ralsanex.Fip.Models.AnalysisError.BadImage;
				case AnalysisError.FiberMisaligned:
					return Ralsanex.Fip.Models.AnalysisError.FiberMisaligned;
				case AnalysisError.LowResolution:
					return Ralsanex.Fip.Models.AnalysisError.LowResolution;
				case AnalysisError.NoError:
					return Ralsanex.Fip.Models.AnalysisError.NoError;
				case AnalysisError.UnknownError:
					return Ralsanex.Fip.Models.AnalysisError.UnknownError;
				default:
					throw new ArgumentOutOfRangeException("error");
			}
		}

		/// <summary>
		/// Empty maps to NotDefined, SM to SingleMode and MM to MultipleMode.
		/// </summary>
		public static Ralsanex.Fip.Models.FiberType Convert(this CmaxV1.Models.FiberType fiber)
		{
			switch(fiber)
			{
				case FiberType.Empty:
					return Ralsanex.Fip.Models.FiberType.NotDefined;
				case FiberType.SM:
					return Ralsanex.Fip.Models.FiberType.SingleMode;
				case FiberType.MM:
					return Ralsanex.Fip.Models.FiberType.MultipleMode;
				default:
					throw new ArgumentOutOfRangeException("fiber");
			}
		}

		/// <summary>
		/// Empty maps to NotDefined, SF to SingleFiber and MF to MultipleFiber.
		/// </summary>
		public static Ralsanex.Fip.Models.ConnectorType Convert(this CmaxV1.Models.ConnectorType connector)
		{
			switch(connector)
			{
				case ConnectorType.Empty:
					return Ralsanex.Fip.Models.ConnectorType.NotDefined;
				case ConnectorType.SF:
					return Ralsanex.Fip.Models.ConnectorType.SingleFiber;
				case ConnectorType.MF:
					return Ralsanex.Fip.Models.ConnectorType.MultipleFiber;
				default:
					throw new ArgumentOutOfRangeException("connector");
			}
		}

		/// <summary>
		/// Empty maps to NotDefined, and APC, PC and UPC map to the long-named polishing members.
		/// </summary>
		public static Ralsanex.Fip.Models.PolishingType Convert(this CmaxV1.Models.PolishingType polishing)
		{
			switch(polishing)
			{
				case PolishingType.Empty:
					return Ralsanex.Fip.Models.PolishingType.NotDefined;
				case PolishingType.APC:
					return Ralsanex.Fip.Models.PolishingType.AnglePhysicalContact;
				case PolishingType.PC:
					return Ralsanex.Fip.Models.PolishingType.PhysicalContact;
				case PolishingType.UPC:
					return Ralsanex.Fip.Models.PolishingType.UltraPhysicalContact;
				default:
					throw new ArgumentOutOfRangeException("polishing");
			}
		}

		/// <summary>
		/// The source has only these two modes, and any other value throws.
		/// </summary>
		public static Ralsanex.Fip.Models.AnalysisSensitivityMode Convert(this CmaxV1.Models.AnalysisSensitivityMode sensitivity)
		{
			switch(sensitivity)
			{
				case AnalysisSensitivityMode.Manufacturing:
					return Ralsanex.Fip.Models.AnalysisSensitivityMode.Manufacturing;
				case AnalysisSensitivityMode.OutsidePlant:
					return Ralsanex.Fip.Models.AnalysisSensitivityMode.OutsidePlant;
				default:
					throw new ArgumentOutOfRangeException("sensitivity");
			}
		}
	}
}

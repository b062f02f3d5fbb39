using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	/// <summary>
	/// Holds the enums shared by the JSON contracts. Values are written numerically, so existing
	/// numbers must never be renumbered.
	/// </summary>
	public class Enums 
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Enums() 
		{
		}
		
		/// <summary>
		/// Type of possible errors that can occur on the fip
		/// </summary>
		public enum AnalysisError 
		{
			/// <summary>
			/// Everything went fine. Default.
			/// </summary>
			OK = 0,
			/// <summary>
			/// Analysis failed because the taken image failed some internal check.
			/// </summary>
			ErrorBadImage = 1,
			/// <summary>
			/// Failed because image was still blurry even after autofocus.
			/// </summary>
			ErrorBadFocus = 2,
			/// <summary>
			/// Failed because contrast or brightness were below minimum.
			/// </summary>
			ErrorBadContrastOrBrightness = 3,
			/// <summary>
			/// Failed because the fiber was not centered in the image.
			/// </summary>
			ErrorFiberMisaligned = 4,
			/// <summary>
			/// Failed because the probe resolution was too low.
			/// </summary>
			ErrorBadResolution = 5,
			/// <summary>
			/// Something failed but we don't know what.
			/// </summary>
			ErrorUnknown = 6,
		}
		
		/// <summary>
		/// Indicates what type of connector the threshold set is suitable to analyse.
		/// </summary>
		public enum ApplicableType 
		{
			/// <summary>
			/// Empty, unspecified. Default.
			/// </summary>
			Unspecified = 0,
			/// <summary>
			/// Single Mode
			/// </summary>
			Sm = 1,
			/// <summary>
			/// Single Mode Angled Physical Contact
			/// </summary>
			SmApc = 2,
			/// <summary>
			/// Multi Mode
			/// </summary>
			Mm = 3,
		}
		
		/// <summary>
		/// Status of the entire measurement
		/// </summary>
		public enum CompletionStatus 
		{
			/// <summary>
			/// Initial value
			/// </summary>
			NotDone = 0,
			/// <summary>
			/// Done all fibers
			/// </summary>
			Completed = 1,
			/// <summary>
			/// Manually terminated before finishing all fibers
			/// </summary>
			Aborted = 2,
			/// <summary>
			/// Detected dark fiber/live fiber
			/// </summary>
			LiveFiber = 3,
			/// <summary>
			/// Undefined hardware error
			/// </summary>
			HardwareError = 4,
		}
		
		/// <summary>
		/// Determines whether the diagnostic applies to a fiber or applies to all fibers.
		/// </summary>
		public enum DiagnosticApplicability 
		{
			/// <summary>
			/// Applicable to all fibers.
			/// </summary>
			Global = 0,
			/// <summary>
			/// Applicable to specific fiber.
			/// </summary>
			FiberSpecific = 1,
		}
		
		/// <summary>
		/// Provides additional information about a type to make the diagnostic more specific.
		/// 
		/// Codes are divided by decade (10s) according to the corresponding DiagnosticType.
		/// </summary>
		public enum DiagnosticSubtype 
		{
			/// <summary>
			/// Empty. Used as default.
			/// </summary>
			Unspecified = 0,
			/// <summary>
			/// Multi Fiber SM APC connector.
			/// </summary>
			MfSmApcConnector = 16,
			/// <summary>
			/// Multi Fiber SM APC transceiver.
			/// </summary>
			MfSmApcTransceiver = 17,
			/// <summary>
			/// Multi Fiber MM transceiver.
			/// </summary>
			MfMmTransceiver = 18,
			/// <summary>
			/// Single Fiber SM APC.
			/// </summary>
			SmApc = 19,
			/// <summary>
			/// Single Fiber MM.
			/// </summary>
			Mm = 20,
			/// <summary>
			/// Single Fiber SM.
			/// </summary>
			Sm = 21,
			/// <summary>
			/// The positioner/motor's computed displacement for the fibers was less than
			/// the expected spacing displacement between fibers on the connector.
			/// </summary>
			MismatchLessThanExpected = 32,
			/// <summary>
			/// The positioner/motor's computed displacement for the fibers was higher than
			/// the expected spacing displacement between fibers on the connector.
			/// </summary>
			MismatchMoreThanExpected = 33,
			/// <summary>
			/// The positioner/motor's computed displacement was close to the expected, but
			/// the fiber positions didn't match with the expected configuration.
			/// </summary>
			UnexpectedFiberLayout = 34,
			/// <summary>
			/// The fiber was not found over the step motors search position.
			/// </summary>
			FiberNotFound = 48,
		}
		
		/// <summary>
		/// Categorization of the kind of issues that can occur during fip analysis.
		/// Provides a broader classification.
		/// </summary>
		public enum DiagnosticType 
		{
			/// <summary>
			/// Default. Indicates something happened that couldn't be identified as one of
			/// the other types.
			/// </summary>
			Undetermined = 0,
			/// <summary>
			/// The fiber has scratches.
			/// </summary>
			HasScratches = 1,
			/// <summary>
			/// The fiber has defects.
			/// </summary>
			HasDefects = 2,
			/// <summary>
			/// The probe for some reason was unable to focus on the fiber. Arguments of the
			/// diagnostic can contain further information about why it occured.
			/// </summary>
			AutoFocusError = 3,
			/// <summary>
			/// There was a problem identifying the proper fiber positions and the probe had
			/// an internal problem with its layout identificatoin.
			/// </summary>
			LayoutMismatch = 4,
		}
		
		/// <summary>
		/// Store GPS accuracy info
		/// </summary>
		public enum GpsAccuracy 
		{
			/// <summary>
			/// By default, not determined
			/// </summary>
			Undetermined = 0,
			/// <summary>
			/// Least accurate. Like a cell tower's location.
			/// </summary>
			Lowest = 1,
			/// <summary>
			/// Low, Normal and High have no description but lie in order between Lowest and
			/// VeryHigh.
			/// </summary>
			Low = 2,
			Normal = 3,
			High = 4,
			/// <summary>
			/// High accuracy. Like a triangulation with 3 satellites.
			/// </summary>
			VeryHigh = 5,
		}
		
		/// <summary>
		/// Store the location in FQDN-ish mode
		/// </summary>
		public enum QualitativeLocation 
		{
			/// <summary>
			/// Not defined
			/// </summary>
			Unknown = 0,
			/// <summary>
			/// Test is done on the measurement site (anywhere)
			/// </summary>
			MeasurementSite = 1,
			/// <summary>
			/// This test was fetched from the measurement site from elsewhere(another
			/// plant/building), for consolidation purpose (aggregating data)
			/// </summary>
			Remote = 2,
			/// <summary>
			/// from a central facility that aggregates data
			/// </summary>
			ConsolidationSite = 3,
			/// <summary>
			/// Was manually entered
			/// </summary>
			ManualEntry = 240,
		}
		
		/// <summary>
		/// Indicates whether the analysis was done in normal or high sensitivity mode.
		/// Normal mode is to be used inside plants. High sensitivity is planned to be
		/// used in the field and other isolated locations where a better degree of detail
		/// is needed for the analysis.
		/// </summary>
		public enum SensitivityMode 
		{
			/// <summary>
			/// Normal sensitivity level. Default.
			/// </summary>
			Normal = 0,
			/// <summary>
			/// High sensitivity mode. Detects imperfections with higher detail.
			/// </summary>
			High = 1,
		}
		
		/// <summary>
		/// Analysis result outcome that reflects if a specific part of the FIP meets,
		/// surpasses the passing thresholds or not.
		/// </summary>
		public enum Verdict 
		{
			/// <summary>
			/// The result does not reach a minimum level needed for a verdict. Or the task
			/// wasn't executed yet
			/// </summary>
			None = 0,
			/// <summary>
			/// The result is within the ranges defined by the applicable thresholds for the
			/// fiber connector or the fiber itself. It meets the expected criteria.
			/// </summary>
			Pass = 1,
			/// <summary>
			/// The result is NOT within the ranges defined by the applicable thresholds for
			/// the fiber connector or the fiber itself. It doesn't meet the expected criteria.
			/// </summary>
			Fail = 2,
			/// <summary>
			/// The result couldn't be determined.
			/// </summary>
			Unknown = 3,
			/// <summary>
			/// The result couldn't be obtained due to problems with the instrument or external
			/// reasons that lead to a broken behavior.
			/// </summary>
			Undetermined = 4,
		}
		
		/// <summary>
		/// The zone being analyzed.
		/// </summary>
		public enum ZoneIdentification 
		{
			/// <summary>
			/// Default. Not determined.
			/// </summary>
			Undetermined = 0,
			/// <summary>
			/// Zone A. Typically core.
			/// </summary>
			A_Core = 1,
			/// <summary>
			/// Zone B. Typically cladding.
			/// </summary>
			B_Cladding = 2,
			/// <summary>
			/// Zone C. Typically alignemnt.
			/// </summary>
			C_Adhesive = 3,
			/// <summary>
			/// Zone D. Typically near the fiber contact region.
			/// </summary>
			D_Contact = 4,
		}
	}
}

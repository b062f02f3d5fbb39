using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Kind of fiber a measure or a threshold applies to. Stored as its int value
	/// (FiberInformation, PMThreshold), so members keep their numbers.
	/// </summary>
	[ComVisible (true)]
	public enum FiberCode
	{
		Unknown = 0,
		SingleMode = 1,
		MultiMode50 = 2,
		MultiMode62_5 = 3,
		// Fiber kinds by cabling class (OM/OS) and ITU-T sub-category, as the CD/PMD (Seda) model reads them.
		Om1 = 4, Om2 = 5, Om4 = 6, Os1 = 7, Os2 = 8, Nf50 = 9, SMA = 10, SMB = 11,
		G652a = 12, G652b = 13, G652d = 14, G655c = 15, G655d = 16, G655e = 17, G655f = 18, G657a = 19,
		// Fiber kinds of the OTDR model (216, 217, 219): the module's fiber letter (A to F), the module's fiber
		// class, the Bellcore fiber types and the ITU/IEC kinds.
		FiberA = 20, FiberB = 21, FiberC = 22, FiberD = 23, FiberE = 24, FiberF = 25,
		Singlemode = 26, SinglemodeStrippable = 27, Multimode = 28, MultimodeStrippable = 29, MultimodeRibbon = 30, MultimodeRibbonStrippable = 31,
		SingleModeStandardFiber = 32, SingleModeDispersionNonShiftedFiber = 33, SingleModeDispersionShiftedFiber = 34, SMStandardFiberWithNits = 35,
		SMStandardFiberWithNitsOnFrontAndLocalSpans = 36, MultimodeGradedIndexFiber50_125 = 37, MultimodeGradedIndexFiber62_5_125 = 38,
		Unspecified = 39, OM1_fiber = 40, Other_MM = 41, Other_SM = 42, Class_IVa_MM = 43, Class_IVd_MM = 44, PM_fiber = 45, Tight_buffer_MM = 46,
		SMF = 47, Single = 48, MM = 49, MM_OM3_OM4 = 50, B652SMF = 51, B652Bending = 52, G652D = 53, Fiber50 = 54, Fiber65 = 55,
		// Fiber codes of the OTDR module's calibration and configuration (115): its lasers' fiber classes and the
		// fibers it is calibrated for.
		Smfx2 = 57, Smf_Vfl = 58, Smfx2_Vfl = 59, Mmf = 60, Mmf50x2 = 61, Mmf62_5x2 = 62, MultimodeGradeIndex = 63,
		MultimodeStepIndex = 64, Multimode50Micron = 65, SingleMode1310 = 66, SingleModeConventional = 67, SingleModeDispersionShifted = 68,
		SingleModeNonzeroDispersionShifted = 69, Norrazoå_LAF = 70, NorrazoåProLAF = 71, TrueWåReduced = 72, G652 = 73, G652_CoPhase = 74,
		G653 = 75, G654 = 76, G655 = 77, G657 = 78,
		// Fiber codes of the CD/PMD (5700) module's traces (068): the fibers the module knows
		// by name.
		Gel = 79, CornellinCsfX = 80, SmartspeedE = 81,
		SmartspeedE2 = 82, SmartspeedElrc = 83, SmartspeedEbw = 84,
		// Fiber codes of the OTDR bidirectional analyser (042): its unnamed 100, 50 and 62.5 um codes.
		Unknown100 = 85, Unknown50 = 86, Unknown62 = 87,
		// Fiber codes of the OLM model (207).
		No = 88, Code2 = 89,
		// Names the OLM analysis (208) reads and sets, among them internal or external fibers of the module.
		EffectiveGroup1 = 200, External = 201, Internal = 202,
		// The IEC fiber categories the OTDR/OLM summary (175) tells apart by core size.
		CodeMmTypeIa = 203, CodeMmTypeB = 204, CodeMmTypeIIa = 205, CodeMmTypeIIIa = 206, CodeMmTypeIIIb = 207, CodeMmTypeIVa = 208,
		// The fiber codes the OTDR core (174) reads from a trace: ITU kinds, graded and step index multimode kinds of 50 and
		// 62.5 um, single mode kinds and the total wave fiber, each with a code of its own.
		G656 = 209, totalwave = 210, GRIN_50_125 = 211, StepIndex_Grin_62_5_125 = 212, E9 = 213, GL50um = 214, GL62_5um = 215, M50 = 216,
		M625 = 217, M625A = 218, M625C = 219, S9 = 220, I652 = 221, mm50XXX = 222,
		// The fiber code the OLTS model (211) gives the power meter threshold elements it writes.
		SMF_28_GPO_3 = 300,
		// The fiber codes the OLTS exchange model (210) maps to OS1 (FG652, FG662), OM2 (FG851) and OM1 (F1000).
		FG652 = 301, FG662 = 302, FG851 = 303, F1000 = 304,
		// The OM3 multimode fiber, which the iOLM instrument service (139) tells apart from OM2 by the output port's fiber.
		Om3 = 305,
		// Fiber codes the iOLM plug-in (157) gives a core size: 9 um graded index, 125 um step index and plastic-clad silica.
		Graded_9 = 306, StepIndex_125 = 307, PCF = 308,
		// The single-mode port fibers the OTDR catalog (142) tells apart by their connector polish: flat (UPC) or angled (APC).
		UPC = 309, APC = 310,
	}
}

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
		// Fiber kinds of the OTDR model (216, 217, 219): the module's fiber letter (A to F, which the COM converters
		// also write without the Fiber prefix), the module's fiber class, the Bellcore fiber types and the ITU/IEC kinds.
		[System.Obsolete("tal7")] None = Unknown, FiberA = 20, FiberB = 21, FiberC = 22, FiberD = 23, FiberE = 24, FiberF = 25,
		[System.Obsolete("tal7")] A = FiberA, [System.Obsolete("tal7")] B = FiberB, [System.Obsolete("tal7")] C = G652, [System.Obsolete("tal7")] D = FiberD, [System.Obsolete("tal7")] E = FiberE, [System.Obsolete("tal7")] F = FiberF,
		Singlemode = 26, SinglemodeStrippable = 27, Multimode = 28, MultimodeStrippable = 29, MultimodeRibbon = 30, MultimodeRibbonStrippable = 31,
		SingleModeStandardFiber = 32, SingleModeDispersionNonShiftedFiber = 33, SingleModeDispersionShiftedFiber = 34, SMStandardFiberWithNits = 35,
		SMStandardFiberWithNitsOnFrontAndLocalSpans = 36, MultimodeGradedIndexFiber50_125 = 37, MultimodeGradedIndexFiber62_5_125 = 38,
		Unspecified = 39, OM1_fiber = 40, Other_MM = 41, Other_SM = 42, Class_IVa_MM = 43, Class_IVd_MM = 44, PM_fiber = 45, Tight_buffer_MM = 46,
		SMF = 47, Single = 48, MM = 49, MM_OM3_OM4 = 50, B652SMF = 51, B652Bending = 52, G652D = 53, Fiber50 = 54, Fiber65 = 55,
		// Fiber codes of the OTDR module's calibration and configuration (115): its lasers' fiber classes and the
		// fibers it is calibrated for. Smf is the single-mode code the calibration image carries (G652, stored as 0).
		[System.Obsolete("tal7")] Smf = G652, Smfx2 = 57, Smf_Vfl = 58, Smfx2_Vfl = 59, Mmf = 60, Mmf50x2 = 61, Mmf62_5x2 = 62, MultimodeGradeIndex = 63,
		MultimodeStepIndex = 64, Multimode50Micron = 65, SingleMode1310 = 66, SingleModeConventional = 67, SingleModeDispersionShifted = 68,
		SingleModeNonzeroDispersionShifted = 69, Norrazoå_LAF = 70, NorrazoåProLAF = 71, TrueWåReduced = 72, G652 = 73, G652_CoPhase = 74,
		G653 = 75, G654 = 76, G655 = 77, G657 = 78,
		// Fiber codes of the CD/PMD (5700) module's traces (068): the standard fiber, an unknown one and the fibers
		// the module knows by name.
		[System.Obsolete("tal7")] Standard = SingleModeStandardFiber, [System.Obsolete("tal7")] UnknownFiber = Unknown, Gel = 79, CornellinCsfX = 80, SmartspeedE = 81,
		SmartspeedE2 = 82, SmartspeedElrc = 83, SmartspeedEbw = 84,
		// Fiber codes of the OTDR bidirectional analyser (042): the module's single mode (B, C) and multimode (50 and
		// 62.5 um) fiber letters, its unnamed 100, 50 and 62.5 um codes, and no fiber known.
		[System.Obsolete("tal7")] SinglemodeB = FiberB, [System.Obsolete("tal7")] SinglemodeC = FiberC, [System.Obsolete("tal7")] MultimodeB = FiberA, [System.Obsolete("tal7")] MultimodeD = FiberD, Unknown100 = 85, Unknown50 = 86, Unknown62 = 87,
		[System.Obsolete("tal7")] NA = Unknown, [System.Obsolete("tal7")] Attenuation = Unknown,
		// Fiber codes of the OLM model (207).
		[System.Obsolete("tal7")] Undefined = Unknown, [System.Obsolete("tal7")] MultipleMode62_5 = MultiMode62_5, [System.Obsolete("tal7")] StandardSingleModeITU_T_G652 = G652, No = 88, Code2 = 89,
		// Names the OLM analysis (208) reads and sets: single mode, multimode and graded-index fibers, internal or external fibers of the module.
		EffectiveGroup1 = 200, External = 201, [System.Obsolete("tal7")] G651 = MultiMode50, [System.Obsolete("tal7")] GradedIndex = MultiMode50,
		[System.Obsolete("tal7")] IndeterminateFrom1310_1310MultiMode = Multimode, [System.Obsolete("tal7")] IndeterminateFrom1550_1550MultiMode = Multimode,
		Internal = 202, [System.Obsolete("tal7")] MultiMode = Multimode,
		// Fiber codes of the OLM instrument (097): the calibrated internal events it looks up (the straight and the low
		// fiber path, the launch fiber, the LC connector) and the 900 micron fiber of a line measurement, and C (the fiber
		// of its first internal event; the legacy converters' letter C beside FiberC). All are the
		// single-mode fiber of the module's lasers, the code their calibration carries (FindPulsor matches it exactly).
		[System.Obsolete("tal7")] Straight = G652, [System.Obsolete("tal7")] Low = G652, [System.Obsolete("tal7")] LaunchFiber = G652, [System.Obsolete("tal7")] LC = G652, [System.Obsolete("tal7")] Fiber900Micron = G652,
		// The fiber code the power meter plug-in (051) gives its default thresholds: the first code, no fiber kind.
		[System.Obsolete("tal7")] Min = Unknown,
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
		// A fiber code not given (the MXP OTDR export, 205).
		[System.Obsolete("tal7")] NotSet = Unknown,
		// Fiber codes the iOLM plug-in (157) gives a core size: 9 um graded index, 125 um step index and plastic-clad silica.
		Graded_9 = 306, StepIndex_125 = 307, PCF = 308,
		// The single-mode port fibers the OTDR catalog (142) tells apart by their connector polish: flat (UPC) or angled (APC).
		UPC = 309, APC = 310,
	}
}

/*
 * Converts OTDR measurement data in both directions between model objects and a tree of
 * RegComponentFolder nodes. Each model type has a reader overload and a writer overload. The
 * reader builds a new object from whichever named values a folder holds. The writer adds a named
 * child folder, tags it with a CLSID byte array and writes the fields. The public ConvertOtdrData
 * pair is the entry point; it walks fibers, single-pulse and bidirectional traces, power-meter
 * measures and OPM data, and hands each level to its matching pair. A list is stored as a folder
 * with a Count value and children named by a prefix plus an invariant-culture index.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr.PowerValue;
using Path = System.IO.Path;
using File = System.IO.File;
using Ralsanex.Otdr.RegistryFileFormat;


namespace Ralsanex.Otdr
{
	/// <summary>
	/// Stateless: every method takes what it needs as arguments, so calls can run in any order.
	/// Readers and writers must agree exactly on each key string, because a reader leaves a
	/// property at its default whenever Read reports the key absent. Writers return null without
	/// touching the parent when handed a null object, and readers return null for a null folder. As
	/// a result, optional sub-objects round-trip as absent folders.
	/// </summary>
	internal static class ConvertOtdrDataReg
	{
		#region EFiberCode
		/// <summary>
		/// Numeric layout of fiber codes as stored in files, separate from the model's FiberCode.
		/// FiberB is 0 and FiberA comes last, so a stored 0 means FiberB and a stored 5 means
		/// FiberA. Values are written and read by position, so reordering or inserting members
		/// would change the meaning of existing files.
		/// </summary>
		internal enum EFiberCode { FiberB = 0, FiberC, FiberD, FiberE, FiberF, FiberA }

		#region public static FiberCode Convert(EFiberCode fiberCode)
		/// <summary>
		/// Reads a stored fiber code. A value outside the enum falls through to FiberCode.Unknown
		/// instead of throwing, so a corrupt or future code still loads.
		/// </summary>
		internal static FiberCode Convert(EFiberCode fiberCode)
		{
			switch (fiberCode)
			{
				case EFiberCode.FiberA: return FiberCode.FiberA;
				case EFiberCode.FiberB: return FiberCode.FiberB;
				case EFiberCode.FiberC: return FiberCode.FiberC;
				case EFiberCode.FiberD: return FiberCode.FiberD;
				case EFiberCode.FiberE: return FiberCode.FiberE;
				case EFiberCode.FiberF: return FiberCode.FiberF;
			}
			return FiberCode.Unknown;
		}
		#endregion public static FiberCode Convert(EFiberCode fiberCode)

		#region public static EFiberCode Convert(FiberCode fiberCode)
		/// <summary>
		/// Inverse of the mapping above, used by every writer that stores a fiber code through
		/// EFiberCode. Any FiberCode not listed, FiberCode.Unknown included, lands on FiberB, the
		/// enum's zero value. A code of Unknown therefore comes back as FiberB after a save and
		/// reload.
		/// </summary>
		internal static EFiberCode Convert(FiberCode fiberCode)
		{
			switch (fiberCode)
			{
				case FiberCode.FiberA: return EFiberCode.FiberA;
				case FiberCode.FiberB: return EFiberCode.FiberB;
				case FiberCode.FiberC: return EFiberCode.FiberC;
				case FiberCode.FiberD: return EFiberCode.FiberD;
				case FiberCode.FiberE: return EFiberCode.FiberE;
				case FiberCode.FiberF: return EFiberCode.FiberF;
			}
			return EFiberCode.FiberB;
		}
		#endregion public static EFiberCode Convert(FiberCode fiberCode)
		#endregion

		#region public static DateTime ConvertDateTime(string sval)
		/// <summary>
		/// Parses a stored timestamp with invariant culture and RoundtripKind, then relabels it as
		/// UTC with SpecifyKind. SpecifyKind changes only the Kind flag and leaves the clock value
		/// untouched. Writers store most dates with the "s" pattern, which carries no offset, so
		/// the parsed ticks equal the written ones. Text that DateTime.Parse cannot handle throws
		/// out of this method to the caller.
		/// </summary>
		internal static DateTime ConvertDateTime(string sval)
		{
			DateTime date = DateTime.SpecifyKind(DateTime.Parse(sval, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind), DateTimeKind.Utc);
			// ToOADate returns zero both for DateTime.MinValue and for the OLE Automation base
			// instant. Either stored value therefore becomes a UTC DateTime of zero ticks, giving
			// one representation for an unset date.
			if (0 == date.ToOADate()) {
				date = new DateTime(0, DateTimeKind.Utc);
			}
			return date;
		}
		#endregion public static DateTime ConvertDateTime(string sval)

		#region SubEvent
		/// <summary>
		/// Builds a SubEvent from a folder written by the overload below. Every key is optional: a
		/// missing key leaves the new object's default, so files lacking newer keys still load.
		/// Status is reinterpreted as unsigned before the enum cast, which keeps all 32 bits of the
		/// stored int.
		/// </summary>
		internal static SubEvent ConvertSubEvent(RegComponentFolder subEvent)
		{
			if (null == subEvent) { return null; }

			int ival;
			double dval;
			SubEvent newSubEvent = new SubEvent();

			if (subEvent.Read("Position", out dval)) { newSubEvent.Position = dval; }
			if (subEvent.Read("Type", out ival)) { newSubEvent.Type = (EventType)ival; }
			if (subEvent.Read("Status", out ival)) { newSubEvent.Status = (EventStatus)(uint)ival; }
			if (subEvent.Read("PositionIndex", out ival)) { newSubEvent.PositionIndex = ival; }
			if (subEvent.Read("PeakPositionIndex", out ival)) { newSubEvent.PeakPositionIndex = ival; }
			if (subEvent.Read("Loss", out dval)) { newSubEvent.Loss = dval; }
			if (subEvent.Read("Reflectance", out dval)) { newSubEvent.Reflectance = dval; }
			// The model's PeakPosition is stored under the key PeakPositionIndexPosition. The
			// writer uses the same key, so both sides must change together.
			if (subEvent.Read("PeakPositionIndexPosition", out dval)) { newSubEvent.PeakPosition = dval; }
			return newSubEvent;
		}
		#endregion SubEvent

		#region SubEvent
		/// <summary>
		/// Adds a child folder called name under folder, tags it with the sub-event CLSID and
		/// writes every SubEvent field into it. Unlike the reader, no write is conditional, so
		/// every key exists after a save. Returns the new folder, or null without touching folder
		/// when subEvent is null.
		/// </summary>
		internal static RegComponentFolder ConvertSubEvent(SubEvent subEvent, RegComponentFolder folder, string name)
		{
			if (null == subEvent) { return null; }

			RegComponentFolder subEventFolder = folder.AddFolder(name);
			// The CLSID marks the folder's kind. Readers that dispatch on type compare these bytes
			// with a Guid built the same way, so the Guid literal and its ToByteArray byte order
			// must stay identical on both sides.
			subEventFolder.Write("CLSID", new Guid(0x417fb4cd, 0x1f11, 0x4937, 0xb1, 0xac, 0xd1, 0x06, 0xba, 0xe5, 0x2e, 0x37).ToByteArray());	// {417fb4cd-1f11-4937-b1ac-d106bae52e37}

			subEventFolder.Write("Position", subEvent.Position);
			subEventFolder.Write("Type", (int)subEvent.Type);
			// Status is written as a plain int cast. The reader undoes this through uint, so flag
			// values with the top bit set come back with the same bit pattern.
			subEventFolder.Write("Status", (int)subEvent.Status);
			subEventFolder.Write("PositionIndex", subEvent.PositionIndex);
			subEventFolder.Write("PeakPositionIndex", subEvent.PeakPositionIndex);
			subEventFolder.Write("Loss", subEvent.Loss);
			subEventFolder.Write("Reflectance", subEvent.Reflectance);
			subEventFolder.Write("PeakPositionIndexPosition", subEvent.PeakPosition);
			return subEventFolder;
		}
		#endregion SubEvent

		#region PhysicalEvent
		/// <summary>
		/// Reads a PhysicalEvent: scalar fields, the optional SubEvents list and cursor data.
		/// Cursors come in two forms. The integer keys CursorA, CursorB and their sub-cursor
		/// siblings fill the *Index properties, while the *Position keys fill the position
		/// properties. ConvertTrace later compares CursorA with Position to decide whether
		/// positions need recalculating, so both must load correctly.
		/// </summary>
		internal static PhysicalEvent ConvertPhysicalEvent(RegComponentFolder physicalEvent)
		{
			if (null == physicalEvent) { return null; }

			int ival;
			double dval;
			string sval;
			RegComponentFolder subEventFolder;
			PhysicalEvent newPhysicalEvent = new PhysicalEvent();

			if (physicalEvent.Read("Position", out dval)) { newPhysicalEvent.Position = dval; }
			if (physicalEvent.Read("Length", out dval)) { newPhysicalEvent.Length = dval; }
			if (physicalEvent.Read("Comment", out sval)) { newPhysicalEvent.Comment = sval; }

			if (physicalEvent.Read("Type", out ival)) { newPhysicalEvent.Type = (EventType)ival; }
			if (physicalEvent.Read("Status", out ival)) { newPhysicalEvent.Status = (EventStatus)(uint)ival; }
			if (physicalEvent.Read("SubCursorA", out ival)) { newPhysicalEvent.SubCursorAIndex = ival; }
			// CursorA here is an integer index; CursorAPosition, read further down, holds the
			// matching position as a double.
			if (physicalEvent.Read("CursorA", out ival)) { newPhysicalEvent.CursorAIndex = ival;}
			if (physicalEvent.Read("CursorB", out ival)) { newPhysicalEvent.CursorBIndex = ival; }
			if (physicalEvent.Read("SubCursorB", out ival)) { newPhysicalEvent.SubCursorBIndex = ival; }
			if (physicalEvent.Read("Loss", out dval)) { newPhysicalEvent.Loss = dval; }
			if (physicalEvent.Read("CurveLevel", out dval)) { newPhysicalEvent.CurveLevel = dval; }
			if (physicalEvent.Read("LocalNoise", out dval)) { newPhysicalEvent.LocalNoise = dval; }
			if (physicalEvent.Read("Reflectance", out dval)) { newPhysicalEvent.Reflectance = dval; }
			if (physicalEvent.Read("PeakReflectionToRbs", out dval)) { newPhysicalEvent.PeakReflectionToRbs = dval; }

			// Sub-events sit in a SubEvents child folder holding Count and children SubEvent0,
			// SubEvent1 and so on. For a Count of 3 the loop reads SubEvent0 to SubEvent2 in order
			// and appends them, so list order in the model matches the saved indices.
			if (physicalEvent.Read("SubEvents", out subEventFolder))
			{
				int subeventcount;
				subEventFolder.Read("Count", out subeventcount);
				for (int i = 0; i < subeventcount; ++i)
				{
					RegComponentFolder subEvent;
					subEventFolder.Read("SubEvent" + i.ToString(CultureInfo.InvariantCulture), out subEvent);
					// ConvertSubEvent returns null when given a null folder. In that case a null
					// entry is appended, and later entries keep their indices.
					SubEvent newSubEvent = ConvertSubEvent(subEvent);
					newPhysicalEvent.SubEvents.Add(newSubEvent);
				}
			}

			// EventChanged is read as an int, and any non-zero value counts as true. The writer
			// passes a bool to Write.
			if (physicalEvent.Read("EventChanged", out ival)) { newPhysicalEvent.Changed = (ival != 0); }

			if (physicalEvent.Read("SubCursorAPosition", out dval)) { newPhysicalEvent.SubCursorA = dval; }
			if (physicalEvent.Read("CursorAPosition", out dval)) { newPhysicalEvent.CursorA = dval; }
			if (physicalEvent.Read("CursorBPosition", out dval)) { newPhysicalEvent.CursorB = dval; }
			if (physicalEvent.Read("SubCursorBPosition", out dval)) { newPhysicalEvent.SubCursorB = dval; }
			// SplitterRatio is an integer on the event, read with the same key the writer uses.
			if (physicalEvent.Read("SplitterRatio", out ival)) { newPhysicalEvent.SplitterRatio = ival; }

			return newPhysicalEvent;
		}
		#endregion PhysicalEvent

		#region RegComponentFolder ConvertPhysicalEvent(PhysicalEvent physicalEvent, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes a PhysicalEvent under a new child folder, mirroring the reader key for key. The
		/// SubEvents folder is created only when the list has entries. An event with no sub-events
		/// therefore gets no SubEvents folder, and the reader then leaves its list empty.
		/// </summary>
		internal static RegComponentFolder ConvertPhysicalEvent(PhysicalEvent physicalEvent, RegComponentFolder folder, string name)
		{
			if (null == physicalEvent) { return null; }

			RegComponentFolder physicalEventFolder = folder.AddFolder(name);
			physicalEventFolder.Write("CLSID", new Guid(0xa0e0a4d5, 0xb667, 0x47ce, 0xb6, 0x37, 0x47, 0x24, 0xb5, 0xf7, 0x27, 0x32).ToByteArray());	// {a0e0a4d5-b667-47ce-b637-4724b5f72732}

			physicalEventFolder.Write("Position", physicalEvent.Position);
			physicalEventFolder.Write("Length", physicalEvent.Length);
			physicalEventFolder.Write("Comment", physicalEvent.Comment);

			physicalEventFolder.Write("Type", (int)physicalEvent.Type);
			physicalEventFolder.Write("Status", (int)physicalEvent.Status);
			physicalEventFolder.Write("SubCursorA", physicalEvent.SubCursorAIndex);
			physicalEventFolder.Write("CursorA", physicalEvent.CursorAIndex);
			physicalEventFolder.Write("CursorB", physicalEvent.CursorBIndex);
			physicalEventFolder.Write("SubCursorB", physicalEvent.SubCursorBIndex);
			physicalEventFolder.Write("Loss", physicalEvent.Loss);
			physicalEventFolder.Write("CurveLevel", physicalEvent.CurveLevel);
			physicalEventFolder.Write("LocalNoise", physicalEvent.LocalNoise);
			physicalEventFolder.Write("Reflectance", physicalEvent.Reflectance);
			physicalEventFolder.Write("PeakReflectionToRbs", physicalEvent.PeakReflectionToRbs);

			// Count is written before the children, and the reader uses it as the loop bound. It
			// must therefore equal the number of SubEventN folders that follow, named from 0
			// upwards.
			if (physicalEvent.SubEvents.Count > 0)
			{
				RegComponentFolder subEventFolder = physicalEventFolder.AddFolder("SubEvents");
				subEventFolder.Write("CLSID", new Guid(0x6fa66e44, 0x7e9b, 0x48c1, 0x91, 0x41, 0xea, 0x41, 0x3a, 0xd3, 0x67, 0x2a).ToByteArray());	// {6fa66e44-7e9b-48c1-9141-ea413ad3672a}
				subEventFolder.Write("Count", physicalEvent.SubEvents.Count);
				for (int i = 0; i < physicalEvent.SubEvents.Count; ++i)
				{
					ConvertSubEvent(physicalEvent.SubEvents[i], subEventFolder, "SubEvent" + i.ToString(CultureInfo.InvariantCulture));
				}
			}

			// EventChanged goes through the bool overload of Write; the reader reads it back as an
			// int and tests for non-zero.
			physicalEventFolder.Write("EventChanged", physicalEvent.Changed);

			physicalEventFolder.Write("SubCursorAPosition", physicalEvent.SubCursorA);
			physicalEventFolder.Write("CursorAPosition", physicalEvent.CursorA);
			physicalEventFolder.Write("CursorBPosition", physicalEvent.CursorB);
			physicalEventFolder.Write("SubCursorBPosition", physicalEvent.SubCursorB);
			physicalEventFolder.Write("SplitterRatio", physicalEvent.SplitterRatio);

			return physicalEventFolder;
		}
		#endregion RegComponentFolder ConvertPhysicalEvent(PhysicalEvent physicalEvent, RegComponentFolder folder, string name)

		#region FiberSection
		/// <summary>
		/// Reads a FiberSection. It shares the Position, Length, Comment, Loss and cursor keys with
		/// PhysicalEvent but has no Type, Status or sub-events. InvalidAttenuation is an int where
		/// non-zero means true.
		/// </summary>
		internal static FiberSection ConvertFiberSection(RegComponentFolder fiberSection)
		{
			if (null == fiberSection) { return null; }

			int ival;
			double dval;
			string sval;
			FiberSection newFiberSection = new FiberSection();

			if (fiberSection.Read("Position", out dval)) { newFiberSection.Position = dval; }
			if (fiberSection.Read("Length", out dval)) { newFiberSection.Length = dval; }
			if (fiberSection.Read("Comment", out sval)) { newFiberSection.Comment = sval; }

			if (fiberSection.Read("Loss", out dval)) { newFiberSection.Loss = dval; }
			if (fiberSection.Read("CursorA", out ival)) { newFiberSection.CursorAIndex = ival; }
			if (fiberSection.Read("CursorB", out ival)) { newFiberSection.CursorBIndex = ival; }
			if (fiberSection.Read("EventChanged", out ival)) { newFiberSection.Changed = (ival != 0); }

			if (fiberSection.Read("CursorAPosition", out dval)) { newFiberSection.CursorA = dval; }
			if (fiberSection.Read("CursorBPosition", out dval)) { newFiberSection.CursorB = dval; }
			if (fiberSection.Read("InvalidAttenuation", out ival)) { newFiberSection.InvalidAttenuation = (ival != 0); }

			return newFiberSection;
		}
		#endregion FiberSection

		#region FiberSection ConvertFiberSection(FiberSection fiberSection, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes a FiberSection under a new child folder with the fiber-section CLSID.
		/// ConvertTrace matches that CLSID on load to tell sections from physical events within one
		/// event table, so this Guid and the one in ConvertTrace must stay equal.
		/// </summary>
		internal static RegComponentFolder ConvertFiberSection(FiberSection fiberSection, RegComponentFolder folder, string name)
		{
			if (null == fiberSection) { return null; }

			RegComponentFolder fiberSectionFolder = folder.AddFolder(name);
			fiberSectionFolder.Write("CLSID", new Guid(0x4d850691, 0x93fa, 0x4246, 0x9a, 0x49, 0xa9, 0x16, 0x36, 0xcf, 0x98, 0x88).ToByteArray());	// {4d850691-93fa-4246-9a49-a91636cf9888}

			fiberSectionFolder.Write("Position", fiberSection.Position);
			fiberSectionFolder.Write("Length", fiberSection.Length);
			fiberSectionFolder.Write("Comment", fiberSection.Comment);

			fiberSectionFolder.Write("Loss", fiberSection.Loss);
			fiberSectionFolder.Write("CursorA", fiberSection.CursorAIndex);
			fiberSectionFolder.Write("CursorB", fiberSection.CursorBIndex);
			fiberSectionFolder.Write("EventChanged", fiberSection.Changed);

			fiberSectionFolder.Write("CursorAPosition", fiberSection.CursorA);
			fiberSectionFolder.Write("CursorBPosition", fiberSection.CursorB);
			fiberSectionFolder.Write("InvalidAttenuation", fiberSection.InvalidAttenuation);
			return fiberSectionFolder;
		}
		#endregion FiberSection ConvertFiberSection(FiberSection fiberSection, RegComponentFolder folder, string name)
		#region AcquisitionData
		/// <summary>
		/// Reads one AcquisitionData block. It holds scalar settings, raw sample arrays stored as
		/// byte blobs, and optional nested groups: AdcPatch, MinimumRecoveryTimeList,
		/// TailingCorrection and PonTailingCorrectionList. Every key is optional. Nested objects
		/// are created only when their folder exists, so a missing AdcPatch or TailingCorrection
		/// leaves those properties as the new object had them.
		/// </summary>
		internal static AcquisitionData ConvertAcquisitionData(RegComponentFolder acquisitionData)
		{
			if (null == acquisitionData) { return null; }

			int ival;
			double dval;
			byte[] bval;
			AcquisitionData newAcquisitionData = new AcquisitionData();

			if (acquisitionData.Read("GainMode", out ival)) { newAcquisitionData.GainMode = ival; }
			// Sample arrays are stored as raw float bytes. The float array gets Length/4 elements,
			// and BlockCopy copies the bytes in the machine's native layout; a 4000-byte blob
			// becomes 1000 floats. The blob length must be a multiple of four, because BlockCopy
			// throws when the byte count exceeds the destination size.
			if (acquisitionData.Read("SummedOffsetSamples", out bval)) {
				newAcquisitionData.SummedOffsetSamples = new float[bval.Length / 4];
				Buffer.BlockCopy(bval, 0, newAcquisitionData.SummedOffsetSamples, 0, bval.Length);
			}
			if (acquisitionData.Read("SummedSamples", out bval)) {
				newAcquisitionData.SummedSamples = new float[bval.Length / 4];
				Buffer.BlockCopy(bval, 0, newAcquisitionData.SummedSamples, 0, bval.Length);
			}

			if (acquisitionData.Read("RangeStart", out dval)) { newAcquisitionData.RangeStart = dval; }
			if (acquisitionData.Read("RangeEnd", out dval)) { newAcquisitionData.RangeEnd = dval; }
			if (acquisitionData.Read("BaseClockPeriod", out dval)) { newAcquisitionData.BaseClockPeriod = dval; }
			if (acquisitionData.Read("NominalPulseWidth", out dval)) { newAcquisitionData.NominalPulseWidth = dval; }
			if (acquisitionData.Read("CalibratedPulseWidth", out dval)) { newAcquisitionData.CalibratedPulseWidth = dval; }
			if (acquisitionData.Read("PulseRiseTime", out dval)) { newAcquisitionData.PulseRiseTime = dval; }
			if (acquisitionData.Read("PulseFallTime", out dval)) { newAcquisitionData.PulseFallTime = dval; }
			if (acquisitionData.Read("Bandwidth", out dval)) { newAcquisitionData.Bandwidth = dval; }
			if (acquisitionData.Read("TypicalApdGain", out dval)) { newAcquisitionData.TypicalApdGain = dval; }
			if (acquisitionData.Read("TypicalAnalogGain", out dval)) { newAcquisitionData.TypicalAnalogGain = dval; }
			if (acquisitionData.Read("NominalWavelength", out dval)) { newAcquisitionData.NominalWavelength = dval; }
			if (acquisitionData.Read("ExactWavelength", out dval)) { newAcquisitionData.ExactWavelength = dval; }
			if (acquisitionData.Read("InternalModuleReflection", out dval)) { newAcquisitionData.InternalModuleReflection = dval; }
			if (acquisitionData.Read("NumberOfAverages", out ival)) { newAcquisitionData.NumberOfAverages = ival; }
			if (acquisitionData.Read("BaseSumBits", out ival)) { newAcquisitionData.BaseSumBits = ival; }
			// Both key spellings are accepted, and the first Read that succeeds supplies the
			// value; the next line follows the same rule. The writer emits only the
			// NormalizationExponent and NormalizationGainAppliedForStitch spellings, so files
			// saved here always hit the first branch.
			if (acquisitionData.Read("NormalizationExponent", out dval) || acquisitionData.Read("NormalisationExponent", out dval)) { newAcquisitionData.NormalizationExponent = dval; }
			if (acquisitionData.Read("NormalizationGainAppliedForStitch", out dval) || acquisitionData.Read("NormalisationGainAppliedForStitch", out dval)) { newAcquisitionData.NormalizationGainAppliedForStitch = dval; }
			if (acquisitionData.Read("TimeToOutputConnector", out dval)) { newAcquisitionData.TimeToOutputConnector = dval; }
			if (acquisitionData.Read("UsedPortionStart", out dval)) { newAcquisitionData.UsedPortionStart = dval; }
			if (acquisitionData.Read("UsedPortionEnd", out dval)) { newAcquisitionData.UsedPortionEnd = dval; }
			if (acquisitionData.Read("UnfilteredRawDataRmsNoise", out dval)) { newAcquisitionData.UnfilteredRawDataRmsNoise = dval; }
			if (acquisitionData.Read("HighBandwidthFilteredRawDataRmsNoise", out dval)) { newAcquisitionData.HighBandwidthFilteredRawDataRmsNoise = dval; }
			if (acquisitionData.Read("LowBandwidthFilteredRawDataRmsNoise", out dval)) { newAcquisitionData.LowBandwidthFilteredRawDataRmsNoise = dval; }
			if (acquisitionData.Read("FresnelCorrection", out dval)) { newAcquisitionData.FresnelCorrection = dval; }
			if (acquisitionData.Read("SaturationLevelLinear", out dval)) { newAcquisitionData.SaturationLevelLinear = dval; }
			if (acquisitionData.Read("PulseSamplingDelay", out dval)) { newAcquisitionData.PulseSamplingDelay = dval; }
			if (acquisitionData.Read("NumberOfPhases", out ival)) { newAcquisitionData.NumberOfPhases = ival; }
			if (acquisitionData.Read("NumberOfAddedSamplesDecimation", out ival)) { newAcquisitionData.NumberOfAddedSamplesDecimation = ival; }
			if (acquisitionData.Read("HighBandwidthFilter", out dval)) { newAcquisitionData.HighBandwidthFilter = dval; }
			if (acquisitionData.Read("LowBandwidthFilter", out dval)) { newAcquisitionData.LowBandwidthFilter = dval; }
			if (acquisitionData.Read("FilterTransitionPosition", out dval)) { newAcquisitionData.FilterTransitionPosition = dval; }
			if (acquisitionData.Read("StitchComputationStart", out dval)) { newAcquisitionData.StitchComputationStart = dval; }
			if (acquisitionData.Read("StitchComputationEnd", out dval)) { newAcquisitionData.StitchComputationEnd = dval; }
			if (acquisitionData.Read("ExpectedInjectionLinear", out dval)) { newAcquisitionData.ExpectedInjectionLinear = dval; }
			if (acquisitionData.Read("SpeckleNoiseFor10nsPulse", out dval)) { newAcquisitionData.SpeckleNoiseFor10nsPulse = dval; }
			if (acquisitionData.Read("RepetitionPeriod", out dval)) { newAcquisitionData.RepetitionPeriod = dval; }
			if (acquisitionData.Read("ExcludedOffsetZoneStart", out ival)) { newAcquisitionData.ExcludedOffsetZoneStart = ival; }
			if (acquisitionData.Read("ExcludedOffsetZoneEnd", out ival)) { newAcquisitionData.ExcludedOffsetZoneEnd = ival; }
			if (acquisitionData.Read("TimeFromLaserToOutputConnector", out dval)) { newAcquisitionData.TimeFromLaserToOutputConnector = dval; }
			if (acquisitionData.Read("AnalysisDynamicRange", out dval)) { newAcquisitionData.AnalysisDynamicRange = dval; }
			if (acquisitionData.Read("TransitionLevelForRecoveryCheck", out dval)) { newAcquisitionData.TransitionLevelForRecoveryCheck = dval; }

			RegComponentFolder adcPatchFolder;
			// AdcPatch is a nested folder; when present, a new AdcPatch is built and attached. The
			// object is assigned to newAcquisitionData before UndershootCorrectionMode is read.
			// The value still lands on the attached patch because the same reference is being
			// filled.
			if (acquisitionData.Read("AdcPatch", out adcPatchFolder))
			{
				AdcPatch adcPatch = new AdcPatch();
				if (adcPatchFolder.Read("AdcPipelinePatchDurationToApply", out dval)) { adcPatch.AdcPipelinePatchDurationToApply = dval; }
				if (adcPatchFolder.Read("AdcPipelinePatchFilterBandwidth", out dval)) { adcPatch.AdcPipelinePatchFilterBandwidth = dval; }
				if (adcPatchFolder.Read("AdcPipelinePatchTriggerLevel", out ival)) { adcPatch.AdcPipelinePatchTriggerLevel = ival; }
				string sval;
				if (adcPatchFolder.Read("AdcModel", out sval)) { adcPatch.AdcModel = sval; }
				if (adcPatchFolder.Read("RelativeGlitchAmplitude", out dval)) { adcPatch.RelativeGlitchAmplitude = dval; }
				if (adcPatchFolder.Read("HighSnrMaximumTraceDistortion", out dval)) { adcPatch.HighSnrMaximumTraceDistortion = dval; }
				newAcquisitionData.AdcPatch = adcPatch;
				if (adcPatchFolder.Read("UndershootCorrectionMode", out ival)) { adcPatch.UndershootCorrectionMode = ival; }
			}

			if (acquisitionData.Read("MaximumPowerBeforeOscillationLinear", out dval)) { newAcquisitionData.MaximumPowerBeforeOscillationLinear = dval; }

			RegComponentFolder minimumRecoveryTimeListFolder;
			// MinimumRecoveryTimeList holds Count and children MinimumRecoveryTime0,
			// MinimumRecoveryTime1 and so on. Each child has PeakToRbs and a value stored under
			// the key MinimumRecoveryTime, the same word as the child prefix. Entries are appended
			// in index order.
			if (acquisitionData.Read("MinimumRecoveryTimeList", out minimumRecoveryTimeListFolder))
			{
				int mRTLCount;
				minimumRecoveryTimeListFolder.Read("Count", out mRTLCount);
				for (int i = 0; i < mRTLCount; ++i)
				{
					RegComponentFolder minimumRecoveryTimeFolder;
					minimumRecoveryTimeListFolder.Read("MinimumRecoveryTime" + i.ToString(CultureInfo.InvariantCulture), out minimumRecoveryTimeFolder);
					MinimumRecoveryTime minimumRecoveryTime = new MinimumRecoveryTime();
					if (minimumRecoveryTimeFolder.Read("PeakToRbs", out dval)) { minimumRecoveryTime.PeakToRbs = dval; }
					if (minimumRecoveryTimeFolder.Read("MinimumRecoveryTime", out dval)) { minimumRecoveryTime.Value = dval; }
					newAcquisitionData.MinimumRecoveryTimeList.Add(minimumRecoveryTime);
				}
			}

			// These samples are stored under the key SummedAddedEPForRepRateAnalysisSamples but
			// fill SummedAdditionalSamples. The writer uses the same key, and the same
			// four-bytes-per-float rule applies.
			if (acquisitionData.Read("SummedAddedEPForRepRateAnalysisSamples", out bval)) {
				newAcquisitionData.SummedAdditionalSamples = new float[bval.Length / 4];
				Buffer.BlockCopy(bval, 0, newAcquisitionData.SummedAdditionalSamples, 0, bval.Length);
			}

			RegComponentFolder tailingCorrectionFolder;
			if (acquisitionData.Read("TailingCorrection", out tailingCorrectionFolder))
			{
				TailingCorrection tailingCorrection = new TailingCorrection();
				if (tailingCorrectionFolder.Read("SlopeCorrection", out dval)) { tailingCorrection.SlopeCorrection = dval; }
				if (tailingCorrectionFolder.Read("OrdinateCorrection", out dval)) { tailingCorrection.OrdinateCorrection = dval; }
				if (tailingCorrectionFolder.Read("OffsetCorrection", out dval)) { tailingCorrection.OffsetCorrection = dval; }
				newAcquisitionData.TailingCorrection = tailingCorrection;
			}

			if (acquisitionData.Read("FresnelSaturationLevelLinear", out dval)) { newAcquisitionData.FresnelSaturationLevelLinear = dval; }

			RegComponentFolder ponTailingCorrectionListFolder;
			// Each PonTailingCorrection child carries Pole, Gain and an RxStage stored as int.
			// RxStage is cast back to the enum without a range check, so an unknown number becomes
			// an undefined enum value rather than an error.
			if (acquisitionData.Read("PonTailingCorrectionList", out ponTailingCorrectionListFolder))
			{
				int pTCount;
				ponTailingCorrectionListFolder.Read("Count", out pTCount);
				for (int i = 0; i < pTCount; ++i)
				{
					RegComponentFolder ponTailingCorrectionFolder;
					ponTailingCorrectionListFolder.Read("PonTailingCorrection" + i.ToString(CultureInfo.InvariantCulture), out ponTailingCorrectionFolder);
					PonTailingCorrection ptc = new PonTailingCorrection();
					if (ponTailingCorrectionFolder.Read("Pole", out dval)) { ptc.Pole = dval; }
					if (ponTailingCorrectionFolder.Read("Gain", out dval)) { ptc.Gain = dval; }
					if (ponTailingCorrectionFolder.Read("RxStage", out ival)) { ptc.RxStage = (RxStage)ival; }
					newAcquisitionData.PonTailingCorrectionList.Add(ptc);
				}
			}

			// ApdLinearisationApplied follows the int non-zero convention; the writer passes a
			// bool.
			if (acquisitionData.Read("ApdLinearisationApplied", out ival)) { newAcquisitionData.ApdLinearisationApplied = (ival != 0); }
			if (acquisitionData.Read("LocalErrorType", out ival)) { newAcquisitionData.LocalErrorType = (AcquisitionDataLocalErrorType)ival; }
			if (acquisitionData.Read("OffsetMean", out dval)) { newAcquisitionData.OffsetMean = dval; }
			// TzCode and VampCode are bytes stored as ints. The unchecked byte cast keeps only the
			// low eight bits, so a stored 300 would load as 44.
			if (acquisitionData.Read("TzCode", out ival)) { newAcquisitionData.TzCode = (byte)ival; }
			if (acquisitionData.Read("VampCode", out ival)) { newAcquisitionData.VampCode = (byte)ival; }
			if (acquisitionData.Read("SummedInternalSamples", out bval)) {
				newAcquisitionData.SummedInternalSamples = new float[bval.Length / 4];
				Buffer.BlockCopy(bval, 0, newAcquisitionData.SummedInternalSamples, 0, bval.Length);
			}
			if (acquisitionData.Read("TimeToOutputConnectorInternalSamples", out dval)) { newAcquisitionData.TimeToOutputConnectorInternalSamples = dval; }
			if (acquisitionData.Read("SaturationMaskingDuration", out dval)) { newAcquisitionData.SaturationMaskingDuration = dval; }
			if (acquisitionData.Read("SaturationMaskingRatio", out dval)) { newAcquisitionData.SaturationMaskingRatio = dval; }
			if (acquisitionData.Read("ReflectanceOscillationDuration", out dval)) { newAcquisitionData.ReflectanceOscillationDuration = dval; }
			if (acquisitionData.Read("ReflectanceOscillationRatio", out dval)) { newAcquisitionData.ReflectanceOscillationRatio = dval; }
			if (acquisitionData.Read("ApdVbr", out dval)) { newAcquisitionData.ApdVbr = dval; }
			if (acquisitionData.Read("ApdGainCurveConstant", out dval)) { newAcquisitionData.ApdGainCurveConstant = dval; }
			if (acquisitionData.Read("ApdRs", out dval)) { newAcquisitionData.ApdRs = dval;}
			if (acquisitionData.Read("ApdId", out ival)) { newAcquisitionData.ApdId = ival;}
			if (acquisitionData.Read("AcquisitionFilterType", out ival)) { newAcquisitionData.AcquisitionFilterType = (AcquisitionFilterType)ival; }
			if (acquisitionData.Read("ApdTemperature", out dval)) { newAcquisitionData.ApdTemperature = dval; }
			if (acquisitionData.Read("ApdResponsitivity", out dval)) { newAcquisitionData.ApdResponsitivity = dval; }
			if (acquisitionData.Read("TimeToOutputConnectorOffset", out dval)) { newAcquisitionData.TimeToOutputConnectorOffset = dval; }
			if (acquisitionData.Read("OutputPort", out ival)) { newAcquisitionData.OutputPort = ival; }
			if (acquisitionData.Read("ExpectedInjectionOffset", out dval)) { newAcquisitionData.ExpectedInjectionOffset = dval; }
			if (acquisitionData.Read("ElectricalSaturationLevelLinear", out dval)) { newAcquisitionData.ElectricalSaturationLevelLinear = dval; }

			return newAcquisitionData;
		}
		#endregion AcquisitionData

		#region AcquisitionData ConvertAcquisitionData(AcquisitionData acqData, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes an AcquisitionData block, mirroring the reader key for key. Array blobs and
		/// nested folders are written only when non-null or non-empty. Scalar fields are always
		/// written.
		/// </summary>
		internal static RegComponentFolder ConvertAcquisitionData(AcquisitionData acqData, RegComponentFolder folder, string name)
		{
			if (null == acqData) { return null; }

			RegComponentFolder acquisitionDataFolder = folder.AddFolder(name);
			acquisitionDataFolder.Write("CLSID", new Guid(0xaf57cf8d, 0x055c, 0x4561, 0xae, 0x65, 0x8a, 0x3c, 0x2c, 0xe1, 0x1d, 0x35).ToByteArray());	// {af57cf8d-055c-4561-ae65-8a3c2ce11d35}

			acquisitionDataFolder.Write("GainMode", acqData.GainMode);
			if (null != acqData.SummedOffsetSamples)
			{
				// Each float takes four bytes, so the blob is Length*4 bytes long; 1000 samples
				// become a 4000-byte value. Copying in native layout is the exact inverse of the
				// reader's BlockCopy.
				byte[] bval = new byte[acqData.SummedOffsetSamples.Length * 4];
				Buffer.BlockCopy(acqData.SummedOffsetSamples, 0, bval, 0, bval.Length);
				acquisitionDataFolder.Write("SummedOffsetSamples", bval);
			}
			if (null != acqData.SummedSamples)
			{
				byte[] bval = new byte[acqData.SummedSamples.Length * 4];
				Buffer.BlockCopy(acqData.SummedSamples, 0, bval, 0, bval.Length);
				acquisitionDataFolder.Write("SummedSamples", bval);
			}

			acquisitionDataFolder.Write("RangeStart", acqData.RangeStart);
			acquisitionDataFolder.Write("RangeEnd", acqData.RangeEnd);
			acquisitionDataFolder.Write("BaseClockPeriod", acqData.BaseClockPeriod);
			acquisitionDataFolder.Write("NominalPulseWidth", acqData.NominalPulseWidth);
			acquisitionDataFolder.Write("CalibratedPulseWidth", acqData.CalibratedPulseWidth);
			acquisitionDataFolder.Write("PulseRiseTime", acqData.PulseRiseTime);
			acquisitionDataFolder.Write("PulseFallTime", acqData.PulseFallTime);
			acquisitionDataFolder.Write("Bandwidth", acqData.Bandwidth);
			acquisitionDataFolder.Write("TypicalApdGain", acqData.TypicalApdGain);
			acquisitionDataFolder.Write("TypicalAnalogGain", acqData.TypicalAnalogGain);
			acquisitionDataFolder.Write("NominalWavelength", acqData.NominalWavelength);
			acquisitionDataFolder.Write("ExactWavelength", acqData.ExactWavelength);
			acquisitionDataFolder.Write("InternalModuleReflection", acqData.InternalModuleReflection);
			acquisitionDataFolder.Write("NumberOfAverages", acqData.NumberOfAverages);
			acquisitionDataFolder.Write("BaseSumBits", acqData.BaseSumBits);
			acquisitionDataFolder.Write("NormalizationExponent", acqData.NormalizationExponent);
			acquisitionDataFolder.Write("NormalizationGainAppliedForStitch", acqData.NormalizationGainAppliedForStitch);
			acquisitionDataFolder.Write("TimeToOutputConnector", acqData.TimeToOutputConnector);
			acquisitionDataFolder.Write("UsedPortionStart", acqData.UsedPortionStart);
			acquisitionDataFolder.Write("UsedPortionEnd", acqData.UsedPortionEnd);
			acquisitionDataFolder.Write("UnfilteredRawDataRmsNoise", acqData.UnfilteredRawDataRmsNoise);
			acquisitionDataFolder.Write("HighBandwidthFilteredRawDataRmsNoise", acqData.HighBandwidthFilteredRawDataRmsNoise);
			acquisitionDataFolder.Write("LowBandwidthFilteredRawDataRmsNoise", acqData.LowBandwidthFilteredRawDataRmsNoise);
			acquisitionDataFolder.Write("FresnelCorrection", acqData.FresnelCorrection);
			acquisitionDataFolder.Write("SaturationLevelLinear", acqData.SaturationLevelLinear);
			acquisitionDataFolder.Write("PulseSamplingDelay", acqData.PulseSamplingDelay);
			acquisitionDataFolder.Write("NumberOfPhases", acqData.NumberOfPhases);
			acquisitionDataFolder.Write("NumberOfAddedSamplesDecimation", acqData.NumberOfAddedSamplesDecimation);
			acquisitionDataFolder.Write("HighBandwidthFilter", acqData.HighBandwidthFilter);
			acquisitionDataFolder.Write("LowBandwidthFilter", acqData.LowBandwidthFilter);
			acquisitionDataFolder.Write("FilterTransitionPosition", acqData.FilterTransitionPosition);
			acquisitionDataFolder.Write("StitchComputationStart", acqData.StitchComputationStart);
			acquisitionDataFolder.Write("StitchComputationEnd", acqData.StitchComputationEnd);
			acquisitionDataFolder.Write("ExpectedInjectionLinear", acqData.ExpectedInjectionLinear);
			acquisitionDataFolder.Write("SpeckleNoiseFor10nsPulse", acqData.SpeckleNoiseFor10nsPulse);
			acquisitionDataFolder.Write("RepetitionPeriod", acqData.RepetitionPeriod);
			acquisitionDataFolder.Write("ExcludedOffsetZoneStart", acqData.ExcludedOffsetZoneStart);
			acquisitionDataFolder.Write("ExcludedOffsetZoneEnd", acqData.ExcludedOffsetZoneEnd);
			acquisitionDataFolder.Write("TimeFromLaserToOutputConnector", acqData.TimeFromLaserToOutputConnector);
			acquisitionDataFolder.Write("AnalysisDynamicRange", acqData.AnalysisDynamicRange);
			acquisitionDataFolder.Write("TransitionLevelForRecoveryCheck", acqData.TransitionLevelForRecoveryCheck);

			// AdcPatch becomes a nested folder only when set; otherwise the reader finds no folder
			// and leaves the property as it was constructed.
			if (null != acqData.AdcPatch)
			{
				AdcPatch adcPatch = acqData.AdcPatch;
				RegComponentFolder adcPatchFolder = acquisitionDataFolder.AddFolder("AdcPatch");
				adcPatchFolder.Write("CLSID", new Guid(0xD5FAE84B, 0xD242, 0x461A, 0x8D, 0x5E, 0x6A, 0x71, 0xB2, 0xED, 0xCC, 0x7D).ToByteArray());	// {D5FAE84B-D242-461A-8D5E-6A71B2EDCC7D}

				adcPatchFolder.Write("AdcPipelinePatchDurationToApply", adcPatch.AdcPipelinePatchDurationToApply);
				adcPatchFolder.Write("AdcPipelinePatchFilterBandwidth", adcPatch.AdcPipelinePatchFilterBandwidth);
				adcPatchFolder.Write("AdcPipelinePatchTriggerLevel", adcPatch.AdcPipelinePatchTriggerLevel);
				adcPatchFolder.Write("AdcModel", adcPatch.AdcModel);
				adcPatchFolder.Write("RelativeGlitchAmplitude", adcPatch.RelativeGlitchAmplitude);
				adcPatchFolder.Write("HighSnrMaximumTraceDistortion", adcPatch.HighSnrMaximumTraceDistortion);
				adcPatchFolder.Write("UndershootCorrectionMode", adcPatch.UndershootCorrectionMode);
			}

			acquisitionDataFolder.Write("MaximumPowerBeforeOscillationLinear", acqData.MaximumPowerBeforeOscillationLinear);

			// The list folder appears only when entries exist, so an empty list saves nothing and
			// reloads empty.
			if (acqData.MinimumRecoveryTimeList.Count > 0)
			{
				RegComponentFolder minimumRecoveryTimeListFolder = acquisitionDataFolder.AddFolder("MinimumRecoveryTimeList");
				minimumRecoveryTimeListFolder.Write("CLSID", new Guid(0x7553AD18, 0x8317, 0x4C23, 0x93, 0x9F, 0xEF, 0x83, 0x6E, 0x2B, 0xF6, 0x7A).ToByteArray());	// {7553AD18-8317-4C23-939F-EF836E2BF67A}
				minimumRecoveryTimeListFolder.Write("Count", acqData.MinimumRecoveryTimeList.Count);
				// The per-entry CLSID bytes are built once before the loop and reused for every
				// child folder.
				byte[] minimumRecoveryTimeClsid = new Guid(0xA55078BF, 0xB5B7, 0x434B, 0x80, 0x3D, 0xDE, 0x04, 0x41, 0x93, 0x58, 0x82).ToByteArray();
				for (int i = 0; i < acqData.MinimumRecoveryTimeList.Count; ++i)
				{
					MinimumRecoveryTime minimumRecoveryTime = acqData.MinimumRecoveryTimeList[i];
					RegComponentFolder minimumRecoveryTimeFolder = minimumRecoveryTimeListFolder.AddFolder("MinimumRecoveryTime" + i.ToString(CultureInfo.InvariantCulture));
					minimumRecoveryTimeFolder.Write("CLSID", minimumRecoveryTimeClsid);
					minimumRecoveryTimeFolder.Write("PeakToRbs", minimumRecoveryTime.PeakToRbs);
					minimumRecoveryTimeFolder.Write("MinimumRecoveryTime", minimumRecoveryTime.Value);
				}
			}

			if (null != acqData.SummedAdditionalSamples)
			{
				byte[] bval = new byte[acqData.SummedAdditionalSamples.Length * 4];
				Buffer.BlockCopy(acqData.SummedAdditionalSamples, 0, bval, 0, bval.Length);
				acquisitionDataFolder.Write("SummedAddedEPForRepRateAnalysisSamples", bval);
			}

			if (null != acqData.TailingCorrection)
			{
				TailingCorrection tailingCorrection = acqData.TailingCorrection;
				RegComponentFolder tailingCorrectionFolder = acquisitionDataFolder.AddFolder("TailingCorrection");
				// The first Guid field literal is written as 0xE4E0849, which the trailing comment
				// shows padded to eight hex digits. Leading zeros do not change the value.
				tailingCorrectionFolder.Write("CLSID", new Guid(0xE4E0849, 0x3A80, 0x4664, 0xa5, 0x54, 0xa2, 0xf8, 0xf9, 0x6a, 0x0e, 0x99).ToByteArray());	// {0E4E0849-3A80-4664-a554-a2f8f96a0e99}

				tailingCorrectionFolder.Write("SlopeCorrection", tailingCorrection.SlopeCorrection);
				tailingCorrectionFolder.Write("OrdinateCorrection", tailingCorrection.OrdinateCorrection);
				tailingCorrectionFolder.Write("OffsetCorrection", tailingCorrection.OffsetCorrection);
			}

			acquisitionDataFolder.Write("FresnelSaturationLevelLinear", acqData.FresnelSaturationLevelLinear);

			if (acqData.PonTailingCorrectionList.Count > 0)
			{
				RegComponentFolder ponTailingCorrectionListFolder = acquisitionDataFolder.AddFolder("PonTailingCorrectionList");
				ponTailingCorrectionListFolder.Write("CLSID", new Guid(0x905F9835, 0x651F, 0x4D74, 0x84, 0xB0, 0x0C, 0xE3, 0xD7, 0xBF, 0x57, 0x55).ToByteArray());	// {905F9835-651F-4D74-84B0-0CE3D7BF5755}
				ponTailingCorrectionListFolder.Write("Count", acqData.PonTailingCorrectionList.Count);
				byte[] ponTailingCorrectionClsid = new Guid(0xC81C081E, 0x6B36, 0x4638, 0x98, 0x8B, 0xA7, 0x6A, 0xEF, 0x21, 0x0C, 0xCF).ToByteArray();
				for (int i = 0; i < acqData.PonTailingCorrectionList.Count; ++i)
				{
					PonTailingCorrection ptc = acqData.PonTailingCorrectionList[i];
					RegComponentFolder ponTailingCorrectionFolder = ponTailingCorrectionListFolder.AddFolder("PonTailingCorrection" + i.ToString(CultureInfo.InvariantCulture));
					ponTailingCorrectionFolder.Write("CLSID", ponTailingCorrectionClsid);
					ponTailingCorrectionFolder.Write("Pole", ptc.Pole);
					ponTailingCorrectionFolder.Write("Gain", ptc.Gain);
					ponTailingCorrectionFolder.Write("RxStage", (int)ptc.RxStage);
				}
			}

			acquisitionDataFolder.Write("ApdLinearisationApplied", acqData.ApdLinearisationApplied);
			acquisitionDataFolder.Write("LocalErrorType", (int)acqData.LocalErrorType);
			acquisitionDataFolder.Write("OffsetMean", acqData.OffsetMean);
			// The byte fields are widened to int for storage, the counterpart of the byte cast on
			// load.
			acquisitionDataFolder.Write("TzCode", (int)acqData.TzCode);
			acquisitionDataFolder.Write("VampCode", (int)acqData.VampCode);
			if (null != acqData.SummedInternalSamples)
			{
				byte[] bval = new byte[acqData.SummedInternalSamples.Length * 4];
				Buffer.BlockCopy(acqData.SummedInternalSamples, 0, bval, 0, bval.Length);
				acquisitionDataFolder.Write("SummedInternalSamples", bval);
			}
			acquisitionDataFolder.Write("TimeToOutputConnectorInternalSamples", acqData.TimeToOutputConnectorInternalSamples);
			acquisitionDataFolder.Write("SaturationMaskingDuration", acqData.SaturationMaskingDuration);
			acquisitionDataFolder.Write("SaturationMaskingRatio", acqData.SaturationMaskingRatio);
			acquisitionDataFolder.Write("ReflectanceOscillationDuration", acqData.ReflectanceOscillationDuration);
			acquisitionDataFolder.Write("ReflectanceOscillationRatio", acqData.ReflectanceOscillationRatio);
			acquisitionDataFolder.Write("ApdVbr", acqData.ApdVbr);
			acquisitionDataFolder.Write("ApdGainCurveConstant", acqData.ApdGainCurveConstant);
			acquisitionDataFolder.Write("ApdRs", acqData.ApdRs);
			acquisitionDataFolder.Write("ApdId", acqData.ApdId);
			acquisitionDataFolder.Write("AcquisitionFilterType", (int)acqData.AcquisitionFilterType);
			acquisitionDataFolder.Write("ApdTemperature", acqData.ApdTemperature);
			acquisitionDataFolder.Write("ApdResponsitivity", acqData.ApdResponsitivity);
			acquisitionDataFolder.Write("TimeToOutputConnectorOffset", acqData.TimeToOutputConnectorOffset);
			acquisitionDataFolder.Write("OutputPort", acqData.OutputPort);
			acquisitionDataFolder.Write("ExpectedInjectionOffset", acqData.ExpectedInjectionOffset);
			acquisitionDataFolder.Write("ElectricalSaturationLevelLinear", acqData.ElectricalSaturationLevelLinear);

			return acquisitionDataFolder;
		}
		#endregion AcquisitionData ConvertAcquisitionData(AcquisitionData acqData, RegComponentFolder folder, string name)

		#region JobInformation
		/// <summary>
		/// Builds JobInformation from a folder, and also copies operator names onto measure when
		/// one is given. The operators live in this folder as UserNameA and UserNameB but are set
		/// on the Measure, not on JobInformation. PM measures pass null here and take their
		/// operators from their own OperatorA and OperatorB keys.
		/// </summary>
		internal static JobInformation ConvertJobInformation(RegComponentFolder jobInfo, Measure measure)
		{
			if (null == jobInfo) { return null; }

			string sval;
			JobInformation newJobInfo = new JobInformation();

			if (jobInfo.Read("Identifier", out sval)) { newJobInfo.Id = sval; }
			if (jobInfo.Read("MaintenanceReason", out sval)) { newJobInfo.MaintenanceReason = sval; }
			// Operator names are read only when a Measure is supplied; otherwise those two keys
			// are ignored.
			if (null != measure)
			{
				if (jobInfo.Read("UserNameA", out sval)) { measure.OperatorA = sval; }
				if (jobInfo.Read("UserNameB", out sval)) { measure.OperatorB = sval; }
			}
			if (jobInfo.Read("CustomerName", out sval)) { newJobInfo.CustomerName = sval; }
			// CompanyName is tried first and a second spelling after it, so files saved with
			// either key still fill the company.
			if (jobInfo.Read("CompanyName", out sval) || jobInfo.Read("CompagnyName", out sval)) { newJobInfo.CompanyName = sval; }
			if (jobInfo.Read("Comment", out sval)) { newJobInfo.Comment = sval; }

			return newJobInfo;
		}
		#endregion JobInformation

		#region RegComponentFolder ConvertJobInformation(JobInformation jobInfo, Measure measure, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes JobInformation, plus the measure's operator names into the same folder when
		/// measure is non-null; the reader above splits them back out. A null jobInfo writes
		/// nothing at all, so the operator names also go unsaved in that case.
		/// </summary>
		internal static RegComponentFolder ConvertJobInformation(JobInformation jobInfo, Measure measure, RegComponentFolder folder, string name)
		{
			if (null == jobInfo) { return null; }

			RegComponentFolder jobInformationFolder = folder.AddFolder(name);
			jobInformationFolder.Write("CLSID", new Guid(0xc9baf547, 0xaf51, 0x47d9, 0x99, 0x2d, 0xea, 0xb2, 0xfd, 0x36, 0x86, 0x4d).ToByteArray());	// {c9baf547-af51-47d9-992d-eab2fd36864d}

			jobInformationFolder.Write("Identifier", jobInfo.Id);
			jobInformationFolder.Write("MaintenanceReason", jobInfo.MaintenanceReason);
			if (null != measure)
			{
				jobInformationFolder.Write("UserNameA", measure.OperatorA);
				jobInformationFolder.Write("UserNameB", measure.OperatorB);
			}
			jobInformationFolder.Write("CustomerName", jobInfo.CustomerName);
			jobInformationFolder.Write("CompanyName", jobInfo.CompanyName);
			jobInformationFolder.Write("Comment", jobInfo.Comment);

			return jobInformationFolder;
		}
		#endregion RegComponentFolder ConvertJobInformation(JobInformation jobInfo, Measure measure, RegComponentFolder folder, string name)

		#region ModuleInformation
		/// <summary>
		/// Reads module details, choosing the concrete type from the folder's CLSID. One Guid
		/// yields Module7000DInformation with its extra version, serial and calibration fields.
		/// Another yields Module7000Information with PCB and hardware fields. Anything else, or no
		/// CLSID, yields a plain ModuleInformation. The shared fields are read afterwards on
		/// whichever object was created.
		/// </summary>
		internal static ModuleInformation ConvertModuleInformation(RegComponentFolder moduleInfo)
		{
			if (null == moduleInfo) { return null; }

			int ival;
			string sval;
			byte[] bval;
			double dval;
			ModuleInformation newModuleInfo;

			// Without a CLSID the base type is used, so files lacking it still load the shared
			// fields.
			if (moduleInfo.Read("CLSID", out bval))
			{
				// new Guid(byte[]) accepts only a 16-byte array. The writers produce these bytes
				// with Guid.ToByteArray, so the round trip reproduces the same Guid.
				Guid clsid = new Guid(bval);
				if (clsid == new Guid(0xD99C330B, 0x6B52, 0x4044, 0xBF, 0x18, 0x57, 0x2B, 0x34, 0x35, 0xB4, 0xD4))	// {D99C330B-6B52-4044-BF18-572B3435B4D4}
				{
					Module7000DInformation newModuleInfo7000D = new Module7000DInformation();
					string str;
					if (moduleInfo.Read("FpgaVersion", out str)) { newModuleInfo7000D.FpgaVersion = str; }
					if (moduleInfo.Read("PcbVersion", out str)) { newModuleInfo7000D.PcbVersion = str; }
					if (moduleInfo.Read("PcbSerialNumber", out str)) { newModuleInfo7000D.PcbSerialNumber = str; }
					if (moduleInfo.Read("ProductVersion", out str)) { newModuleInfo7000D.ProductVersion = str; }
					// Calibration dates go through ConvertDateTime, so they come back with Kind
					// Utc and an unset date normalised to zero ticks.
					if (moduleInfo.Read("LastCalibrationDate", out str)) { newModuleInfo7000D.LastCalibrationDate = ConvertDateTime(str); }
					if (moduleInfo.Read("CpuPcbVersion", out str)) { newModuleInfo7000D.CpuPcbVersion = str; }
					if (moduleInfo.Read("CpuPcbSerialNumber", out str)) { newModuleInfo7000D.CpuPcbSerialNumber = str; }
					if (moduleInfo.Read("PowerMeterVersion", out str)) { newModuleInfo7000D.PowerMeterVersion = str; }
					if (moduleInfo.Read("PowerMeterSerialNumber", out str)) { newModuleInfo7000D.PowerMeterSerialNumber = str; }
					if (moduleInfo.Read("UserLastCalibrationDate", out str)) { newModuleInfo7000D.UserLastCalibrationDate = ConvertDateTime(str); }
					// PowerLevel and OtdrFamily are int casts into enums without range checks.
					if (moduleInfo.Read("PowerLevel", out ival)) { newModuleInfo7000D.PowerLevel = (PowerLevel)ival; }
					if (moduleInfo.Read("OtdrFamily", out ival)) { newModuleInfo7000D.OtdrFamily = (ModuleFamily)ival; }
					
					newModuleInfo = newModuleInfo7000D;
				}
				else if (clsid == new Guid(0xBD1922CF, 0x417F, 0x4BA3, 0x8A, 0xB4, 0x11, 0xE0, 0x0E, 0xEF, 0xBC, 0x88))	// {BD1922CF-417F-4BA3-8AB4-11E00EEFBC88}
				{
					Module7000Information newModuleInfo7000 = new Module7000Information();

					if (moduleInfo.Read("AnalogPcbNumber", out sval)) { newModuleInfo7000.AnalogPcbNumber = sval; }
					if (moduleInfo.Read("ModelNumber", out ival)) { newModuleInfo7000.ModelNumber = ival; }
					if (moduleInfo.Read("PcbRevision", out sval)) { newModuleInfo7000.PcbRevision = sval; }
					if (moduleInfo.Read("HardwareRevision", out sval)) { newModuleInfo7000.HardwareRevision = sval; }
					
					newModuleInfo = newModuleInfo7000;
				}
				else
				{
					newModuleInfo = new ModuleInformation();
				}
			}
			else
			{
				newModuleInfo = new ModuleInformation();
			}

			// The shared fields load here, whichever concrete type was chosen above.
			if (moduleInfo.Read("ModelName", out sval)) { newModuleInfo.ModelName = sval; }
			if (moduleInfo.Read("ModelType", out sval)) { newModuleInfo.ModelType = sval; }
			if (moduleInfo.Read("SerialNumber", out sval)) { newModuleInfo.SerialNumber = sval; }
			// ManufacturingDate uses ConvertDateTime like the other stored dates.
			if (moduleInfo.Read("ManufacturingDate", out sval)) { newModuleInfo.ManufacturingDate = ConvertDateTime(sval); }
			// FiberCode goes through the EFiberCode numbering; a number outside that enum becomes
			// FiberCode.Unknown.
			if (moduleInfo.Read("FiberCode", out ival)) { newModuleInfo.FiberCode = ConvertOtdrDataReg.Convert((EFiberCode)ival); }
			if (moduleInfo.Read("InternalFiberLength", out dval)) { newModuleInfo.InternalFiberLength = dval; }
			return newModuleInfo;
		}
		#endregion ModuleInformation

		#region RegComponentFolder ConvertModuleInformation(ModuleInformation moduleInfo, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes the shared module fields, then tags the folder by runtime type and adds the
		/// subtype fields. A plain ModuleInformation receives the same CLSID as
		/// Module7000DInformation. On reload it therefore comes back as a Module7000DInformation
		/// whose extra fields keep their defaults.
		/// </summary>
		internal static RegComponentFolder ConvertModuleInformation(ModuleInformation moduleInfo, RegComponentFolder folder, string name)
		{
			if (null == moduleInfo) { return null; }

			RegComponentFolder moduleInformationFolder = folder.AddFolder(name);
			moduleInformationFolder.Write("ModelName", moduleInfo.ModelName);
			moduleInformationFolder.Write("ModelType", moduleInfo.ModelType);
			moduleInformationFolder.Write("SerialNumber", moduleInfo.SerialNumber);
			// Dates are stored with the invariant "s" pattern, which keeps whole seconds and drops
			// any fraction; ConvertDateTime parses this back.
			moduleInformationFolder.Write("ManufacturingDate", moduleInfo.ManufacturingDate.ToString("s", CultureInfo.InvariantCulture));
			moduleInformationFolder.Write("FiberCode", (int)ConvertOtdrDataReg.Convert(moduleInfo.FiberCode));
			moduleInformationFolder.Write("InternalFiberLength", moduleInfo.InternalFiberLength);

			Module7000DInformation module7000DInfo = moduleInfo as Module7000DInformation;
			if (null != module7000DInfo)
			{
				moduleInformationFolder.Write("CLSID", new Guid(0xD99C330B, 0x6B52, 0x4044, 0xBF, 0x18, 0x57, 0x2B, 0x34, 0x35, 0xB4, 0xD4).ToByteArray());	// {D99C330B-6B52-4044-BF18-572B3435B4D4}
				moduleInformationFolder.Write("FpgaVersion", module7000DInfo.FpgaVersion);
				moduleInformationFolder.Write("PcbVersion", module7000DInfo.PcbVersion);
				moduleInformationFolder.Write("PcbSerialNumber", module7000DInfo.PcbSerialNumber);
				moduleInformationFolder.Write("ProductVersion", module7000DInfo.ProductVersion);
				moduleInformationFolder.Write("LastCalibrationDate", module7000DInfo.LastCalibrationDate.ToString("s", CultureInfo.InvariantCulture));
				moduleInformationFolder.Write("CpuPcbVersion", module7000DInfo.CpuPcbVersion);
				moduleInformationFolder.Write("CpuPcbSerialNumber", module7000DInfo.CpuPcbSerialNumber);
				moduleInformationFolder.Write("PowerMeterVersion", module7000DInfo.PowerMeterVersion);
				moduleInformationFolder.Write("PowerMeterSerialNumber", module7000DInfo.PowerMeterSerialNumber);
				moduleInformationFolder.Write("UserLastCalibrationDate", module7000DInfo.UserLastCalibrationDate.ToString("s", CultureInfo.InvariantCulture));
				moduleInformationFolder.Write("PowerLevel", (int)module7000DInfo.PowerLevel);
				moduleInformationFolder.Write("OtdrFamily", (int)module7000DInfo.OtdrFamily);
			}
			else
			{
				Module7000Information module7000Info = moduleInfo as Module7000Information;
				if (null != module7000Info)
				{
					moduleInformationFolder.Write("CLSID", new Guid(0xBD1922CF, 0x417F, 0x4BA3, 0x8A, 0xB4, 0x11, 0xE0, 0x0E, 0xEF, 0xBC, 0x88).ToByteArray());	// {BD1922CF-417F-4BA3-8AB4-11E00EEFBC88}
					moduleInformationFolder.Write("AnalogPcbNumber", module7000Info.AnalogPcbNumber);
					moduleInformationFolder.Write("ModelNumber", module7000Info.ModelNumber);
					moduleInformationFolder.Write("PcbRevision", module7000Info.PcbRevision);
					moduleInformationFolder.Write("HardwareRevision", module7000Info.HardwareRevision);
				}
				else
				{
					moduleInformationFolder.Write("CLSID", new Guid(0xD99C330B, 0x6B52, 0x4044, 0xBF, 0x18, 0x57, 0x2B, 0x34, 0x35, 0xB4, 0xD4).ToByteArray());	// {D99C330B-6B52-4044-BF18-572B3435B4D4}
				}
			}

			return moduleInformationFolder;
		}
		#endregion RegComponentFolder ConvertModuleInformation(ModuleInformation moduleInfo, RegComponentFolder folder, string name)

		#region PhysicalFiberCharacteristics
		/// <summary>
		/// Reads fiber characteristics for one section. The three attenuation values are gathered
		/// first, each defaulting to 0 when absent, and then applied together through
		/// ChangeFiberAttenuation. The keys are read in the order typical, minimum, maximum, but
		/// the call takes minimum, maximum, typical.
		/// </summary>
		internal static PhysicalFiberCharacteristics ConvertFiberCharacteristics(RegComponentFolder fiberCharac)
		{
			if (null == fiberCharac) { return null; }

			int ival;
			double dval;
			
			PhysicalFiberCharacteristics newFiberCharac = new PhysicalFiberCharacteristics();

			if (fiberCharac.Read("StartPosition", out dval)) { newFiberCharac.StartPosition = dval; }
			if (fiberCharac.Read("Ior", out dval)) { newFiberCharac.Ior = dval; }
			if (fiberCharac.Read("Rbs", out dval)) { newFiberCharac.Rbs = dval; }
			if (fiberCharac.Read("HelixFactor", out dval)) { newFiberCharac.HelixFactor = dval; }

			// Absent attenuation values default to 0 here, not to the object's current values, so
			// a partly missing triple is still passed in full.
			double typicalAttenuation = 0;
			if (fiberCharac.Read("TypicalFiberAttenuation", out dval)) { typicalAttenuation = dval; }
			double minimumAttenuation = 0;
			if (fiberCharac.Read("MinimumFiberAttenuation", out dval)) { minimumAttenuation = dval; }
			double maximumAttenuation = 0;
			if (fiberCharac.Read("MaximumFiberAttenuation", out dval)) { maximumAttenuation = dval; }

			try
			{
				// If ChangeFiberAttenuation throws ArgumentException, the catch below discards it.
				// The object keeps whatever attenuation it was constructed with, and loading
				// continues with FiberCode.
				newFiberCharac.ChangeFiberAttenuation(minimumAttenuation, maximumAttenuation, typicalAttenuation);
			}
			catch (ArgumentException)
			{
                // Typical was off the scale, just ignore this one
			}

			// FiberCode uses the EFiberCode numbering, mapped through Convert at the top of the
			// class.
			if (fiberCharac.Read("FiberCode", out ival)) { newFiberCharac.FiberCode = ConvertOtdrDataReg.Convert((EFiberCode)ival); }

			return newFiberCharac;
		}
		#endregion PhysicalFiberCharacteristics

		#region RegComponentFolder ConvertFiberCharacteristics(PhysicalFiberCharacteristics fiberCharac, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes the section's characteristics, including the attenuation triple that the reader
		/// feeds back through ChangeFiberAttenuation.
		/// </summary>
		internal static RegComponentFolder ConvertFiberCharacteristics(PhysicalFiberCharacteristics fiberCharac, RegComponentFolder folder, string name)
		{
			if (null == fiberCharac) { return null; }

			RegComponentFolder fiberCharacFolder = folder.AddFolder(name);
			fiberCharacFolder.Write("CLSID", new Guid(0xCCAACA4A, 0x9453, 0x4829, 0xaf, 0x1e, 0x23, 0xcb, 0xc5, 0xd5, 0x8c, 0x84).ToByteArray());	// {CCAACA4A-9453-4829-AF1E-23CBC5D58C84}

			fiberCharacFolder.Write("StartPosition", fiberCharac.StartPosition);
			fiberCharacFolder.Write("Ior", fiberCharac.Ior);
			fiberCharacFolder.Write("Rbs", fiberCharac.Rbs);
			fiberCharacFolder.Write("HelixFactor", fiberCharac.HelixFactor);
			fiberCharacFolder.Write("TypicalFiberAttenuation", fiberCharac.TypicalFiberAttenuation);
			fiberCharacFolder.Write("MinimumFiberAttenuation", fiberCharac.MinimumFiberAttenuation);
			fiberCharacFolder.Write("MaximumFiberAttenuation", fiberCharac.MaximumFiberAttenuation);
			fiberCharacFolder.Write("FiberCode", (int)ConvertOtdrDataReg.Convert(fiberCharac.FiberCode));
			return fiberCharacFolder;
		}
		#endregion RegComponentFolder ConvertFiberCharacteristics(PhysicalFiberCharacteristics fiberCharac, RegComponentFolder folder, string name)

		#region ThresholdValue
		/// <summary>
		/// Reads a threshold: an Applicable flag, Fail and Warning doubles and an ID string.
		/// Missing keys leave the ThresholdValue defaults. The ID key is spelled in capitals on
		/// both sides.
		/// </summary>
		internal static ThresholdValue ConvertThresholdValue(RegComponentFolder thresholdValue)
		{
			if (null == thresholdValue) { return null; }

			int ival;
			double dval;
			string sval;
			ThresholdValue newThresholdValue = new ThresholdValue();

			// Applicable follows the int non-zero convention; the writer passes a bool.
			if (thresholdValue.Read("Applicable", out ival)) { newThresholdValue.Applicable = (ival != 0); }
			if (thresholdValue.Read("Fail", out dval)) { newThresholdValue.Fail = dval; }
			if (thresholdValue.Read("ID", out sval)) { newThresholdValue.Id = sval; }
			if (thresholdValue.Read("Warning", out dval)) { newThresholdValue.Warning = dval; }
			return newThresholdValue;
		}
		#endregion ThresholdValue
		#region RegComponentFolder ConvertThresholdValue(ThresholdValue thresholdValue, RegComponentFolder folder)
		/// <summary>
		/// Writes one ThresholdValue under name. Callers pass the name the reader later looks up,
		/// for example ConnectorLoss or MinimumPower. A null value writes no folder, and the reader
		/// then leaves that threshold property untouched.
		/// </summary>
		internal static RegComponentFolder ConvertThresholdValue(ThresholdValue thresholdValue, RegComponentFolder folder, string name)
		{
			if (null == thresholdValue) { return null; }

			RegComponentFolder thresholdValueFolder = folder.AddFolder(name);
			thresholdValueFolder.Write("CLSID", new Guid(0xdecf14da, 0x701f, 0x43bc, 0x85, 0xde, 0x01, 0xd6, 0x16, 0x2c, 0x07, 0xa1).ToByteArray());	// {decf14da-701f-43bc-85de-01d6162c07a1}

			thresholdValueFolder.Write("Applicable", thresholdValue.Applicable);	
			thresholdValueFolder.Write("Fail", thresholdValue.Fail);		
			thresholdValueFolder.Write("ID", thresholdValue.Id);
			thresholdValueFolder.Write("Warning", thresholdValue.Warning);	
			return thresholdValueFolder;
		}
		#endregion RegComponentFolder ConvertThresholdValue(ThresholdValue thresholdValue, RegComponentFolder folder)

		#region BasicThreshold
        /// <summary>
        /// Reads the threshold set: wavelength, fiber code, one ThresholdValue folder per check,
        /// the minimum fiber-section length as a plain double, and the optional SplitterTypes list.
        /// Every threshold is optional; properties whose folders are absent stay as the new
        /// BasicThreshold set them.
        /// </summary>
        internal static Ralsanex.Otdr.Threshold.BasicThreshold ConvertThresholds(RegComponentFolder thresholds)
		{
			if (null == thresholds) { return null; }

			double dval;
			int ival;
			RegComponentFolder folder;
            Ralsanex.Otdr.Threshold.BasicThreshold newThresholds = new Ralsanex.Otdr.Threshold.BasicThreshold();

			if (thresholds.Read("Wavelength", out dval)) { newThresholds.Wavelength = dval; }
			if (thresholds.Read("FiberCode", out ival)) { newThresholds.FiberCode = ConvertOtdrDataReg.Convert((EFiberCode)ival); }
			if (thresholds.Read("ConnectorLoss", out folder)) { newThresholds.ConnectorLoss = ConvertThresholdValue(folder); }
			// The key with the _dB_m suffix is used unchanged. Only when it is missing does the
			// older key load, and then its Fail value is divided by 1000; a stored Fail of 350
			// becomes 0.35. Warning is not rescaled.
			if (thresholds.Read("FiberSectionAttenuation_dB_m", out folder)) { newThresholds.FiberSectionAttenuation = ConvertThresholdValue(folder); }
			else if (thresholds.Read("FiberSectionAttenuation", out folder)) {
				newThresholds.FiberSectionAttenuation = ConvertThresholdValue(folder);
				newThresholds.FiberSectionAttenuation.Fail = newThresholds.FiberSectionAttenuation.Fail / 1000.0;
			}
			if (thresholds.Read("Reflectance", out folder)) { newThresholds.Reflectance = ConvertThresholdValue(folder); }
			if (thresholds.Read("SpanLength", out folder)) { newThresholds.SpanLength = ConvertThresholdValue(folder); }
			if (thresholds.Read("SpanLoss", out folder)) { newThresholds.SpanLoss = ConvertThresholdValue(folder); }
			if (thresholds.Read("SpanOrl", out folder)) { newThresholds.SpanOrl = ConvertThresholdValue(folder); }
			if (thresholds.Read("SpliceLoss", out folder)) { newThresholds.SpliceLoss = ConvertThresholdValue(folder); }
			if (thresholds.Read("MaximumSpanLength", out folder)) { newThresholds.MaximumSpanLength = ConvertThresholdValue(folder); }
			if (thresholds.Read("MinimumSpanLoss", out folder)) { newThresholds.MinimumSpanLoss = ConvertThresholdValue(folder); }
			// MinimumFiberSectionLength is a plain double, not a ThresholdValue folder.
			if (thresholds.Read("MinimumFiberSectionLength", out dval)) { newThresholds.MinimumFiberSectionLength = dval; }
			if (thresholds.Read("SpanAverageLoss", out folder)) { newThresholds.SpanAverageLoss = ConvertThresholdValue(folder); }
			if (thresholds.Read("FirstConnectorLoss", out folder)) { newThresholds.FirstConnectorLoss = ConvertThresholdValue(folder); }
			if (thresholds.Read("LastConnectorLoss", out folder)) { newThresholds.LastConnectorLoss = ConvertThresholdValue(folder); }
			if (thresholds.Read("FirstConnectorReflectance", out folder)) { newThresholds.FirstConnectorReflectance = ConvertThresholdValue(folder); }
			if (thresholds.Read("LastConnectorReflectance", out folder)) { newThresholds.LastConnectorReflectance = ConvertThresholdValue(folder); }

			RegComponentFolder splitterTypesFolder;
			// SplitterTypes holds Count and children SplitterType0, SplitterType1 and so on. Each
			// child has an integer Ratio and an optional Loss threshold, and entries are appended
			// in index order.
			if (thresholds.Read("SplitterTypes", out splitterTypesFolder))
			{
				int tcount;
				splitterTypesFolder.Read("Count", out tcount);
				for (int i = 0; i < tcount; ++i)
				{
					RegComponentFolder splitterTypeFolder;
					splitterTypesFolder.Read("SplitterType" + i.ToString(CultureInfo.InvariantCulture), out splitterTypeFolder);
					Ralsanex.Otdr.Threshold.SplitterThreshold splitterType = new Ralsanex.Otdr.Threshold.SplitterThreshold();
					if (splitterTypeFolder.Read("Ratio", out ival)) { splitterType.Ratio = ival; }
					RegComponentFolder splitterLossFolder;
					if (splitterTypeFolder.Read("Loss", out splitterLossFolder)) { splitterType.Loss = ConvertThresholdValue(splitterLossFolder); }
					newThresholds.SplitterTypes.Add(splitterType);
				}
			}

			if (thresholds.Read("AverageSpliceLoss", out folder)) { newThresholds.AverageSpliceLoss = ConvertThresholdValue(folder); }
			return newThresholds;
		}
		#endregion BasicThreshold

		#region RegComponentFolder ConvertThresholds(BasicThreshold thresholds, RegComponentFolder folder, string name)
        /// <summary>
        /// Writes the threshold set. Most thresholds go through ConvertThresholdValue, which skips
        /// nulls. FiberSectionAttenuation goes through the helper below, which writes it twice.
        /// </summary>
        internal static RegComponentFolder ConvertThresholds(Ralsanex.Otdr.Threshold.BasicThreshold thresholds, RegComponentFolder folder, string name)
		{
			if (null == thresholds) { return null; }

			RegComponentFolder thresholdsFolder = folder.AddFolder(name);
			thresholdsFolder.Write("CLSID", new Guid(0x24406758, 0xcce5, 0x48a4, 0x8e, 0x2e, 0x82, 0x4c, 0x2e, 0x3f, 0xc6, 0xcf).ToByteArray());	// {24406758-cce5-48a4-8e2e-824c2e3fc6cf}

			thresholdsFolder.Write("Wavelength", thresholds.Wavelength);
			thresholdsFolder.Write("FiberCode", (int)ConvertOtdrDataReg.Convert(thresholds.FiberCode));
			ConvertThresholdValue(thresholds.ConnectorLoss, thresholdsFolder, "ConnectorLoss");
			// FiberSectionAttenuation is the one threshold that does not go straight through
			// ConvertThresholdValue; the helper writes both of its key forms.
			ConvertFiberSectionAttenuation(thresholds.FiberSectionAttenuation, thresholdsFolder);
			ConvertThresholdValue(thresholds.Reflectance, thresholdsFolder, "Reflectance");
			ConvertThresholdValue(thresholds.SpanLength, thresholdsFolder, "SpanLength");
			ConvertThresholdValue(thresholds.SpanLoss, thresholdsFolder, "SpanLoss");
			ConvertThresholdValue(thresholds.SpanOrl, thresholdsFolder, "SpanOrl");
			ConvertThresholdValue(thresholds.SpliceLoss, thresholdsFolder, "SpliceLoss");
			ConvertThresholdValue(thresholds.MaximumSpanLength, thresholdsFolder, "MaximumSpanLength");
			ConvertThresholdValue(thresholds.MinimumSpanLoss, thresholdsFolder, "MinimumSpanLoss");
			thresholdsFolder.Write("MinimumFiberSectionLength", thresholds.MinimumFiberSectionLength);
			ConvertThresholdValue(thresholds.SpanAverageLoss, thresholdsFolder, "SpanAverageLoss");
			ConvertThresholdValue(thresholds.FirstConnectorLoss, thresholdsFolder, "FirstConnectorLoss");
			ConvertThresholdValue(thresholds.LastConnectorLoss, thresholdsFolder, "LastConnectorLoss");
			ConvertThresholdValue(thresholds.FirstConnectorReflectance, thresholdsFolder, "FirstConnectorReflectance");
			ConvertThresholdValue(thresholds.LastConnectorReflectance, thresholdsFolder, "LastConnectorReflectance");

			// SplitterTypes is written only when non-empty. Each child is tagged with the
			// per-splitter CLSID and holds Ratio plus an optional Loss folder.
			if (thresholds.SplitterTypes.Count > 0)
			{
				RegComponentFolder splitterTypesFolder = thresholdsFolder.AddFolder("SplitterTypes");
				splitterTypesFolder.Write("CLSID", new Guid(0x01304312, 0x467d, 0x4868, 0x97, 0x48, 0xda, 0x1d, 0x48, 0x65, 0x8e, 0x0c).ToByteArray());	// {01304312-467d-4868-9748-da1d48658e0c}
				splitterTypesFolder.Write("Count", thresholds.SplitterTypes.Count);
				for (int i = 0; i < thresholds.SplitterTypes.Count; ++i)
				{
					string indexStr = "SplitterType" + i.ToString(CultureInfo.InvariantCulture);
					RegComponentFolder splitterTypeFolder = splitterTypesFolder.AddFolder(indexStr);
					splitterTypeFolder.Write("CLSID", new Guid(0x15d95666, 0x43a8, 0x43ad, 0xba, 0x32, 0x91, 0x74, 0x39, 0xef, 0xf5, 0xc2).ToByteArray());	// {15d95666-43a8-43ad-ba32-917439eff5c2}
					Ralsanex.Otdr.Threshold.SplitterThreshold splitterType = thresholds.SplitterTypes[i];
					splitterTypeFolder.Write("Ratio", splitterType.Ratio);
					ConvertThresholdValue(splitterType.Loss, splitterTypeFolder, "Loss");
				}
			}

			ConvertThresholdValue(thresholds.AverageSpliceLoss, thresholdsFolder, "AverageSpliceLoss");

			return thresholdsFolder;
		}

		// This is a "cheat" function since the threshold is stored either in dB or dB/km, depending on the version of the software, and cannot be distinguished by the CLSID. The GUI stores it as dB/km, hence the correction when it is saved in dB
		private static void ConvertFiberSectionAttenuation(ThresholdValue fiberSectionAttenuation, RegComponentFolder newThresholds) {
			// Writes the older key with Fail multiplied by 1000 and the _dB_m key unchanged. A
			// Fail of 0.35 is saved as 350 under FiberSectionAttenuation and as 0.35 under
			// FiberSectionAttenuation_dB_m. The reader prefers the latter. Cloning keeps the
			// caller's object from being scaled.
			ThresholdValue newVersion = null;
			if (null != fiberSectionAttenuation) {
				newVersion = fiberSectionAttenuation.Clone() as ThresholdValue;
				newVersion.Fail = fiberSectionAttenuation.Fail * 1000.0;
			}
			// When the input is null, both calls receive null and neither folder is written.
			ConvertThresholdValue(newVersion, newThresholds, "FiberSectionAttenuation");
			ConvertThresholdValue(fiberSectionAttenuation, newThresholds, "FiberSectionAttenuation_dB_m");
		}
		
		
		#endregion RegComponentFolder ConvertThresholds(BasicThreshold thresholds, RegComponentFolder folder, string name)

		#region OTDR Measure
		#region Trace
		/// <summary>
		/// Reads one single-pulse trace, plus its fiber and cable details from the enclosing fiber
		/// folder when fiber is non-null. Events are dispatched by CLSID first. Scalars,
		/// acquisition data, job, module, thresholds, calibration and detection settings follow.
		/// The last steps depend on values read earlier: AcquisitionOffset needs the acquisition
		/// data, and position recalculation needs both the event cursors and Permissions.
		/// </summary>
		internal static Trace ConvertTrace(RegComponentFolder trace, RegComponentFolder fiber)
		{
			if (null == trace) { return null; }

			// These two Guids must equal the ones the event writers stamp. Entries whose CLSID
			// matches neither are skipped, so the loaded event table can hold fewer entries than
			// Count.
			Guid physicalEventClsid = new Guid(0xA0E0A4D5, 0xB667, 0x47CE, 0xB6, 0x37, 0x47, 0x24, 0xB5, 0xF7, 0x27, 0x32);		// {a0e0a4d5-b667-47ce-b637-4724b5f72732}
			Guid fiberSectionClsid = new Guid(0x4d850691, 0x93fa, 0x4246, 0x9a, 0x49, 0xa9, 0x16, 0x36, 0xcf, 0x98, 0x88);	// {4d850691-93fa-4246-9a49-a91636cf9888}

			int ival;
			double dval;
			string sval;
			byte[] bval;
			SinglePulseTrace newTrace = new SinglePulseTrace();
			bool isChanged = false;

			RegComponentFolder eventTableFolder;
			if (trace.Read("EventTable", out eventTableFolder))
			{
				int evcount;
				// Count bounds the loop; entries are read as Event0, Event1 and so on.
				eventTableFolder.Read("Count", out evcount);
				for (int i = 0; i < evcount; ++i)
				{
					RegComponentFolder eventFolder;
					eventTableFolder.Read("Event" + i.ToString(CultureInfo.InvariantCulture), out eventFolder);
					// Each entry is expected to carry a 16-byte CLSID, since new Guid(byte[])
					// accepts only that length.
					eventFolder.Read("CLSID", out bval);
					Guid clsid = new Guid(bval);
					if (clsid == physicalEventClsid)
					{
						PhysicalEvent newEvent = ConvertPhysicalEvent(eventFolder);
						newTrace.EventTable.Add(newEvent);
						// isChanged becomes true once any loaded event or section has a CursorA
						// that differs from its Position. It decides whether RecalculatePositions
						// runs at the end of the method; the !isChanged guard only stops
						// re-testing after the first hit.
						if (!isChanged && newEvent.CursorA != newEvent.Position)
						{
							isChanged = true;
						}
					}
					else if (clsid == fiberSectionClsid)
					{
						FiberSection newSection = ConvertFiberSection(eventFolder);
						newTrace.EventTable.Add(newSection);
						if (!isChanged && newSection.CursorA != newSection.Position)
						{
							isChanged = true;
						}
					}
				}
			}

			if (trace.Read("SamplingPeriod", out dval)) { newTrace.SamplingPeriod = dval; }
			if (trace.Read("DisplayRange", out dval)) { newTrace.DisplayRange = dval; }
			if (trace.Read("InjectionLevel", out dval)) { newTrace.InjectionLevel = dval; }
			// RawSamples are 16-bit values, so the array length is bytes/2; a 20000-byte blob
			// gives 10000 samples. The blob length must be even for BlockCopy to fit.
			if (trace.Read("RawSamples", out bval)) {
				newTrace.RawSamples = new ushort[bval.Length / 2];
				Buffer.BlockCopy(bval, 0, newTrace.RawSamples, 0, bval.Length);
			}
			if (trace.Read("Comment", out sval)) { newTrace.Comment = sval; }

			RegComponentFolder acquisitionDatasFolder;
			if (trace.Read("AcquisitionDatas", out acquisitionDatasFolder))
			{
				int adcount;
				acquisitionDatasFolder.Read("Count", out adcount);
				for (int i = 0; i < adcount; ++i)
				{
					RegComponentFolder adFolder;
					acquisitionDatasFolder.Read("AcquisitionData" + i.ToString(CultureInfo.InvariantCulture), out adFolder);
					AcquisitionData newAd = ConvertAcquisitionData(adFolder);
					newTrace.AcquisitionDatas.Add(newAd);
				}
			}

			RegComponentFolder jobInfo;
			// The singular key is tried first and the plural one as a fallback. The trace itself
			// is passed as the Measure, so UserNameA and UserNameB in the job folder become the
			// trace's operators.
			if (trace.Read("JobInformation", out jobInfo) || trace.Read("JobInformations", out jobInfo))
			{	// "JobInformations" only exists in some files
				newTrace.JobInformation = ConvertJobInformation(jobInfo, newTrace);
			}

			if (trace.Read("TemplateComment", out sval)) { newTrace.TemplateComment = sval; }
			// Event detection thresholds are stored as flat keys on the trace folder, not as a
			// nested folder like Thresholds.
			if (trace.Read("SpliceLossThreshold", out dval)) { newTrace.EventDetectionThresholds.SpliceLoss = dval; }
			if (trace.Read("ReflectanceThreshold", out dval)) { newTrace.EventDetectionThresholds.Reflectance = dval; }
			if (trace.Read("EndOfFiberThreshold", out dval)) { newTrace.EventDetectionThresholds.EndOfFiber = dval; }
			if (trace.Read("EndOfFiberWDMThreshold", out dval)) { newTrace.EventDetectionThresholds.EndOfFiberWDM = dval; }
			// The trace date goes through ConvertDateTime, so it is marked UTC and an unset date
			// becomes zero ticks.
			if (trace.Read("Date", out sval)) { newTrace.DateTime = ConvertDateTime(sval); }
			if (trace.Read("Wavelength", out dval)) { newTrace.Wavelength = dval; }
			if (trace.Read("Range", out dval)) { newTrace.Range = dval; }
			if (trace.Read("Pulse", out dval)) { newTrace.Pulse = dval; }
			// Duration is stored as whole seconds and rebuilt as a TimeSpan. The writer truncates
			// with an int cast, so 90.7 s is saved as 90 and reloads as 90 s.
			if (trace.Read("Duration", out ival)) { newTrace.Duration = new TimeSpan(0, 0, ival); }
			if (trace.Read("RealTime", out ival)) { newTrace.RealTime = (ival != 0); }
			if (trace.Read("HighResolution", out ival)) { newTrace.HighResolution = (ival != 0); }
			if (trace.Read("UseRangeStartInPosition", out ival)) { newTrace.UseRangeStartInPosition = (ival != 0); }

			RegComponentFolder moduleInfoFolder;
			if (trace.Read("ModuleInformation", out moduleInfoFolder))
			{
				// Module details become UnitA; ConvertModuleInformation picks the concrete type
				// from the stored CLSID.
				newTrace.UnitA = ConvertModuleInformation(moduleInfoFolder);
			}

			RegComponentFolder fiberSectionCharacFolder;
			if (trace.Read("FiberSectionCharacteristics", out fiberSectionCharacFolder))
			{
				int fscCount;
				fiberSectionCharacFolder.Read("Count", out fscCount);
				for (int i = 0; i < fscCount; ++i)
				{
					RegComponentFolder fscFolder;
					fiberSectionCharacFolder.Read("Section" + i.ToString(CultureInfo.InvariantCulture), out fscFolder);
					PhysicalFiberCharacteristics newFiberCharac = ConvertFiberCharacteristics(fscFolder);
					newTrace.PhysicalFiberCharacteristics.Add(newFiberCharac);
				}
			}

			RegComponentFolder softwareContext;
			if (trace.Read("SoftwareContext", out softwareContext))
			{
				SoftwareContext newSoftwareContext = new SoftwareContext();
				if (softwareContext.Read("AcquisitionSoftwareVersion", out sval)) { newSoftwareContext.AcquisitionSoftwareVersion = sval; }
				if (softwareContext.Read("AnalysisVersion", out sval)) { newSoftwareContext.AnalysisVersion = sval; }
				if (softwareContext.Read("InstrumentVersion", out sval)) { newSoftwareContext.InstrumentVersion = sval; }
				if (softwareContext.Read("AcquisitionVersion", out sval)) { newSoftwareContext.AcquisitionVersion = sval; }
				if (softwareContext.Read("SubCursorA", out dval)) { newSoftwareContext.SubCursorA = dval; }
				if (softwareContext.Read("CursorA", out dval)) { newSoftwareContext.CursorA = dval; }
				if (softwareContext.Read("CursorB", out dval)) { newSoftwareContext.CursorB = dval; }
				if (softwareContext.Read("SubCursorB", out dval)) { newSoftwareContext.SubCursorB = dval; }
				if (softwareContext.Read("HorizontalZoomFactor", out dval)) { newSoftwareContext.HorizontalZoomFactor = dval; }
				if (softwareContext.Read("VerticalZoomFactor", out dval)) { newSoftwareContext.VerticalZoomFactor = dval; }
				if (softwareContext.Read("HorizontalOffset", out dval)) { newSoftwareContext.HorizontalOffset = dval; }
				if (softwareContext.Read("VerticalOffset", out dval)) { newSoftwareContext.VerticalOffset = dval; }
				if (softwareContext.Read("ZoomOnEvent", out ival)) { newSoftwareContext.ZoomOnEvent = ival; }
				if (softwareContext.Read("EventTableSelectedItemIndex", out ival)) { newSoftwareContext.EventTableSelectedItemIndex = ival; }
				if (softwareContext.Read("ManualZoomYMin", out dval)) { newSoftwareContext.ManualZoomYMin = dval; }
				if (softwareContext.Read("ManualZoomYMax", out dval)) { newSoftwareContext.ManualZoomYMax = dval; }
				if (softwareContext.Read("ManualZoomXMin", out dval)) { newSoftwareContext.ManualZoomXMin = dval; }
				if (softwareContext.Read("ManualZoomXMax", out dval)) { newSoftwareContext.ManualZoomXMax = dval; }
				newTrace.SoftwareContext = newSoftwareContext;
			}

			if (trace.Read("BinaryBlock", out bval)) { newTrace.BinaryBlock = bval; }
			if (trace.Read("UsedAsReference", out ival)) { newTrace.UsedAsReference = (ival != 0); }
			if (trace.Read("ReferenceFileName", out sval)) { newTrace.ReferenceFileName = sval; }
			if (trace.Read("RemovedUnmatchedEvents", out ival)) { newTrace.RemovedUnmatchedEvents = (ival != 0); }
			if (trace.Read("ExpectedInjection", out dval)) { newTrace.ExpectedInjection = dval; }
			if (trace.Read("InjectionCorrection", out dval)) { newTrace.InjectionCorrection = dval; }
			if (trace.Read("CalibratedFrontEndConnectorLoss", out dval)) { newTrace.CalibratedFrontEndConnectorLoss = dval; }
			if (trace.Read("RmsNoise", out dval)) { newTrace.RmsNoise = dval; }
			if (trace.Read("RangeStart", out dval)) { newTrace.RangeStart = dval; }
			if (trace.Read("RangeEnd", out dval)) { newTrace.RangeEnd = dval; }
			if (trace.Read("SaturationLevel", out dval)) { newTrace.SaturationLevel = dval; }
			if (trace.Read("TemplateSuccess", out ival)) { newTrace.TemplateSuccess = (ival != 0); }
			if (trace.Read("SpansLoss", out dval)) { newTrace.SpansLoss = dval; }
			if (trace.Read("SpansLength", out dval)) { newTrace.SpansLength = dval; }
			// The key TotalOrl fills SpansOrl; the writer uses the same key.
			if (trace.Read("TotalOrl", out dval)) { newTrace.SpansOrl = dval; }
			if (trace.Read("RbsInternalModuleFiber", out dval)) { newTrace.RbsInternalModuleFiber = dval; }
			if (trace.Read("FiberCInjectionLevelCorrection", out dval)) { newTrace.FiberCInjectionLevelCorrection = dval; }
			if (trace.Read("ModuleTemperature", out dval)) { newTrace.ModuleTemperature = dval; }
			// The key ScaleFactor fills RawSamplesFactor; the writer uses the same key.
			if (trace.Read("ScaleFactor", out dval)) { newTrace.RawSamplesFactor = dval; }
			// ApdTemperature defaults to ModuleTemperature, which was read just above, and is
			// overwritten only when the file has its own ApdTemperature. Moving this line above
			// the ModuleTemperature read would seed it with the property's default instead.
			newTrace.ApdTemperature = newTrace.ModuleTemperature;
			if (trace.Read("ApdTemperature", out dval)) {newTrace.ApdTemperature = dval; }
			if (trace.Read("LiveFiberPower", out dval)) {newTrace.LiveFiberPower = dval; }
			// Permissions is read here, well after the event table. The recalculation check at the
			// end depends on it, so that check must stay below this line.
			if (trace.Read("Permissions", out ival)) {newTrace.Permissions = (TracePermission)ival;}
			if (trace.Read("LiveFiberPowerAccuracy", out ival)) {newTrace.LiveFiberPowerAccuracy = (Ralsanex.Otdr.Value.ValueAccuracy)ival;}
			if (trace.Read("LiveFiberGainModes", out ival)) { newTrace.LiveFiberGainModes = ival!=0; }

			RegComponentFolder customIDListFolder;
			// CustomIDList uses the same layout as in PM measures: Count plus CustomIDN children,
			// each with Name, Value and Level.
			if (trace.Read("CustomIDList", out customIDListFolder))
			{
				int tcount;
				customIDListFolder.Read("Count", out tcount);
				for (int i = 0; i < tcount; ++i)
				{
					RegComponentFolder customIDFolder;
					customIDListFolder.Read("CustomID" + i.ToString(CultureInfo.InvariantCulture), out customIDFolder);
					CustomID customId = new CustomID();
					if (customIDFolder.Read("Name", out sval)) { customId.Name = sval; }
					if (customIDFolder.Read("Value", out sval)) { customId.Value = sval; }
					if (customIDFolder.Read("Level", out ival)) { customId.Level = ival; }
					newTrace.CustomIDList.Add(customId);
				}
			}

			RegComponentFolder thresholds;
			// Thresholds use the same reader as bidirectional traces.
			if (trace.Read("Thresholds", out thresholds)) { newTrace.Thresholds = ConvertThresholds(thresholds); }

			// When a span flag key is absent, the absence is recorded as a bit in MissingData
			// instead of leaving only the default false.
			if (trace.Read("IncludeSpanStart", out ival)) { newTrace.IncludeSpanStart = (ival != 0); }
			else { newTrace.MissingData |= SinglePulseTrace.MissingDataFlags.IncludeSpanStart; }
			if (trace.Read("IncludeSpanEnd", out ival)) { newTrace.IncludeSpanEnd = (ival != 0); }
			else { newTrace.MissingData |= SinglePulseTrace.MissingDataFlags.IncludeSpanStart; }
			if (trace.Read("ReflectiveEndOfFiber", out ival)) { newTrace.ReflectiveEndOfFiber = (ival != 0); }
			else { newTrace.MissingData |= SinglePulseTrace.MissingDataFlags.ReflectiveEndOfFiber; }
			if (trace.Read("MacrobendDetection", out ival)) { newTrace.EventDetectionThresholds.MacrobendDetection = (ival != 0); }

			RegComponentFolder detectionThresholdsFolder;
			// Each MacrobendDetectionThreshold child pairs two wavelengths with a threshold.
			// Entries are appended to the trace's EventDetectionThresholds list in index order.
			if (trace.Read("MacrobendDetectionThresholds", out detectionThresholdsFolder))
			{
				int dtcount;
				detectionThresholdsFolder.Read("Count", out dtcount);
				for (int i = 0; i < dtcount; ++i)
				{
					RegComponentFolder detectionTdFolder;
					detectionThresholdsFolder.Read("MacrobendDetectionThreshold" + i.ToString(CultureInfo.InvariantCulture), out detectionTdFolder);
					MacrobendDetectionThreshold newMdt = new MacrobendDetectionThreshold();
					if (detectionTdFolder.Read("FirstWavelength", out dval)) { newMdt.FirstWavelength = dval; }
					if (detectionTdFolder.Read("SecondWavelength", out dval)) { newMdt.SecondWavelength = dval; }
					if (detectionTdFolder.Read("Threshold", out dval)) { newMdt.Threshold = dval; }
					newTrace.EventDetectionThresholds.MacrobendDetectionThresholds.Add(newMdt);
				}
			}

			RegComponentFolder internalModuleReflectanceFolder;
			// Internal module reflections share the event-table layout. Only entries whose CLSID
			// matches the physical-event Guid are kept; others are skipped without error.
			if (trace.Read("InternalModuleReflectances", out internalModuleReflectanceFolder))
			{
				int ircount;
				internalModuleReflectanceFolder.Read("Count", out ircount);
				for (int i = 0; i < ircount; ++i)
				{
					RegComponentFolder eventFolder;
					internalModuleReflectanceFolder.Read("Event" + i.ToString(CultureInfo.InvariantCulture), out eventFolder);
					eventFolder.Read("CLSID", out bval);
					Guid clsid = new Guid(bval);
					if (clsid == physicalEventClsid)
					{
						PhysicalEvent newEvent = ConvertPhysicalEvent(eventFolder);
						newTrace.InternalModuleReflectances.Add(newEvent);
					}
				}
			}

			if (trace.Read("LoopbackExtract", out ival)) { newTrace.LoopbackExtract = (ival != 0); }
			if (trace.Read("LoopLength", out dval)) { newTrace.LoopLength = dval; }
			if (trace.Read("TunableWavelength", out ival)) { newTrace.TunableWavelength = (ival != 0); }
			if (trace.Read("ChannelName", out sval)) { newTrace.ChannelName = sval; }

			RegComponentFolder tlaCalibrationPulsedFolder;
			// TlaCalibrationPulsed is optional. When present, it may carry two nested
			// AcquisitionData folders, PowerAcquisition and FilterAcquisition.
			if (trace.Read("TlaCalibrationPulsed", out tlaCalibrationPulsedFolder))
			{
				TlaCalibrationPulsed newTcp = new TlaCalibrationPulsed();
				if (tlaCalibrationPulsedFolder.Read("PinNumber", out ival)) { newTcp.PinNumber = ival; }
				if (tlaCalibrationPulsedFolder.Read("Frequency", out dval)) { newTcp.Frequency = dval; }
				if (tlaCalibrationPulsedFolder.Read("LdTemp", out dval)) { newTcp.LdTemp = dval; }
				if (tlaCalibrationPulsedFolder.Read("FilterTemp", out dval)) { newTcp.FilterTemp = dval; }
				if (tlaCalibrationPulsedFolder.Read("LdIop", out dval)) { newTcp.LdIop = dval; }
				if (tlaCalibrationPulsedFolder.Read("SoaIop", out dval)) { newTcp.SoaIop = dval; }
				if (tlaCalibrationPulsedFolder.Read("PowerMonitorCurrent", out dval)) { newTcp.PowerMonitorCurrent = dval; }
				if (tlaCalibrationPulsedFolder.Read("WavelengthMonitorCurrent", out dval)) { newTcp.WavelengthMonitorCurrent = dval; }
				if (tlaCalibrationPulsedFolder.Read("WavelengthMonitorSlope", out dval)) { newTcp.WavelengthMonitorSlope = dval; }
				if (tlaCalibrationPulsedFolder.Read("CaptureRangeNeg", out dval)) { newTcp.CaptureRangeNeg = dval; }
				if (tlaCalibrationPulsedFolder.Read("PulseWidth", out dval)) { newTcp.PulseWidth = dval; }
				if (tlaCalibrationPulsedFolder.Read("LaserNumber", out ival)) { newTcp.LaserNumber = ival; }
				if (tlaCalibrationPulsedFolder.Read("CalibratedFrequency", out dval)) { newTcp.CalibratedFrequency = dval; }
				if (tlaCalibrationPulsedFolder.Read("CalibratedLdTemp", out dval)) { newTcp.CalibratedLdTemp = dval; }
				if (tlaCalibrationPulsedFolder.Read("PowerAdjusted", out ival)) { newTcp.PowerAdjusted = (ival != 0); }
				if (tlaCalibrationPulsedFolder.Read("FrequencyAdjusted", out ival)) { newTcp.FrequencyAdjusted = (ival != 0); }
				if (tlaCalibrationPulsedFolder.Read("CalibratedFilterFrequency", out dval)) { newTcp.CalibratedFilterFrequency = dval; }
				if (tlaCalibrationPulsedFolder.Read("ModuleTemperatureAtFilterAdjustment", out dval)) { newTcp.ModuleTemperatureAtFilterAdjustment = dval; }
				if (tlaCalibrationPulsedFolder.Read("ApdFilterAdjusted", out ival)) { newTcp.ApdFilterAdjusted = (ival != 0); }
				RegComponentFolder paFolder;
				// PowerAcquisition and FilterAcquisition are full AcquisitionData blocks, read by
				// the same reader as the trace's own acquisition list.
				if (tlaCalibrationPulsedFolder.Read("PowerAcquisition", out paFolder)) { newTcp.PowerAcquisition = ConvertAcquisitionData(paFolder); }
				RegComponentFolder faFolder;
				if (tlaCalibrationPulsedFolder.Read("FilterAcquisition", out faFolder)) { newTcp.FilterAcquisition = ConvertAcquisitionData(faFolder); }

				newTrace.TlaCalibrationPulsed = newTcp;
			}

			// TraceType is an int cast to OtdrTraceType without validation, like the other enum
			// keys in this class.
			if (trace.Read("TraceType", out ival)) { newTrace.TraceType = (OtdrTraceType)ival; }
			if (trace.Read("CouplerDetectionAllowed", out ival)) { newTrace.CouplerDetectionAllowed = (ival != 0); }
			// The Link blob becomes a Guid only when Read hands back a non-null array; otherwise
			// Link keeps its default.
			if (trace.Read("Link", out bval)) { if (null != bval) { newTrace.Link = new Guid(bval); } }

			// Fiber-level data lives in the parent fiber folder, not in the trace folder, so every
			// trace of one fiber gets equal cable and fiber details. For bidirectional traces the
			// caller passes the FiberAB or FiberBA folder. When no fiber folder exists, these
			// properties are left unset.
			if (null != fiber)
			{
				CableInformation newCableInfo = new CableInformation();
				if (fiber.Read("Cable", out sval)) { newCableInfo.Id = sval; }
				if (fiber.Read("CableManufacturer", out sval)) { newCableInfo.Manufacturer = sval; }
				newTrace.CableInformation = newCableInfo;

				OtdrFiberInformation newFiberInfo = new OtdrFiberInformation();
				// The fiber folder's FiberCode uses the EFiberCode numbering, mapped back through
				// Convert.
				if (fiber.Read("FiberCode", out ival)) { newFiberInfo.Code = ConvertOtdrDataReg.Convert((EFiberCode)ival); }
				if (fiber.Read("Color", out sval)) { newFiberInfo.Color = sval; }
				if (fiber.Read("Identifier", out sval)) { newFiberInfo.Id = sval; }
				if (fiber.Read("LocationA", out sval)) { newFiberInfo.LocationA = sval; }
				if (fiber.Read("LocationB", out sval)) { newFiberInfo.LocationB = sval; }
				if (fiber.Read("Ribbon", out sval)) { newFiberInfo.Ribbon = sval; }
				if (fiber.Read("Type", out sval)) { newFiberInfo.Type = sval; }
				if (fiber.Read("Ipid1", out sval)) { newFiberInfo.Ipid1 = sval; }
				if (fiber.Read("Ipid2", out sval)) { newFiberInfo.Ipid2 = sval; }
				if (fiber.Read("PortNumber", out ival)) { newFiberInfo.PortNumber = ival; }
				if (fiber.Read("LocationsDirection", out ival)) { newFiberInfo.LocationsDirection = (LocationsDirection)ival; }
				newTrace.FiberInformation = newFiberInfo;
				if (fiber.Read("Origin", out ival)) { newTrace.DataOrigin = (DataOrigin)ival; }
			}

			// More event-detection settings stored as flat trace keys; the writer puts them at the
			// very end of the trace folder.
			if (trace.Read("SplitterDetection", out ival)) { newTrace.EventDetectionThresholds.SplitterDetection = (ival != 0); }
			if (trace.Read("SplitterDetectionThreshold", out dval)) { newTrace.EventDetectionThresholds.SplitterDetectionThreshold = dval; }
			if (trace.Read("CouplerDetection", out ival)) { newTrace.EventDetectionThresholds.CouplerDetection = (CouplerDetectionType)ival; }
			if (trace.Read("MinimumCumulativeLoss", out dval)) { newTrace.EventDetectionThresholds.MinimumCumulativeLoss = dval; }

			// AcquisitionOffset is derived, not read. The PulseSamplingDelay of the injection
			// acquisition is converted from time of flight to distance with the invariant fiber.
			// The writer stores an AcquisitionOffset key, but this reader recomputes the value
			// instead, and leaves it unset when there is no injection acquisition.
			AcquisitionData acqData = newTrace.AcquisitionDataAtInjection;
			if (null != acqData) {
				newTrace.AcquisitionOffset = PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(acqData.PulseSamplingDelay);
			}

			// Positions are recalculated only when some event's cursor disagrees with its position
			// and the trace has a permission other than None. This runs after every other field is
			// loaded, including Permissions, which is read well after the event table.
			if (isChanged && (newTrace.Permissions != TracePermission.None))
			{
				newTrace.RecalculatePositions();
			}

			return newTrace;
		}
		#endregion Trace
		#region RegComponentFolder ConvertTrace(SinglePulseTrace trace, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes one SinglePulseTrace as a trace folder, mirroring ConvertTrace's reader.
		/// Fiber-level details are not written here; ConvertFiber writes them into the parent fiber
		/// folder. Optional groups get folders only when present or non-empty: event table,
		/// acquisition list, module, fiber characteristics, software context, custom IDs,
		/// thresholds, macrobend thresholds, internal reflections and TLA calibration.
		/// </summary>
		internal static RegComponentFolder ConvertTrace(SinglePulseTrace trace, RegComponentFolder folder, string name)
		{
			if (null == trace) { return null; }

			RegComponentFolder traceFolder = folder.AddFolder(name);
			traceFolder.Write("CLSID", new Guid(0x949F99B4,0x1484,0x4614,0xBC,0x77,0x33,0x9C,0x26,0xBC,0x1C,0x64).ToByteArray());	// {949F99B4-1484-4614-BC77-339C26BC1C64}

			// The EventTable folder exists only for a non-empty table; without it the reader
			// leaves the new trace's table empty.
			if (trace.EventTable.Count > 0)
			{
				RegComponentFolder eventTableFolder = traceFolder.AddFolder("EventTable");
				eventTableFolder.Write("CLSID", new Guid(0x67673652, 0xE47F, 0x4ED7, 0x8D, 0x08, 0x4E, 0x46, 0xD7, 0x19, 0x0B, 0x63).ToByteArray());	// {67673652-E47F-4ED7-8D08-4E46D7190B63}
				eventTableFolder.Write("Count", trace.EventTable.Count);
				for (int i = 0; i < trace.EventTable.Count; ++i)
				{
					string nameStr = "Event" + i.ToString(CultureInfo.InvariantCulture);
					// Entries are typed by a runtime check. A PhysicalEvent gets a physical-event
					// folder, a FiberSection gets a fiber-section folder, and an entry of any
					// other type gets no folder.
					PhysicalEvent physicalEvent = trace.EventTable[i] as PhysicalEvent;
					if (null != physicalEvent)
					{
						ConvertPhysicalEvent(physicalEvent, eventTableFolder, nameStr);
					}
					else
					{
						FiberSection fiberSection = trace.EventTable[i] as FiberSection;
						if (null != fiberSection)
						{
							ConvertFiberSection(fiberSection, eventTableFolder, nameStr);
						}
					}
				}
			}

			traceFolder.Write("SamplingPeriod", trace.SamplingPeriod);
			traceFolder.Write("DisplayRange", trace.DisplayRange);
			traceFolder.Write("InjectionLevel", trace.InjectionLevel);
			if (null != trace.RawSamples) {
				// Two bytes per ushort: 10000 samples become a 20000-byte blob, the inverse of the
				// reader's /2.
				byte[] bval = new byte[trace.RawSamples.Length * 2];
				Buffer.BlockCopy(trace.RawSamples, 0, bval, 0, bval.Length);
				traceFolder.Write("RawSamples", bval);
			}
			traceFolder.Write("Comment", trace.Comment);

			if (trace.AcquisitionDatas.Count > 0)
			{
				RegComponentFolder acquisitionDatasFolder = traceFolder.AddFolder("AcquisitionDatas");
				acquisitionDatasFolder.Write("CLSID", new Guid(0x0DEC2415, 0xC7FA, 0x4393, 0x87, 0xD1, 0x1E, 0xFB, 0x71, 0xD1, 0xCE, 0xAB).ToByteArray());	// {0DEC2415-C7FA-4393-87D1-1EFB71D1CEAB}
				acquisitionDatasFolder.Write("Count", trace.AcquisitionDatas.Count);
				for (int i = 0; i < trace.AcquisitionDatas.Count; ++i)
				{
					ConvertAcquisitionData(trace.AcquisitionDatas[i], acquisitionDatasFolder, "AcquisitionData" + i.ToString(CultureInfo.InvariantCulture));
				}
			}

			// The trace is passed as the Measure, so its operator names are saved inside the job
			// folder. With no JobInformation nothing is written, operators included.
			ConvertJobInformation(trace.JobInformation, trace, traceFolder, "JobInformation");

			traceFolder.Write("TemplateComment", trace.TemplateComment);
			// Detection thresholds are flattened onto the trace folder under Threshold-suffixed
			// keys, the names ConvertTrace reads.
			traceFolder.Write("SpliceLossThreshold", trace.EventDetectionThresholds.SpliceLoss);
			traceFolder.Write("ReflectanceThreshold", trace.EventDetectionThresholds.Reflectance);
			traceFolder.Write("EndOfFiberThreshold", trace.EventDetectionThresholds.EndOfFiber);
			traceFolder.Write("EndOfFiberWDMThreshold", trace.EventDetectionThresholds.EndOfFiberWDM);
			// The "s" pattern drops fractional seconds, so a reloaded trace time can differ from
			// the saved one by less than a second.
			traceFolder.Write("Date", trace.DateTime.ToString("s", CultureInfo.InvariantCulture));
			traceFolder.Write("Wavelength", trace.Wavelength);
			traceFolder.Write("Range", trace.Range);
			traceFolder.Write("Pulse", trace.Pulse);
			traceFolder.Write("Duration", (int)trace.Duration.TotalSeconds);
			// The offset is truncated to an int here. The reader does not read this key and
			// recomputes the offset from the acquisition data.
			traceFolder.Write("AcquisitionOffset", (int)trace.AcquisitionOffset);
			// Most trace booleans are written as explicit 1 or 0 ints; the reader treats any
			// non-zero int as true.
			traceFolder.Write("RealTime", trace.RealTime ? 1 : 0);
			traceFolder.Write("HighResolution", trace.HighResolution ? 1 : 0);
			traceFolder.Write("UseRangeStartInPosition", trace.UseRangeStartInPosition ? 1 : 0);

			// UnitA is written only when it is a ModuleInformation; any other unit type gives null
			// from the cast and no folder.
			ConvertModuleInformation(trace.UnitA as ModuleInformation, traceFolder, "ModuleInformation");

			if (trace.PhysicalFiberCharacteristics.Count > 0)
			{
				RegComponentFolder fiberSectionCharacFolder = traceFolder.AddFolder("FiberSectionCharacteristics");
				fiberSectionCharacFolder.Write("CLSID", new Guid(0x37BAA8C7, 0x2FD7, 0x4ED8, 0xB8, 0xF7, 0xFC, 0x80, 0xEC, 0xC9, 0xAE, 0x95).ToByteArray());	// {37BAA8C7-2FD7-4ED8-B8F7-FC80ECC9AE95}
				fiberSectionCharacFolder.Write("Count", trace.PhysicalFiberCharacteristics.Count);
				for (int i = 0; i < trace.PhysicalFiberCharacteristics.Count; ++i)
				{
					ConvertFiberCharacteristics(trace.PhysicalFiberCharacteristics[i], fiberSectionCharacFolder, "Section" + i.ToString(CultureInfo.InvariantCulture));
				}
			}

			// SoftwareContext is optional in both directions: no object means no folder, and no
			// folder means no object.
			if (null != trace.SoftwareContext) {
				SoftwareContext softwareContext = trace.SoftwareContext;
				RegComponentFolder softwareContextFolder = traceFolder.AddFolder("SoftwareContext");
				softwareContextFolder.Write("CLSID", new Guid(0x7A209CCA, 0xB867, 0x41C7, 0x98, 0x3F, 0x1E, 0xA1, 0x06, 0x04, 0x65, 0xDD).ToByteArray());	// {7A209CCA-B867-41C7-983F-1EA1060465DD}
				softwareContextFolder.Write("AcquisitionSoftwareVersion", softwareContext.AcquisitionSoftwareVersion);
				softwareContextFolder.Write("AnalysisVersion", softwareContext.AnalysisVersion);
				softwareContextFolder.Write("InstrumentVersion", softwareContext.InstrumentVersion);
				softwareContextFolder.Write("AcquisitionVersion", softwareContext.AcquisitionVersion);
				softwareContextFolder.Write("SubCursorA", softwareContext.SubCursorA);
				softwareContextFolder.Write("CursorA", softwareContext.CursorA);
				softwareContextFolder.Write("CursorB", softwareContext.CursorB);
				softwareContextFolder.Write("SubCursorB", softwareContext.SubCursorB);
				softwareContextFolder.Write("HorizontalZoomFactor", softwareContext.HorizontalZoomFactor);
				softwareContextFolder.Write("VerticalZoomFactor", softwareContext.VerticalZoomFactor);
				softwareContextFolder.Write("HorizontalOffset", softwareContext.HorizontalOffset);
				softwareContextFolder.Write("VerticalOffset", softwareContext.VerticalOffset);
				softwareContextFolder.Write("ZoomOnEvent", softwareContext.ZoomOnEvent);
				softwareContextFolder.Write("EventTableSelectedItemIndex", softwareContext.EventTableSelectedItemIndex);
				softwareContextFolder.Write("ManualZoomYMin", softwareContext.ManualZoomYMin);
				softwareContextFolder.Write("ManualZoomYMax", softwareContext.ManualZoomYMax);
				softwareContextFolder.Write("ManualZoomXMin", softwareContext.ManualZoomXMin);
				softwareContextFolder.Write("ManualZoomXMax", softwareContext.ManualZoomXMax);
			}

			traceFolder.Write("BinaryBlock", trace.BinaryBlock);
			traceFolder.Write("UsedAsReference", trace.UsedAsReference ? 1 : 0);
			traceFolder.Write("ReferenceFileName", trace.ReferenceFileName);
			traceFolder.Write("RemovedUnmatchedEvents", trace.RemovedUnmatchedEvents ? 1 : 0);
			traceFolder.Write("ExpectedInjection", trace.ExpectedInjection);
			traceFolder.Write("InjectionCorrection", trace.InjectionCorrection);
			traceFolder.Write("CalibratedFrontEndConnectorLoss", trace.CalibratedFrontEndConnectorLoss);
			traceFolder.Write("RmsNoise", trace.RmsNoise);
			traceFolder.Write("RangeStart", trace.RangeStart);
			traceFolder.Write("RangeEnd", trace.RangeEnd);
			traceFolder.Write("SaturationLevel", trace.SaturationLevel);
			traceFolder.Write("TemplateSuccess", trace.TemplateSuccess ? 1 : 0);
			traceFolder.Write("SpansLoss", trace.SpansLoss);
			traceFolder.Write("SpansLength", trace.SpansLength);
			traceFolder.Write("TotalOrl", trace.SpansOrl);
			traceFolder.Write("RbsInternalModuleFiber", trace.RbsInternalModuleFiber);
			traceFolder.Write("FiberCInjectionLevelCorrection", trace.FiberCInjectionLevelCorrection);
			traceFolder.Write("ModuleTemperature", trace.ModuleTemperature);
			traceFolder.Write("ScaleFactor", trace.RawSamplesFactor);
			traceFolder.Write("ApdTemperature", trace.ApdTemperature);
			traceFolder.Write("LiveFiberPower", trace.LiveFiberPower);
			// Enums are written as their int value and read back with a direct cast.
			traceFolder.Write("Permissions", (int)trace.Permissions);
			traceFolder.Write("LiveFiberPowerAccuracy", (int)trace.LiveFiberPowerAccuracy);
			traceFolder.Write("LiveFiberGainModes", trace.LiveFiberGainModes? 1: 0);

			// The list CLSID and the per-entry CLSID are the same Guids used for PM measure custom
			// IDs.
			if (trace.CustomIDList.Count > 0)
			{
				RegComponentFolder customIDListFolder = traceFolder.AddFolder("CustomIDList");
				customIDListFolder.Write("CLSID", new Guid(0xE9610FFE, 0xBA75, 0x432E, 0xB1, 0x23, 0xF5, 0x0F, 0x1E, 0xCF, 0x6D, 0x5D).ToByteArray());	// {E9610FFE-BA75-432E-B123-F50F1ECF6D5D}
				customIDListFolder.Write("Count", trace.CustomIDList.Count);
				byte[] customIDClsid = new Guid(0x89AF9661, 0x8890, 0x4331, 0x86, 0xB6, 0x3B, 0x7E, 0x7B, 0xF7, 0x91, 0x6C).ToByteArray();
				for (int i = 0; i < trace.CustomIDList.Count; ++i)
				{
					CustomID customId = trace.CustomIDList[i];
					RegComponentFolder customIDFolder = customIDListFolder.AddFolder("CustomID" + i.ToString(CultureInfo.InvariantCulture));
					customIDFolder.Write("CLSID", customIDClsid);
					customIDFolder.Write("Name", customId.Name);
					customIDFolder.Write("Value", customId.Value);
					customIDFolder.Write("Level", customId.Level);
				}
			}

			// ConvertThresholds returns without writing when Thresholds is null, so no Thresholds
			// folder appears.
			ConvertThresholds(trace.Thresholds, traceFolder, "Thresholds");

			// The span flags and MacrobendDetection go through the bool overload. The reader
			// treats any non-zero int as true and marks a missing span flag in MissingData.
			traceFolder.Write("IncludeSpanStart", trace.IncludeSpanStart);
			traceFolder.Write("IncludeSpanEnd", trace.IncludeSpanEnd);
			traceFolder.Write("ReflectiveEndOfFiber", trace.ReflectiveEndOfFiber);
			traceFolder.Write("MacrobendDetection", trace.EventDetectionThresholds.MacrobendDetection);

			if (trace.EventDetectionThresholds.MacrobendDetectionThresholds.Count > 0)
			{
				RegComponentFolder detectionThresholdsFolder = traceFolder.AddFolder("MacrobendDetectionThresholds");
				detectionThresholdsFolder.Write("CLSID", new Guid(0x496d4a69, 0x1c06, 0x44ee, 0x8d, 0x92, 0xb8, 0x41, 0x5f, 0x7e, 0x33, 0x48).ToByteArray());	// {496d4a69-1c06-44ee-8d92-b8415f7e3348}
				detectionThresholdsFolder.Write("Count", trace.EventDetectionThresholds.MacrobendDetectionThresholds.Count);
				byte[] detectionThresholdClsid = new Guid(0x3f4889e6, 0x470b, 0x4f92, 0xbf, 0x9c, 0xc8, 0xd0, 0x11, 0x14, 0x77, 0x0d).ToByteArray();
				for (int i = 0; i < trace.EventDetectionThresholds.MacrobendDetectionThresholds.Count; ++i)
				{
					MacrobendDetectionThreshold mdt = trace.EventDetectionThresholds.MacrobendDetectionThresholds[i];
					RegComponentFolder detectionTdFolder = detectionThresholdsFolder.AddFolder("MacrobendDetectionThreshold" + i.ToString(CultureInfo.InvariantCulture));
					detectionTdFolder.Write("CLSID", detectionThresholdClsid);
					detectionTdFolder.Write("FirstWavelength", mdt.FirstWavelength);
					detectionTdFolder.Write("SecondWavelength", mdt.SecondWavelength);
					detectionTdFolder.Write("Threshold", mdt.Threshold);
				}
			}

			if (trace.InternalModuleReflectances.Count > 0)
			{
				RegComponentFolder internalModuleReflectanceFolder = traceFolder.AddFolder("InternalModuleReflectances");
				// This folder reuses the event-table CLSID. The reader checks only each entry's
				// CLSID, not the list folder's.
				internalModuleReflectanceFolder.Write("CLSID", new Guid(0x67673652, 0xE47F, 0x4ED7, 0x8D, 0x08, 0x4E, 0x46, 0xD7, 0x19, 0x0B, 0x63).ToByteArray());	// {67673652-E47F-4ED7-8D08-4E46D7190B63}
				internalModuleReflectanceFolder.Write("Count", trace.InternalModuleReflectances.Count);
				for (int i = 0; i < trace.InternalModuleReflectances.Count; ++i)
				{
					string nameStr = "Event" + i.ToString(CultureInfo.InvariantCulture);
					// Null entries get no EventN folder; every other entry keeps its list index in
					// its name.
					PhysicalEvent physicalEvent = trace.InternalModuleReflectances[i];
					if (null != physicalEvent)
					{
						ConvertPhysicalEvent(physicalEvent, internalModuleReflectanceFolder, nameStr);
					}
				}
			}

			traceFolder.Write("LoopbackExtract", trace.LoopbackExtract ? 1 : 0);
			traceFolder.Write("LoopLength", trace.LoopLength);
			traceFolder.Write("TunableWavelength", trace.TunableWavelength ? 1 : 0);
			traceFolder.Write("ChannelName", trace.ChannelName);

			// TLA calibration fields are written only when the object exists, and the reader
			// creates it only when this folder exists, so its presence round-trips.
			if (null != trace.TlaCalibrationPulsed) {
				RegComponentFolder tlaCalibrationPulsedFolder = traceFolder.AddFolder("TlaCalibrationPulsed");
				tlaCalibrationPulsedFolder.Write("CLSID", new Guid(0x310593ee, 0x340a, 0x4ef0, 0x90, 0xc6, 0x22, 0x3b, 0x0f, 0xf6, 0xb3, 0xe8).ToByteArray());	// {310593EE-340A-4EF0-90C6-223B0FF6B3E8}
				tlaCalibrationPulsedFolder.Write("PinNumber", trace.TlaCalibrationPulsed.PinNumber);
				tlaCalibrationPulsedFolder.Write("Frequency", trace.TlaCalibrationPulsed.Frequency);
				tlaCalibrationPulsedFolder.Write("LdTemp", trace.TlaCalibrationPulsed.LdTemp);
				tlaCalibrationPulsedFolder.Write("FilterTemp", trace.TlaCalibrationPulsed.FilterTemp);
				tlaCalibrationPulsedFolder.Write("LdIop", trace.TlaCalibrationPulsed.LdIop);
				tlaCalibrationPulsedFolder.Write("SoaIop", trace.TlaCalibrationPulsed.SoaIop);
				tlaCalibrationPulsedFolder.Write("PowerMonitorCurrent", trace.TlaCalibrationPulsed.PowerMonitorCurrent);
				tlaCalibrationPulsedFolder.Write("WavelengthMonitorCurrent", trace.TlaCalibrationPulsed.WavelengthMonitorCurrent);
				tlaCalibrationPulsedFolder.Write("WavelengthMonitorSlope", trace.TlaCalibrationPulsed.WavelengthMonitorSlope);
				tlaCalibrationPulsedFolder.Write("CaptureRangeNeg", trace.TlaCalibrationPulsed.CaptureRangeNeg);
				tlaCalibrationPulsedFolder.Write("PulseWidth", trace.TlaCalibrationPulsed.PulseWidth);
				tlaCalibrationPulsedFolder.Write("LaserNumber", trace.TlaCalibrationPulsed.LaserNumber);
				tlaCalibrationPulsedFolder.Write("CalibratedFrequency", trace.TlaCalibrationPulsed.CalibratedFrequency);
				tlaCalibrationPulsedFolder.Write("CalibratedLdTemp", trace.TlaCalibrationPulsed.CalibratedLdTemp);
				tlaCalibrationPulsedFolder.Write("PowerAdjusted", trace.TlaCalibrationPulsed.PowerAdjusted);
				tlaCalibrationPulsedFolder.Write("FrequencyAdjusted", trace.TlaCalibrationPulsed.FrequencyAdjusted);
				tlaCalibrationPulsedFolder.Write("CalibratedFilterFrequency", trace.TlaCalibrationPulsed.CalibratedFilterFrequency);
				tlaCalibrationPulsedFolder.Write("ModuleTemperatureAtFilterAdjustment", trace.TlaCalibrationPulsed.ModuleTemperatureAtFilterAdjustment);
				tlaCalibrationPulsedFolder.Write("ApdFilterAdjusted", trace.TlaCalibrationPulsed.ApdFilterAdjusted);
				// Nested acquisitions are written only when present, matching the reader's
				// optional Read of each.
				if (null != trace.TlaCalibrationPulsed.PowerAcquisition) { ConvertAcquisitionData(trace.TlaCalibrationPulsed.PowerAcquisition, tlaCalibrationPulsedFolder, "PowerAcquisition"); }
				if (null != trace.TlaCalibrationPulsed.FilterAcquisition) { ConvertAcquisitionData(trace.TlaCalibrationPulsed.FilterAcquisition, tlaCalibrationPulsedFolder, "FilterAcquisition"); }
			}

			traceFolder.Write("TraceType", (int)trace.TraceType);
			// Link is always written as 16 bytes, so the reader's non-null check passes and Link
			// reloads unchanged.
			traceFolder.Write("Link", trace.Link.ToByteArray());
			traceFolder.Write("SplitterDetection", trace.EventDetectionThresholds.SplitterDetection);
			traceFolder.Write("SplitterDetectionThreshold", trace.EventDetectionThresholds.SplitterDetectionThreshold);
			traceFolder.Write("CouplerDetection", (int)trace.EventDetectionThresholds.CouplerDetection);
			traceFolder.Write("CouplerDetectionAllowed", trace.CouplerDetectionAllowed);
			traceFolder.Write("MinimumCumulativeLoss", trace.EventDetectionThresholds.MinimumCumulativeLoss);

			return traceFolder;
		}
		#endregion RegComponentFolder ConvertTrace(SinglePulseTrace trace, RegComponentFolder folder, string name)

		#region BidirectionalPhysicalEvent
		/// <summary>
		/// Reads a bidirectional event: the two directional PhysicalEvents under EventAB and
		/// EventBA, plus combined values. The combined values are stored under the Mean* and
		/// HighestReflectance keys and fill Position, Length, Loss and Reflectance.
		/// </summary>
		internal static BidirectionalPhysicalEvent ConvertBidirPhysicalEvent(RegComponentFolder physicalEvent)
		{
			if (null == physicalEvent) { return null; }

			int ival;
			double dval;
			string sval;
			RegComponentFolder subFolder;
			BidirectionalPhysicalEvent newPhysicalEvent = new BidirectionalPhysicalEvent();

			// EventAB and EventBA use the single-direction reader, so each half gets its full
			// PhysicalEvent fields, sub-events included.
			if (physicalEvent.Read("EventAB", out subFolder)) { newPhysicalEvent.EventAB = ConvertPhysicalEvent(subFolder); }
			if (physicalEvent.Read("EventBA", out subFolder)) { newPhysicalEvent.EventBA = ConvertPhysicalEvent(subFolder); }
			if (physicalEvent.Read("MeanPosition", out dval)) { newPhysicalEvent.Position = dval; }
			if (physicalEvent.Read("MeanLength", out dval)) { newPhysicalEvent.Length = dval; }
			if (physicalEvent.Read("Comment", out sval)) { newPhysicalEvent.Comment = sval; }
			if (physicalEvent.Read("Type", out ival)) { newPhysicalEvent.Type = (EventType)ival; }
			if (physicalEvent.Read("Status", out ival)) { newPhysicalEvent.Status = (EventStatus)(uint)ival; }
			if (physicalEvent.Read("MeanLoss", out dval)) { newPhysicalEvent.Loss = dval; }
			if (physicalEvent.Read("HighestReflectance", out dval)) { newPhysicalEvent.Reflectance = dval; }
			if (physicalEvent.Read("EventChanged", out ival)) { newPhysicalEvent.Changed = (ival != 0); }
			return newPhysicalEvent;
		}
		#endregion BidirectionalPhysicalEvent

		#region RegComponentFolder ConvertBidirPhysicalEvent(BidirectionalPhysicalEvent physicalEvent, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes a bidirectional event. EventAB and EventBA are cast to PhysicalEvent; a failed
		/// cast or a null side writes no child folder, and that side stays unset after reload.
		/// </summary>
		internal static RegComponentFolder ConvertBidirPhysicalEvent(BidirectionalPhysicalEvent physicalEvent, RegComponentFolder folder, string name)
		{
			if (null == physicalEvent) { return null; }

			RegComponentFolder physicalEventFolder = folder.AddFolder(name);
			physicalEventFolder.Write("CLSID", new Guid(0x50bc1105, 0xd83f, 0x449d, 0xac, 0xcb, 0x7c, 0x5f, 0x02, 0xdd, 0x6f, 0x46).ToByteArray());	// {50bc1105-d83f-449d-accb-7c5f02dd6f46}

			ConvertPhysicalEvent(physicalEvent.EventAB as PhysicalEvent, physicalEventFolder, "EventAB");
			ConvertPhysicalEvent(physicalEvent.EventBA as PhysicalEvent, physicalEventFolder, "EventBA");
			physicalEventFolder.Write("MeanPosition", physicalEvent.Position);
			physicalEventFolder.Write("MeanLength", physicalEvent.Length);
			physicalEventFolder.Write("Comment", physicalEvent.Comment);
			physicalEventFolder.Write("Type", (int)physicalEvent.Type);
			physicalEventFolder.Write("Status", (int)physicalEvent.Status);
			physicalEventFolder.Write("MeanLoss", physicalEvent.Loss);
			physicalEventFolder.Write("HighestReflectance", physicalEvent.Reflectance);
			physicalEventFolder.Write("EventChanged", physicalEvent.Changed);
			return physicalEventFolder;
		}
		#endregion RegComponentFolder ConvertBidirPhysicalEvent(BidirectionalPhysicalEvent physicalEvent, RegComponentFolder folder, string name)

		#region BidirectionalFiberSection
		/// <summary>
		/// Same layout as the bidirectional event reader, but the directional halves are
		/// FiberSections, and there is no Type, Status or reflectance. InvalidAttenuation is kept.
		/// </summary>
		internal static BidirectionalFiberSection ConvertBidirFiberSection(RegComponentFolder fiberSection)
		{
			if (null == fiberSection) { return null; }

			int ival;
			double dval;
			string sval;
			RegComponentFolder subFolder;
			BidirectionalFiberSection newFiberSection = new BidirectionalFiberSection();

			if (fiberSection.Read("EventAB", out subFolder)) { newFiberSection.EventAB = ConvertFiberSection(subFolder); }
			if (fiberSection.Read("EventBA", out subFolder)) { newFiberSection.EventBA = ConvertFiberSection(subFolder); }
			if (fiberSection.Read("MeanPosition", out dval)) { newFiberSection.Position = dval; }
			if (fiberSection.Read("MeanLength", out dval)) { newFiberSection.Length = dval; }
			if (fiberSection.Read("Comment", out sval)) { newFiberSection.Comment = sval; }
			if (fiberSection.Read("MeanLoss", out dval)) { newFiberSection.Loss = dval; }
			if (fiberSection.Read("EventChanged", out ival)) { newFiberSection.Changed = (ival != 0); }
			if (fiberSection.Read("InvalidAttenuation", out ival)) { newFiberSection.InvalidAttenuation = (ival != 0); }
			return newFiberSection;
		}
		#endregion BidirectionalFiberSection
		#region RegComponentFolder ConvertBidirFiberSection(BidirectionalFiberSection fiberSection, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes a bidirectional fiber section with its own CLSID, which ConvertBidirTrace matches
		/// on load.
		/// </summary>
		internal static RegComponentFolder ConvertBidirFiberSection(BidirectionalFiberSection fiberSection, RegComponentFolder folder, string name)
		{
			if (null == fiberSection) { return null; }

			RegComponentFolder fiberSectionFolder = folder.AddFolder(name);
			fiberSectionFolder.Write("CLSID", new Guid(0x6783bcce, 0x01ef, 0x43ff, 0x84, 0xff, 0xec, 0xde, 0x1f, 0x97, 0x88, 0xc4).ToByteArray());	// {6783bcce-01ef-43ff-84ff-ecde1f9788c4}

			ConvertFiberSection(fiberSection.EventAB as FiberSection, fiberSectionFolder, "EventAB");
			ConvertFiberSection(fiberSection.EventBA as FiberSection, fiberSectionFolder, "EventBA");
			fiberSectionFolder.Write("MeanPosition", fiberSection.Position);
			fiberSectionFolder.Write("MeanLength", fiberSection.Length);
			fiberSectionFolder.Write("Comment", fiberSection.Comment);
			fiberSectionFolder.Write("MeanLoss", fiberSection.Loss);
			fiberSectionFolder.Write("EventChanged", fiberSection.Changed);
			fiberSectionFolder.Write("InvalidAttenuation", fiberSection.InvalidAttenuation);
			return fiberSectionFolder;
		}
		#endregion RegComponentFolder ConvertBidirFiberSection(BidirectionalFiberSection fiberSection, RegComponentFolder folder, string name)

		#region BidirectionalTrace
		/// <summary>
		/// Reads a bidirectional trace: the two directional traces, a combined event table,
		/// tolerance, date, thresholds and span flags. The fiber folder is split into FiberAB and
		/// FiberBA children, so each directional trace reads its own fiber details through
		/// ConvertTrace. After loading, span start and end markers are rebuilt when either is
		/// missing.
		/// </summary>
		internal static BidirectionalTrace ConvertBidirTrace(RegComponentFolder bidirTrace, RegComponentFolder bidirFiber)
		{
			if (null == bidirTrace) { return null; }

			Guid bidirPhysicalEventClsid = new Guid(0x50bc1105, 0xd83f, 0x449d, 0xac, 0xcb, 0x7c, 0x5f, 0x02, 0xdd, 0x6f, 0x46);		// {50bc1105-d83f-449d-accb-7c5f02dd6f46}
			Guid bidirFiberSectionClsid = new Guid(0x6783bcce, 0x01ef, 0x43ff, 0x84, 0xff, 0xec, 0xde, 0x1f, 0x97, 0x88, 0xc4);	// {6783bcce-01ef-43ff-84ff-ecde1f9788c4}

			int ival;
			double dval;
			string sval;
			byte[] bval;
			BidirectionalTrace newTrace = new BidirectionalTrace();

			RegComponentFolder subFolder;
			RegComponentFolder bidirFiberAB = null;
			RegComponentFolder bidirFiberBA = null;
			// With no fiber folder, both sub-folders stay null and ConvertTrace skips the fiber
			// and cable details.
			if (bidirFiber!=null) 
			{
				if (bidirFiber.Read("FiberAB", out subFolder)) { bidirFiberAB = subFolder; }
				if (bidirFiber.Read("FiberBA", out subFolder)) { bidirFiberBA = subFolder;	}
			}
			// Each directional trace is read by ConvertTrace with its own fiber folder; a missing
			// TraceAB or TraceBA leaves that side unset.
			if (bidirTrace.Read("TraceAB", out subFolder)) { newTrace.TraceAB = ConvertTrace(subFolder, bidirFiberAB); }
			if (bidirTrace.Read("TraceBA", out subFolder)) { newTrace.TraceBA = ConvertTrace(subFolder, bidirFiberBA); }
			
			RegComponentFolder eventTableFolder;
			if (bidirTrace.Read("EventTable", out eventTableFolder))
			{
				int ecount;
				eventTableFolder.Read("Count", out ecount);
				for (int i = 0; i < ecount; ++i)
				{
					RegComponentFolder eventFolder;
					eventTableFolder.Read("Event" + i.ToString(CultureInfo.InvariantCulture), out eventFolder);
					eventFolder.Read("CLSID", out bval);
					// Entries are dispatched on CLSID. An entry matching neither bidirectional
					// Guid is skipped, and the table ends up shorter than Count.
					Guid clsid = new Guid(bval);
					if (clsid == bidirPhysicalEventClsid)
					{
						BidirectionalPhysicalEvent newEvent = ConvertBidirPhysicalEvent(eventFolder);
						newTrace.EventTable.Add(newEvent);
					}
					else if (clsid == bidirFiberSectionClsid)
					{
						BidirectionalFiberSection newSection = ConvertBidirFiberSection(eventFolder);
						newTrace.EventTable.Add(newSection);
					}
				}
			}
			
			if (bidirTrace.Read("Tolerance", out dval)) { newTrace.Tolerance = dval; }
			if (bidirTrace.Read("Date", out sval)) { newTrace.DateTime = ConvertDateTime(sval); }

			RegComponentFolder bthresholds;
			// Thresholds use the same reader as single-pulse traces.
			if (bidirTrace.Read("Thresholds", out bthresholds)) { newTrace.Thresholds = ConvertThresholds(bthresholds); }

			if (bidirTrace.Read("IncludeSpanStart", out ival)) { newTrace.IncludeSpanStart = (ival != 0); }
			else { newTrace.MissingData |= SinglePulseTrace.MissingDataFlags.IncludeSpanStart; }
			if (bidirTrace.Read("IncludeSpanEnd", out ival)) { newTrace.IncludeSpanEnd = (ival != 0); }
			else { newTrace.MissingData |= SinglePulseTrace.MissingDataFlags.IncludeSpanStart; }

            // If the loaded table lacks a span start or span end event, span markers are rebuilt
            // from scratch. Both bits are cleared on every bidirectional physical event, then
            // SpanStart is set on the first and SpanEnd on the last. With three events, event 0
            // gets SpanStart, event 2 gets SpanEnd and event 1 gets neither. A single event gets
            // both, and with none the loop does nothing.
            if( newTrace.EventTable.SpanStartEvent == null || newTrace.EventTable.SpanEndEvent == null )	 {
                for( int i=0; i<newTrace.BidirectionalPhysicalEvents.Count; ++i ) {
                    PhysicalEvent pe = newTrace.BidirectionalPhysicalEvents[i];
                    if( (pe.Status & Ralsanex.Otdr.EventStatus.SpanStart) == Ralsanex.Otdr.EventStatus.SpanStart )	{
                        // XOR runs only after the bit test has found the bit set, so here it
                        // always clears that bit and leaves the other status flags intact.
                        pe.Status = pe.Status ^ Ralsanex.Otdr.EventStatus.SpanStart;
                    }
                    if( (pe.Status & Ralsanex.Otdr.EventStatus.SpanEnd) == Ralsanex.Otdr.EventStatus.SpanEnd ) {
                        pe.Status = pe.Status ^ Ralsanex.Otdr.EventStatus.SpanEnd;
                    }
                    if( i == 0 ) {
                        pe.Status = pe.Status | Ralsanex.Otdr.EventStatus.SpanStart;
                    }
                    if( i == newTrace.BidirectionalPhysicalEvents.Count-1 ) {
                        pe.Status = pe.Status | Ralsanex.Otdr.EventStatus.SpanEnd;
                    }
                }
            }

			return newTrace;
		}
		#endregion BidirectionalTrace

		#region RegComponentFolder ConvertBidirTrace(BidirectionalTrace bidirTrace, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes a bidirectional trace: both directional traces as full trace folders, then the
		/// combined event table and the remaining fields. Directional traces that are not
		/// SinglePulseTrace instances are skipped by the cast. Fiber details for each direction are
		/// written separately by ConvertOtdrData through ConvertFiber.
		/// </summary>
		internal static RegComponentFolder ConvertBidirTrace(BidirectionalTrace bidirTrace, RegComponentFolder folder, string name)
		{
			if (null == bidirTrace) { return null; }

			RegComponentFolder bidirTraceFolder = folder.AddFolder(name);
			bidirTraceFolder.Write("CLSID", new Guid(0x26886978,0x92dc,0x4bfa,0x83,0xdb,0x14,0xce,0xbd,0xa7,0xa5,0x56).ToByteArray());	// {26886978-92DC-4BFA-83DB-14CEBDA7A556}
			
			// Each direction becomes a full trace folder named TraceAB or TraceBA, the names the
			// reader looks up.
			ConvertTrace(bidirTrace.TraceAB as SinglePulseTrace, bidirTraceFolder, "TraceAB");
			ConvertTrace(bidirTrace.TraceBA as SinglePulseTrace, bidirTraceFolder, "TraceBA");
			// The combined table is written after both directional traces; its EventN children
			// carry the bidirectional CLSIDs.
			if (bidirTrace.EventTable.Count > 0)
			{
				RegComponentFolder eventTableFolder = bidirTraceFolder.AddFolder("EventTable");
				eventTableFolder.Write("CLSID", new Guid(0xa85c64e1, 0x0ff3, 0x427e, 0x95, 0x02, 0x69, 0x4b, 0xfc, 0x66, 0x98, 0xb2).ToByteArray());	// {A85C64E1-0FF3-427E-9502-694BFC6698B2}
				eventTableFolder.Write("Count", bidirTrace.EventTable.Count);
				for (int i = 0; i < bidirTrace.EventTable.Count; ++i)
				{
					string nameStr = "Event" + i.ToString(CultureInfo.InvariantCulture);
					// Runtime type picks the folder kind; entries of any other type get no folder.
					BidirectionalPhysicalEvent physicalEvent = bidirTrace.EventTable[i] as BidirectionalPhysicalEvent;
					if (null != physicalEvent)
					{
						ConvertBidirPhysicalEvent(physicalEvent, eventTableFolder, nameStr);
					}
					else
					{
						BidirectionalFiberSection fiberSection = bidirTrace.EventTable[i] as BidirectionalFiberSection;
						if (null != fiberSection)
						{
							ConvertBidirFiberSection(fiberSection, eventTableFolder, nameStr);
						}
					}
				}
			}

			bidirTraceFolder.Write("Tolerance", bidirTrace.Tolerance);
			// The date uses the "s" pattern, as for single-pulse traces.
			bidirTraceFolder.Write("Date", bidirTrace.DateTime.ToString("s", CultureInfo.InvariantCulture));

			ConvertThresholds(bidirTrace.Thresholds, bidirTraceFolder, "Thresholds");

			// Bidirectional traces store only the two span flags, not ReflectiveEndOfFiber.
			bidirTraceFolder.Write("IncludeSpanStart", bidirTrace.IncludeSpanStart);
			bidirTraceFolder.Write("IncludeSpanEnd", bidirTrace.IncludeSpanEnd);

			return bidirTraceFolder;
		}
		#endregion RegComponentFolder ConvertBidirTrace(BidirectionalTrace bidirTrace, RegComponentFolder folder, string name)

		#region RegComponentFolder ConvertFiber(SinglePulseTrace trace, SinglePulseTraceCollection traces, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes a fiber folder: optionally a Traces list holding every trace in traces, then
		/// fiber, cable and origin details taken from trace. trace must be non-null, since its
		/// properties are read unconditionally. traces may be null, as for the FiberAB and FiberBA
		/// folders of a bidirectional fiber.
		/// </summary>
		internal static RegComponentFolder ConvertFiber(SinglePulseTrace trace, SinglePulseTraceCollection traces, RegComponentFolder folder, string name)
		{
			// Every fiber folder gets the same CLSID; the readers do not dispatch on it.
			RegComponentFolder fiberFolder = folder.AddFolder(name);
			fiberFolder.Write("CLSID", new Guid(0xa1f50d25,0xcbaf,0x4c41,0x91,0xf4,0x54,0xfe,0x62,0x56,0x07,0xd9).ToByteArray());	// {A1F50D25-CBAF-4C41-91F4-54FE625607D9}

			if (null != traces)
			{
				// Traces go into TraceN children in list order; on load, each one is handed the
				// enclosing fiber folder.
				RegComponentFolder tracesFolder = fiberFolder.AddFolder("Traces");
				tracesFolder.Write("CLSID", new Guid(0xf5f0d6b0,0x9f25,0x471f,0xb0,0x4c,0x75,0x3c,0xb4,0x60,0xec,0x3a).ToByteArray());	// {F5F0D6B0-9F25-471F-B04C-753CB460EC3A}
				tracesFolder.Write("Count", traces.Count);
				for (int i = 0; i < traces.Count; ++i)
				{
					ConvertTrace(traces[i], tracesFolder, "Trace" + i.ToString(CultureInfo.InvariantCulture));
				}
			}

			if (null != trace.FiberInformation)
			{
				fiberFolder.Write("Type", trace.FiberInformation.Type);
				fiberFolder.Write("Color", trace.FiberInformation.Color);
				fiberFolder.Write("Identifier", trace.FiberInformation.Id);
				fiberFolder.Write("Ribbon", trace.FiberInformation.Ribbon);
			}
			if (null != trace.CableInformation) {
				fiberFolder.Write("Cable", trace.CableInformation.Id);
				fiberFolder.Write("CableManufacturer", trace.CableInformation.Manufacturer);
			}
			if (null != trace.FiberInformation) {
				fiberFolder.Write("FiberCode", (int)ConvertOtdrDataReg.Convert(trace.FiberInformation.Code));
			}
			// Origin is written even when there is no fiber information; ConvertTrace reads it
			// back into DataOrigin.
			fiberFolder.Write("Origin", (int)trace.DataOrigin);
			if (null != trace.FiberInformation) {
				fiberFolder.Write("LocationA", trace.FiberInformation.LocationA);
				fiberFolder.Write("LocationB", trace.FiberInformation.LocationB);
				// Only OtdrFiberInformation carries Ipid1, Ipid2 and PortNumber. For other fiber
				// information types, empty strings and -1 are written, and the reader loads those
				// as ordinary values.
				OtdrFiberInformation otdrFiber = trace.FiberInformation as OtdrFiberInformation;
				if (null != otdrFiber) {
					fiberFolder.Write("Ipid1", otdrFiber.Ipid1);
					fiberFolder.Write("Ipid2", otdrFiber.Ipid2);
					fiberFolder.Write("PortNumber", otdrFiber.PortNumber);
				}
				else {
					fiberFolder.Write("Ipid1", String.Empty);
					fiberFolder.Write("Ipid2", String.Empty);
					fiberFolder.Write("PortNumber", -1);
				}
				// LocationsDirection is written as an int and read back with a direct enum cast.
				fiberFolder.Write("LocationsDirection", (int)trace.FiberInformation.LocationsDirection);
			}

			return fiberFolder;
		}
		#endregion RegComponentFolder ConvertFiber(SinglePulseTrace trace, SinglePulseTraceCollection traces, RegComponentFolder folder, string name)
		#endregion OTDR Measure

		#region OtdrData
		/// <summary>
		/// Entry point for loading. Reads the fiber list, then bidirectional fibers, then the
		/// software version, PM measures, OPM results and OPM thresholds. All traces, bidirectional
		/// traces and PM measures land in the single Measures collection in that order. Two fibers
		/// of three traces each give six trace entries before any bidirectional one.
		/// </summary>
		public static OtdrData ConvertOtdrData(RegComponentFolder otdrData)
		{
			if (null == otdrData) { return null; }

			string sval;
			double dval;
			int ival;
			OtdrData newOtdrData = new OtdrData();

			RegComponentFolder fibersFolder;
			if (otdrData.Read("Fibers", out fibersFolder))
			{
				int fcount;
				fibersFolder.Read("Count", out fcount);
				// Each fiber folder is passed along with every trace read from it, so the trace
				// picks up that fiber's cable and fiber details.
				for (int fiber_num = 0; fiber_num < fcount; ++fiber_num)
				{
					RegComponentFolder fiberFolder;
					fibersFolder.Read("Fiber" + fiber_num.ToString(CultureInfo.InvariantCulture), out fiberFolder);

					RegComponentFolder tracesFolder;
					// A fiber without a Traces folder contributes nothing; fiber details are only
					// ever attached to traces.
					if (fiberFolder.Read("Traces", out tracesFolder))
					{
						int tcount;
						tracesFolder.Read("Count", out tcount);
						for (int trace_num = 0; trace_num < tcount; ++trace_num)
						{
							RegComponentFolder traceFolder;
							tracesFolder.Read("Trace" + trace_num.ToString(CultureInfo.InvariantCulture), out traceFolder);
							Trace newTrace = ConvertTrace(traceFolder, fiberFolder);
							newOtdrData.Measures.Add(newTrace);
						}
					}
				}
			}

			RegComponentFolder bidirectionalFibersFolder;
			// Bidirectional fibers mirror the single-fiber layout: BidirectionalFiberN children,
			// each holding a BidirectionalTraces list.
			if (otdrData.Read("BidirectionalFibers", out bidirectionalFibersFolder))
			{
				int bfcount;
				bidirectionalFibersFolder.Read("Count", out bfcount);
				for (int bidirfiber_num = 0; bidirfiber_num < bfcount; ++bidirfiber_num)
				{
					RegComponentFolder bidirFiberFolder;
					bidirectionalFibersFolder.Read("BidirectionalFiber" + bidirfiber_num.ToString(CultureInfo.InvariantCulture), out bidirFiberFolder);

					RegComponentFolder bdtracesFolder;
					if (bidirFiberFolder.Read("BidirectionalTraces", out bdtracesFolder))
					{
						int bdtcount;
						bdtracesFolder.Read("Count", out bdtcount);
						for (int bidirtrace_num = 0; bidirtrace_num < bdtcount; ++bidirtrace_num)
						{
							RegComponentFolder bidirTraceFolder;
							bdtracesFolder.Read("BidirectionalTrace" + bidirtrace_num.ToString(CultureInfo.InvariantCulture), out bidirTraceFolder);
							// The bidirectional fiber folder goes along so that ConvertBidirTrace
							// can find its FiberAB and FiberBA children.
							BidirectionalTrace newBidirTrace = ConvertBidirTrace(bidirTraceFolder, bidirFiberFolder);
							newOtdrData.Measures.Add(newBidirTrace);
						}
					}
				}
			}

			if (otdrData.Read("SaveSoftwareVersion", out sval)) { newOtdrData.SaveSoftwareVersion = sval; }

			RegComponentFolder pmMeasures;
			// PM measures are read through ConvertPMMeasure and appended after all traces.
			if (otdrData.Read("PMMeasures", out pmMeasures))
			{
				int count;
				pmMeasures.Read("Count", out count);
				for (int i = 0; i < count; ++i)
				{
					RegComponentFolder pmMeasure;
					pmMeasures.Read("PMMeasure" + i.ToString(CultureInfo.InvariantCulture), out pmMeasure);
					PMMeasure newPmMeasure = ConvertPMMeasure(pmMeasure);
					newOtdrData.Measures.Add(newPmMeasure);
				}
			}

			RegComponentFolder opmResults;
			// Each OpmResultN child carries power, its accuracy, wavelength and PON standard.
			if (otdrData.Read("OpmResults", out opmResults))
			{
				int count;
				opmResults.Read("Count", out count);
				for (int i = 0; i < count; ++i)
				{
					RegComponentFolder opmResult;
					opmResults.Read("OpmResult" + i.ToString(CultureInfo.InvariantCulture), out opmResult);
					OpmResult newOpmResult = new OpmResult();
                    int accuracyInt;
					// Power is built only when both the value and its accuracy are present. A file
					// holding only one of them leaves Power at its default.
					if (opmResult.Read("Power", out dval) && opmResult.Read("PowerAccuracy", out accuracyInt)) {
						newOpmResult.Power = new Ralsanex.Otdr.Value.Power(dval, (Ralsanex.Otdr.Value.ValueAccuracy)accuracyInt);
					}
					if (opmResult.Read("Wavelength", out dval)) { newOpmResult.Wavelength = dval; }
					if (opmResult.Read("PonStandard", out ival)) { newOpmResult.PonStandard = (PonStandard)ival; }
					newOtdrData.OpmResults.Add(newOpmResult);
				}
			}

			RegComponentFolder opmThresholds;
			if (otdrData.Read("OpmThresholds", out opmThresholds))
			{
				int count;
				opmThresholds.Read("Count", out count);
				for (int i = 0; i < count; ++i)
				{
					RegComponentFolder opmThreshold;
					opmThresholds.Read("OpmThreshold" + i.ToString(CultureInfo.InvariantCulture), out opmThreshold);
					OpmThreshold newOpmThreshold = new OpmThreshold();
					if (opmThreshold.Read("Wavelength", out dval)) { newOpmThreshold.Wavelength = dval; }
					RegComponentFolder folder;
					// Minimum and maximum power thresholds reuse ConvertThresholdValue and are
					// each optional.
					if (opmThreshold.Read("MinimumPower", out folder)) { newOpmThreshold.MinimumPower = ConvertThresholdValue(folder); }
					if (opmThreshold.Read("MaximumPower", out folder)) { newOpmThreshold.MaximumPower = ConvertThresholdValue(folder); }
					newOtdrData.OpmThresholds.Add(newOpmThreshold);
				}
			}

			return newOtdrData;
		}
		#endregion OtdrData

		#region RegComponentFolder ConvertOtdrData(OtdrData otdrData, RegComponentFolder folder, string name)
		/// <summary>
		/// Entry point for saving. All single-pulse traces are written into one fiber, Fiber0,
		/// whose fiber and cable details come from the first trace. All bidirectional traces go
		/// into one BidirectionalFiber0. A version number, the software version, PM measures and
		/// OPM data follow. Count is read from the collections on otdrData without a null check.
		/// </summary>
		public static RegComponentFolder ConvertOtdrData(OtdrData otdrData, RegComponentFolder folder, string name)
		{
			if (null == otdrData) { return null; }

			RegComponentFolder otdrDataFolder = folder.AddFolder(name);
			otdrDataFolder.Write("CLSID", new Guid(0x5bb57192,0xc16d,0x41aa,0xaa,0xf3,0x01,0x3b,0x35,0xd0,0x93,0x95).ToByteArray());	// {5BB57192-C16D-41AA-AAF3-013B35D09395}
			// The do/while(false) runs its body exactly once.
			do
			{
				SinglePulseTraceCollection traceList = otdrData.SinglePulseTraces;
				if (traceList.Count > 0)
				{
					SinglePulseTrace trace = traceList[0];

					RegComponentFolder fibersFolder = otdrDataFolder.AddFolder("Fibers");
					fibersFolder.Write("CLSID", new Guid(0xaa45f8bc,0xd91e,0x4bab,0x97,0x5f,0x2e,0x0c,0x54,0xca,0x41,0x67).ToByteArray());	// {AA45F8BC-D91E-4BAB-975F-2E0C54CA4167}
					// Count is fixed at 1 because exactly one fiber folder is produced, however
					// many traces exist.
					fibersFolder.Write("Count", 1);

					RegComponentFolder fiberFolder = ConvertFiber(trace, traceList, fibersFolder, "Fiber0");
				}

				BidirectionalTraceCollection bidirTraceList = otdrData.BidirectionalTraces;
				if (bidirTraceList.Count > 0)
				{
					BidirectionalTrace trace = bidirTraceList[0];

					RegComponentFolder fibersFolder = otdrDataFolder.AddFolder("BidirectionalFibers");
					fibersFolder.Write("CLSID", new Guid(0xf48fa9bd,0x4fe2,0x48db,0xad,0xc3,0x54,0x83,0xd2,0x2b,0x53,0x48).ToByteArray());	// {F48FA9BD-4FE2-48DB-ADC3-5483D22B5348}
					fibersFolder.Write("Count", 1);

					// BidirectionalFiber0 holds both the BidirectionalTraces list and the FiberAB
					// and FiberBA folders that ConvertBidirTrace splits apart on load.
					RegComponentFolder fiberFolder = fibersFolder.AddFolder("BidirectionalFiber0");
					fiberFolder.Write("CLSID", new Guid(0x7731de79,0x8e28,0x4041,0xb0,0x42,0x9b,0xd1,0xfe,0x4c,0x8a,0x60).ToByteArray());	// {7731DE79-8E28-4041-B042-9BD1FE4C8A60}

					RegComponentFolder bidirFolder = fiberFolder.AddFolder("BidirectionalTraces");
					bidirFolder.Write("CLSID", new Guid(0xf8bc0dec,0xb22b,0x411e,0x9f,0x33,0x36,0x47,0xa8,0x7a,0x54,0x54).ToByteArray());	// {F8BC0DEC-B22B-411E-9F33-3647A87A5454}
					bidirFolder.Write("Count", bidirTraceList.Count);
					for (int i = 0; i < bidirTraceList.Count; ++i)
					{
						// trace is reassigned inside the loop. After the loop it refers to the
						// last bidirectional trace, whose AB and BA sides supply FiberAB and
						// FiberBA.
						trace = bidirTraceList[i];
						ConvertBidirTrace(trace, bidirFolder, "BidirectionalTrace" + i.ToString(CultureInfo.InvariantCulture));
					}

					// FiberAB and FiberBA are written with a null trace list, so they hold only
					// fiber details and no Traces folder.
					ConvertFiber(trace.TraceAB as SinglePulseTrace, null, fiberFolder, "FiberAB");
					ConvertFiber(trace.TraceBA as SinglePulseTrace, null, fiberFolder, "FiberBA");
				}

				// Version is always 1; the reader does not read it.
				otdrDataFolder.Write("Version", 1);
				otdrDataFolder.Write("SaveSoftwareVersion", otdrData.SaveSoftwareVersion);

				PMMeasureCollection pmMeasures = otdrData.PMMeasures;
				// PMMeasureN children follow list order, and the reader appends them after all
				// traces.
				if (pmMeasures.Count > 0)
				{
					RegComponentFolder pmMeasuresFolder = otdrDataFolder.AddFolder("PMMeasures");
					pmMeasuresFolder.Write("CLSID", new Guid(0x343b37bc,0xe15c,0x49fe,0xba,0x6c,0xcc,0x9a,0x69,0x5f,0xaf,0x28).ToByteArray());	// {343B37BC-E15C-49FE-BA6C-CC9A695FAF28}
					pmMeasuresFolder.Write("Count", pmMeasures.Count);
					for (int i = 0; i < pmMeasures.Count; ++i)
					{
						ConvertPMMeasure(pmMeasures[i], pmMeasuresFolder, "PMMeasure" + i.ToString(CultureInfo.InvariantCulture));
					}
				}

				OpmResultCollection opmResults = otdrData.OpmResults;
				if(opmResults.Count > 0) {
					RegComponentFolder opmResultsFolder = otdrDataFolder.AddFolder("OpmResults");
					opmResultsFolder.Write("CLSID", new Guid(0x67747f66,0x385f,0x4738,0xb9,0xa4,0xbd,0x49,0xe3,0x6e,0x22,0x32).ToByteArray());	// {67747F66-385F-4738-B9A4-BD49E36E2232}
					opmResultsFolder.Write("Count", opmResults.Count);
					for(int i=0; i<opmResults.Count; i++) {
						RegComponentFolder opmResultFolder = opmResultsFolder.AddFolder("OpmResult" + i.ToString(CultureInfo.InvariantCulture));
						opmResultFolder.Write("CLSID", new Guid(0x24be14af,0xfe81,0x4b67,0xb6,0x67,0x81,0xfa,0xe5,0x4e,0x28,0x7c).ToByteArray());	// {24BE14AF-FE81-4B67-B667-81FAE54E287C}
						// Power is split into Value and Accuracy, which the reader recombines only
						// when both keys exist.
						opmResultFolder.Write("Power", opmResults[i].Power.Value);
						opmResultFolder.Write("PowerAccuracy", (int)opmResults[i].Power.Accuracy);
						opmResultFolder.Write("Wavelength", opmResults[i].Wavelength);
						opmResultFolder.Write("PonStandard", (int)opmResults[i].PonStandard);
					}
				}

				OpmThresholdCollection opmThresholds = otdrData.OpmThresholds;
				if (opmThresholds.Count > 0) {
					RegComponentFolder opmThresholdsFolder = otdrDataFolder.AddFolder("OpmThresholds");
					opmThresholdsFolder.Write("CLSID", new Guid(0x41b268e4,0xdeec,0x4ea1,0xb6,0x78,0x02,0xbf,0x95,0x8d,0xb6,0xad).ToByteArray());	// {41B268E4-DEEC-4EA1-B678-02BF958DB6AD}
					opmThresholdsFolder.Write("Count", opmThresholds.Count);
					for(int i=0; i<opmThresholds.Count; i++) {
						RegComponentFolder opmThresholdFolder = opmThresholdsFolder.AddFolder("OpmThreshold" + i.ToString(CultureInfo.InvariantCulture));
						opmThresholdFolder.Write("CLSID", new Guid(0x2dc71d3b,0xfa58,0x4e11,0xa0,0x51,0x88,0x26,0xab,0x2e,0x7f,0xff).ToByteArray());	// {2DC71D3B-FA58-4E11-A051-8826AB2E7FFF}
						opmThresholdFolder.Write("Wavelength", opmThresholds[i].Wavelength);
						ConvertThresholdValue(opmThresholds[i].MinimumPower, opmThresholdFolder, "MinimumPower");
						ConvertThresholdValue(opmThresholds[i].MaximumPower, opmThresholdFolder, "MaximumPower");
					}
				}
			} while (false);

			return otdrDataFolder;
		}
		#endregion RegComponentFolder ConvertOtdrData(OtdrData otdrData, RegComponentFolder folder, string name)

		#region PmMeasure
		/// <summary>
		/// Reads a power-meter measure: comment, date, link, operators, custom IDs, job, unit,
		/// settings, the per-wavelength Measures list and a threshold group. Operators come from
		/// this folder's own OperatorA and OperatorB keys, so the job information is read with a
		/// null Measure.
		/// </summary>
		internal static PMMeasure ConvertPMMeasure(RegComponentFolder pmMeasure)
		{
			if (null == pmMeasure) { return null; }

			// Measures whose CLSID equals this Guid are read as the PmMeasureData subtype, with a
			// PonStandard; any other CLSID gives a plain PMMeasureData. The writer stamps the same
			// Guid for that subtype.
			Guid otdrPmMeasureClsid = new Guid(0x482793A7, 0xE51D, 0x46EB, 0x9A, 0x89, 0x7E, 0x61, 0x1D, 0x5F, 0xA3, 0x40);

			string sval;
			int ival;
			double dval;
			byte[] bval;
			PMMeasure newPMMeasure = new PMMeasure();

			if (pmMeasure.Read("Comment", out sval)) { newPMMeasure.Comment = sval; }
			// The writer uses the "o" round-trip pattern here rather than "s", so fractional
			// seconds survive; ConvertDateTime then relabels the parsed value as UTC.
			if (pmMeasure.Read("DateTime", out sval)) { newPMMeasure.DateTime = ConvertDateTime(sval); }
			// As for traces, a null Link blob leaves the default Guid.
			if (pmMeasure.Read("Link", out bval)) {
				if (null != bval) {
					newPMMeasure.Link = new Guid(bval);
				}
			}
			if (pmMeasure.Read("OperatorA", out sval)) { newPMMeasure.OperatorA = sval; }
			if (pmMeasure.Read("OperatorB", out sval)) { newPMMeasure.OperatorB = sval; }

			RegComponentFolder customIDListFolder;
			if (pmMeasure.Read("CustomIDList", out customIDListFolder))
			{
				int count;
				customIDListFolder.Read("Count", out count);
				for (int i = 0; i < count; ++i)
				{
					RegComponentFolder customIDFolder;
					customIDListFolder.Read("CustomID" + i.ToString(CultureInfo.InvariantCulture), out customIDFolder);
					CustomID customId = new CustomID();
					if (customIDFolder.Read("Name", out sval)) { customId.Name = sval; }
					if (customIDFolder.Read("Value", out sval)) { customId.Value = sval; }
					if (customIDFolder.Read("Level", out ival)) { customId.Level = ival; }
					newPMMeasure.CustomIDList.Add(customId);
				}
			}

			if (pmMeasure.Read("TestName", out sval)) { newPMMeasure.TestName = sval; }

			RegComponentFolder jobFolder;
			if (pmMeasure.Read("JobInformation", out jobFolder))
			{
				newPMMeasure.JobInformation = ConvertJobInformation(jobFolder, null);
			}

			RegComponentFolder unitAFolder;
			if (pmMeasure.Read("UnitA", out unitAFolder))
			{
				UnitInformation unitA = new UnitInformation();
				if (unitAFolder.Read("ModelName", out sval)) { unitA.ModelName = sval; }
				if (unitAFolder.Read("SerialNumber", out sval)) { unitA.SerialNumber = sval; }
				newPMMeasure.UnitA = unitA;
			}

			if (pmMeasure.Read("Frequency", out dval)) { newPMMeasure.Frequency = dval; }
			if (pmMeasure.Read("Tone", out dval)) { newPMMeasure.Tone = dval; }
			if (pmMeasure.Read("DetectorType", out ival)) { newPMMeasure.DetectorType = (DetectorType)ival; }
			if (pmMeasure.Read("Index", out ival)) { newPMMeasure.Index = ival; }
			if (pmMeasure.Read("ChannelIndex", out ival)) { newPMMeasure.ChannelIndex = ival; }

			RegComponentFolder measuresFolder;
			if (pmMeasure.Read("Measures", out measuresFolder))
			{
				int count;
				measuresFolder.Read("Count", out count);
				for (int i = 0; i < count; ++i)
				{
					RegComponentFolder measureFolder;
					measuresFolder.Read("Measure" + i.ToString(CultureInfo.InvariantCulture), out measureFolder);
					// Each measure's CLSID bytes decide the subtype, and new Guid(byte[]) needs
					// all 16 of them.
					measureFolder.Read("CLSID", out bval);
					Guid clsid = new Guid(bval);
					PMMeasureData newPMMeasureData = ConvertPMMeasureData(measureFolder, clsid == otdrPmMeasureClsid);
					newPMMeasure.Measures.Add(newPMMeasureData);
				}
			}

			RegComponentFolder thresholds;
			// The threshold group holds an Id and an optional Elements list of BasicPMThreshold
			// entries. Each entry has a wavelength, fiber code and unit, plus up to seven optional
			// ThresholdValue folders.
			if (pmMeasure.Read("Thresholds", out thresholds))
			{
				BasicPMThresholdGroup thresholdGroup = new BasicPMThresholdGroup();
				if (thresholds.Read("Id", out sval)) { thresholdGroup.Id = sval; }

				RegComponentFolder thresholdsFolder;
				if (thresholds.Read("Elements", out thresholdsFolder))
				{
					// Elements are collected into a fresh collection and assigned to the group
					// only when the Elements folder exists. Otherwise Elements keeps whatever the
					// new group was created with.
					BasicPMThresholdCollection basicPMThresholds = new BasicPMThresholdCollection();

					int count;
					thresholdsFolder.Read("Count", out count);
					for (int i = 0; i < count; ++i)
					{
						RegComponentFolder thresholdFolder;
						thresholdsFolder.Read("Element" + i.ToString(CultureInfo.InvariantCulture), out thresholdFolder);
						BasicPMThreshold basicPMThreshold = new BasicPMThreshold();

						if (thresholdFolder.Read("Wavelength", out dval)) { basicPMThreshold.Wavelength = dval; }
						// Unlike the other fiber codes in this format, this one is stored as the
						// FiberCode value itself, not through the EFiberCode numbering. The writer
						// does the same, so the two encodings must not be mixed.
						if (thresholdFolder.Read("FiberCode", out ival)) { basicPMThreshold.FiberCode = (FiberCode)ival; }
						if (thresholdFolder.Read("MinimumPowerUnit", out ival)) { basicPMThreshold.MinimumPowerUnit = (Unit)ival; }

						RegComponentFolder valueFolder;
						if (thresholdFolder.Read("Attenuation", out valueFolder)) { basicPMThreshold.Attenuation = ConvertThresholdValue(valueFolder); }
						if (thresholdFolder.Read("MaximumLoss", out valueFolder)) { basicPMThreshold.MaximumLoss = ConvertThresholdValue(valueFolder); }
						if (thresholdFolder.Read("MaximumPower", out valueFolder)) { basicPMThreshold.MaximumPower = ConvertThresholdValue(valueFolder); }
						if (thresholdFolder.Read("MinimumLoss", out valueFolder)) { basicPMThreshold.MinimumLoss = ConvertThresholdValue(valueFolder); }
						if (thresholdFolder.Read("MinimumPower", out valueFolder)) { basicPMThreshold.MinimumPower = ConvertThresholdValue(valueFolder); }
						if (thresholdFolder.Read("Orl", out valueFolder)) { basicPMThreshold.Orl = ConvertThresholdValue(valueFolder); }
						if (thresholdFolder.Read("ReferencedPower", out valueFolder)) { basicPMThreshold.ReferencedPower = ConvertThresholdValue(valueFolder); }
						
						basicPMThresholds.Add(basicPMThreshold);
					}
					thresholdGroup.Elements = basicPMThresholds;
				}
				// The group is attached even when it has no Elements folder.
				newPMMeasure.Thresholds = thresholdGroup;
			}

			return newPMMeasure;
		}
		#endregion PmMeasure

		#region RegComponentFolder ConvertPMMeasure(PMMeasure pmMeasure, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes a power-meter measure, mirroring the reader. Its operators are written as
		/// OperatorA and OperatorB here, and the job folder is written with a null Measure so they
		/// are not repeated inside it.
		/// </summary>
		internal static RegComponentFolder ConvertPMMeasure(PMMeasure pmMeasure, RegComponentFolder folder, string name)
		{
			if (null == pmMeasure) { return null; }

			RegComponentFolder pmMeasureFolder = folder.AddFolder(name);
			pmMeasureFolder.Write("CLSID", new Guid(0x862e511d, 0x14cf, 0x4152, 0x82, 0x91, 0x36, 0x14, 0x41, 0xa6, 0xcc, 0x2a).ToByteArray());	// {862E511D-14CF-4152-8291-361441A6CC2A}

			pmMeasureFolder.Write("Comment", pmMeasure.Comment);
			// "o" keeps seven fractional digits, plus a Z or an offset when the DateTime's Kind is
			// Utc or Local; trace dates use the "s" pattern instead.
			pmMeasureFolder.Write("DateTime", pmMeasure.DateTime.ToString("o", CultureInfo.InvariantCulture));
			// Link always goes out as 16 bytes, so the reader's null check passes.
			pmMeasureFolder.Write("Link", pmMeasure.Link.ToByteArray());
			pmMeasureFolder.Write("OperatorA", pmMeasure.OperatorA);
			pmMeasureFolder.Write("OperatorB", pmMeasure.OperatorB);

			if (pmMeasure.CustomIDList.Count > 0)
			{
				RegComponentFolder customIDListFolder = pmMeasureFolder.AddFolder("CustomIDList");
				customIDListFolder.Write("CLSID", new Guid(0xe9610ffe,0xba75,0x432e,0xb1,0x23,0xf5,0x0f,0x1e,0xcf,0x6d,0x5d).ToByteArray());	// {E9610FFE-BA75-432E-B123-F50F1ECF6D5D}
				customIDListFolder.Write("Count", pmMeasure.CustomIDList.Count);
				byte[] customIDClsid = new Guid(0x89af9661,0x8890,0x4331,0x86,0xb6,0x3b,0x7e,0x7b,0xf7,0x91,0x6c).ToByteArray();
				for (int i = 0; i < pmMeasure.CustomIDList.Count; ++i)
				{
					CustomID customId = pmMeasure.CustomIDList[i];
					RegComponentFolder customIDFolder = customIDListFolder.AddFolder("CustomID" + i.ToString(CultureInfo.InvariantCulture));
					customIDFolder.Write("CLSID", customIDClsid);
					customIDFolder.Write("Name", customId.Name);
					customIDFolder.Write("Value", customId.Value);
					customIDFolder.Write("Level", customId.Level);
				}
			}

			pmMeasureFolder.Write("TestName", pmMeasure.TestName);

			// The null Measure keeps UserNameA and UserNameB out of the job folder.
			ConvertJobInformation(pmMeasure.JobInformation, null, pmMeasureFolder, "JobInformation");

			// UnitA gets only a model name and a serial number, with no CLSID, matching the
			// reader's UnitInformation.
			if (null != pmMeasure.UnitA)
			{
				RegComponentFolder unitAFolder = pmMeasureFolder.AddFolder("UnitA");
				unitAFolder.Write("ModelName", pmMeasure.UnitA.ModelName);
				unitAFolder.Write("SerialNumber", pmMeasure.UnitA.SerialNumber);
			}

			pmMeasureFolder.Write("Frequency", pmMeasure.Frequency);
			pmMeasureFolder.Write("Tone", pmMeasure.Tone);
			pmMeasureFolder.Write("DetectorType", (int)pmMeasure.DetectorType);
			pmMeasureFolder.Write("Index", pmMeasure.Index);
			pmMeasureFolder.Write("ChannelIndex", pmMeasure.ChannelIndex);

			if (pmMeasure.Measures.Count > 0)
			{
				RegComponentFolder measuresFolder = pmMeasureFolder.AddFolder("Measures");
				measuresFolder.Write("CLSID", new Guid(0x4ffdaaac,0x6ad9,0x406e,0xaa,0xbf,0xa8,0x90,0x56,0xd3,0x12,0x04).ToByteArray());	// {4FFDAAAC-6AD9-406E-AABF-A89056D31204}
				measuresFolder.Write("Count", pmMeasure.Measures.Count);
				for (int i = 0; i < pmMeasure.Measures.Count; ++i)
				{
					string nameStr = "Measure" + i.ToString(CultureInfo.InvariantCulture);
					ConvertPMMeasureData(pmMeasure.Measures[i], measuresFolder, nameStr);
				}
			}

			if (null != pmMeasure.Thresholds)
			{
				RegComponentFolder threshholdsFolder = pmMeasureFolder.AddFolder("Thresholds");
				threshholdsFolder.Write("CLSID", new Guid(0x32fc2658,0xea99,0x4f45,0x9e,0xed,0xf7,0xa8,0x79,0x7d,0x07,0xc0).ToByteArray());	// {32FC2658-EA99-4F45-9EED-F7A8797D07C0}
				threshholdsFolder.Write("Id", pmMeasure.Thresholds.Id);
				// Elements is written only when non-null and non-empty. Each threshold inside an
				// element is optional and skipped when null.
				if (null != pmMeasure.Thresholds.Elements && pmMeasure.Thresholds.Elements.Count > 0)
				{
					RegComponentFolder elementFolders = threshholdsFolder.AddFolder("Elements");
					elementFolders.Write("CLSID", new Guid(0x3afcb126,0x27a5,0x4d47,0xa4,0xa4,0x3b,0x4a,0x8f,0xfa,0x1b,0x75).ToByteArray());	// {3AFCB126-27A5-4D47-A4A4-3B4A8FFA1B75}
					elementFolders.Write("Count", pmMeasure.Thresholds.Elements.Count);
					for (int i = 0; i < pmMeasure.Thresholds.Elements.Count; ++i)
					{
						BasicPMThreshold basicPMThreshold = pmMeasure.Thresholds.Elements[i];

						string nameStr = "Element" + i.ToString(CultureInfo.InvariantCulture);
						RegComponentFolder elementFolder = elementFolders.AddFolder(nameStr);
						elementFolder.Write("CLSID", new Guid(0x4faaeec8,0x37a0,0x4c32,0xb7,0x5f,0xd6,0xea,0xd9,0xbb,0x1d,0xd9).ToByteArray());	// {4FAAEEC8-37A0-4C32-B75F-D6EAD9BB1DD9}

						elementFolder.Write("Wavelength", basicPMThreshold.Wavelength);
						elementFolder.Write("FiberCode", (int)basicPMThreshold.FiberCode);
						elementFolder.Write("MinimumPowerUnit", (int)basicPMThreshold.MinimumPowerUnit);

						if (null != basicPMThreshold.Attenuation) { ConvertThresholdValue(basicPMThreshold.Attenuation, elementFolder, "Attenuation"); }
						if (null != basicPMThreshold.MaximumLoss) { ConvertThresholdValue(basicPMThreshold.MaximumLoss, elementFolder, "MaximumLoss"); }
						if (null != basicPMThreshold.MaximumPower) { ConvertThresholdValue(basicPMThreshold.MaximumPower, elementFolder, "MaximumPower"); }
						if (null != basicPMThreshold.MinimumLoss) { ConvertThresholdValue(basicPMThreshold.MinimumLoss, elementFolder, "MinimumLoss"); }
						if (null != basicPMThreshold.MinimumPower) { ConvertThresholdValue(basicPMThreshold.MinimumPower, elementFolder, "MinimumPower"); }
						if (null != basicPMThreshold.Orl) { ConvertThresholdValue(basicPMThreshold.Orl, elementFolder, "Orl"); }
						if (null != basicPMThreshold.ReferencedPower) { ConvertThresholdValue(basicPMThreshold.ReferencedPower, elementFolder, "ReferencedPower"); }
					}
				}
			}

			return pmMeasureFolder;
		}
		#endregion RegComponentFolder ConvertPMMeasure(PMMeasure pmMeasure, RegComponentFolder folder, string name)

		#region PmMeasureData
		/// <summary>
		/// Reads one measurement of a PM measure. otdr selects the PmMeasureData subtype, which
		/// adds PonStandard, and the shared fields are then read onto whichever instance was
		/// created. The optional Power folder holds the value, a corrected value, a display factor,
		/// two double arrays stored as byte blobs, and an Id.
		/// </summary>
		internal static PMMeasureData ConvertPMMeasureData(RegComponentFolder pmMeasureData, bool otdr)
		{
			if (null == pmMeasureData) { return null; }

			string sval;
			int ival;
			double dval;
			byte[] bval;
			PMMeasureData newPMMeasureData;

			if (otdr) {
				PmMeasureData newOtdrPMMeasureData = new PmMeasureData();
				if (pmMeasureData.Read("PonStandard", out ival)) { newOtdrPMMeasureData.PonStandard = (PonStandard)ival; }
				newPMMeasureData = newOtdrPMMeasureData;
			} else {
				newPMMeasureData = new PMMeasureData();
			}

			if (pmMeasureData.Read("MeasurementMode", out ival)) { newPMMeasureData.MeasurementMode = (PMMeasurementMode)ival; }
			if (pmMeasureData.Read("MeasurementUnit", out ival)) { newPMMeasureData.MeasurementUnit = (Unit)ival; }

			RegComponentFolder powerFolder;
			if (pmMeasureData.Read("Power", out powerFolder))
			{
				PMMeasureValue power = new PMMeasureValue();
				if (powerFolder.Read("Value", out dval)) { power.Value = dval; }
				if (powerFolder.Read("CorrectedValue", out dval)) { power.CorrectedValue = dval; }
				if (powerFolder.Read("DisplayFactor", out dval)) { power.DisplayFactor = dval; }
				if (powerFolder.Read("DbmLimitList", out bval)) {
					// Doubles take eight bytes, so a 24-byte blob yields three entries. The length
					// must be a multiple of eight for BlockCopy to fit.
					power.DbmLimitList = new double[bval.Length / 8];
					Buffer.BlockCopy(bval, 0, power.DbmLimitList, 0, bval.Length);
				}
				if (powerFolder.Read("DbmResolutionList", out bval)) {
					power.DbmResolutionList = new double[bval.Length / 8];
					Buffer.BlockCopy(bval, 0, power.DbmResolutionList, 0, bval.Length);
				}
				if (powerFolder.Read("Id", out sval)) { power.Id = sval; }
				newPMMeasureData.Power = power;
			}

			if (pmMeasureData.Read("Wavelength", out dval)) { newPMMeasureData.Wavelength = dval; }
			if (pmMeasureData.Read("ExactWavelength", out dval)) { newPMMeasureData.ExactWavelength = dval; }
			if (pmMeasureData.Read("MeasureState", out ival)) { newPMMeasureData.MeasureState = (MeasureState)ival; }
			if (pmMeasureData.Read("CorrectionFactor", out dval)) { newPMMeasureData.CorrectionFactor = dval; }

			return newPMMeasureData;
		}
		#endregion PmMeasureData

		#region RegComponentFolder ConvertPMMeasureData(PMMeasureData pmMeasureData, RegComponentFolder folder, string name)
		/// <summary>
		/// Writes one measurement, choosing the CLSID by runtime type so that the reader can
		/// restore the subtype; PonStandard is added at the end only for PmMeasureData.
		/// </summary>
		internal static RegComponentFolder ConvertPMMeasureData(PMMeasureData pmMeasureData, RegComponentFolder folder, string name)
		{
			if (null == pmMeasureData) { return null; }

			RegComponentFolder pmMeasureDataFolder = folder.AddFolder(name);
			PmMeasureData otdrData = pmMeasureData as PmMeasureData;
			if (null != otdrData) {
				pmMeasureDataFolder.Write("CLSID", new Guid(0x482793A7, 0xE51D, 0x46EB, 0x9A, 0x89, 0x7E, 0x61, 0x1D, 0x5F, 0xA3, 0x40).ToByteArray());
			} else {
				pmMeasureDataFolder.Write("CLSID", new Guid(0x81131732, 0xA3B1, 0x491A, 0xBB, 0x15, 0xAA, 0x71, 0xCF, 0x49, 0x2C, 0xB0).ToByteArray());
			}

			pmMeasureDataFolder.Write("MeasurementMode", (int)pmMeasureData.MeasurementMode);
			pmMeasureDataFolder.Write("MeasurementUnit", (int)pmMeasureData.MeasurementUnit);

			// The Power folder exists only for a non-null Power; without it the reader leaves
			// Power unset.
			if (null != pmMeasureData.Power)
			{
				RegComponentFolder powerFolder = pmMeasureDataFolder.AddFolder("Power");
				powerFolder.Write("CLSID", new Guid(0x2b6aa0e7,0xebd0,0x404e,0xa5,0xe4,0x5c,0x27,0xa7,0xd5,0x88,0xdf).ToByteArray());	// {2B6AA0E7-EBD0-404E-A5E4-5C27A7D588DF}
				powerFolder.Write("Value", pmMeasureData.Power.Value);
				powerFolder.Write("CorrectedValue", pmMeasureData.Power.CorrectedValue);
				powerFolder.Write("DisplayFactor", pmMeasureData.Power.DisplayFactor);
				if (null != pmMeasureData.Power.DbmLimitList) {
					// Eight bytes per double, the inverse of the reader's /8.
					byte[] bval = new byte[pmMeasureData.Power.DbmLimitList.Length * 8];
					Buffer.BlockCopy(pmMeasureData.Power.DbmLimitList, 0, bval, 0, bval.Length);
					powerFolder.Write("DbmLimitList", bval);
				}
				if (null != pmMeasureData.Power.DbmResolutionList) {
					byte[] bval = new byte[pmMeasureData.Power.DbmResolutionList.Length * 8];
					Buffer.BlockCopy(pmMeasureData.Power.DbmResolutionList, 0, bval, 0, bval.Length);
					powerFolder.Write("DbmResolutionList", bval);
				}
				powerFolder.Write("Id", pmMeasureData.Power.Id);
			}

			pmMeasureDataFolder.Write("Wavelength", pmMeasureData.Wavelength);
			pmMeasureDataFolder.Write("ExactWavelength", pmMeasureData.ExactWavelength);
			pmMeasureDataFolder.Write("MeasureState", (int)pmMeasureData.MeasureState);
			pmMeasureDataFolder.Write("CorrectionFactor", pmMeasureData.CorrectionFactor);

			// PonStandard is the one field specific to the subtype, written last.
			if (null != otdrData) {
				pmMeasureDataFolder.Write("PonStandard", (int)otdrData.PonStandard);
			}

			return pmMeasureDataFolder;
		}
		#endregion RegComponentFolder ConvertPMMeasureData(PMMeasureData pmMeasureData, RegComponentFolder folder, string name)
	}
}

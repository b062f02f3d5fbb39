/*
 * Defines four fixed threshold sets for fibre end-face inspection, each keyed by a constant string
 * Id, and builds fresh copies of them on demand. A private dictionary maps each Id to a factory
 * lambda. CreateInstance runs that lambda to return a new FipThresholdSet. ContainsKey and the
 * IsStandard extension test membership by Id alone. GetName maps the same Ids to display names
 * through a switch over the Names constants and never reads the dictionary. BuildIecEdition2
 * returns a FipStandard whose four sets are written out inline with the same Ids and values as the
 * dictionary entries. No stored state changes after type initialization.
 */
using System;
using System.Collections.Generic;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// Being a static, non-generic, top-level class is what allows IsStandard to be declared as an
    /// extension method on FipThresholdSet. Every member is static. The only stored state is the
    /// readonly dictionary, which is filled once when the type is first used and only read
    /// afterwards.
    /// </summary>
    public static class StandardThresholdSets
    {
        /// <summary>
        /// The four Ids appear as the dictionary keys, as the Id each factory assigns, as the case
        /// labels in GetName and as the Ids in BuildIecEdition2, so editing a value here changes
        /// all of those places at once. Keys are matched with ordinal, case-sensitive string
        /// equality, so a copy of an Id that differs only in letter case is not recognised by any
        /// method here.
        /// </summary>
        public const string IEC_61300_3_35_Ed2_Singlemode_RL_45_dB = "FD57DE7A-E1D9-4C8E-B4D4-E23440982E1D";
        /// <summary>
        /// Declared after the 45 dB Id in this list, but placed first in both the dictionary and
        /// the array built by BuildIecEdition2. Nothing in the class depends on declaration order.
        /// </summary>
        public const string IEC_61300_3_35_Ed2_Singlemode_RL_26_dB = "746514BB-B16D-46AE-A837-1EBB10EA4FF5";
        /// <summary>
        /// Paired with ApplicableType.Mm. Its A_Core zone is the widest of the four sets: 65.0e-6
        /// across, against 15.0e-6 for the 26 dB set and 25.0e-6 for the 45 dB and APC sets.
        /// </summary>
        public const string IEC_61300_3_35_Ed2_Multimode = "1D52173C-5917-4344-9E05-402D29E9BA1D";
        /// <summary>
        /// Paired with ApplicableType.SmApc in its set, while the two singlemode RL sets use
        /// ApplicableType.Sm. The applicable type is a field of each set, not something derived
        /// from this Id.
        /// </summary>
        public const string IEC_61300_3_35_Ed2_SM_APC = "60CDEAFD-605F-4F1C-87B8-66075CDAAD74";

        /// <summary>
        /// Display names are kept as const so that GetName can return them from case branches and
        /// the dictionary factories can set Name from them. BuildIecEdition2 repeats the same text
        /// as literals instead of referring here, so a renamed entry must be changed in both places
        /// to keep Name identical.
        /// </summary>
        public static class Names
        {
            /// <summary>
            /// The field order here differs from the outer Id list. GetName and the factories pair
            /// each Id with its name by field name, not by position, so reordering either list is
            /// harmless.
            /// </summary>
            public const string IEC_61300_3_35_Ed2_Singlemode_RL_26_dB = "Singlemode RL ≥ 26 dB";
            public const string IEC_61300_3_35_Ed2_Singlemode_RL_45_dB = "Singlemode RL ≥ 45 dB";
            public const string IEC_61300_3_35_Ed2_Multimode = "Multimode";
            /// <summary>
            /// Unlike the two plain singlemode names, this one carries no RL figure; it is the name
            /// paired with ApplicableType.SmApc.
            /// </summary>
            public const string IEC_61300_3_35_Ed2_SM_APC = "Singlemode APC";
        }

        /// <summary>
        /// Each value is a lambda that allocates a new FipThresholdSet, with new Zone and
        /// SizeCriterion arrays, on every call. A caller that edits a returned set therefore cannot
        /// alter the template or another caller's copy. The collection initializer calls Add, so a
        /// duplicate key would throw while the type initializes, and every member of the class
        /// would then fail with TypeInitializationException. Every set has four zones in A_Core,
        /// B_Cladding, C_Adhesive, D_Contact order. Each zone's InternalDiameter equals the
        /// previous zone's ExternalDiameter, so the rings tile 0 to 250e-6 with no gap or overlap.
        /// </summary>
        private static readonly Dictionary<string, Func<FipThresholdSet>> thresholdSetDictionary = new Dictionary<string, Func<FipThresholdSet>>()
        {
            { IEC_61300_3_35_Ed2_Singlemode_RL_26_dB, () => new FipThresholdSet
                {
                    Id = IEC_61300_3_35_Ed2_Singlemode_RL_26_dB,
                    Name = Names.IEC_61300_3_35_Ed2_Singlemode_RL_26_dB,
                    StandardName = "IEC 61300-3-35 Ed.2",
                    ApplicableType = ApplicableType.Sm,
                    Zones = new[]
                    {
                        new Zone
                        {
                            // 26 dB set, core disc from 0 to 15.0e-6. In every criteria array
                            // below, Index runs 0, 1, 2 in order, each bin's MinimumSize equals
                            // the previous bin's MaximumSize, and the last bin ends at
                            // PositiveInfinity, so any size from 0 upward lands in one contiguous
                            // run of bins. The core's single defect bin spans all sizes with
                            // AllowedCount 0. Scratches split at 3.0e-6: AllowedCount 2 below it
                            // and 0 from it upward. IsAreaActive is false and both area criteria
                            // are null in every zone of all four sets.
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = 0, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                            ExternalDiameter = 15.0e-6,
                            InternalDiameter = 0,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.A_Core,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = 2, Index = 0, MaximumSize = 3.0e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 3.0e-6 },
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 5e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 10e-6, MinimumSize = 5e-6 },
                                new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 10e-6 },
                            },
                            ExternalDiameter = 115e-6,
                            InternalDiameter = 15.0e-6,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.B_Cladding,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 3.0e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 3, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 3.0e-6 },
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                            ExternalDiameter = 135e-6,
                            InternalDiameter = 115e-6,
                            IsAreaActive = false,
                            IsDefectsActive = false,
                            IsScratchesActive = false,
                            Name = ZoneIdentification.C_Adhesive,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 20e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 30e-6, MinimumSize = 20e-6 },
                                new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 30e-6 },
                            },
                            ExternalDiameter = 250e-6,
                            InternalDiameter = 135e-6,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.D_Contact,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                        },
                    },
                }
            },
            { IEC_61300_3_35_Ed2_Singlemode_RL_45_dB, () => new FipThresholdSet
                {
                    Id = IEC_61300_3_35_Ed2_Singlemode_RL_45_dB,
                    Name = Names.IEC_61300_3_35_Ed2_Singlemode_RL_45_dB,
                    StandardName = "IEC 61300-3-35 Ed.2",
                    ApplicableType = ApplicableType.Sm,
                    Zones = new[]
                    {
                        new Zone
                        {
                            // 45 dB set. The core widens to 25.0e-6, so B_Cladding spans 25.0e-6
                            // to 115e-6. Core scratches get one 0 to PositiveInfinity bin with
                            // AllowedCount 0, replacing the 26 dB set's allowance of 2 below
                            // 3.0e-6. Cladding defect bins split at 2e-6 and 5e-6 instead of 5e-6
                            // and 10e-6. Cladding scratches of 3.0e-6 or more drop from
                            // AllowedCount 3 to 0. D_Contact defects use two bins split at 10e-6
                            // instead of three split at 20e-6 and 30e-6.
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = 0, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                            ExternalDiameter = 25.0e-6,
                            InternalDiameter = 0,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.A_Core,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = 0, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d },
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 2e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 5e-6, MinimumSize = 2e-6 },
                                new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 5e-6 },
                            },
                            ExternalDiameter = 115e-6,
                            InternalDiameter = 25.0e-6,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.B_Cladding,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 3.0e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 3.0e-6 },
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                            ExternalDiameter = 135e-6,
                            InternalDiameter = 115e-6,
                            IsAreaActive = false,
                            IsDefectsActive = false,
                            IsScratchesActive = false,
                            Name = ZoneIdentification.C_Adhesive,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 10e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 10e-6 },
                            },
                            ExternalDiameter = 250e-6,
                            InternalDiameter = 135e-6,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.D_Contact,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                        },
                    },
                }
            },
            { IEC_61300_3_35_Ed2_Multimode, () => new FipThresholdSet
                {
                    Id = IEC_61300_3_35_Ed2_Multimode,
                    Name = Names.IEC_61300_3_35_Ed2_Multimode,
                    StandardName = "IEC 61300-3-35 Ed.2",
                    ApplicableType = ApplicableType.Mm,
                    Zones = new[]
                    {
                        new Zone
                        {
                            // Multimode set. Its 65.0e-6 core makes B_Cladding a ring 25e-6 wide,
                            // from (115e-6 − 65.0e-6) / 2. Unlike the singlemode sets, the core
                            // allows defects: AllowedCount 4 below 5e-6 and 0 from 5e-6. Core
                            // scratches use -1 below 3.0e-6 and 0 above it. Cladding scratches
                            // split at 5.0e-6 rather than 3.0e-6. The cladding defect bins and
                            // D_Contact defect bins repeat the 26 dB set's values exactly.
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = 4, Index = 0, MaximumSize = 5e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 5e-6 },
                            },
                            ExternalDiameter = 65.0e-6,
                            InternalDiameter = 0,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.A_Core,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 3.0e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 3.0e-6 },
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 5e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 10e-6, MinimumSize = 5e-6 },
                                new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 10e-6 },
                            },
                            ExternalDiameter = 115e-6,
                            InternalDiameter = 65.0e-6,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.B_Cladding,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 5.0e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 5.0e-6 },
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                            ExternalDiameter = 135e-6,
                            InternalDiameter = 115e-6,
                            IsAreaActive = false,
                            IsDefectsActive = false,
                            IsScratchesActive = false,
                            Name = ZoneIdentification.C_Adhesive,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 20e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 30e-6, MinimumSize = 20e-6 },
                                new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 30e-6 },
                            },
                            ExternalDiameter = 250e-6,
                            InternalDiameter = 135e-6,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.D_Contact,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                        },
                    },
                }
            },
            { IEC_61300_3_35_Ed2_SM_APC, () => new FipThresholdSet
                {
                    Id = IEC_61300_3_35_Ed2_SM_APC,
                    Name = Names.IEC_61300_3_35_Ed2_SM_APC,
                    StandardName = "IEC 61300-3-35 Ed.2",
                    ApplicableType = ApplicableType.SmApc,
                    Zones = new[]
                    {
                        new Zone
                        {
                            // APC set. Zone bounds, B_Cladding defect bins and D_Contact defect
                            // bins (split at 10e-6) match the 45 dB set. The differences are in
                            // scratches. The core allows AllowedCount 4 below 3.0e-6 and 0 from
                            // 3.0e-6. B_Cladding scratches have one 0 to PositiveInfinity bin with
                            // AllowedCount -1, where the 45 dB set splits at 3.0e-6 with 0 allowed
                            // above.
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = 0, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                            ExternalDiameter = 25.0e-6,
                            InternalDiameter = 0,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.A_Core,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = 4, Index = 0, MaximumSize = 3.0e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 3.0e-6 },
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 2e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 5e-6, MinimumSize = 2e-6 },
                                new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 5e-6 },
                            },
                            ExternalDiameter = 115e-6,
                            InternalDiameter = 25.0e-6,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.B_Cladding,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                            ExternalDiameter = 135e-6,
                            InternalDiameter = 115e-6,
                            IsAreaActive = false,
                            IsDefectsActive = false,
                            IsScratchesActive = false,
                            Name = ZoneIdentification.C_Adhesive,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                        },
                        new Zone
                        {
                            DefectsAreaCriterion = null,
                            DefectsCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 10e-6, MinimumSize = 0d },
                                new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 10e-6 },
                            },
                            ExternalDiameter = 250e-6,
                            InternalDiameter = 135e-6,
                            IsAreaActive = false,
                            IsDefectsActive = true,
                            IsScratchesActive = true,
                            Name = ZoneIdentification.D_Contact,
                            ScratchesAreaCriterion = null,
                            ScratchesCriteria = new[]
                            {
                                new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                            },
                        },
                    },
                }
            },
        };

        /// <summary>
        /// Extension method that reports whether a set's Id is one of the four built-in keys. Only
        /// the Id is compared. A set obtained from CreateInstance and then edited still returns
        /// true, while a set with identical zones but any other Id returns false. The method may be
        /// called on a null reference, because extension calls do not dereference their receiver.
        /// </summary>
        public static bool IsStandard(this FipThresholdSet fipThresholdSet)
        {
            // Calling an extension method through a null variable does not throw, so this branch
            // is reachable. It must stay ahead of the Id read below, which would otherwise throw
            // NullReferenceException.
            if (fipThresholdSet == null)
            {
                // A missing set counts as not standard rather than being reported as an error.
                return false;
            }
            else
            {
                // A null or empty Id is handled by ContainsKey's own guard and yields false
                // instead of an exception.
                return ContainsKey(fipThresholdSet.Id);
            }
        }
        /// <summary>
        /// Tests whether a string names one of the four built-in sets. It uses the dictionary's
        /// default comparer, which is ordinal and case-sensitive. No set is built, so this is the
        /// cheap check to use before CreateInstance.
        /// </summary>
        public static bool ContainsKey(string key)
        {
            // Dictionary.ContainsKey throws ArgumentNullException for a null key, so this guard
            // turns null into a plain false. Empty strings are answered here as well, without a
            // lookup.
            if (String.IsNullOrEmpty(key))
            {
                // Callers such as IsStandard rely on this method never throwing for null.
                return false;
            }
            // A pure lookup: the factory stored under the key is not invoked here.
            return thresholdSetDictionary.ContainsKey(key);
        }

        /// <summary>
        /// Runs the factory for a known key and returns the new set, or returns null when the key
        /// is unknown. Two calls with the same key return distinct objects that can be edited
        /// independently. There is no null guard, unlike ContainsKey: a null key reaches
        /// Dictionary.TryGetValue, which throws ArgumentNullException. Callers holding a possibly
        /// null key should test it with ContainsKey first.
        /// </summary>
        public static FipThresholdSet CreateInstance(string key)
        {
            // TryGetValue performs the membership test and the fetch in one hash lookup.
            if (thresholdSetDictionary.TryGetValue(key, out var thresholdSetFactory))
            {
                // Invoking the lambda allocates the set, its four zones and all their criteria
                // arrays anew on every call.
                return thresholdSetFactory();
            }
            else
            {
                // Reached for any unrecognised key, including one that differs from a built-in Id
                // only in letter case, so the result must be checked for null before use.
                return null;
            }
        }

        /// <summary>
        /// Maps a built-in Id to its display name through a switch over the Id constants, without
        /// building a set or reading the dictionary. Any other string returns null. A switch on a
        /// null string matches no case label and falls to default, so null input returns null
        /// rather than throwing.
        /// </summary>
        public static string GetName(string key)
        {
            // Case labels must be compile-time constants, which is why the Ids and the Names
            // fields are declared const rather than static readonly.
            switch (key)
            {
                // Example: passing IEC_61300_3_35_Ed2_Singlemode_RL_26_dB returns the text
                // "Singlemode RL ≥ 26 dB".
                case IEC_61300_3_35_Ed2_Singlemode_RL_26_dB:
                    return Names.IEC_61300_3_35_Ed2_Singlemode_RL_26_dB;

                // The 45 dB Id maps to the 45 dB name, matching the Name that the 45 dB factory
                // assigns.
                case IEC_61300_3_35_Ed2_Singlemode_RL_45_dB:
                    return Names.IEC_61300_3_35_Ed2_Singlemode_RL_45_dB;

                // Returns the same value the multimode factory stores in Name.
                case IEC_61300_3_35_Ed2_Multimode:
                    return Names.IEC_61300_3_35_Ed2_Multimode;

                // Returns the same value the APC factory stores in Name.
                case IEC_61300_3_35_Ed2_SM_APC:
                    return Names.IEC_61300_3_35_Ed2_SM_APC;

                // The four cases above cover exactly the four dictionary keys, so GetName(key) is
                // non-null exactly when ContainsKey(key) is true.
                default:
                    // Null signals "not a built-in set", the same convention CreateInstance uses.
                    return null;
            }
        }

        /// <summary>
        /// Returns a new FipStandard holding all four built-in sets in the order 26 dB, 45 dB,
        /// multimode, APC. The sets are written out inline rather than fetched through
        /// CreateInstance, and Name is given as literal text equal to the Names constants. Every
        /// threshold below must therefore be kept identical to the dictionary entry with the same
        /// Id. Each call allocates a fresh object graph. Because the sets' Ids are the dictionary
        /// keys, IsStandard returns true for each of them.
        /// </summary>
        public static FipStandard BuildIecEdition2()
        {
            // The FipStandard Name and every set's StandardName carry the same literal text, so
            // the standard and its sets agree by string value.
            return new FipStandard
            {
                Name = "IEC 61300-3-35 Ed.2",
                FipThresholdSets = new[]
                {
                    new FipThresholdSet
                    {
                        // Same values as the dictionary's 26 dB factory. Worked example from its
                        // B_Cladding zone: a 7e-6 defect falls in bin 1, from 5e-6 to 10e-6, with
                        // AllowedCount 5. A 12e-6 defect falls in bin 2, from 10e-6 to
                        // PositiveInfinity, with AllowedCount 0. A 3e-6 defect falls in bin 0,
                        // with AllowedCount -1.
                        Id = IEC_61300_3_35_Ed2_Singlemode_RL_26_dB,
                        Name = "Singlemode RL ≥ 26 dB",
                        StandardName = "IEC 61300-3-35 Ed.2",
                        ApplicableType = ApplicableType.Sm,
                        Zones = new[]
                        {
                            new Zone
                            {
                                // The C_Adhesive ring below, from 115e-6 to 135e-6, has
                                // IsDefectsActive and IsScratchesActive both false in every set.
                                // It still carries one 0 to PositiveInfinity bin with AllowedCount
                                // -1 for each kind, so neither criteria array is null even in an
                                // inactive zone.
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = 0, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                                ExternalDiameter = 15.0e-6,
                                InternalDiameter = 0,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.A_Core,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = 2, Index = 0, MaximumSize = 3.0e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 3.0e-6 },
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 5e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 10e-6, MinimumSize = 5e-6 },
                                    new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 10e-6 },
                                },
                                ExternalDiameter = 115e-6,
                                InternalDiameter = 15.0e-6,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.B_Cladding,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 3.0e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 3, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 3.0e-6 },
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                                ExternalDiameter = 135e-6,
                                InternalDiameter = 115e-6,
                                IsAreaActive = false,
                                IsDefectsActive = false,
                                IsScratchesActive = false,
                                Name = ZoneIdentification.C_Adhesive,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 20e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 30e-6, MinimumSize = 20e-6 },
                                    new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 30e-6 },
                                },
                                ExternalDiameter = 250e-6,
                                InternalDiameter = 135e-6,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.D_Contact,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                            },
                        },
                    },
                    new FipThresholdSet
                    {
                        Id = IEC_61300_3_35_Ed2_Singlemode_RL_45_dB,
                        Name = "Singlemode RL ≥ 45 dB",
                        StandardName = "IEC 61300-3-35 Ed.2",
                        ApplicableType = ApplicableType.Sm,
                        Zones = new[]
                        {
                            new Zone
                            {
                                // Matches the dictionary's 45 dB factory, Name included. Its
                                // D_Contact ring, 135e-6 to 250e-6, has two defect bins: sizes
                                // below 10e-6 under AllowedCount -1, and sizes from 10e-6 under
                                // AllowedCount 0. The 26 dB and multimode sets instead use three
                                // bins split at 20e-6 and 30e-6, allowing 5 between those bounds.
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = 0, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                                ExternalDiameter = 25.0e-6,
                                InternalDiameter = 0,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.A_Core,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = 0, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d },
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 2e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 5e-6, MinimumSize = 2e-6 },
                                    new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 5e-6 },
                                },
                                ExternalDiameter = 115e-6,
                                InternalDiameter = 25.0e-6,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.B_Cladding,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 3.0e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 3.0e-6 },
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                                ExternalDiameter = 135e-6,
                                InternalDiameter = 115e-6,
                                IsAreaActive = false,
                                IsDefectsActive = false,
                                IsScratchesActive = false,
                                Name = ZoneIdentification.C_Adhesive,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 10e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 10e-6 },
                                },
                                ExternalDiameter = 250e-6,
                                InternalDiameter = 135e-6,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.D_Contact,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                            },
                        },
                    },
                    new FipThresholdSet
                    {
                        Id = IEC_61300_3_35_Ed2_Multimode,
                        Name = "Multimode",
                        StandardName = "IEC 61300-3-35 Ed.2",
                        ApplicableType = ApplicableType.Mm,
                        Zones = new[]
                        {
                            new Zone
                            {
                                // Matches the dictionary's multimode factory. Worked example from
                                // its A_Core zone, 0 to 65.0e-6 across: a 4e-6 defect falls in bin
                                // 0, which has AllowedCount 4. A 6e-6 defect falls in bin 1, from
                                // 5e-6 upward, which has AllowedCount 0. A 2e-6 scratch falls in
                                // scratch bin 0, which has AllowedCount -1.
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = 4, Index = 0, MaximumSize = 5e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 5e-6 },
                                },
                                ExternalDiameter = 65.0e-6,
                                InternalDiameter = 0,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.A_Core,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 3.0e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 3.0e-6 },
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 5e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 10e-6, MinimumSize = 5e-6 },
                                    new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 10e-6 },
                                },
                                ExternalDiameter = 115e-6,
                                InternalDiameter = 65.0e-6,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.B_Cladding,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 5.0e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 5.0e-6 },
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                                ExternalDiameter = 135e-6,
                                InternalDiameter = 115e-6,
                                IsAreaActive = false,
                                IsDefectsActive = false,
                                IsScratchesActive = false,
                                Name = ZoneIdentification.C_Adhesive,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 20e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 30e-6, MinimumSize = 20e-6 },
                                    new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 30e-6 },
                                },
                                ExternalDiameter = 250e-6,
                                InternalDiameter = 135e-6,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.D_Contact,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                            },
                        },
                    },
                    new FipThresholdSet
                    {
                        Id = IEC_61300_3_35_Ed2_SM_APC,
                        Name = "Singlemode APC",
                        StandardName = "IEC 61300-3-35 Ed.2",
                        ApplicableType = ApplicableType.SmApc,
                        Zones = new[]
                        {
                            new Zone
                            {
                                // Matches the dictionary's APC factory. Its core scratch bins keep
                                // the 26 dB set's split at 3.0e-6 but raise the count below the
                                // split from 2 to 4. Its core defects, as in both singlemode RL
                                // sets, have a single bin with AllowedCount 0 covering every size.
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = 0, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                                ExternalDiameter = 25.0e-6,
                                InternalDiameter = 0,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.A_Core,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = 4, Index = 0, MaximumSize = 3.0e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 3.0e-6 },
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 2e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 5, Index = 1, MaximumSize = 5e-6, MinimumSize = 2e-6 },
                                    new SizeCriterion { AllowedCount = 0, Index = 2, MaximumSize = double.PositiveInfinity, MinimumSize = 5e-6 },
                                },
                                ExternalDiameter = 115e-6,
                                InternalDiameter = 25.0e-6,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.B_Cladding,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                                ExternalDiameter = 135e-6,
                                InternalDiameter = 115e-6,
                                IsAreaActive = false,
                                IsDefectsActive = false,
                                IsScratchesActive = false,
                                Name = ZoneIdentification.C_Adhesive,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                            },
                            new Zone
                            {
                                DefectsAreaCriterion = null,
                                DefectsCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = 10e-6, MinimumSize = 0d },
                                    new SizeCriterion { AllowedCount = 0, Index = 1, MaximumSize = double.PositiveInfinity, MinimumSize = 10e-6 },
                                },
                                ExternalDiameter = 250e-6,
                                InternalDiameter = 135e-6,
                                IsAreaActive = false,
                                IsDefectsActive = true,
                                IsScratchesActive = true,
                                Name = ZoneIdentification.D_Contact,
                                ScratchesAreaCriterion = null,
                                ScratchesCriteria = new[]
                                {
                                    new SizeCriterion { AllowedCount = -1, Index = 0, MaximumSize = double.PositiveInfinity, MinimumSize = 0d }
                                },
                            },
                        },
                    },
                },
            };
        }
    }
}

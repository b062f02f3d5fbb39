/*
 * Builds the preset inspection setups: a string key picks a fixed Configuration, and that
 * Configuration sets both the ring-shaped zone diameters and the defect and scratch criteria of
 * the returned AnalysisSetup. Create calls GetConfiguration, which looks up the display name
 * first, so an unknown key throws there. It then calls CreateZonesForSetup, whose per-key builder
 * calls CreateZones to lay out core, cladding, adhesive and an optional contact ring, and then
 * appends criteria zone by zone. Each helper call adds size bands with tolerance counts that
 * together run from zero to positive infinity. The three switch-based lookups cover the same keys,
 * and five keys are also repeated in Create and CreateZones, so adding or changing a key means
 * editing all of these places together. AdjustZonesAccordingToFiberMode stands apart: it rewrites
 * the first two zones of an existing setup.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Fip.Models.TestConfiguration
{
    using Ralsanex.Fip.Resources.Properties.Base;

    /// <summary>
    /// Holds no state. Every call builds new Zone objects, new criterion objects and a new list, so
    /// two setups made from the same key share none of them.
    /// </summary>
    public static class AnalysisSetupFactory
    {
        /// <summary>
        /// Settings that GetConfiguration fills in for one key. FiberType and PolishingType are not
        /// set in its initializer; every matching switch case sets both before returning.
        /// </summary>
        private class Configuration
        {
            /// <summary>
            /// Carried along so CreateZones and CreateZonesForSetup can test the key again after
            /// the lookup.
            /// </summary>
            public string Key { get; set; }

            public string Name { get; set; }

            /// <summary>
            /// MultipleMode selects the 6.5E-05 core in CreateZones and any other value selects
            /// 2.5E-05, except for three keys that always get a 1.5E-05 core.
            /// </summary>
            public FiberType FiberType { get; set; }

            public PolishingType PolishingType { get; set; }

            /// <summary>
            /// Copied unchanged onto the setup. GetConfiguration starts it at OutsidePlant.
            /// </summary>
            public AnalysisSensitivityMode SensitivityMode { get; set; }

            /// <summary>
            /// MultipleFiber and MultiFiberStub make CreateZones set contact equal to adhesive,
            /// which drops the contact zone, and can also shrink the cladding.
            /// </summary>
            public ConnectorType ConnectorType { get; set; }

            /// <summary>
            /// Picks the cladding and adhesive diameters in CreateZones: true gives 0.000115 and
            /// 0.000135, false gives 0.00012 and 0.00013.
            /// </summary>
            public bool Enlarged { get; set; }
        }

        private const double SfpSmallExternalCore = 1.5E-05;

        private const double SmExternalCore = 2.5E-05;

        private const double MmExternalCore = 6.5E-05;

        private const double ExternalCladdingStandard = 0.00012;

        private const double ExternalAdhesiveStandard = 0.00013;

        private const double ExternalCladdingEnlarged = 0.000115;

        private const double ExternalCladding = 0.00011;

        private const double ExternalAdhesiveEnlarged = 0.000135;

        private const double ExternalContact = 0.00025;

        private const double CladdingToRemoveForMfConnector = 5E-06;

        /// <summary>
        /// Resolves the key to a Configuration, builds its zones and copies the configuration onto
        /// a new setup that is not marked custom. Key matching is exact and case-sensitive string
        /// equality, so a key that differs only in letter case throws an Exception with the message
        /// "Invalid config" from GetConfigurationName before any zone is made.
        /// </summary>
        public static AnalysisSetup Create(string configKey)
        {
            Configuration config = GetConfiguration(configKey);
            // The constructor argument is evaluated before the object initializer runs, so the
            // setup receives a finished zone list with all criteria already attached.
            var setup = new AnalysisSetup(CreateZonesForSetup(config))
            {
                Key = config.Key,
                Name = config.Name,
                IsCustom = false,
                ConnectorType = config.ConnectorType,
                FiberType = config.FiberType,
                PolishingType = config.PolishingType,
                AnalysisSensitivityMode = config.SensitivityMode
            };
            // These five keys are the same ones that get the 0.00011 cladding in CreateZones and
            // whose builders index list[3] without a check. Only they get the IecEd3 threshold
            // standard; every other key keeps whatever value AnalysisSetup starts with.
            if (setup.Key == "0c819e13-092e-4ec0-b021-3af82d762558" || setup.Key == "587acc0b-8a14-4071-9e1c-4119f77f5937" || setup.Key == "9521842a-f36d-4f58-822c-9f2c1b4f12aa" || setup.Key == "1770a891-5e04-47b0-9328-4ad0d7b7dc2e" || setup.Key == "83e3e981-cec7-4e34-bd7f-6a8741af97c9")
            {
                setup.FipThresholdStandard = FipThresholdStandard.IecEd3;
            }
            return setup;
        }

        /// <summary>
        /// Maps each key to the builder that sets its zones and criteria. Keys that share a builder
        /// get identical criteria, and only their Configuration changes the diameters and the zone
        /// count. For example 6D541E01 and cb27b2ea share a builder, but cb27b2ea is MultipleFiber,
        /// so it gets three zones instead of four.
        /// </summary>
        private static List<Zone> CreateZonesForSetup(Configuration config)
        {
            // Stays null only when no case matches. Every key accepted by GetConfiguration has a
            // case here.
            List<Zone> result = null;
            switch (config.Key)
            {
                case "6D541E01-5EC7-4cf1-A2BB-81EF8BC82318":
                case "cb27b2ea-f4bb-4352-b1dd-29a4c960e65a":
                case "FD57DE7A-E1D9-4C8E-B4D4-E23440982E1D":
                    result = CreateIec61300SmSfUpcOrlGreater45Db(config);
                    break;
                case "46558BBE-F73B-4d52-B8B6-133ECCA9D698":
                case "60ec7e02-94b5-4be5-9c19-5805401aac93":
                    result = CreateIec61300SmSfPcOrlGreater26Db(config);
                    break;
                case "1AAD18FC-7E7B-41d5-AB39-54DD166F5DAB":
                case "d0d3503f-2096-42f9-9904-de9c9a056a77":
                    result = CreateIec61300SmSfApc(config);
                    break;
                case "28442FE8-75B4-46ab-850E-1EFAC68F0996":
                case "8f018987-f6cb-40a2-9114-27819b2cfb43":
                    result = CreateIec61300MmSfPc(config);
                    break;
                // The three stub keys call builders that take no Configuration and pass fixed
                // diameters straight to the four-argument CreateZones.
                case "dcdf1a81-857f-4698-9215-4be6a300a622":
                    result = CreateIecSmSfp();
                    break;
                case "2E9E3A57-6CCC-411E-9549-B017D2E249DA":
                    result = CreateIecSmSfpEd2();
                    break;
                case "A894A0EC-0C9E-4ADB-A8CA-022CA37FA6DF":
                    result = CreateIecMmSfpEd2();
                    break;
                case "1D52173C-5917-4344-9E05-402D29E9BA1D":
                    result = CreateIec61300MmSfPcEd2(config);
                    break;
                case "60CDEAFD-605F-4F1C-87B8-66075CDAAD74":
                    result = CreateIec61300SmSfApcEd2(config);
                    break;
                case "746514BB-B16D-46AE-A837-1EBB10EA4FF5":
                    result = CreateIec61300SmSfPcOrlGreater26DbEd2(config);
                    break;
                case "0c819e13-092e-4ec0-b021-3af82d762558":
                    result = CreateIec61300MmSfPcAndApcEd3(config);
                    break;
                case "83e3e981-cec7-4e34-bd7f-6a8741af97c9":
                    result = CreateIec61300SmSfPcOrlGreater35DbEd3(config);
                    break;
                case "587acc0b-8a14-4071-9e1c-4119f77f5937":
                    result = CreateIec61300SmSfApcEd3(config);
                    break;
                case "1770a891-5e04-47b0-9328-4ad0d7b7dc2e":
                    result = CreateIec61300SmSfPcOrlGreater26DbEd3(config);
                    break;
                case "2D7ACD94-C6D5-4DB8-945D-5A4876CCF6C4":
                    result = CreateIec61300SmMfUpcOrlGreater45Db(config);
                    break;
                case "9521842a-f36d-4f58-822c-9f2c1b4f12aa":
                    result = CreateIec61300SmSfUpcOrlGreater45DbEd3(config);
                    break;
                case "B09AA07A-75CE-4AC4-A359-99E68937A193":
                case "0ABFEE5E-4BAD-4B79-B2EC-D20709878548":
                    result = CreateIec61300SmSfPcOrlGreater26DbEd2(config);
                    break;
                case "4EF6EB82-550B-4B4B-9B27-FED22010FDF1":
                case "66087D1A-AA82-4330-B7E8-173CA95F1B3B":
                    result = CreateIec61300MmSfPcEd2(config);
                    break;
                case "39B9DA44-0F67-43D1-9E81-1F2D007D6E5C":
                case "90EC2EC5-1D37-4F39-B602-C6E625D035FB":
                    result = CreateIec61300SmSfApcEd2(config);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Core: up to 2 defects and 2 scratches in [0, 3E-06], and count 0 above that. Cladding
        /// defects through AddSmallAndMediumDefects(2E-06, 5E-06, int.MaxValue, 5) give [0, 2E-06]
        /// with int.MaxValue, [2E-06, 5E-06] with 5, and [5E-06, +infinity] with 0.
        /// </summary>
        private static List<Zone> CreateIec61300SmSfPcOrlGreater26Db(Configuration config)
        {
            // Passing true means that for multi-fiber connectors the cladding's outer diameter is
            // reduced by 5E-06, for example from 0.00012 to about 0.000115.
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: true);
            AddSmallDefects(list[0], 3E-06, 2);
            AddSmallAndMediumDefects(list[1], 2E-06, 5E-06, int.MaxValue, 5);
            AddAnyDefect(list[2]);
            // The contact zone exists only when CreateZones found contact larger than adhesive,
            // and that test fails for MultipleFiber and MultiFiberStub connectors. Multi-fiber
            // keys therefore skip these criteria, and list[3] is never touched for them.
            if (list.Count > 3)
            {
                AddSmallDefects(list[3], 1E-05, int.MaxValue);
            }
            AddSmallScratches(list[0], 3E-06, 2);
            AddSmallScratches(list[1], 3E-06, int.MaxValue);
            AddAnyScratch(list[2]);
            if (list.Count > 3)
            {
                AddAnyScratch(list[3]);
            }
            return list;
        }

        /// <summary>
        /// Same cladding, adhesive and contact criteria as the PC ORL 26 dB builder. The difference
        /// is that the core gets one [0, +infinity] band with count 0 for defects and another for
        /// scratches.
        /// </summary>
        private static List<Zone> CreateIec61300SmSfUpcOrlGreater45Db(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: true);
            AddNoDefect(list[0]);
            AddSmallAndMediumDefects(list[1], 2E-06, 5E-06, int.MaxValue, 5);
            AddAnyDefect(list[2]);
            if (list.Count > 3)
            {
                AddSmallDefects(list[3], 1E-05, int.MaxValue);
            }
            AddNoScratch(list[0]);
            AddSmallScratches(list[1], 3E-06, int.MaxValue);
            AddAnyScratch(list[2]);
            if (list.Count > 3)
            {
                AddAnyScratch(list[3]);
            }
            return list;
        }

        /// <summary>
        /// Indexes list[3] without a Count check. This relies on the key's configuration being
        /// single-fiber, so that contact 0.00025 exceeds adhesive 0.000135 and CreateZones returns
        /// four zones. With a three-zone list, list[3] would throw ArgumentOutOfRangeException.
        /// </summary>
        private static List<Zone> CreateIec61300SmSfUpcOrlGreater45DbEd3(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: true);
            // Core defect bands: [0, 2E-06] with int.MaxValue, [2E-06, 3E-06] with 1, and [3E-06,
            // +infinity] with 0.
            AddSmallAndMediumDefects(list[0], 2E-06, 3E-06, int.MaxValue, 1);
            // Cladding defects: [0, 2.5E-05] with int.MaxValue, then [2.5E-05, +infinity] with 0.
            AddSmallDefects(list[1], 2.5E-05, int.MaxValue);
            AddAnyDefect(list[2]);
            AddSmallScratches(list[0], 3E-06, int.MaxValue);
            AddAnyScratch(list[1]);
            // Each zone keeps its own criteria lists, so placing the list[3] calls between calls
            // for other zones does not change the order within any zone.
            AddSmallAndMediumDefects(list[3], 5E-06, 1E-05, int.MaxValue, 10);
            AddAnyScratch(list[3]);
            AddAnyScratch(list[2]);
            return list;
        }

        /// <summary>
        /// Same criteria as the single-fiber UPC builder, but it passes false so the cladding keeps
        /// its full diameter. Key 2D7ACD94 is MultipleFiber, enlarged and single-mode, which gives
        /// core 2.5E-05, cladding 0.000115, adhesive 0.000135 and three zones.
        /// </summary>
        private static List<Zone> CreateIec61300SmMfUpcOrlGreater45Db(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: false);
            AddNoDefect(list[0]);
            AddSmallAndMediumDefects(list[1], 2E-06, 5E-06, int.MaxValue, 5);
            AddAnyDefect(list[2]);
            if (list.Count > 3)
            {
                AddSmallDefects(list[3], 1E-05, int.MaxValue);
            }
            AddNoScratch(list[0]);
            AddSmallScratches(list[1], 3E-06, int.MaxValue);
            AddAnyScratch(list[2]);
            if (list.Count > 3)
            {
                AddAnyScratch(list[3]);
            }
            return list;
        }

        /// <summary>
        /// Scratches use AddOneScratch, a single [0, +infinity] band with no size split: the core
        /// allows 4 and the cladding int.MaxValue. Defects match the UPC builder.
        /// </summary>
        private static List<Zone> CreateIec61300SmSfApc(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: true);
            AddNoDefect(list[0]);
            AddSmallAndMediumDefects(list[1], 2E-06, 5E-06, int.MaxValue, 5);
            AddAnyDefect(list[2]);
            if (list.Count > 3)
            {
                AddSmallDefects(list[3], 1E-05, int.MaxValue);
            }
            AddOneScratch(list[0], 4);
            AddOneScratch(list[1], int.MaxValue);
            AddAnyScratch(list[2]);
            if (list.Count > 3)
            {
                AddAnyScratch(list[3]);
            }
            return list;
        }

        /// <summary>
        /// Core defects: up to 4 in [0, 5E-06] and count 0 above. Scratch bands split at 3E-06 in
        /// the core and at 5E-06 in the cladding, each with int.MaxValue below the split and 0
        /// above.
        /// </summary>
        private static List<Zone> CreateIec61300MmSfPc(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: true);
            AddSmallDefects(list[0], 5E-06, 4);
            AddSmallAndMediumDefects(list[1], 2E-06, 5E-06, int.MaxValue, 5);
            AddAnyDefect(list[2]);
            if (list.Count > 3)
            {
                AddSmallDefects(list[3], 1E-05, int.MaxValue);
            }
            AddSmallScratches(list[0], 3E-06, int.MaxValue);
            AddSmallScratches(list[1], 5E-06, int.MaxValue);
            AddAnyScratch(list[2]);
            if (list.Count > 3)
            {
                AddAnyScratch(list[3]);
            }
            return list;
        }

        /// <summary>
        /// Both keys of the generic Ed2 multimode group also use this builder. Passing false keeps
        /// the cladding at full size; for example 66087D1A (MultiFiberStub, enlarged, multimode)
        /// gets core 6.5E-05, cladding 0.000115, adhesive 0.000135 and no contact zone.
        /// </summary>
        private static List<Zone> CreateIec61300MmSfPcEd2(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: false);
            AddSmallDefects(list[0], 5E-06, 4);
            // Cladding defects: [0, 5E-06] with int.MaxValue, [5E-06, 1E-05] with 5, and [1E-05,
            // +infinity] with 0.
            AddSmallAndMediumDefects(list[1], 5E-06, 1E-05, int.MaxValue, 5);
            AddAnyDefect(list[2]);
            if (list.Count > 3)
            {
                // Contact zone defects: [0, 2E-05] with int.MaxValue, [2E-05, 3E-05] with 5, and
                // [3E-05, +infinity] with 0.
                AddSmallAndMediumDefects(list[3], 2E-05, 3E-05, int.MaxValue, 5);
            }
            // The four-argument overload sets the upper band's count directly. Here it is 0, which
            // gives the same two bands as the three-argument form.
            AddSmallScratches(list[0], 3E-06, int.MaxValue, 0);
            AddSmallScratches(list[1], 5E-06, int.MaxValue);
            AddAnyScratch(list[2]);
            if (list.Count > 3)
            {
                AddAnyScratch(list[3]);
            }
            return list;
        }

        /// <summary>
        /// Indexes list[3] unguarded, so it relies on the key being single-fiber, as in the other
        /// Ed3 builders. Core scratches through AddSmallAndMediumScraches: [0, 3E-06] with
        /// int.MaxValue, [3E-06, 4E-06] with 2, and [4E-06, +infinity] with 0.
        /// </summary>
        private static List<Zone> CreateIec61300SmSfPcOrlGreater26DbEd3(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: false);
            AddSmallAndMediumDefects(list[0], 2E-06, 3E-06, int.MaxValue, 1);
            // Contact zone defects: [0, 5E-06] with int.MaxValue, [5E-06, 1E-05] with 10, and
            // [1E-05, +infinity] with 0.
            AddSmallAndMediumDefects(list[3], 5E-06, 1E-05, int.MaxValue, 10);
            AddSmallDefects(list[1], 2.5E-05, int.MaxValue);
            AddAnyDefect(list[2]);
            AddSmallAndMediumScraches(list[0], 3E-06, 4E-06, int.MaxValue, 2);
            AddAnyScratch(list[1]);
            AddAnyScratch(list[3]);
            AddAnyScratch(list[2]);
            return list;
        }

        /// <summary>
        /// Matches the 26 dB and 35 dB Ed3 builders except for the count of the core's [3E-06,
        /// 4E-06] scratch band, which is 4 here, 2 in the 26 dB builder and 1 in the 35 dB builder.
        /// </summary>
        private static List<Zone> CreateIec61300SmSfApcEd3(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: false);
            AddSmallAndMediumDefects(list[0], 2E-06, 3E-06, int.MaxValue, 1);
            AddSmallDefects(list[1], 2.5E-05, int.MaxValue);
            AddAnyDefect(list[2]);
            AddSmallAndMediumScraches(list[0], 3E-06, 4E-06, int.MaxValue, 4);
            AddSmallAndMediumDefects(list[3], 5E-06, 1E-05, int.MaxValue, 10);
            AddAnyScratch(list[1]);
            AddAnyScratch(list[3]);
            AddAnyScratch(list[2]);
            return list;
        }

        /// <summary>
        /// Like the single-mode APC Ed3 builder, except that the core's medium defect band is
        /// wider, [2E-06, 5E-06], and allows 4; the [5E-06, +infinity] band gets 0.
        /// </summary>
        private static List<Zone> CreateIec61300MmSfPcAndApcEd3(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: false);
            AddSmallAndMediumDefects(list[0], 2E-06, 5E-06, int.MaxValue, 4);
            AddSmallDefects(list[1], 2.5E-05, int.MaxValue);
            AddAnyDefect(list[2]);
            AddSmallAndMediumScraches(list[0], 3E-06, 4E-06, int.MaxValue, 4);
            AddSmallAndMediumDefects(list[3], 5E-06, 1E-05, int.MaxValue, 10);
            AddAnyScratch(list[1]);
            AddAnyScratch(list[3]);
            AddAnyScratch(list[2]);
            return list;
        }

        /// <summary>
        /// The core's [3E-06, 4E-06] scratch band allows only 1. All other bands match the other
        /// single-mode Ed3 builders that use three-band core scratches.
        /// </summary>
        private static List<Zone> CreateIec61300SmSfPcOrlGreater35DbEd3(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: false);
            AddSmallAndMediumDefects(list[0], 2E-06, 3E-06, int.MaxValue, 1);
            AddSmallDefects(list[1], 2.5E-05, int.MaxValue);
            AddAnyDefect(list[2]);
            AddSmallAndMediumScraches(list[0], 3E-06, 4E-06, int.MaxValue, 1);
            AddSmallAndMediumDefects(list[3], 5E-06, 1E-05, int.MaxValue, 10);
            AddAnyScratch(list[1]);
            AddAnyScratch(list[3]);
            AddAnyScratch(list[2]);
            return list;
        }

        /// <summary>
        /// Used by three keys of different connector types, so the list[3] criteria apply only to
        /// the single-fiber one. Core scratches: [0, 3E-06] with 4 and [3E-06, +infinity] with 0.
        /// The cladding accepts any scratch.
        /// </summary>
        private static List<Zone> CreateIec61300SmSfApcEd2(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: false);
            AddNoDefect(list[0]);
            AddSmallAndMediumDefects(list[1], 2E-06, 5E-06, int.MaxValue, 5);
            AddAnyDefect(list[2]);
            if (list.Count > 3)
            {
                AddSmallDefects(list[3], 1E-05, int.MaxValue);
            }
            AddSmallScratches(list[0], 3E-06, 4, 0);
            AddAnyScratch(list[1]);
            AddAnyScratch(list[2]);
            if (list.Count > 3)
            {
                AddAnyScratch(list[3]);
            }
            return list;
        }

        /// <summary>
        /// Serves the three keys that CreateZones gives a 1.5E-05 core. Cladding scratches allow 3
        /// in [3E-06, +infinity] instead of 0, and the core allows 2 scratches in [0, 3E-06].
        /// </summary>
        private static List<Zone> CreateIec61300SmSfPcOrlGreater26DbEd2(Configuration config)
        {
            List<Zone> list = CreateZones(config, removeCladdingForMfConnector: false);
            AddNoDefect(list[0]);
            AddSmallAndMediumDefects(list[1], 5E-06, 1E-05, int.MaxValue, 5);
            AddAnyDefect(list[2]);
            if (list.Count > 3)
            {
                AddSmallAndMediumDefects(list[3], 2E-05, 3E-05, int.MaxValue, 5);
            }
            AddSmallScratches(list[0], 3E-06, 2, 0);
            AddSmallScratches(list[1], 3E-06, int.MaxValue, 3);
            AddAnyScratch(list[2]);
            if (list.Count > 3)
            {
                AddAnyScratch(list[3]);
            }
            return list;
        }

        /// <summary>
        /// Ignores the Configuration and passes fixed diameters, so enlargement and connector type
        /// never affect these zones. Because 0.00025 exceeds 0.000135, the contact zone always
        /// exists and list[3] is safe to index.
        /// </summary>
        private static List<Zone> CreateIecSmSfp()
        {
            List<Zone> list = CreateZones(1.5E-05, 0.000115, 0.000135, 0.00025);
            AddNoDefect(list[0]);
            AddSmallAndMediumDefects(list[1], 5E-06, 1E-05, int.MaxValue, 3);
            AddAnyDefect(list[2]);
            AddSmallAndMediumDefects(list[3], 2E-05, 3E-05, int.MaxValue, 3);
            AddSmallScratches(list[0], 3E-06, 2);
            AddSmallScratches(list[1], 3E-06, int.MaxValue, 3);
            AddAnyScratch(list[2]);
            AddAnyScratch(list[3]);
            return list;
        }

        /// <summary>
        /// Identical to CreateIecSmSfp except that the medium bands of the cladding and contact
        /// zones allow 5 instead of 3.
        /// </summary>
        private static List<Zone> CreateIecSmSfpEd2()
        {
            List<Zone> list = CreateZones(1.5E-05, 0.000115, 0.000135, 0.00025);
            AddNoDefect(list[0]);
            AddSmallAndMediumDefects(list[1], 5E-06, 1E-05, int.MaxValue, 5);
            AddAnyDefect(list[2]);
            AddSmallAndMediumDefects(list[3], 2E-05, 3E-05, int.MaxValue, 5);
            AddSmallScratches(list[0], 3E-06, 2);
            AddSmallScratches(list[1], 3E-06, int.MaxValue, 3);
            AddAnyScratch(list[2]);
            AddAnyScratch(list[3]);
            return list;
        }

        /// <summary>
        /// Multimode counterpart with a 6.5E-05 core. Core defects allow 4 in [0, 5E-06], and
        /// cladding scratches allow 5 in [5E-06, +infinity].
        /// </summary>
        private static List<Zone> CreateIecMmSfpEd2()
        {
            List<Zone> list = CreateZones(6.5E-05, 0.000115, 0.000135, 0.00025);
            AddSmallDefects(list[0], 5E-06, 4);
            AddSmallAndMediumDefects(list[1], 5E-06, 1E-05, int.MaxValue, 5);
            AddAnyDefect(list[2]);
            AddSmallAndMediumDefects(list[3], 2E-05, 3E-05, int.MaxValue, 5);
            AddSmallScratches(list[0], 3E-06, int.MaxValue);
            AddSmallScratches(list[1], 5E-06, int.MaxValue, 5);
            AddAnyScratch(list[2]);
            AddAnyScratch(list[3]);
            return list;
        }

        /// <summary>
        /// Resets the core-to-cladding boundary of an existing setup from its FiberType: 6.5E-05
        /// for MultipleMode, 2.5E-05 otherwise. Zone 0's outer and zone 1's inner diameter get the
        /// same value, so the rings stay contiguous; zone 1's outer diameter, the other zones and
        /// all criteria are left unchanged. The setup needs at least two zones. For the three keys
        /// built with a 1.5E-05 core, this replaces that core with 2.5E-05.
        /// </summary>
        public static void AdjustZonesAccordingToFiberMode(AnalysisSetup setup)
        {
            double num = ((setup.FiberType == FiberType.MultipleMode) ? 6.5E-05 : 2.5E-05);
            setup.Zones[0].InternalDiameter = 0.0;
            setup.Zones[0].ExternalDiameter = num;
            setup.Zones[1].InternalDiameter = num;
        }

        /// <summary>
        /// Works out the four ring diameters from the configuration. Worked example for key
        /// cb27b2ea (single-mode, MultipleFiber, not enlarged, flag true): core 2.5E-05; cladding
        /// 0.00012 minus 5E-06, about 0.000115; adhesive 0.00013; contact set to 0.00013. Since
        /// contact is not larger than adhesive, three zones come back.
        /// </summary>
        private static List<Zone> CreateZones(Configuration config, bool removeCladdingForMfConnector)
        {
            // Three keys force a 1.5E-05 core whatever their fiber type. Every other key gets
            // 6.5E-05 for multimode and 2.5E-05 for any other FiberType.
            double externalCore = ((config.Key == "746514BB-B16D-46AE-A837-1EBB10EA4FF5" || config.Key == "B09AA07A-75CE-4AC4-A359-99E68937A193" || config.Key == "0ABFEE5E-4BAD-4B79-B2EC-D20709878548") ? 1.5E-05 : ((config.FiberType == FiberType.MultipleMode) ? 6.5E-05 : 2.5E-05));
            double externalCladding;
            double externalAdhesive;
            if (config.Enlarged)
            {
                externalCladding = 0.000115;
                externalAdhesive = 0.000135;
            }
            else
            {
                externalCladding = 0.00012;
                externalAdhesive = 0.00013;
            }

            // Runs after the enlarged choice. All five keys are enlarged single-fiber presets, so
            // they end with cladding 0.00011, adhesive 0.000135 and contact 0.00025.
            if (config.Key == "0c819e13-092e-4ec0-b021-3af82d762558" || config.Key == "587acc0b-8a14-4071-9e1c-4119f77f5937" || config.Key =="9521842a-f36d-4f58-822c-9f2c1b4f12aa" || config.Key == "1770a891-5e04-47b0-9328-4ad0d7b7dc2e" || config.Key == "83e3e981-cec7-4e34-bd7f-6a8741af97c9" )
            {
                externalCladding = 0.00011;
            }

            double externalContact = 0.00025;
            // For multi-fiber connectors the contact diameter is set equal to the adhesive one, so
            // the contact > adhesive test in the four-argument overload fails and only three zones
            // are built.
            if (config.ConnectorType == ConnectorType.MultipleFiber || config.ConnectorType == ConnectorType.MultiFiberStub)
            {
                // Only builders that pass true shrink the cladding. The adhesive ring then starts
                // at the smaller diameter too, because the same value is used for both edges.
                if (removeCladdingForMfConnector)
                {
                    externalCladding -= 5E-06;
                }
                externalContact = externalAdhesive;
            }
            return CreateZones(externalCore, externalCladding, externalAdhesive, externalContact);
        }

        /// <summary>
        /// Lays out concentric rings that share edges: each zone's internal diameter is the
        /// previous zone's external diameter, starting from 0. The adhesive zone is read-only with
        /// both analyses off, yet builders still attach criteria to it. Zone names come from the
        /// Resources strings. The list holds three zones, or four when a contact zone is added.
        /// </summary>
        private static List<Zone> CreateZones(double externalCore, double externalCladding, double externalAdhesive, double externalContact)
        {
            string zoneNameCore = Resources.zoneNameCore;
            string zoneNameCladding = Resources.zoneNameCladding;
            string zoneNameAdhesive = Resources.zoneNameAdhesive;
            string zoneNameContact = Resources.zoneNameContact;
            List<Zone> list = new List<Zone>
            {
                new Zone
                {
                    Name = zoneNameCore,
                    IsReadOnly = false,
                    IsVisible = true,
                    InternalDiameter = 0.0,
                    ExternalDiameter = externalCore,
                    IsDefectsAnalysisActive = true,
                    IsScratchesAnalysisActive = true
                }, 
                new Zone
                {
                    Name = zoneNameCladding,
                    IsReadOnly = false,
                    IsVisible = true,
                    InternalDiameter = externalCore,
                    ExternalDiameter = externalCladding,
                    IsDefectsAnalysisActive = true,
                    IsScratchesAnalysisActive = true
                }, 
                new Zone
                {
                    Name = zoneNameAdhesive,
                    IsReadOnly = true,
                    IsVisible = true,
                    InternalDiameter = externalCladding,
                    ExternalDiameter = externalAdhesive,
                    IsDefectsAnalysisActive = false,
                    IsScratchesAnalysisActive = false
                }
            };
            // A strict comparison, so equal values, which multi-fiber configurations produce, skip
            // the contact zone. The usual 0.00025 against 0.00013 or 0.000135 adds it.
            if (externalContact > externalAdhesive)
            {
                Zone item = new Zone
                {
                    Name = zoneNameContact,
                    IsReadOnly = false,
                    IsVisible = true,
                    InternalDiameter = externalAdhesive,
                    ExternalDiameter = externalContact,
                    IsDefectsAnalysisActive = true,
                    IsScratchesAnalysisActive = true
                };
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Adds two scratch bands: [0, maxSize] with the given count and [maxSize, +infinity] with
        /// count 0.
        /// </summary>
        private static void AddSmallScratches(Zone zone, double maxSize, int tolerance)
        {
            AddSmallScratch(zone, maxSize, tolerance);
            AddIntolerableScratch(zone, maxSize);
        }

        /// <summary>
        /// Like the three-argument overload, but the upper band's count comes from tolerance2
        /// instead of 0. For example (3E-06, int.MaxValue, 3) adds [0, 3E-06] with int.MaxValue and
        /// [3E-06, +infinity] with 3.
        /// </summary>
        private static void AddSmallScratches(Zone zone, double maxSize, int tolerance1, int tolerance2)
        {
            AddSmallScratch(zone, maxSize, tolerance1);
            AddScratch(zone, maxSize, double.PositiveInfinity, tolerance2);
        }

        private static void AddSmallScratch(Zone zone, double maxSize, int tolerance)
        {
            AddScratch(zone, 0.0, maxSize, tolerance);
        }

        /// <summary>
        /// AddAnyScratch, AddNoScratch and AddOneScratch each add one [0, +infinity] band. They
        /// differ only in the count: int.MaxValue, 0, or the caller's value.
        /// </summary>
        private static void AddAnyScratch(Zone zone)
        {
            AddScratch(zone, 0.0, double.PositiveInfinity, int.MaxValue);
        }

        private static void AddNoScratch(Zone zone)
        {
            AddScratch(zone, 0.0, double.PositiveInfinity, 0);
        }

        private static void AddOneScratch(Zone zone, int tolerance)
        {
            AddScratch(zone, 0.0, double.PositiveInfinity, tolerance);
        }

        /// <summary>
        /// Adds the closing band, from minSize to positive infinity with count 0, that the small
        /// and medium helpers put after their lower bands.
        /// </summary>
        private static void AddIntolerableScratch(Zone zone, double minSize)
        {
            AddScratch(zone, minSize, double.PositiveInfinity, 0);
        }

        /// <summary>
        /// Appends one size band and its tolerance count to the zone's ScratchesCriteria. Nothing
        /// here checks the limits; every caller passes a minimum no larger than the maximum, and
        /// the helpers add bands in rising size order.
        /// </summary>
        private static void AddScratch(Zone zone, double minSize, double maxSize, int tolerance)
        {
            zone.ScratchesCriteria.Add(new Criterion<Scratch>
            {
                MinimumSize = minSize,
                MaximumSize = maxSize,
                ToleranceCount = tolerance
            });
        }

        /// <summary>
        /// Defect counterpart of the three-argument AddSmallScratches: [0, maxSize] with the count,
        /// then [maxSize, +infinity] with 0.
        /// </summary>
        private static void AddSmallDefects(Zone zone, double maxSize, int tolerance)
        {
            AddSmallDefect(zone, maxSize, tolerance);
            AddIntolerableDefect(zone, maxSize);
        }

        private static void AddSmallDefect(Zone zone, double maxSize, int tolerance)
        {
            AddDefect(zone, 0.0, maxSize, tolerance);
        }

        /// <summary>
        /// Adds three contiguous defect bands that share edges: [0, mediumMinSize] with
        /// smallTolerance, [mediumMinSize, mediumMaxSize] with mediumTolerance, and [mediumMaxSize,
        /// +infinity] with 0. Every caller passes mediumMinSize below mediumMaxSize.
        /// </summary>
        private static void AddSmallAndMediumDefects(Zone zone, double mediumMinSize, double mediumMaxSize, int smallTolerance, int mediumTolerance)
        {
            AddSmallDefect(zone, mediumMinSize, smallTolerance);
            AddDefect(zone, mediumMinSize, mediumMaxSize, mediumTolerance);
            AddIntolerableDefect(zone, mediumMaxSize);
        }

        /// <summary>
        /// Scratch version of AddSmallAndMediumDefects, adding the same three bands to
        /// ScratchesCriteria.
        /// </summary>
        private static void AddSmallAndMediumScraches(Zone zone, double mediumMinSize, double mediumMaxSize, int smallTolerance, int mediumTolerance)
        {
            AddSmallScratch(zone, mediumMinSize, smallTolerance);
            AddScratch(zone, mediumMinSize, mediumMaxSize, mediumTolerance);
            AddIntolerableScratch(zone, mediumMaxSize);
        }

        /// <summary>
        /// One [0, +infinity] band. AddAnyDefect uses int.MaxValue as the count and AddNoDefect
        /// uses 0.
        /// </summary>
        private static void AddAnyDefect(Zone zone)
        {
            AddDefect(zone, 0.0, double.PositiveInfinity, int.MaxValue);
        }

        private static void AddNoDefect(Zone zone)
        {
            AddDefect(zone, 0.0, double.PositiveInfinity, 0);
        }

        private static void AddIntolerableDefect(Zone zone, double minSize)
        {
            AddDefect(zone, minSize, double.PositiveInfinity, 0);
        }

        /// <summary>
        /// Appends to DefectsCriteria, in the same shape as AddScratch.
        /// </summary>
        private static void AddDefect(Zone zone, double minSize, double maxSize, int tolerance)
        {
            zone.DefectsCriteria.Add(new Criterion<Defect>
            {
                MinimumSize = minSize,
                MaximumSize = maxSize,
                ToleranceCount = tolerance
            });
        }

        /// <summary>
        /// Starts from single-fiber, OutsidePlant and not enlarged, then tries four switches in
        /// turn. Before the second, third and fourth switch it sets ConnectorType to FiberStub,
        /// MultipleFiber and MultiFiberStub. A key's connector type therefore depends on which
        /// switch lists it, and moving a case to another switch changes that type.
        /// </summary>
        private static Configuration GetConfiguration(string configKey)
        {
            // GetConfigurationName runs inside this initializer, so an unknown key throws here and
            // no switch is reached.
            var configuration = new Configuration
            {
                Key = configKey,
                Name = GetConfigurationName(configKey),
                ConnectorType = ConnectorType.SingleFiber,
                SensitivityMode = AnalysisSensitivityMode.OutsidePlant,
                Enlarged = false
            };
            switch (configKey)
            {
                case "6D541E01-5EC7-4cf1-A2BB-81EF8BC82318":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.UltraPhysicalContact;
                    return configuration;
                case "46558BBE-F73B-4d52-B8B6-133ECCA9D698":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    return configuration;
                case "1AAD18FC-7E7B-41d5-AB39-54DD166F5DAB":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.AnglePhysicalContact;
                    return configuration;
                case "28442FE8-75B4-46ab-850E-1EFAC68F0996":
                    configuration.FiberType = FiberType.MultipleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    return configuration;
                case "FD57DE7A-E1D9-4C8E-B4D4-E23440982E1D":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.UltraPhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "746514BB-B16D-46AE-A837-1EBB10EA4FF5":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "60CDEAFD-605F-4F1C-87B8-66075CDAAD74":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.AnglePhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "1D52173C-5917-4344-9E05-402D29E9BA1D":
                    configuration.FiberType = FiberType.MultipleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "9521842a-f36d-4f58-822c-9f2c1b4f12aa":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.UltraPhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "1770a891-5e04-47b0-9328-4ad0d7b7dc2e":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "587acc0b-8a14-4071-9e1c-4119f77f5937":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.AnglePhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "83e3e981-cec7-4e34-bd7f-6a8741af97c9":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "0c819e13-092e-4ec0-b021-3af82d762558":
                    configuration.FiberType = FiberType.MultipleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
            }
            // Reached only by keys that the single-fiber switch did not return. Each later stage
            // overwrites ConnectorType the same way before trying its own keys.
            configuration.ConnectorType = ConnectorType.FiberStub;
            switch (configKey)
            {
                case "dcdf1a81-857f-4698-9215-4be6a300a622":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    return configuration;
                case "2E9E3A57-6CCC-411E-9549-B017D2E249DA":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.SensitivityMode = AnalysisSensitivityMode.OutsidePlant;
                    configuration.Enlarged = true;
                    return configuration;
                case "A894A0EC-0C9E-4ADB-A8CA-022CA37FA6DF":
                    configuration.FiberType = FiberType.MultipleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.SensitivityMode = AnalysisSensitivityMode.OutsidePlant;
                    configuration.Enlarged = true;
                    return configuration;
            }
            configuration.ConnectorType = ConnectorType.MultipleFiber;
            switch (configKey)
            {
                case "cb27b2ea-f4bb-4352-b1dd-29a4c960e65a":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.UltraPhysicalContact;
                    return configuration;
                case "60ec7e02-94b5-4be5-9c19-5805401aac93":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    return configuration;
                case "d0d3503f-2096-42f9-9904-de9c9a056a77":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.AnglePhysicalContact;
                    return configuration;
                case "8f018987-f6cb-40a2-9114-27819b2cfb43":
                    configuration.FiberType = FiberType.MultipleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    return configuration;
                case "2D7ACD94-C6D5-4DB8-945D-5A4876CCF6C4":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.UltraPhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "B09AA07A-75CE-4AC4-A359-99E68937A193":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "39B9DA44-0F67-43D1-9E81-1F2D007D6E5C":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.AnglePhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "4EF6EB82-550B-4B4B-9B27-FED22010FDF1":
                    configuration.FiberType = FiberType.MultipleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
            }
            configuration.ConnectorType = ConnectorType.MultiFiberStub;
            switch (configKey)
            {
                case "66087D1A-AA82-4330-B7E8-173CA95F1B3B":
                    configuration.FiberType = FiberType.MultipleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "0ABFEE5E-4BAD-4B79-B2EC-D20709878548":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.PhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
                case "90EC2EC5-1D37-4F39-B602-C6E625D035FB":
                    configuration.FiberType = FiberType.SingleMode;
                    configuration.PolishingType = PolishingType.AnglePhysicalContact;
                    configuration.Enlarged = true;
                    return configuration;
            }
            return null;
        }

        /// <summary>
        /// Maps each key to its display name in Resources. Because GetConfiguration calls it first,
        /// it also acts as the key check for Create.
        /// </summary>
        private static string GetConfigurationName(string configKey)
        {
            switch (configKey)
            {
                case "66087D1A-AA82-4330-B7E8-173CA95F1B3B":
                    return Resources.configNameIEC_61300_3_35_MM_MF_TR_PC_Ed2;
                case "0ABFEE5E-4BAD-4B79-B2EC-D20709878548":
                    return Resources.configNameIEC_61300_3_35_SM_MF_TR_PC_ORL_Greater_26_dB_Ed2;
                case "90EC2EC5-1D37-4F39-B602-C6E625D035FB":
                    return Resources.configNameIEC_61300_3_35_SM_MF_TR_APC_Ed2;
                case "6D541E01-5EC7-4cf1-A2BB-81EF8BC82318":
                    return Resources.configNameIEC_61300_3_35_SM_SF_UPC_ORL_Greater_45_dB;
                case "46558BBE-F73B-4d52-B8B6-133ECCA9D698":
                    return Resources.configNameIEC_61300_3_35_SM_SF_PC_ORL_Greater_26_dB;
                case "1AAD18FC-7E7B-41d5-AB39-54DD166F5DAB":
                    return Resources.configNameIEC_61300_3_35_SM_SF_APC;
                case "28442FE8-75B4-46ab-850E-1EFAC68F0996":
                    return Resources.configNameIEC_61300_3_35_MM_SF_PC;
                case "dcdf1a81-857f-4698-9215-4be6a300a622":
                    return Resources.configNameIecSmSfpField;
                case "2E9E3A57-6CCC-411E-9549-B017D2E249DA":
                    return Resources.configNameIecSmSfpNewEd2;
                case "A894A0EC-0C9E-4ADB-A8CA-022CA37FA6DF":
                    return Resources.configNameIecMmSfpNewEd2;
                case "cb27b2ea-f4bb-4352-b1dd-29a4c960e65a":
                    return Resources.configNameIEC_61300_3_35_SM_MF_UPC_ORL_Greater_45_dB;
                case "60ec7e02-94b5-4be5-9c19-5805401aac93":
                    return Resources.configNameIEC_61300_3_35_SM_MF_PC_ORL_Greater_26_dB;
                case "d0d3503f-2096-42f9-9904-de9c9a056a77":
                    return Resources.configNameIEC_61300_3_35_SM_MF_APC;
                case "8f018987-f6cb-40a2-9114-27819b2cfb43":
                    return Resources.configNameIEC_61300_3_35_MM_MF_PC;
                case "FD57DE7A-E1D9-4C8E-B4D4-E23440982E1D":
                    return Resources.configNameIEC_61300_3_35_SM_SF_UPC_ORL_Greater_45_dB_Ed2;
                case "9521842a-f36d-4f58-822c-9f2c1b4f12aa":
                    return Resources.configNameIEC_61300_3_35_SM_SF_UPC_ORL_Greater_45_dB_Ed3;
                case "1D52173C-5917-4344-9E05-402D29E9BA1D":
                    return Resources.configNameIEC_61300_3_35_MM_SF_PC_Ed2;
                case "60CDEAFD-605F-4F1C-87B8-66075CDAAD74":
                    return Resources.configNameIEC_61300_3_35_SM_SF_APC_Ed2;
                case "0c819e13-092e-4ec0-b021-3af82d762558":
                    return Resources.configNameIEC_61300_3_35_MM_SF_PC_Ed3;
                case "587acc0b-8a14-4071-9e1c-4119f77f5937":
                    return Resources.configNameIEC_61300_3_35_SM_SF_APC_Ed3;
                case "746514BB-B16D-46AE-A837-1EBB10EA4FF5":
                    return Resources.configNameIEC_61300_3_35_SM_SF_PC_ORL_Greater_26_dB_Ed2;
                case "1770a891-5e04-47b0-9328-4ad0d7b7dc2e":
                    return Resources.configNameIEC_61300_3_35_SM_SF_PC_ORL_Greater_26_dB_Ed3;
                case "83e3e981-cec7-4e34-bd7f-6a8741af97c9":
                    return Resources.configNameIEC_61300_3_35_SM_SF_PC_ORL_Greater_35_dB_Ed3;
                case "2D7ACD94-C6D5-4DB8-945D-5A4876CCF6C4":
                    return Resources.configNameIEC_61300_3_35_SM_MF_UPC_ORL_Greater_45_dB_Ed2;
                case "B09AA07A-75CE-4AC4-A359-99E68937A193":
                    return Resources.configNameIEC_61300_3_35_SM_MF_PC_ORL_Greater_26_dB_Ed2;
                case "39B9DA44-0F67-43D1-9E81-1F2D007D6E5C":
                    return Resources.configNameIEC_61300_3_35_SM_MF_APC_Ed2;
                case "4EF6EB82-550B-4B4B-9B27-FED22010FDF1":
                    return Resources.configNameIEC_61300_3_35_MM_MF_PC_Ed2;
                // Any key not listed ends here, including null and a listed key written in
                // different letter case.
                default:
                    throw new Exception("Invalid config");
            }
        }
    }
}

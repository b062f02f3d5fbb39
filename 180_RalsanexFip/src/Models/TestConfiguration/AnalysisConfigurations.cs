/*
 * Defines the fixed string keys of the known analysis setups, plus factory aliases that reuse
 * those keys, and builds the list of setups a client may use. The constructor keeps the client
 * configuration's enabled connectors and creates one setup through AnalysisSetupFactory for each
 * factory configuration, pairing each setup with its enabled flag. Exists then looks a setup up in
 * that list by key. GetFactoryAnalysisSetupName is static and needs no instance; it maps a
 * connector type to a localized setup name.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Fip.Resources.Properties.Base;

namespace Ralsanex.Fip.Models.TestConfiguration
{
    public class AnalysisConfigurations
    {
        /// <summary>
        /// Exists compares keys with ordinal, case-sensitive string equality, so the upper-case and
        /// lower-case key forms in these groups must be matched exactly as written.
        /// </summary>
        public const string Iec61300SmSfUpcOrlGreater45Db = "6D541E01-5EC7-4cf1-A2BB-81EF8BC82318";
        public const string Iec61300SmSfPcOrlGreater26Db = "46558BBE-F73B-4d52-B8B6-133ECCA9D698";
        public const string Iec61300SmSfApc = "1AAD18FC-7E7B-41d5-AB39-54DD166F5DAB";
        public const string Iec61300MmSfPc = "28442FE8-75B4-46ab-850E-1EFAC68F0996";

        public const string Iec61300MmSfPcEd2 = "1D52173C-5917-4344-9E05-402D29E9BA1D";
        public const string Iec61300SmSfApcEd2 = "60CDEAFD-605F-4F1C-87B8-66075CDAAD74";
        public const string Iec61300SmSfUpcOrlGreater45DbEd2 = "FD57DE7A-E1D9-4C8E-B4D4-E23440982E1D";
        public const string Iec61300SmSfPcOrlGreater26DbEd2 = "746514BB-B16D-46AE-A837-1EBB10EA4FF5";

        public const string Iec61300MmSfPcAndApcEd3 = "0c819e13-092e-4ec0-b021-3af82d762558";
        public const string Iec61300SmSfApcEd3 = "587acc0b-8a14-4071-9e1c-4119f77f5937";
        public const string Iec61300SmSfUpcOrlGreater45DbEd3 = "9521842a-f36d-4f58-822c-9f2c1b4f12aa";
        public const string Iec61300SmSfPcOrlGreater26DbEd3 = "1770a891-5e04-47b0-9328-4ad0d7b7dc2e";
        public const string Iec61300SmSfPcOrlGreater35DbEd3 = "83e3e981-cec7-4e34-bd7f-6a8741af97c9";
        public const string IecSmSfpField = "dcdf1a81-857f-4698-9215-4be6a300a622";

        public const string IecSmSfpNewEd2 = "2E9E3A57-6CCC-411E-9549-B017D2E249DA";
        public const string IecMmSfpNewEd2 = "A894A0EC-0C9E-4ADB-A8CA-022CA37FA6DF";

        public const string Iec61300SmMfUpcOrlGreater45Db = "cb27b2ea-f4bb-4352-b1dd-29a4c960e65a";
        public const string Iec61300SmMfPcOrlGreater26Db = "60ec7e02-94b5-4be5-9c19-5805401aac93";
        public const string Iec61300SmMfApc = "d0d3503f-2096-42f9-9904-de9c9a056a77";
        public const string Iec61300MmMfPc = "8f018987-f6cb-40a2-9114-27819b2cfb43";

        public const string Iec61300SmMfUpcOrlGreater45DbEd2 = "2D7ACD94-C6D5-4DB8-945D-5A4876CCF6C4";
        public const string Iec61300SmMfPcOrlGreater26DbEd2 = "B09AA07A-75CE-4AC4-A359-99E68937A193";
        public const string Iec61300SmMfApcEd2 = "39B9DA44-0F67-43D1-9E81-1F2D007D6E5C";
        public const string Iec61300MmMfPcEd2 = "4EF6EB82-550B-4B4B-9B27-FED22010FDF1";
        public const string Iec61300MmMfTrPcEd2 = "66087D1A-AA82-4330-B7E8-173CA95F1B3B";

        public const string Iec61300SmMfTrApcEd2 = "90EC2EC5-1D37-4F39-B602-C6E625D035FB";
        public const string Iec61300SmMfTrPcOrlGreater26DbEd2 = "0ABFEE5E-4BAD-4B79-B2EC-D20709878548";

        /// <summary>
        /// The factory constants only alias keys declared above, so several factory names share one
        /// string; for example FactoryAnalysisSetupSfSm and FactoryAnalysisSetupSfSmEd3 are the
        /// same key.
        /// </summary>
        public const string FactoryAnalysisSetupSfSm = Iec61300SmSfPcOrlGreater26DbEd3;
        public const string FactoryAnalysisSetupSfSmAPC = Iec61300SmSfApcEd3;
        public const string FactoryAnalysisSetupSfMm = Iec61300MmSfPcAndApcEd3;
        public const string FactoryAnalysisSetupSfpSm = IecSmSfpNewEd2;

        public const string FactoryAnalysisSetupSfSmEd3 = Iec61300SmSfPcOrlGreater26DbEd3;
        public const string FactoryAnalysisSetupSfSmAPCEd3 = Iec61300SmSfApcEd3;
        public const string FactoryAnalysisSetupSfMmEd3 = Iec61300MmSfPcAndApcEd3;
        public const string FactoryAnalysisSetupSfpSmAPC = IecMmSfpNewEd2;
        public const string FactoryAnalysisSetupSfpMm = IecMmSfpNewEd2;

        public const string FactoryAnalysisSetupMfSm = Iec61300SmMfPcOrlGreater26DbEd2;
        public const string FactoryAnalysisSetupMfSmAPC = Iec61300SmMfApcEd2;
        public const string FactoryAnalysisSetupMfMm = Iec61300MmMfPcEd2;

        public const string FactoryAnalysisSetupSmMfTr = Iec61300SmMfTrPcOrlGreater26DbEd2;
        public const string FactoryAnalysisSetupSmMfTrAPC = Iec61300SmMfTrApcEd2;
        public const string FactoryAnalysisSetupMmMfTr = Iec61300MmMfTrPcEd2;

        /// <summary>
        /// The constructor fills this list once, in the order of the client configuration's factory
        /// configurations. The private setter stops callers from replacing the list, but they can
        /// still change its contents.
        /// </summary>
        public List<AnalysisSetupInfo> AnalysisSetupList { get; private set; }

        /// <summary>
        /// This is the same list instance as the client configuration's EnabledConnectors, not a
        /// copy, so a change made through either reference shows in both.
        /// </summary>
        public List<ConnectorType> EnabledConnectors { get; private set; }

        public AnalysisConfigurations(ClientConfiguration clientConfiguration)
        {
            // The list must exist before AddFactorySetups runs, because that method appends to the
            // list passed in.
            AnalysisSetupList = new List<AnalysisSetupInfo>();
            EnabledConnectors = clientConfiguration.EnabledConnectors;
            AddFactorySetups(AnalysisSetupList, clientConfiguration);
        }

        /// <summary>
        /// Only the setup's Key is used, so a null setup throws NullReferenceException.
        /// </summary>
        public bool Exists(AnalysisSetup setup)
        {
            return Exists(setup.Key);
        }

        public bool Exists(string setupKey)
        {
            // This is a linear scan that returns false when the list is empty.
            return AnalysisSetupList.Any(x => x.AnalysisSetup.Key == setupKey);
        }


        private void AddFactorySetups(List<AnalysisSetupInfo> analysisSetups, ClientConfiguration clientConfiguration)
        {
            // Duplicate keys in FactoryConfigurations produce duplicate entries, because nothing
            // here filters them out.
            foreach (var factoryConfiguration in clientConfiguration.FactoryConfigurations)
            {
                CreateAndAddFactorySetups(analysisSetups, factoryConfiguration);
            }
        }

        private void CreateAndAddFactorySetups(List<AnalysisSetupInfo> analysisSetups, SetupConfiguration config)
        {
            // The setup is created even when the configuration is disabled; IsEnabled is only
            // stored next to it.
            var setup = AnalysisSetupFactory.Create(config.Key);
            analysisSetups.Add(new AnalysisSetupInfo(setup, config.IsEnabled));
        }

        /// <summary>
        /// Multi-fiber and fiber-stub connectors get their own names, and every other connector
        /// value falls back to the single-fiber UPC name.
        /// </summary>
        public static string GetFactoryAnalysisSetupName(ConnectorType connector)
        {
            switch (connector)
            {
                case ConnectorType.MultipleFiber:
                    return Resources.Properties.Base.Resources.configNameIEC_61300_3_35_SM_MF_UPC_ORL_Greater_45_dB;
                case ConnectorType.FiberStub:
                    return Resources.Properties.Base.Resources.configNameIecSmSfpNew;
                default:
                    return Resources.Properties.Base.Resources.configNameIEC_61300_3_35_SM_SF_UPC_ORL_Greater_45_dB;
            }
        }
    }
}

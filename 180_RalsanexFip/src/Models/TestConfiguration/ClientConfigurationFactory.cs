/*
 * Builds preset ClientConfiguration instances: each public method picks a set of enabled connector
 * types, then fills FactoryConfigurations with fixed setup keys through the private Add helpers,
 * every entry enabled. The helpers only append, so the order of calls sets the order of the list,
 * and calling one twice on the same configuration would add its keys again. Each call returns a
 * new instance, so a caller can change the result without affecting later calls.
 */
namespace Ralsanex.Fip.Models.TestConfiguration
{
    public class ClientConfigurationFactory
    {
        /// <summary>
        /// Appends 13 enabled setup keys; GetDefault and GetMobileDefault both start their list
        /// with these.
        /// </summary>
        private static void AddDefaultSfConfigurations(ClientConfiguration config)
        {
            config.FactoryConfigurations.Add(new SetupConfiguration("1770a891-5e04-47b0-9328-4ad0d7b7dc2e", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("83e3e981-cec7-4e34-bd7f-6a8741af97c9", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("9521842a-f36d-4f58-822c-9f2c1b4f12aa", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("0c819e13-092e-4ec0-b021-3af82d762558", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("587acc0b-8a14-4071-9e1c-4119f77f5937", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("746514BB-B16D-46AE-A837-1EBB10EA4FF5", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("FD57DE7A-E1D9-4C8E-B4D4-E23440982E1D", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("1D52173C-5917-4344-9E05-402D29E9BA1D", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("60CDEAFD-605F-4F1C-87B8-66075CDAAD74", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("6D541E01-5EC7-4cf1-A2BB-81EF8BC82318", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("46558BBE-F73B-4d52-B8B6-133ECCA9D698", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("1AAD18FC-7E7B-41d5-AB39-54DD166F5DAB", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("28442FE8-75B4-46ab-850E-1EFAC68F0996", true));
        }

        /// <summary>
        /// Appends 3 keys, placed right after the AddDefaultSfConfigurations entries in GetDefault
        /// and GetMobileDefault.
        /// </summary>
        private static void AddDefaultTranceiverConfigurations(ClientConfiguration config)
        {
            config.FactoryConfigurations.Add(new SetupConfiguration("2E9E3A57-6CCC-411E-9549-B017D2E249DA", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("A894A0EC-0C9E-4ADB-A8CA-022CA37FA6DF", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("dcdf1a81-857f-4698-9215-4be6a300a622", true));
        }

        /// <summary>
        /// Appends 8 keys; it is the only helper GetMpo calls, so that configuration holds exactly
        /// these 8.
        /// </summary>
        private static void AddDefaultMultiFiberConfigurations(ClientConfiguration config)
        {
            config.FactoryConfigurations.Add(new SetupConfiguration("39B9DA44-0F67-43D1-9E81-1F2D007D6E5C", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("4EF6EB82-550B-4B4B-9B27-FED22010FDF1", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("B09AA07A-75CE-4AC4-A359-99E68937A193", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("2D7ACD94-C6D5-4DB8-945D-5A4876CCF6C4", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("cb27b2ea-f4bb-4352-b1dd-29a4c960e65a", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("60ec7e02-94b5-4be5-9c19-5805401aac93", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("d0d3503f-2096-42f9-9904-de9c9a056a77", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("8f018987-f6cb-40a2-9114-27819b2cfb43", true));
        }

        /// <summary>
        /// Appends 3 keys; only GetDefault calls it, so they always come last there.
        /// </summary>
        private static void AddDefaultMultiFiberTransceiverConfigurations(ClientConfiguration config)
        {
            config.FactoryConfigurations.Add(new SetupConfiguration("0ABFEE5E-4BAD-4B79-B2EC-D20709878548", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("90EC2EC5-1D37-4F39-B602-C6E625D035FB", true));
            config.FactoryConfigurations.Add(new SetupConfiguration("66087D1A-AA82-4330-B7E8-173CA95F1B3B", true));
        }

        /// <summary>
        /// Enables all four connector types and adds all four key groups in order, 13 + 3 + 8 + 3 =
        /// 27 entries.
        /// </summary>
        public static ClientConfiguration GetDefault()
        {
            var c = new ClientConfiguration(new[]
                                                {
                                                    ConnectorType.SingleFiber,
                                                    ConnectorType.MultipleFiber,
                                                    ConnectorType.FiberStub,
                                                    ConnectorType.MultiFiberStub
                                                });
            AddDefaultSfConfigurations(c);
            AddDefaultTranceiverConfigurations(c);
            AddDefaultMultiFiberConfigurations(c);
            AddDefaultMultiFiberTransceiverConfigurations(c);

            return c;
        }

        public static ClientConfiguration GetDalradexConfig()
        {
            // The FactoryConfigurations block is a collection initializer, not an assignment: the
            // setter is private, so C# calls Add on the list the constructor already created. The
            // three keys also appear in AddDefaultSfConfigurations, and the result enables only
            // SingleFiber.
            var c = new ClientConfiguration(new[] { ConnectorType.SingleFiber })
            {
                FactoryConfigurations =
                {
                    new SetupConfiguration("6D541E01-5EC7-4cf1-A2BB-81EF8BC82318", true),
                    new SetupConfiguration("1AAD18FC-7E7B-41d5-AB39-54DD166F5DAB", true),
                    new SetupConfiguration("28442FE8-75B4-46ab-850E-1EFAC68F0996", true),
                }
            };

            return c;
        }

        /// <summary>
        /// Enables SingleFiber and FiberStub only and adds 13 + 3 = 16 entries; the multi-fiber key
        /// groups are left out.
        /// </summary>
        public static ClientConfiguration GetMobileDefault()
        {
            var c = new ClientConfiguration(new[]
                                                {
                                                    ConnectorType.SingleFiber,
                                                    ConnectorType.FiberStub
                                                });
            AddDefaultSfConfigurations(c);
            AddDefaultTranceiverConfigurations(c);

            return c;
        }

        /// <summary>
        /// Enables only MultipleFiber with the 8 multi-fiber keys; the 3 keys from
        /// AddDefaultMultiFiberTransceiverConfigurations are not included.
        /// </summary>
        public static ClientConfiguration GetMpo()
        {
            var c = new ClientConfiguration(new[]
                                                {
                                                    ConnectorType.MultipleFiber
                                                });
            AddDefaultMultiFiberConfigurations(c);

            return c;
        }
    }
}

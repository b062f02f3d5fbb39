using System;
using System.IO;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPattern;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 054: the pattern feature's service disruption test (SDT) configuration as it travels between the client and
    /// the instrument: its binary form and the command that changes its trigger; and what the pattern receiver hands
    /// the report (the report's database holds only the objects its test applications report).
    /// </summary>
    public class TFPatternTests
    {
        [Fact]
        public void SdtConfiguration_TravelsWithItsFourByteTrigger()
        {
            var id = new DbObjectID("Shell", "TelecomDir.Bert.Pattern", "SdtConfiguration");
            var formatter = new DbSdtConfigurationRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), id);
            var sent = new DbSdtConfigurationRx();
            sent.TestPeriod.Value = 300;
            sent.MeasurementMode.Value = SdtMeasurementMode.NoTraffic;
            sent.Layer.Value = SdtLayerType.Hop;
            sent.Trigger.Value = SdtTriggerType.HopPlm;

            var received = new DbSdtConfigurationRx();
            using (var stream = new MemoryStream())
            {
                ((IDbBinaryFormatter)formatter).Serialize(sent, new DbSerializationBinaryWriter(stream), DbSerializationConfiguration.WithStates, null);
                stream.Position = 0;
                ((IDbBinaryFormatter)formatter).Deserialize(received, new DbSerializationBinaryReader(stream), DbSerializationConfiguration.WithStates, null);
                Assert.Equal(stream.Length, stream.Position);
            }
            Assert.Equal(300u, received.TestPeriod.Value);
            Assert.Equal(SdtMeasurementMode.NoTraffic, received.MeasurementMode.Value);
            Assert.Equal(SdtLayerType.Hop, received.Layer.Value);
            Assert.Equal(SdtTriggerType.HopPlm, received.Trigger.Value);

            // The trigger (0x51008) does not fit in the one byte the mode and layer take.
            ISerializedCommand command = formatter.CreateTriggerCommand(SdtTriggerType.HopPlm);
            Assert.Same(id, command.DestinationID);
            Assert.Equal(105u, BitConverter.ToUInt32(command.Data, 0));
            Assert.Equal(0x51008u, BitConverter.ToUInt32(command.Data, 4));
        }

        /// <summary>The test application's controllers as they are, without the instrument's interceptors.</summary>
        internal sealed class Unproxied : IProxyFactory
        {
            public TObject CreateClassProxyWithMixin<TObject, TMixin>(TMixin realObject, InterceptorType[] selectedInterceptors, params object[] ctorArguments) where TObject : class { throw new NotSupportedException(); }
            public TObject CreateClassProxy<TObject, TAdditionalInterface>(InterceptorType[] selectedInterceptors, params object[] ctorArguments) where TObject : class { throw new NotSupportedException(); }
            public TTarget CreateInterfaceProxyWithTarget<TTarget, TProxyBaseType>(TTarget targetObject, InterceptorType[] selectedInterceptors, ProxyGenerationHookType hookType, params Type[] additionalInterfaces) where TTarget : class { return targetObject; }
            public TTarget CreateInterfaceProxyWithTarget<TTarget>(TTarget targetObject, InterceptorType[] selectedInterceptors, ProxyGenerationHookType hookType, params Type[] additionalInterfaces) { return targetObject; }
            public object GetTargetObject(object proxy) { return proxy; }
            public object CreateComObjectInterceptors(Type comObjectType, object comObjectToWrap, Castle.DynamicProxy.IInterceptor interceptor) { return comObjectToWrap; }
        }

        internal sealed class NoCommands : IDbCommander
        {
            public void SendCommand(ISerializedCommand serializedCommand)
            {
            }
        }

        [Fact]
        public void ThePatternReceiverReportsTheObjectsItsReportSectionsRead()
        {
            using (var context = new WindsorWorkContext(new WindsorWorkContextFactory()))
            {
                context.Services.RegisterService(new Unproxied(), typeof(IProxyFactory));
                context.Services.RegisterService(new NoCommands(), typeof(IDbCommander));
                var rx = new TAPatternRx(context, new DbObjectID("", "Test1", ""), RxApplicationType.MainTelecom);

                var reported = ((IReportElement)rx).GetReportDbObjectIds();

                // The pattern, test configuration and results sections order these from the report's database.
                Assert.Contains(rx.ConfigurationID, reported);
                Assert.Contains(rx.ThresholdInjectionID, reported);
                Assert.Contains(rx.StatisticID, reported);
            }
        }
    }
}

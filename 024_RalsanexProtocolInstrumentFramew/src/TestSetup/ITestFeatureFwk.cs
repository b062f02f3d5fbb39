/*
 * Internal test feature that also configures hardware. It adds an upstream connection point,
 * settable context ID and instrument, per-node test app dependency lists, a construction service
 * setter and an argument-free Initialize.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Def.Interop;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    internal interface ITestFeatureFwk : ITestFeature, ITestSetupElement, IDisposable, ISaveAndLoadElement, ITestFeatureHardwareConfiguration
    {
        ITestBluePrintElement UpstreamConnectionPoint { get; }

        IDbObjectID Context { get; set; }

        /// <summary>
        /// Looks up dependencies per canvas node ID and returns the same TestAppNodeDependencyInfo
        /// list type that blueprint components hold.
        /// </summary>
        IList<TestAppNodeDependencyInfo> GetTestAppNodeDependencyList(ITestCanvasNodeId nodeID);
        void SetTestConstructionService(ITestConstructionService testConstructionService);

        void Initialize();
        IComProtocolInstrument Instrument { get; set; }
    }
}

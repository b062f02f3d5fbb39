/*
 * Declares a test feature as a disposable, saveable setup element. It carries its setup
 * controller, attributed data object, app container if exposed, output ID, instance number on the
 * input, transmission direction, parent feature and feature ID.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    public interface ITestFeature : ITestSetupElement, IDisposable, ISaveAndLoadElement
    {
        ICtrlTestFeatureSetup Setup { get; }
        int InstanceOnInputID { get; set; }
        IAttributedDbObject Data { get; }
        ITestAppContainer AppContainerIfExposed { get; }
        TFOutputId ID { get; set; }
        TransmissionDirection Direction { get; }

        /// <summary>
        /// Both getters require a class type; the caller picks proxied or non-proxied access by
        /// which one it calls.
        /// </summary>
        T GetProxiedSetup<T>() where T : class;
        T GetNonProxiedSetup<T>() where T : class;

        ITestFeature ParentElement { get; set; }
        ITestFeatureID TestFeatureId { get; }
    }
}

/*
 * Typed factory that creates one button presenter per performance monitoring layer, each bound to
 * a single IEpmsLayerButtonView such as an entry of AvailableButtons in the selection view. It
 * covers the Hop, Lop, Section/Rs and Line/Ms layers, pattern, E1 to E4, and Ds1/Ds3. Dual-port
 * variants exist only for pattern, Ds3, Ds1 and E1.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// The SdkReference development stage is set on the interface and again on every method below.
    /// </summary>
    [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
    public interface IPerformanceMonitoringLayerSelectionPresenterFactory : ITypedFactory
    {
        /// <summary>
        /// Hop and Lop each get a distinct presenter type, as do the Section/Rs and Line/Ms layers
        /// after them.
        /// </summary>
        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        HopPerformanceMonitoringLayerButtonPresenter CreateHopPerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        LopPerformanceMonitoringLayerButtonPresenter CreateLopPerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        /// <summary>
        /// Combined Section/Rs name: a single presenter type serves both names of this layer.
        /// </summary>
        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        SectionRsPerformanceMonitoringLayerButtonPresenter CreateSectionRsPerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        LineMsPerformanceMonitoringLayerButtonPresenter CreateLineMsPerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);


        /// <summary>
        /// Single-port pattern presenter. The dual-port one below is a separate type rather than an
        /// option on this one.
        /// </summary>
        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        PatternPerformanceMonitoringLayerButtonPresenter CreatePatternPerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        /// <summary>
        /// Dual-port pattern variant; it takes the same single view argument as every other method
        /// here.
        /// </summary>
        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        PatternDualPortPerformanceMonitoringLayerButtonPresenter CreatePatternDualPortPerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        /// <summary>
        /// E4 down to E1 follow, each with its own presenter type. Only E1 also has a dual-port
        /// variant, at the end.
        /// </summary>
        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        E4PerformanceMonitoringLayerButtonPresenter CreateE4PerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view);

        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        E3PerformanceMonitoringLayerButtonPresenter CreateE3PerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        E2PerformanceMonitoringLayerButtonPresenter CreateE2PerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        E1PerformanceMonitoringLayerButtonPresenter CreateE1PerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        /// <summary>
        /// Ds3 and Ds1 each have a single-port presenter here and a dual-port one further down.
        /// </summary>
        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        Ds3PerformanceMonitoringLayerButtonPresenter CreateDs3PerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        Ds1PerformanceMonitoringLayerButtonPresenter CreateDs1PerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        /// <summary>
        /// Dual-port Ds3 variant. Like every creation method here, it takes only the button view
        /// and no model provider.
        /// </summary>
        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        Ds3DualPortPerformanceMonitoringLayerButtonPresenter CreateDs3DualPortPerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        
        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        Ds1DualPortPerformanceMonitoringLayerButtonPresenter CreateDs1DualPortPerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view);

        /// <summary>
        /// Dual-port E1 variant, the last of the four dual-port methods after pattern, Ds3 and Ds1.
        /// </summary>
        [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
        E1DualPortPerformanceMonitoringLayerButtonPresenter CreateE1DualPortPerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view);
    }
}

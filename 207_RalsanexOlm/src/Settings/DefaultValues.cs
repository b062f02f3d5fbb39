using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.Settings
{
    /// <summary>
    /// Default values and allowed ranges of the OLM setup and thresholds: losses and reflectances in dB, lengths in
    /// meters, attenuations in dB per meter. The derived product defaults (<see cref="OlxDefaultValues"/>) set their own
    /// single-mode link values and ranges.
    /// </summary>
    public class DefaultValues
    {
        public const bool DefaultApplySpecificBidirThresholds = false;
        public const bool DefaultApplyUnidirThreshold = true;
        public const bool DefaultIgnoreUnidirElements = false;
        public const bool DefaultDynamicLinkLossThresholds = false;
        // The pass/fail options the OLM thresholds page (176) and project properties (157) reset to.
        public const bool DefaultCustomPassFailThresholds = false;
        public const bool DefaultFixedLinkLossThresholds = true;
        public const bool DefaultApplyThresholdsOnElements = true;
        public const FiberTypes DefaultFiberType = FiberTypes.SingleMode;

        // Numbers of connections, splices and custom elements counted in the maximum link loss.
        public const int DefaultConnectionsCount = 2;
        public const int MinimumConnectionsCount = 0;
        public const int MaximumConnectionsCount = 100;
        public const int DefaultSplicesCount = 0;
        public const int MinimumSplicesCount = 0;
        public const int MaximumSplicesCount = 100;
        public const int DefaultCustomElementsCount = 0;
        public const int MinimumCustomElementsCount = 0;
        public const int MaximumCustomElementsCount = 100;

        public DefaultValues()
        {
            DefaultSmMaximumLinkLoss = 15;
            DefaultMaximumLinkLength = 40000;
            DefaultSmMaximumLinkOrl = 25;
            DefaultSmConnectorReflectance = -40;
            DefaultSmConnectorLoss = 0.75;
            DefaultSmSpliceLoss = 0.30;
            DefaultLaunchFiberLength = 20;
            DefaultReceiveFiberLength = 20;
            DefaultCouplerLoss = 1;
            DefaultCouplerReflectance = -40;
            DefaultSplitterLoss = 4.5;
            DefaultUnbalancedSplitterLoss = 4.5;
            DefaultUnbalancedSplitterReflectance = -55;
            DefaultSmMaximumLinkLength = 40000;
            DefaultMmMinimumLinkLoss = 0;
            DefaultMmMaximumLinkLoss = 8;
            DefaultMmMaximumLinkLength = 2000;
            DefaultMmMaximumLinkOrl = 20;
            DefaultMmConnectorReflectance = -35;
            DefaultMmConnectorLoss = 0.75;
            DefaultMmSpliceLoss = 0.30;
            DefaultFirstConnectorLoss = 0.75;
            DefaultLastConnectorLoss = 0.75;
            DefaultFirstConnectorReflectance = -40;
            DefaultLastConnectorReflectance = -40;
            DefaultFiberAttenuation = 0.0004;
            DefaultAverageSpliceLoss = 0.30;
            DefaultSplitterReflectance = -55;
            DefaultSplitterLoss1By2 = 4.5; DefaultSplitterLoss1By4 = 8.5; DefaultSplitterLoss1By8 = 12; DefaultSplitterLoss1By16 = 15;
            DefaultSplitterLoss1By32 = 18.5; DefaultSplitterLoss1By64 = 22; DefaultSplitterLoss1By128 = 25.5;
            DefaultSplitterLoss2By2 = 3.8; DefaultSplitterLoss2By4 = 7.5; DefaultSplitterLoss2By8 = 11; DefaultSplitterLoss2By16 = 14.4;
            DefaultSplitterLoss2By32 = 17.8; DefaultSplitterLoss2By64 = 21.3; DefaultSplitterLoss2By128 = 24.5;
        }

        public double DefaultSmMinimumLinkLoss { get; set; }
        public double DefaultSmMaximumLinkLoss { get; set; }
        public double DefaultSmMaximumLinkLength { get; set; }
        public double DefaultSmMaximumLinkOrl { get; set; }
        public double DefaultSmConnectorReflectance { get; set; }
        public double DefaultSmConnectorLoss { get; set; }
        public double DefaultSmSpliceLoss { get; set; }
        public double DefaultMmMinimumLinkLoss { get; set; }
        public double DefaultMmMaximumLinkLoss { get; set; }
        public double DefaultMmMaximumLinkLength { get; set; }
        public double DefaultMmMaximumLinkOrl { get; set; }
        public double DefaultMmConnectorReflectance { get; set; }
        public double DefaultMmConnectorLoss { get; set; }
        public double DefaultMmSpliceLoss { get; set; }
        public double DefaultMinimumLinkLength { get; set; }
        public double DefaultMaximumLinkLength { get; set; }
        public double DefaultLaunchFiberLength { get; set; }
        public double DefaultReceiveFiberLength { get; set; }
        public double DefaultFirstConnectorLoss { get; set; }
        public double DefaultLastConnectorLoss { get; set; }
        public double DefaultFirstConnectorReflectance { get; set; }
        public double DefaultLastConnectorReflectance { get; set; }
        public double DefaultFiberAttenuation { get; set; }
        public double DefaultAverageSpliceLoss { get; set; }
        public double DefaultSplitterReflectance { get; set; }
        public double DefaultSplitterLoss1By2 { get; set; }
        public double DefaultSplitterLoss1By4 { get; set; }
        public double DefaultSplitterLoss1By8 { get; set; }
        public double DefaultSplitterLoss1By16 { get; set; }
        public double DefaultSplitterLoss1By32 { get; set; }
        public double DefaultSplitterLoss1By64 { get; set; }
        public double DefaultSplitterLoss1By128 { get; set; }
        public double DefaultSplitterLoss2By2 { get; set; }
        public double DefaultSplitterLoss2By4 { get; set; }
        public double DefaultSplitterLoss2By8 { get; set; }
        public double DefaultSplitterLoss2By16 { get; set; }
        public double DefaultSplitterLoss2By32 { get; set; }
        public double DefaultSplitterLoss2By64 { get; set; }
        public double DefaultSplitterLoss2By128 { get; set; }
        public double DefaultCouplerLoss { get; set; }
        public double DefaultCouplerReflectance { get; set; }
        public double DefaultSplitterLoss { get; set; }
        public double DefaultUnbalancedSplitterLoss { get; set; }
        public double DefaultUnbalancedSplitterReflectance { get; set; }

        public virtual double MinimumLinkLoss { get { return 0; } }
        public virtual double MaximumLinkLoss { get { return 15; } }
        public virtual double MinimumLinkLength { get { return 0; } }
        public virtual double MaximumLinkLength { get { return 40000; } }
        public virtual double MinimumLinkOrl { get { return 25; } }
        public virtual double MaximumLinkOrl { get { return 70; } }
        public virtual double MinimumConnectorReflectance { get { return -70; } }
        public virtual double MaximumConnectorReflectance { get { return -25; } }
        public virtual double MinimumConnectorLoss { get { return 0.30; } }
        public virtual double MaximumConnectorLoss { get { return 3; } }
        // The coupler's loss and reflectance range, which the iOLM plug-in's job validator (157) reads.
        public virtual double MinimumCouplerLoss { get { return MinimumConnectorLoss; } }
        public virtual double MaximumCouplerLoss { get { return MaximumConnectorLoss; } }
        public virtual double MinimumCouplerReflectance { get { return MinimumConnectorReflectance; } }
        public virtual double MaximumCouplerReflectance { get { return MaximumConnectorReflectance; } }
        // The splitter loss ranges by ratio (the OTDR/OLM threshold helper, 175): OLM's least loss a ratio, up to 26 dB.
        public virtual double MinimumSplitterLoss1By2 { get { return 2.5; } }
        public virtual double MaximumSplitterLoss1By2 { get { return 26; } }
        public virtual double MinimumSplitterLoss1By4 { get { return 6; } }
        public virtual double MaximumSplitterLoss1By4 { get { return 26; } }
        public virtual double MinimumSplitterLoss1By8 { get { return 9; } }
        public virtual double MaximumSplitterLoss1By8 { get { return 26; } }
        public virtual double MinimumSplitterLoss1By16 { get { return 12.5; } }
        public virtual double MaximumSplitterLoss1By16 { get { return 26; } }
        public virtual double MinimumSplitterLoss1By32 { get { return 15.5; } }
        public virtual double MaximumSplitterLoss1By32 { get { return 26; } }
        public virtual double MinimumSplitterLoss1By64 { get { return 19; } }
        public virtual double MaximumSplitterLoss1By64 { get { return 26; } }
        public virtual double MinimumSplitterLoss1By128 { get { return 22.5; } }
        public virtual double MaximumSplitterLoss1By128 { get { return 26; } }
        // The fiber attenuation, splitter loss (any ratio and 2xN) and splitter reflectance ranges of the iOLM threshold
        // editor (167): as the OTDR plug-in's (174's ValueRange), a 2xN splitter's as a 1xN one's.
        public virtual double MinimumFiberAttenuation { get { return 0; } }
        public virtual double MaximumFiberAttenuation { get { return 0.005; } }
        public virtual double MinimumSplitterLoss { get { return 0.5; } }
        public virtual double MaximumSplitterLoss { get { return 26; } }
        public virtual double MinimumSplitterLoss2By2 { get { return 2.5; } }
        public virtual double MaximumSplitterLoss2By2 { get { return 26; } }
        public virtual double MinimumSplitterLoss2By4 { get { return 6; } }
        public virtual double MaximumSplitterLoss2By4 { get { return 26; } }
        public virtual double MinimumSplitterLoss2By8 { get { return 9; } }
        public virtual double MaximumSplitterLoss2By8 { get { return 26; } }
        public virtual double MinimumSplitterLoss2By16 { get { return 12.5; } }
        public virtual double MaximumSplitterLoss2By16 { get { return 26; } }
        public virtual double MinimumSplitterLoss2By32 { get { return 15.5; } }
        public virtual double MaximumSplitterLoss2By32 { get { return 26; } }
        public virtual double MinimumSplitterLoss2By64 { get { return 19; } }
        public virtual double MaximumSplitterLoss2By64 { get { return 26; } }
        public virtual double MinimumSplitterLoss2By128 { get { return 22.5; } }
        public virtual double MaximumSplitterLoss2By128 { get { return 26; } }
        public virtual double MinimumSplitterReflectance { get { return -80; } }
        public virtual double MaximumSplitterReflectance { get { return 0; } }
        public virtual double MinimumSpliceLoss { get { return 0.20; } }
        public virtual double MaximumSpliceLoss { get { return 3; } }
        public virtual double MinimumLaunchFiberLength { get { return 20; } }
        public virtual double MaximumLaunchFiberLength { get { return 5000; } }
        public virtual double MinimumReceiveFiberLength { get { return 20; } }
        public virtual double MaximumReceiveFiberLength { get { return 5000; } }
        public virtual double DefaultDemarcationSectionLoss { get { return 5; } }
        public virtual double MinimumDemarcationSectionLoss { get { return 0; } }
        public virtual double MaximumDemarcationSectionLoss { get { return 5; } }
        public virtual double DefaultDemarcationSectionDistance { get { return 20; } }
        public virtual double MinimumDemarcationSectionDistance { get { return 20; } }
        public virtual double MaximumDemarcationSectionDistance { get { return 1000; } }

        /// <summary>
        /// A loop-back fiber (launch and receive in one) spans the launch fiber range.
        /// </summary>
        [Unit(Unit.m)]
        public virtual double MinimumLoopFiberLength
        {
            get { return MinimumLaunchFiberLength; }
        }

        [Unit(Unit.m)]
        public virtual double MaximumLoopFiberLength
        {
            get { return MaximumLaunchFiberLength; }
        }
    }
}

using System.Runtime.Serialization;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Values are implicit, running from 0 for Unknown. Inserting or reordering members changes any
    /// number already stored or sent.
    /// </summary>
    public enum DataOrigin
    {
        Unknown,
        Dorlerex,
        GnNetTest,
        Bellcore100,
        Bellcore200
    }
    /// <summary>
    /// Specifies the OTDR gain mode. 
    /// High gain is used for detection of smallish events at long distances.  
    /// Normal gain is used for detection of smallish events at nearer distances
    /// Low gain is used for detection of large events at nearer distances.
    /// </summary>
    public enum GainMode
    {
        /// <summary>
        /// Low gain mode for differential events at short distances.
        /// </summary>
        Low,
        /// <summary>
        /// Normal gain mode for differential events at short distances.
        /// </summary>
        Normal,
        /// <summary>
        /// High gain mode for differential events at large distances.
        /// </summary>
        High,
        /// <summary>
        /// Low differential gain mode for short distances.
        /// </summary>
        DiffLow = 100,
        /// <summary>
        /// Normal differential gain mode for short distances.
        /// </summary>
        DiffNormal = 101,
        /// <summary>
        /// High differential gain mode for short distances.
        /// </summary>
        DiffHigh = 102,
        /// <summary>
        /// The acquisition taken without gain, the tailing-free model of the differential gain analysis (219).
        /// </summary>
        NoGainMode = -1,
    }

    /// <summary>
    /// A kind of patch reference that indicates where a point of data originated from.
    /// </summary>
    [DataContract(Name = "OtdrAcquisitionDataLocalErrorType")]
    public enum AcquisitionDataLocalErrorType
    {
        /// <summary>
        /// Members are serialized by member name under the contract name. Renaming a member or the
        /// type breaks peers that exchange these values, while changing a number alone does not.
        /// </summary>
        [EnumMember]
        NotApplicable = 0,
        [EnumMember]
        EstimatedTailing = 1,
        [EnumMember]
        AdcPatchAmplitude = 2,
        [EnumMember]
        EstimatedFresnelPeakValue = 3,
        [EnumMember]
        ApdProtection = 4,
        [EnumMember]
        MaskZone = 5,
        [EnumMember]
        ApdCurrentMeasurement = 6,
        [EnumMember]
        ApdDiffGain = 7,
        [EnumMember]
        PeakFit = 8,
        [EnumMember]
        SaturationMaskThreshold = 9,
        [EnumMember]
        DifferentialGainTailing = 10,
        [EnumMember]
        ApdCurrentStitchedMeasurement = 11,
        [EnumMember]
        ReflectanceOscillationMaskThreshold = 12,
        [EnumMember]
        LowGainPeakMeasurement = 13,
        [EnumMember]
        NormalizationMain = 14,
        [EnumMember]
        NormalizationDiffGain = 15,
        [EnumMember]
        UndershootMaskThreshold = 16,
        [EnumMember]
        VapdGainError = 17,
        [EnumMember]
        RbsLevel = 18,
        [EnumMember]
        TailingCompensatedData = 19,
        [EnumMember]
        CombinedTailing = 20,
        /// <summary>
        /// The trailing comma is allowed. New members need the next free number and their own
        /// EnumMember, or serializing that value fails.
        /// </summary>
        [EnumMember]
        NormalizedFilteredData = 21,
        // Local errors the signal processing (219) marks on its intermediate acquisitions.
        [EnumMember] AcquisitionDataAddedToAcquisitionList = 22, [EnumMember] AdcPipelineGlitch = 23, [EnumMember] AdcUndershoot = 24,
        [EnumMember] ApdDiffGainTailing = 25, [EnumMember] ApdGainError = 26, [EnumMember] ApdTailingGainFitZone = 27,
        [EnumMember] ApdUndershootError = 28, [EnumMember] BlindSpot = 29, [EnumMember] DiffGainCouldNotBeComputed = 30,
        [EnumMember] Diffgain = 31, [EnumMember] ElectricalTailing = 32, [EnumMember] EntranceCut = 33, [EnumMember] ExitCut = 34,
        [EnumMember] IsTailingError = 35, [EnumMember] NoneOrGeneric = 36, [EnumMember] PoleTailingRenormalisationZone = 37,
        [EnumMember] ReflectanceOscillation = 38, [EnumMember] Reflection = 39, [EnumMember] RemovedTailingError = 40,
        [EnumMember] Reserved2 = 41, [EnumMember] SaturationApdPulseWidthZonePower = 42, [EnumMember] SaturationMasking = 43,
        [EnumMember] Tailing = 44, [EnumMember] TailingModel = 45, [EnumMember] UndershootError = 46, [EnumMember] VApdCorrection = 47,
        // Local errors the OTDR instrument (115) reads from the tailing and saturation estimations.
        [EnumMember] EdgeClipping = 48, [EnumMember] ClippingDuringAcquisition = 49, [EnumMember] FreqComp = 50,
        [EnumMember] PonTailingCorrTimeBelow = 51, [EnumMember] PonTailingCorrRbsFresOutOfCalib = 52,
        // The local errors of the OLM analysis's (208) own corrections, with codes of their own.
        AdjointChannelPatch = 100, BadPulse = 101, CutAndClamp = 102,
        CutWave = 103, DiscardedSamplesToApplyLpf = 104, DispersiveCrosstalk = 105, IAcq = 106,
        NonReflective = 107,
        PartialTailingErrorV1 = 108, Reflective = 109, ReflectiveEnd = 110, ReflectiveStart = 111, SD = 112,
        SPAN = 113, SaturationIndicatorDynamic = 114,
        // Names the OLM instrument (097) reads and sets: the tailing after the pulse, the ADC patch rise, the APD voltage errors
        // and the reference APD current and differential gain acquisitions of its tailing error traces.
        [EnumMember] TailingAfterPulse = 200, [EnumMember] AdcPatchRisePulseTailing = 201, [EnumMember] AdcPatchRisePulseVapdError = 202,
        [EnumMember] VapdError = 203, [EnumMember] VapdErrorDiffGain = 204, [EnumMember] RefApd = 205, [EnumMember] DiffRefApd = 206,
    }
    /// <summary>
    /// Only Legacy and DynamicRange are contract members, so other numeric values cast to this type
    /// fail to serialize.
    /// </summary>
    [DataContract(Name = "OtdrAcquisitionFilterType")]
    public enum AcquisitionFilterType
    {
        [EnumMember]
        Legacy = 0,
        [EnumMember]
        DynamicRange = 1,
        /// <summary>Filter of the signal processing's ztd path (219).</summary>
        ztd = 2,
    }
    /// <summary>
    /// Identifies the channel filter used when loading channel data.
    /// </summary>
    /// <remarks>None of the enumerations in this transfer object are used by the FSB2.1.3 ChannelMonitoring Protocol and are purely
    /// for UI information.</remarks>
    [DataContract(Name = "OtdrChannelsFilterType")]
    public enum ChannelsFilterType
    {
        /// <summary>
        /// Only Unknown through Macrobend_1310_1550 are contract members. A number outside 0 to 8,
        /// or 9 for the last, will not serialize.
        /// </summary>
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Frq_25GHz = 1,
        [EnumMember]
        Frq_50GHz = 2,
        [EnumMember]
        Frq_100GHz = 3,
        [EnumMember]
        Frq_200GHz = 4,
        [EnumMember]
        Favorites = 5,
        [EnumMember]
        Import = 6,
        [EnumMember]
        DirectInput = 7,
        [EnumMember]
        All = 8,
        [EnumMember]
        Macrobend_1310_1550 = 9,
        // The channel filters of the OTDR catalog's channel manager (142, copied in 139): the ITU grid channels, and the
        // channels of a module that is not tunable.
        [EnumMember]
        ITUChannels = 10,
        [EnumMember]
        NonTunableChannels = 11
    }
    /// <summary>
    /// An enumerated type describing the type of automatic coupler detection to be used by
    /// the OTDR.
    /// </summary>
    [DataContract(Name = "OtdrCouplerDetectionType")]
    public enum CouplerDetectionType
    {
        /// <summary>
        /// The decision on whether coupler detection is performed is taken by the controller.
        /// </summary>
        [EnumMember]
        Automatic = 0,
        /// <summary>
        /// Coupler detection is performed if possible.
        /// </summary>
        [EnumMember]
        Perform = 1,
        /// <summary>
        /// Coupler detection is ignored and is not performed.
        /// </summary>
        [EnumMember]
        Ignore = 2,
        // Names the OLM analysis (208) reads and sets.
        OnlyMono = 100, OnlyMultiCoupler = 101,
        // The iOLM catalog (139) asks for it when both ends of the link are measured.
        [EnumMember]
        DoubleEnded = 3,
    }
    /// <summary>
    /// A value that indicates the types of fiber that are able to be referenced against.
    /// </summary>
    [DataContract(Name = "OtdrFiberTypes")]
    [System.Flags]
    public enum FiberTypes
    {
        /// <summary>
        /// None is zero, so testing for it with HasFlag is always true. Compare with equality
        /// instead.
        /// </summary>
        [EnumMember]
        None = 0x0,
        [EnumMember]
        OM1 = 0x01,
        [EnumMember]
        OM2 = 0x02,
        [EnumMember]
        OM3 = 0x04,
        [EnumMember]
        OM4 = 0x08,
        [EnumMember]
        OS1 = 0x10,
        [EnumMember]
        OS2 = 0x20,
        /// <summary>
        /// Unspecified sits outside both MultiMode and SingleMode, so a test against either group
        /// never matches it.
        /// </summary>
        [EnumMember]
        Unspecified = 0x40,
        /// <summary>
        /// MultiMode is 0x0F, the OR of the four OM bits. Adding works only because each bit is
        /// distinct, so any new member must use a bit not yet taken.
        /// </summary>
        [EnumMember]
        MultiMode = OM1 + OM2 + OM3 + OM4,
        /// <summary>
        /// SingleMode is 0x30, from OS1 and OS2. A value holding both OM and OS bits matches
        /// neither combined member.
        /// </summary>
        [EnumMember]
        SingleMode = OS1 + OS2,
        // Fiber types of the OLM model (207), each with a bit of its own beside the OS or OM bits of its mode, so that
        // tests against SingleMode or MultiMode hold for them: the fiber types of its thresholds, the ITU (g652, g651)
        // and IEC (B1P3, B2P3) kinds, and the markers of no type given (Ano) and of an unknown or invalid
        // one (an old file without a type is None).
        SmoothDecreasing1310To1550Sm = OS1 | 0x80, Smooth1550Sm = OS2 | 0x80, Smooth1300Mm = OM1 | 0x80, Smooth850Mm = OM2 | 0x80,
        BeamMultiplex850Mmx4 = OM3 | 0x80, Smooth1310Mmx4 = OM4 | 0x80,
        g652 = SingleMode | 0x100, g651 = MultiMode | 0x100, B1P3 = SingleMode | 0x200, B2P3 = MultiMode | 0x200,
        OS1OS2NonZeroDispersion = SingleMode | 0x400, OS1Legacy = OS1 | 0x400, OM1OM2 = OM1 | OM2 | 0x400,
        Monomode = SingleMode | 0x800, Multimode = MultiMode | 0x800, Multifiber = 0x1000, Ano = 0x2000, Invalid = 0x4000, Unknown = 0x8000,
        // A multimode fiber of 50 um core, the type the OTDR/OLM model (175) gives a measure with only its multimode flag.
        MultiMode50 = OM2 | OM3 | OM4 | 0x10000,
        // Kinds the iOLM plug-in (167) names: a fiber kind taken from the link topology, a bidirectional measure, and the
        // PM 1550, non-zero dispersion and TB fibers it lists as not supported.
        UseTopologyToDefineFiberType = 0x10000, BiDirectional = 0x20000, PM1550 = 0x40000, NZDNVD = 0x80000, TB = 0x100000,
        // A fiber type the MXP iOLM export (203) takes from the first wavelength used.
        Automatic = 0x200000,
        // Every single-mode and multimode type: a test configuration of the iOLM catalog (139) meant for any fiber.
        AllFibers = SingleMode | MultiMode,
        // Fiber kinds the iOLM plug-in (157) names in its threshold details and debug thresholds: 9 and 100 um multimode,
        // non-dispersion-shifted and dispersion-shifted single mode, standard and bend-insensitive single mode, and the
        // optimized and non-optimized angled kinds, each with a bit of its own beside the OS or OM bit of its mode.
        Mm9 = OM1 | 0x400000, Mm100 = OM1 | 0x800000, SmNdsf = OS1 | 0x1000000, SmDsf = OS2 | 0x1000000,
        SM_STANDARD = OS1 | 0x2000000, SM_BEND_INSENSITIVE = OS2 | 0x2000000, MM_OPT_ANGBBYEY = OM3 | 0x4000000,
        MM_NM_ANGBBYEY = OM1 | 0x4000000, MM_OPT_ANGBYEBU = OM4 | 0x4000000, SM_OPT_ANGBYEBU = OS1 | 0x4000000
    }
    /// <summary>
    /// None is the default zero value, so an unset field serializes as None.
    /// </summary>
    [DataContract(Name = "OtdrEfLaunchConditioner")]
    public enum EfLaunchConditioner
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        SpsbEfC = 1
    }
}

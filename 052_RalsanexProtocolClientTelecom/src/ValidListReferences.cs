/*
 * Pairs values of several instrument enums with display strings from the client's
 * LanguageResources, one class per enum. Each class derives from ValidListReference<T> and does
 * all of its work in its parameterless constructor, calling the inherited Add once per enum value
 * with the label to show for it. What Add does with each pair is decided by the base class. Some
 * resources are shared across entries: Disabled is used by two classes, and Interface backs two
 * SdtLayerType values.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using System;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    using CTR = Ralsanex.Protocol.Client.Telecom.Properties.LanguageResources;

    /// <summary>
    /// Label keys here do not match the enum names: Count shows the ErrorCount text and Rate shows
    /// the BitErrorRate text. When changing wording, search by resource key rather than by enum
    /// member.
    /// </summary>
    internal class ValidListReferenceBitErrorPassFailVerdict : ValidListReference<BitErrorPassFailVerdict>
    {
        public ValidListReferenceBitErrorPassFailVerdict()
        {
            Add(BitErrorPassFailVerdict.Count, CTR.ErrorCount);
            Add(BitErrorPassFailVerdict.Rate, CTR.BitErrorRate);
            // CTR.Disabled is the same resource that ValidListReferenceSdtPassFailVerdict uses, so
            // editing its text changes both lists at once.
            Add(BitErrorPassFailVerdict.Disabled, CTR.Disabled);
        }
    }

    /// <summary>
    /// Only the two unframed patterns are registered here. Their labels drop the Unframed prefix,
    /// so AllOnes and AllZeros are the resource keys to edit.
    /// </summary>
    internal class ValidListReferencePdhBackgroundTraffic : ValidListReference<DsnPdhBackgroundTraffic>
    {
        public ValidListReferencePdhBackgroundTraffic()
        {
            Add(DsnPdhBackgroundTraffic.UnframedAllOnes, CTR.AllOnes);
            Add(DsnPdhBackgroundTraffic.UnframedAllZeros, CTR.AllZeros);
        }
    }

    /// <summary>
    /// All four SdhBackgroundTraffic entries use a resource key spelled the same as the enum
    /// member.
    /// </summary>
    internal class ValidListReferenceSdhBackgroundTraffic : ValidListReference<SdhBackgroundTraffic>
    {
        public ValidListReferenceSdhBackgroundTraffic()
        {
            Add(SdhBackgroundTraffic.Ais, CTR.Ais);
            Add(SdhBackgroundTraffic.Max, CTR.Max);
            Add(SdhBackgroundTraffic.Equipped, CTR.Equipped);
            Add(SdhBackgroundTraffic.Unequipped, CTR.Unequipped);
        }
    }

    internal class ValidListReferenceSdtLayerType : ValidListReference<SdtLayerType>
    {
        /// <summary>
        /// Entries run in case-insensitive alphabetical order of the enum names, so E4 precedes
        /// Electrical and Odu1eTcm6 precedes Odu1f. A new layer keeps that pattern by going in at
        /// its sorted place.
        /// </summary>
        public ValidListReferenceSdtLayerType()
        {
            Add(SdtLayerType.Ds0, CTR.Ds0);
            Add(SdtLayerType.Ds1, CTR.Ds1);
            Add(SdtLayerType.Ds2, CTR.Ds2);
            Add(SdtLayerType.Ds3, CTR.Ds3);
            Add(SdtLayerType.E0, CTR.E0);
            Add(SdtLayerType.E1, CTR.E1);
            Add(SdtLayerType.E2, CTR.E2);
            Add(SdtLayerType.E3, CTR.E3);
            Add(SdtLayerType.E4, CTR.E4);
            // Electrical is shown with the Interface text rather than a resource named after the
            // member.
            Add(SdtLayerType.Electrical, CTR.Interface);
            Add(SdtLayerType.Fec, CTR.Fec);
            Add(SdtLayerType.Gfp, CTR.Gfp);
            Add(SdtLayerType.Hop, CTR.Hop);
            Add(SdtLayerType.HopTcm, CTR.Tcm);
            Add(SdtLayerType.Lop, CTR.Lop);
            Add(SdtLayerType.LopTcm, CTR.LopTcm);
            Add(SdtLayerType.Mac, CTR.Mac);
            Add(SdtLayerType.Ms, CTR.Ms);
            // None is registered like any other layer, with its own None label, instead of being
            // left out of the table.
            Add(SdtLayerType.None, CTR.None);
            Add(SdtLayerType.Odu, CTR.Odu);
            Add(SdtLayerType.Odu0, CTR.Odu0);
            Add(SdtLayerType.Odu1, CTR.Odu1);
            Add(SdtLayerType.Odu1e, CTR.Odu1e);
            Add(SdtLayerType.Odu1eTcm1, CTR.Odu1eTcm1);
            Add(SdtLayerType.Odu1eTcm2, CTR.Odu1eTcm2);
            Add(SdtLayerType.Odu1eTcm3, CTR.Odu1eTcm3);
            Add(SdtLayerType.Odu1eTcm4, CTR.Odu1eTcm4);
            Add(SdtLayerType.Odu1eTcm5, CTR.Odu1eTcm5);
            Add(SdtLayerType.Odu1eTcm6, CTR.Odu1eTcm6);
            Add(SdtLayerType.Odu1f, CTR.Odu1f);
            Add(SdtLayerType.Odu1Tcm1, CTR.Odu1Tcm1);
            Add(SdtLayerType.Odu1Tcm2, CTR.Odu1Tcm2);
            Add(SdtLayerType.Odu1Tcm3, CTR.Odu1Tcm3);
            Add(SdtLayerType.Odu1Tcm4, CTR.Odu1Tcm4);
            Add(SdtLayerType.Odu1Tcm5, CTR.Odu1Tcm5);
            Add(SdtLayerType.Odu1Tcm6, CTR.Odu1Tcm6);
            Add(SdtLayerType.Odu2, CTR.Odu2);
            Add(SdtLayerType.Odu2e, CTR.Odu2e);
            Add(SdtLayerType.Odu2eTcm1, CTR.Odu2eTcm1);
            Add(SdtLayerType.Odu2eTcm2, CTR.Odu2eTcm2);
            Add(SdtLayerType.Odu2eTcm3, CTR.Odu2eTcm3);
            Add(SdtLayerType.Odu2eTcm4, CTR.Odu2eTcm4);
            Add(SdtLayerType.Odu2eTcm5, CTR.Odu2eTcm5);
            Add(SdtLayerType.Odu2eTcm6, CTR.Odu2eTcm6);
            Add(SdtLayerType.Odu2f, CTR.Odu2f);
            Add(SdtLayerType.Odu2Tcm1, CTR.Odu2Tcm1);
            Add(SdtLayerType.Odu2Tcm2, CTR.Odu2Tcm2);
            Add(SdtLayerType.Odu2Tcm3, CTR.Odu2Tcm3);
            Add(SdtLayerType.Odu2Tcm4, CTR.Odu2Tcm4);
            Add(SdtLayerType.Odu2Tcm5, CTR.Odu2Tcm5);
            Add(SdtLayerType.Odu2Tcm6, CTR.Odu2Tcm6);
            Add(SdtLayerType.Odu3, CTR.Odu3);
            Add(SdtLayerType.Odu3Tcm1, CTR.Odu3Tcm1);
            Add(SdtLayerType.Odu3Tcm2, CTR.Odu3Tcm2);
            Add(SdtLayerType.Odu3Tcm3, CTR.Odu3Tcm3);
            Add(SdtLayerType.Odu3Tcm4, CTR.Odu3Tcm4);
            Add(SdtLayerType.Odu3Tcm5, CTR.Odu3Tcm5);
            Add(SdtLayerType.Odu3Tcm6, CTR.Odu3Tcm6);
            // The OduTcm1 to OduTcm6 entries belong to the generic Odu member, which has no rate
            // digit. They are separate from the numbered Odu1 to Odu3 TCM entries above.
            Add(SdtLayerType.OduTcm1, CTR.OduTcm1);
            Add(SdtLayerType.OduTcm2, CTR.OduTcm2);
            Add(SdtLayerType.OduTcm3, CTR.OduTcm3);
            Add(SdtLayerType.OduTcm4, CTR.OduTcm4);
            Add(SdtLayerType.OduTcm5, CTR.OduTcm5);
            Add(SdtLayerType.OduTcm6, CTR.OduTcm6);
            // Optical deliberately reuses the Interface label, so it shows the same text as
            // SdtLayerType.Electrical; two entries in the list can therefore read alike, and a
            // distinct label needs its own resource string first.
            Add(SdtLayerType.Optical, CTR.Interface);
            Add(SdtLayerType.Opu, CTR.Opu);
            Add(SdtLayerType.Opu0, CTR.Opu0);
            Add(SdtLayerType.Opu1, CTR.Opu1);
            Add(SdtLayerType.Opu1e, CTR.Opu1e);
            Add(SdtLayerType.Opu1f, CTR.Opu1f);
            Add(SdtLayerType.Opu2, CTR.Opu2);
            Add(SdtLayerType.Opu2e, CTR.Opu2e);
            Add(SdtLayerType.Opu2f, CTR.Opu2f);
            Add(SdtLayerType.Opu3, CTR.Opu3);
            Add(SdtLayerType.Otu, CTR.Otu);
            Add(SdtLayerType.Otu1, CTR.Otu1);
            Add(SdtLayerType.Otu1e, CTR.Otu1e);
            Add(SdtLayerType.Otu1f, CTR.Otu1f);
            Add(SdtLayerType.Otu2, CTR.Otu2);
            Add(SdtLayerType.Otu2e, CTR.Otu2e);
            Add(SdtLayerType.Otu2f, CTR.Otu2f);
            Add(SdtLayerType.Otu3, CTR.Otu3);
            Add(SdtLayerType.Pattern, CTR.Pattern);
            Add(SdtLayerType.Pcs, CTR.Pcs);
            Add(SdtLayerType.Rs, CTR.Rs);
            Add(SdtLayerType.Tu3, CTR.Tu3);
            Add(SdtLayerType.Tu3Tcm, CTR.Tu3Tcm);
            Add(SdtLayerType.Vcat, CTR.Vcat);
            // Any SdtLayerType member not named in this constructor gets no entry from it. A new
            // enum member therefore needs both an Add call here and a matching LanguageResources
            // string.
            Add(SdtLayerType.Wis, CTR.Wis);
        }
    }

    /// <summary>
    /// This verdict has two states, each with a label whose key matches the enum name. There are no
    /// separate count and rate choices as in the bit-error verdict.
    /// </summary>
    internal class ValidListReferenceSdtPassFailVerdict : ValidListReference<SdtPassFailVerdict>
    {
        public ValidListReferenceSdtPassFailVerdict()
        {
            Add(SdtPassFailVerdict.Enabled, CTR.Enabled);
            Add(SdtPassFailVerdict.Disabled, CTR.Disabled);
        }
    }
}

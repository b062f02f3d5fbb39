/*
 * Declares EtherSam display strings: voice, video and data profile captions, framing and
 * frame-size labels, CIR, EIR and verdict captions, and lookups that turn a codec, stream, framing
 * or bandwidth value into text. Many names repeat members of the MAC/IP/UDP/VLAN string loader,
 * but the interfaces are unrelated, so implementing one does not satisfy the other.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamStringLoader : IStringLoader
    {
        string VoiceCode { get; }
        string VideoCode { get; }
        string NumberOfCalls { get; }
        string NumberOfChannels { get; }
        string VoiceCIR{ get; }
        string VideoCIR { get; }
        string Video { get; }
        string Voice { get; }
        string Data { get; }
        string FrameTransmission { get; }
        /// <summary>
        /// Codec lookups take a string code, and the text returned for an unrecognised code is up
        /// to the implementation.
        /// </summary>
        string GetVoiceCodec(string voiceCodec);
        string GetVideoCodec(string videoCodec);
        string GetStreamItem(string streamItem);
        string TitleStream { get; }
        /// <summary>
        /// The two framing lookups key only on whether layer 3 is enabled, while GetFramingTypeItem
        /// takes a framing type code.
        /// </summary>
        string GetIpV6FramingItem(bool isLayer3Enabled);
        string GetFramingItem(bool isLayer3Enabled);
        string GetFramingTypeItem(string framingType);
        string FixedDataLinkFrameSize { get; }
        string RandomDataLinkFrameSize { get; }
        string FrameSize { get; }
        string TotalTXRate { get; }
        string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit);
        string CIR { get; }
        string EIR { get; }
        string Overshoot { get; }
        string MaxJitter { get; }
        string FrameLossPercentage { get; }
        string MaxRTL { get; }
        string StepVerdict { get; }
        string TotalTxFrameCount { get; }
        string AverageThroughput { get; }
        string TotalRxFrameCount { get; }
        string OutOfSequence { get; }
        string FrameLoss { get; }
        string FrameLossPassFailVerdict { get; }
        string OutOfSequencePassFailVerdict { get; }
        string FrameLossThreshold { get; }
        string OutOfSequenceThreshold { get; }
        string Count { get; }
        string Rate { get; }
        string Seconds { get; }
        string Less15Microsecond { get; }
        string MaxThroughput { get; }
    }
}

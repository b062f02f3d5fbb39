/*
 * String loader for the EtherSAM pages: every member returns localized text by passing a language
 * ID and a dotted resource key to the base StringLoader's GetString. Most keys come from the
 * EtherSam and Stream groups, with a few from Design, Mac, ExpertMode and TrafficAnalyzer.
 * Properties return fixed labels. The Get methods either build part of the key from their argument
 * or pick a framing label, so a caller's value must match a key name exactly.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamStringLoader : StringLoader, IEtherSamStringLoader
    {
        #region Constructor
        /// <summary>
        /// The globalization services go straight to StringLoader, which performs every lookup
        /// below.
        /// </summary>
        public EtherSamStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }
        #endregion

        #region Implementation of IEtherSamStringLoader

        public string VoiceCode
        {
            // Each property calls GetString on every read; this class stores no text itself.
            get { return GetString(LanguageEtherSam.ID, "EtherSam.VoiceCode"); }
        }

        public string VideoCode
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.VideoCode"); }
        }

        public string NumberOfCalls
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.NumberOfCalls"); }
        }

        public string NumberOfChannels
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.NumberOfChannels"); }
        }
        
        public string VoiceCIR
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.VoiceCIR"); }
        }

        public string VideoCIR
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.VideoCIR"); }
        }

        public string Video
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.Video"); }
        }

        public string Voice
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.Voice"); }

        }
        public string Data
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.Data"); }
        }

        /// <summary>
        /// This label is looked up under LanguageStream.ID and a "Stream." key rather than in the
        /// EtherSam group.
        /// </summary>
        public string FrameTransmission
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameTransmission"); }
        }


        /// <summary>
        /// The key is "EtherSam.Voice." plus the codec text as given; e.g. "Abc" looks up
        /// "EtherSam.Voice.Abc", and a null argument concatenates as empty, giving
        /// "EtherSam.Voice.".
        /// </summary>
        public string GetVoiceCodec(string voiceCodec)
        {
            return GetString(LanguageEtherSam.ID, "EtherSam.Voice." + voiceCodec);
        }

        /// <summary>
        /// Same scheme as GetVoiceCodec under the "EtherSam.Video." prefix.
        /// </summary>
        public string GetVideoCodec(string videoCodec)
        {
            return GetString(LanguageEtherSam.ID, "EtherSam.Video." + videoCodec);
        }
        /// <summary>
        /// Prefixes "Stream.TrafficStreams." to the item name and looks it up in the Stream group.
        /// </summary>
        public string GetStreamItem(string streamItem)
        {
            return GetString(LanguageStream.ID, "Stream.TrafficStreams." + streamItem);
        }

        /// <summary>
        /// Maps a network-layer name to a data-link-layer label: None gives EthernetII, Ipv4 gives
        /// EthernetIII and Ipv6 gives EthernetVI. Any other text, including null, falls to the
        /// default and gets the EthernetIII label, the same as Ipv4.
        /// </summary>
        public string GetFramingTypeItem(string framingType)
        {
            // The empty initial value is overwritten on every path through the switch.
            String rValue = String.Empty;

            switch (framingType)
            {
                case "TrafficStreamNetworkLayerNone":
                    rValue = GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer." +
                               "TrafficStreamDataLinkLayerEthernetII");
                    break;
                case "TrafficStreamNetworkLayerIpv4":
                    rValue = GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer." +
                               "TrafficStreamDataLinkLayerEthernetIII");
                    break;
                case "TrafficStreamNetworkLayerIpv6":
                    rValue = GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer." +
                               "TrafficStreamDataLinkLayerEthernetVI");
                    break;
                default:
                    rValue = GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer." +
                               "TrafficStreamDataLinkLayerEthernetIII");
                    break;
            }
            return rValue;
        }

        public string TitleStream
        {
            get { return GetString(LanguageStream.ID, "Stream.TitleStream"); }
        }

        /// <summary>
        /// True selects the EthernetVI label and false the EthernetII label.
        /// </summary>
        public string GetIpV6FramingItem(bool isLayer3Enabled)
        {
            return isLayer3Enabled ? GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer." +
                               "TrafficStreamDataLinkLayerEthernetVI") : GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer." +
                               "TrafficStreamDataLinkLayerEthernetII");
        }

        /// <summary>
        /// Same choice as GetIpV6FramingItem except that true gives EthernetIII; both give the
        /// EthernetII label for false.
        /// </summary>
        public string GetFramingItem(bool isLayer3Enabled)
        {
            return isLayer3Enabled ? GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer." + "TrafficStreamDataLinkLayerEthernetIII") : GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer." + "TrafficStreamDataLinkLayerEthernetII");
        }

        public string FixedDataLinkFrameSize
        {
            get { return GetString(LanguageEtherSam.ID, "Stream.FixedDataLinkFrameSize"); }
        }

        public string RandomDataLinkFrameSize
        {
            get { return GetString(LanguageEtherSam.ID, "Stream.RandomDataLinkFrameSize"); }
        }

        public string FrameSize
        {
            // Composes two lookups as "{0} ({1})": the frame-size label followed by the bytes unit
            // in parentheses, e.g. "Frame Size (Bytes)" when those are the localized texts.
            get { return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.FrameSize"), GetString(LanguageDesign.ID, "Design.Common.Bytes")); }
            
        }

        public string TotalTXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.TotalTXRate"); }
        }

        public string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            // The key is built from the enum member's name through ToString, so renaming a
            // BandwidthRateUnit member changes which "Design.Unit." key is looked up.
            return GetString(LanguageDesign.ID, "Design.Unit." + bandwidthRateUnit.ToString());
        }

        public string CIR
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.CIR"); }
        }

        public string EIR
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.EIR"); }
        }

        public string Overshoot
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.Overshoot"); }
        }

        public string MaxJitter
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.MaxJitter"); }
        }

        public string FrameLossPercentage
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.FrameLossPercentage"); }
        }

        public string MaxRTL
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.MaxRTL"); }
        }

        public string StepVerdict
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.StepVerdict"); }
        }

        public string AverageThroughput
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.AverageThroughput"); }
        }
        public string TXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.TxRate"); }
        }

        public string MaxTXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.MaxTxRate"); }
        }

        public string SequenceTracking
        {
            get { return GetString(LanguageStream.ID, "Stream.SequenceTracking"); }
        }

        public string FrameLossPassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameLossPassFailVerdict"); }
        }

        public string Threshold
        {
            // Taken from the ExpertMode group rather than Stream or EtherSam.
            get { return GetString(LanguageExpertMode.ID, "ExpertMode.Threshold"); }
        }

        public string OutOfSequencePassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.OutOfSequencePassFailVerdict"); }
        }

        public string  FrameLoss
        {
            get { return GetString(LanguageStream.ID, "Stream.Stats.FrameLoss"); }
        }

        public string  OutOfSequence
        {
            get { return GetString(LanguageStream.ID, "Stream.Stats.OutOfSequence"); }
        }

        public string Seconds
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Seconds"); }
        }

        public string Count
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Count"); }
        }

        public string Rate
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Rate"); }
        }

        public string Estimate
        {
            get { return GetString(LanguageStream.ID, "Stream.PacketJitter.Estimate"); }
        }

        public string TXCount
        {
            // The TX and RX count labels come from the Mac group.
            get { return GetString(LanguageMac.ID, "Mac.Stats.TxCount"); }
        }

        public string RXCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.RxCount"); }
        }

        public string Total
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Total"); }
        }

        public string  Percent
        {
            get { return GetString(LanguageDesign.ID, "Design.Unit.Percent"); }
        }

        public string Unit
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Unit"); }
        }

        public string TotalTxFrameCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TotalTxFrameCount"); }
        }

        public string TotalRxFrameCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TotalRxFrameCount"); }
        }

        public string FrameLossThreshold
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameLossThreshold"); }
        }

        public string OutOfSequenceThreshold
        {
            get { return GetString(LanguageStream.ID, "Stream.OutOfSequenceThreshold"); }
        }

        public string Less15Microsecond
        {
            // Looked up in the TrafficAnalyzer group.
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Less15Microsecond"); }
        }

        public string MaxThroughput
        {
            get { return GetString(LanguageEtherSam.ID, "EtherSam.MaxThroughput"); }
        }

        #endregion
    }
}

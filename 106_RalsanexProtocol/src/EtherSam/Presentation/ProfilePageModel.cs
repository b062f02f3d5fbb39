/*
 * Backs an EtherSAM profile page with model elements whose values, ranges and display states are
 * read per traffic stream from instrument interfaces, and whose edits are written back to them.
 * The constructor builds every element and optionally loads a configuration. OnInitialize then
 * binds setters and getter callbacks, and OnConnect registers the per-stream and per-service
 * wrappers and fills the stream list. Reads go through helpers that prefer a clone of each live
 * interface, while the setters write to the live loader instances. Per-service settings are
 * reached by casting the stream identifier to SatServiceIdentifier, so a stream and its service
 * share one integer index.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

#endregion

namespace Ralsanex.Protocol.EtherSam.Presentation
{
   /// <summary>
   /// The generic arguments fix StringLoader as IEtherSamStringLoader and InterfaceLoader as
   /// IEtherSamMultiStreamConfigInterfaceLoader. Every label below comes from the first and every
   /// instrument interface from the second.
   /// </summary>
   public class ProfilePageModel : InstrumentPageModel<IEtherSamStringLoader, IEtherSamMultiStreamConfigInterfaceLoader>
   {
      #region Member Fields

      /// <summary>
      /// The multi-stream list elements hold one selected enum value per stream. Their selectable
      /// items are supplied only by GetProfileVoiceCodecListItems, GetProfileVideoCodecListItems
      /// and GetFrameTypeListItems, through FillFromList.
      /// </summary>
      private readonly MultiStreamListValueModelElement<ETrafficStreamVoiceProfileCodec> m_voiceCodec;
      private readonly MultiStreamListValueModelElement<ETrafficStreamVideoProfileCodec> m_videoCodec;
      private readonly MultiStreamListValueModelElement<ETrafficStreamNetworkLayer> m_framingType;
      private readonly MultiStreamInt32ModelElement m_numberOfCalls;
      private readonly MultiStreamInt32ModelElement m_numberOfChannels;
      /// <summary>
      /// Voice and video CIR get display-state and value callbacks in OnInitialize but no
      /// registered setter, so they are display-only. Each shows the stream's maximum rate in Mbps
      /// when the stream's profile matches, otherwise 0.
      /// </summary>
      private readonly MultiStreamDoubleModelElement m_voiceCIR;
      private readonly MultiStreamDoubleModelElement m_videoCIR;
      /// <summary>
      /// Frame transmission reads and writes ServiceEnable of the per-service all-ports
      /// configuration, not a traffic-stream member.
      /// </summary>
      private readonly MultiStreamBoolModelElement m_frameTransmission;
      /// <summary>
      /// The stream selector is a single-value list rather than a per-stream element. Its setter
      /// writes StreamIdentifier on the main traffic-stream interface, and its getters take no
      /// stream argument.
      /// </summary>
      private readonly ListValueModelElement<ETrafficStreamIdentifier> m_stream;
      /// <summary>
      /// The IPv6 and IPv4 flags are derived values: each is true only for an Ethernet II,
      /// matching-IP, UDP stack. Setting one rewrites the stream's network and transport layers.
      /// </summary>
      private readonly MultiStreamBoolModelElement m_ipV6LayerStatus;
      private readonly MultiStreamBoolModelElement m_ipLayerStatus;
      /// <summary>
      /// This is not readonly because the RandomFrameSizeStatus property setter can replace the
      /// element.
      /// </summary>
      private MultiStreamBoolModelElement m_randomFrameSizeStatus;
      /// <summary>
      /// This is the backing list for GetAvailableFrameSizeType; AddFrameSizeTypeList clears and
      /// refills it on each call.
      /// </summary>
      private readonly List<string> m_frameSizeType;
      private readonly MultiStreamInt32ModelElement m_frameSize;
      /// <summary>
      /// The total transmit rate is a single bandwidth element read from the SAT bandwidth
      /// statistics. It has callbacks for value, range and display state but no setter.
      /// </summary>
      private readonly BandwidthModelElement m_totalTransmitRate;
      /// <summary>
      /// CIR, EIR and overshoot are validated and written through BandwidthValidationMethod, which
      /// receives stream, unit and value. They are not bound through RegisterModelElement.
      /// </summary>
      private readonly MultiStreamBandwidthModelElement m_cIR;
      private readonly MultiStreamBandwidthModelElement m_eIR;
      private readonly MultiStreamBandwidthModelElement m_overshoot;
      /// <summary>
      /// Jitter, frame loss and round-trip latency thresholds live in the per-service threshold
      /// interface, reached by casting the stream identifier.
      /// </summary>
      private readonly MultiStreamDoubleModelElement m_maxJitter;
      private readonly MultiStreamDoubleModelElement m_frameLossPercentage;
      private readonly MultiStreamDoubleModelElement m_roundTripLatency;
      /// <summary>
      /// These enable flags pair with the threshold values above, plus EIR. EIR status is kept in
      /// the all-ports configuration, while the jitter, loss and latency statuses are kept in the
      /// threshold interface.
      /// </summary>
      private readonly MultiStreamBoolModelElement m_eIREnable;
      private readonly MultiStreamBoolModelElement m_maxJitterEnable;
      private readonly MultiStreamBoolModelElement m_frameLossPercentageEnable;
      private readonly MultiStreamBoolModelElement m_roundTripLatencyEnable;

      #endregion

      #region Constructors

      /// <summary>
      /// Every element is created with the base class's m_cloneAccessKey. The configuration loader
      /// runs only after all fields are assigned, so it sees fully built elements.
      /// </summary>
      public ProfilePageModel(IExceptionObserver exceptionObserver,
                         PageModelID pageModelID,
                         IEtherSamStringLoader stringLoader,
                         IConfigurationLoader<ProfilePageModel, ProtocolInstrument> configurationLoader,
                         IEtherSamMultiStreamConfigInterfaceLoader interfaceLoader)
          : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
      {            
         // The three list elements are typed by the enum whose values they select: voice codec,
         // video codec and network layer.
         m_voiceCodec = new MultiStreamListValueModelElement<ETrafficStreamVoiceProfileCodec>(m_cloneAccessKey);
         m_videoCodec = new MultiStreamListValueModelElement<ETrafficStreamVideoProfileCodec>(m_cloneAccessKey);
         m_framingType = new MultiStreamListValueModelElement<ETrafficStreamNetworkLayer>(m_cloneAccessKey);

         m_numberOfCalls = new MultiStreamInt32ModelElement(m_cloneAccessKey);
         m_numberOfChannels = new MultiStreamInt32ModelElement(m_cloneAccessKey);

         m_videoCIR = new MultiStreamDoubleModelElement(m_cloneAccessKey);
         m_voiceCIR = new MultiStreamDoubleModelElement(m_cloneAccessKey);

         m_frameTransmission = new MultiStreamBoolModelElement(m_cloneAccessKey);

         // Unlike the per-stream elements, the stream selector is built as a plain
         // ListValueModelElement with an extra boolean argument.
         m_stream = new ListValueModelElement<ETrafficStreamIdentifier>(true, m_cloneAccessKey);

         m_ipV6LayerStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
         m_ipLayerStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);
         m_randomFrameSizeStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);

         // The list starts empty and gets its two entries only when GetAvailableFrameSizeType
         // runs.
         m_frameSizeType = new List<string>();

         m_frameSize = new MultiStreamInt32ModelElement(m_cloneAccessKey);

         m_totalTransmitRate = new BandwidthModelElement(m_cloneAccessKey);         
         m_cIR = new MultiStreamBandwidthModelElement(m_cloneAccessKey);
         m_eIR = new MultiStreamBandwidthModelElement(m_cloneAccessKey);
         m_overshoot = new MultiStreamBandwidthModelElement(m_cloneAccessKey);
         m_maxJitter = new MultiStreamDoubleModelElement(m_cloneAccessKey);
         m_frameLossPercentage = new MultiStreamDoubleModelElement(m_cloneAccessKey);
         m_roundTripLatency = new MultiStreamDoubleModelElement(m_cloneAccessKey);
         m_eIREnable = new MultiStreamBoolModelElement(m_cloneAccessKey);
         m_maxJitterEnable = new MultiStreamBoolModelElement(m_cloneAccessKey);
         m_frameLossPercentageEnable = new MultiStreamBoolModelElement(m_cloneAccessKey);
         m_roundTripLatencyEnable = new MultiStreamBoolModelElement(m_cloneAccessKey);
         
         // A null configuration loader is allowed and simply skips loading. Moving this call above
         // the field assignments would hand the loader null elements.
         if (configurationLoader != null)
         {
            configurationLoader.LoadConfiguration(this);
         }
      }

      #endregion

      public IMultiStreamBandwidthModelElement<string> CIR
      {
         get
         {
            return m_cIR;
         }
      }

      public IMultiStreamRangeValueModelElement<string> NumberOfCalls
      {
         get
         {
            return m_numberOfCalls;
         }
      }

      public IMultiStreamRangeValueModelElement<string> NumberOfChannels
      {
         get
         {
            return m_numberOfChannels;
         }
      }

      public IMultiStreamRangeValueModelElement<string> VoiceCIR
      {
         get
         {
            return m_voiceCIR;
         }
      }

      public IMultiStreamRangeValueModelElement<string> VideoCIR
      {
         get
         {
            return m_videoCIR;
         }
      }

      /// <summary>
      /// This is a string-typed view of the same element that FrameTransmissionTyped returns as a
      /// bool element.
      /// </summary>
      public IMultiStreamRangeValueModelElement<string> FrameTransmission
      {
         get
         {
            return m_frameTransmission;
         }
      }

      /// <summary>
      /// This exposes the bool view of the frame-transmission element, for callers that need the
      /// typed value rather than text.
      /// </summary>
      public IMultiStreamValueModelElement<bool> FrameTransmissionTyped
      {
         get
         {
            return m_frameTransmission;
         }
      }

      /// <summary>
      /// The typed list interface lets callers read and set an ETrafficStreamIdentifier directly.
      /// </summary>
      public IListValueModelElementTyped<ETrafficStreamIdentifier> Stream
      {
         get
         {
            return m_stream;
         }
      }

      /// <summary>
      /// This is a string-typed range view of the IPv6 flag element; its value comes from the
      /// three-layer check in GetIpV6LayerStatusStreamValue.
      /// </summary>
      public IMultiStreamRangeValueModelElement<string> IpV6LayerStatus
      {
         get
         {
            return m_ipV6LayerStatus;
         }
      }

      public IMultiStreamRangeValueModelElement<string> IpLayerStatus
      {
         get
         {
            return m_ipLayerStatus;
         }
      }

      /// <summary>
      /// This is the only property with a setter: it swaps the whole element, not its value.
      /// </summary>
      public IMultiStreamValueModelElement<bool> RandomFrameSizeStatus
      {
         get
         {
            return m_randomFrameSizeStatus;
         }
         set
         {
            // An implementation other than MultiStreamBoolModelElement makes this cast throw
            // InvalidCastException. Callbacks and the setter binding from OnInitialize are
            // attached to whichever instance was held when OnInitialize ran.
            m_randomFrameSizeStatus = (MultiStreamBoolModelElement)value;
         }
      }

      /// <summary>
      /// The string and int views below both return the one frame-size element, so they always
      /// agree.
      /// </summary>
      public IMultiStreamRangeValueModelElement<string> FrameSize
      {
         get
         {
            return m_frameSize;
         }
      }

      /// <summary>
      /// This int-typed view exposes the frame size's value and limits numerically.
      /// </summary>
      public IMultiStreamRangeValueModelElement<int> FrameSizeTyped
      {
         get
         {
            return m_frameSize;
         }
      }

      public IMultiStreamBandwidthModelElement<string> EIR
      {
         get
         {
            return m_eIR;
         }
      }

      public IMultiStreamBandwidthModelElement<string> Overshoot
      {
         get
         {
            return m_overshoot;
         }
      }

      public IMultiStreamRangeValueModelElement<string> MaxJitter
      {
         get
         {
            return m_maxJitter;
         }
      }

      public IMultiStreamRangeValueModelElement<string> FrameLossPercentage
      {
         get
         {
            return m_frameLossPercentage;
         }
      }

      public IMultiStreamRangeValueModelElement<string> RoundTripLatency
      {
         get
         {
            return m_roundTripLatency;
         }
      }

      /// <summary>
      /// The four enable properties expose bool range views, unlike the string views used for the
      /// threshold values themselves.
      /// </summary>
      public IMultiStreamRangeValueModelElement<bool> EIREnable
      {
         get
         {
            return m_eIREnable;
         }
      }
      public IMultiStreamRangeValueModelElement<bool> MaxJitterEnable
      {
         get
         {
            return m_maxJitterEnable;
         }
      }
      public IMultiStreamRangeValueModelElement<bool> FrameLossPercentageEnable
      {
         get
         {
            return m_frameLossPercentageEnable;
         }
      }
      public IMultiStreamRangeValueModelElement<bool> RoundTripLatencyEnable
      {
         get
         {
            return m_roundTripLatencyEnable;
         }
      }   

      /// <summary>
      /// This fetches the live voice-profile interface for the stream and asks the base class for
      /// its clone. When no clone comes back, the live interface is returned, so the result is null
      /// only if the loader itself returns null. The loader is queried twice on the fallback path.
      /// </summary>
      private ITrafficStreamVoiceProfileInjection GetTrafficStreamVoiceProfileInjectionClone(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVoiceProfileInjection clone = GetCloneForWrapper<ITrafficStreamVoiceProfileInjection>(InterfaceLoader.StreamVoiceProfileInjectionInstance(streamIdentifier));
          if (clone != null)
          {
              return clone;
          }
          // This fallback means readers see live instrument values whenever no clone is paired
          // with this interface.
          return InterfaceLoader.StreamVoiceProfileInjectionInstance(streamIdentifier);
      }

      /// <summary>
      /// This is the same clone-or-live lookup as the voice helper, for the stream's video profile
      /// interface.
      /// </summary>
      private ITrafficStreamVideoProfileInjection GetTrafficStreamVideoProfileInjectionClone(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVideoProfileInjection clone = GetCloneForWrapper<ITrafficStreamVideoProfileInjection>(InterfaceLoader.StreamVideoProfileInjectionInstance(streamIdentifier));
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.StreamVideoProfileInjectionInstance(streamIdentifier);
      }

      /// <summary>
      /// This is the clone-or-live lookup for the stream's profile controller. GetProfileType
      /// depends on it to decide the stream's profile type.
      /// </summary>
      private ITrafficStreamProfileControllerInjection GetTrafficStreamProfileControllerInjectionClone(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamProfileControllerInjection clone = GetCloneForWrapper<ITrafficStreamProfileControllerInjection>(InterfaceLoader.StreamProfileControllerInjectionInstance(streamIdentifier));
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.StreamProfileControllerInjectionInstance(streamIdentifier);
      }

      /// <summary>
      /// This is the clone-or-live lookup for the per-stream traffic interface. Most frame, layer
      /// and rate getters read through it.
      /// </summary>
      private ITrafficStreamInjection GetTrafficStreamInjectionClone(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection clone = GetCloneForWrapper<ITrafficStreamInjection>(InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier));
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier);
      }

      /// <summary>
      /// This is the clone-or-live lookup for the main traffic-stream interface, which is not tied
      /// to a stream argument. It is used for the stream list and the selected stream.
      /// </summary>
      private ITrafficStreamInjection GetTrafficStreamInjectionMainClone()
      {
          ITrafficStreamInjection clone = GetCloneForWrapper(InterfaceLoader.TrafficStreamInjectionMainInstance);
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.TrafficStreamInjectionMainInstance;
      }


       private IStreamControllerStatisticTx GetStreamControllerStatisticsTxClone()
       {
           IStreamControllerStatisticTx clone = GetCloneForWrapper(InterfaceLoader.StreamControllerStatisticTxInstance);
           if (clone != null)
           {
               return clone;
           }
           return InterfaceLoader.StreamControllerStatisticTxInstance;
       }

      /// <summary>
      /// This is the clone-or-live lookup for the SAT bandwidth statistics that feed the total
      /// transmit rate.
      /// </summary>
      private ISatBandwidthsStatistic GetSatBandwidthsStatisticClone()
      {
          ISatBandwidthsStatistic clone = GetCloneForWrapper(InterfaceLoader.SatBandwidthsStatisticInstance);
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.SatBandwidthsStatisticInstance;
      }

      /// <summary>
      /// This exposes the voice-codec list through the non-generic interface; its items appear only
      /// after GetProfileVoiceCodecListItems.
      /// </summary>
      public IMultiStreamListValueModelElement VoiceCodec
      {
         get
         {
            return m_voiceCodec;
         }
      }

      public IMultiStreamListValueModelElement VideoCodec
      {
         get
         {
            return m_videoCodec;
         }
      }

      /// <summary>
      /// The framing-type items depend on whichever stream was last passed to
      /// GetFrameTypeListItems.
      /// </summary>
      public IMultiStreamListValueModelElement FramingType
      {
         get
         {
            return m_framingType;
         }
      }

      /// <summary>
      /// The total transmit rate is exposed as a single bandwidth element, with no per-stream
      /// dimension.
      /// </summary>
      public IBandwidthModelElement TotalTransmitRate
      {
         get
         {
            return m_totalTransmitRate;
         }
      }

      /// <summary>
      /// This is the clone-or-live lookup for one service's threshold interface. Callers pass the
      /// stream identifier cast to SatServiceIdentifier.
      /// </summary>
      private ITrafficStreamThresholdInjection GetTrafficStreamThresholdInjectionClone(SatServiceIdentifier serviceNumber)
      {
          ITrafficStreamThresholdInjection clone = GetCloneForWrapper<ITrafficStreamThresholdInjection>(InterfaceLoader.TrafficStreamThresholdInjectionInstance(serviceNumber));
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.TrafficStreamThresholdInjectionInstance(serviceNumber);
      }

      private ITrafficStreamThresholdInjection GetTrafficStreamThresholdInjectionMainClone()
      {
          ITrafficStreamThresholdInjection clone = GetCloneForWrapper(InterfaceLoader.TrafficStreamThresholdInjectionMainInstance);
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.TrafficStreamThresholdInjectionMainInstance;
      }

      /// <summary>
      /// This is the clone-or-live lookup for one service's all-ports configuration. It holds
      /// ServiceEnable and EirStatus.
      /// </summary>
      private ISatPerServiceAllPortsConfiguration GetSatPerServiceAllPortsConfigurationClone(SatServiceIdentifier serviceNumber)
      {
          ISatPerServiceAllPortsConfiguration clone = GetCloneForWrapper<ISatPerServiceAllPortsConfiguration>(InterfaceLoader.SatPerServiceAllPortsConfigurationInstance(serviceNumber));
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.SatPerServiceAllPortsConfigurationInstance(serviceNumber);
      }

      private ISatPerServiceAllPortsConfiguration GetSatPerServiceAllPortsConfigurationMainClone()
      {
          ISatPerServiceAllPortsConfiguration clone = GetCloneForWrapper(InterfaceLoader.SatPerServiceAllPortsConfigurationMainInstance);
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.SatPerServiceAllPortsConfigurationMainInstance;
      }

      /// <summary>
      /// This is the clone-or-live lookup for one service's per-port configuration. It holds the
      /// EIR value and the overshoot.
      /// </summary>
      private ISatPerServicePerPortConfiguration GetSatPerServicePerPortConfigurationClone(SatServiceIdentifier serviceNumber)
      {
          ISatPerServicePerPortConfiguration clone = GetCloneForWrapper<ISatPerServicePerPortConfiguration>(InterfaceLoader.SatPerServicePerPortConfigurationInstance(serviceNumber));
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.SatPerServicePerPortConfigurationInstance(serviceNumber);
      }

      private ISatPerServicePerPortConfiguration GetSatPerServicePerPortConfigurationMainClone()
      {
          ISatPerServicePerPortConfiguration clone = GetCloneForWrapper(InterfaceLoader.SatPerServicePerPortConfigurationMainInstance);
          if (clone != null)
          {
              return clone;
          }
          return InterfaceLoader.SatPerServicePerPortConfigurationMainInstance;
      }
      #region FillList
      /// <summary>
      /// Gets the voice codec list items.
      /// </summary>
      public void GetProfileVoiceCodecListItems()
      {
          // The codec choices are taken from stream 1 only, and that one list serves the selection
          // of every stream. StringLoader.GetVoiceCodec turns each enum value into its display
          // text.
          ITrafficStreamVoiceProfileInjection trafficStreamVoiceProfileInjection = GetTrafficStreamVoiceProfileInjectionClone(ETrafficStreamIdentifier.TrafficStreamIdentifier1);
          m_voiceCodec.FillFromList(trafficStreamVoiceProfileInjection.GetAvailableCodecs(), StringLoader.GetVoiceCodec);
      }

      /// <summary>
      /// Gets the video codec list items.
      /// </summary>
      public void GetProfileVideoCodecListItems()
      {
          // As with voice, the video codec choices come from stream 1 and are shared by all
          // streams.
          ITrafficStreamVideoProfileInjection trafficStreamVideoProfileInjection = GetTrafficStreamVideoProfileInjectionClone(ETrafficStreamIdentifier.TrafficStreamIdentifier1);
          m_videoCodec.FillFromList(trafficStreamVideoProfileInjection.GetAvailableCodecs(), StringLoader.GetVideoCodec);
      }

      /// <summary>
      /// Gets the frame type list items.
      /// </summary>
      public void GetFrameTypeListItems(ETrafficStreamIdentifier SelectedStream)
      {
          // Unlike the codec lists, the framing choices are read from the stream the caller passes
          // in. Calling this again with another stream refills the one shared element from that
          // stream's options.
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(SelectedStream);
          m_framingType.FillFromList(trafficStreamInjection.GetAvailableNetworkLayerTypes(), StringLoader.GetFramingTypeItem);
      }

      /// <summary>
      /// Gets the frame size type list items.
      /// </summary>
      /// <returns>ReadOnlyCollection of string</returns>
      public ReadOnlyCollection<string> GetAvailableFrameSizeType()
      {
         // The list is rebuilt before wrapping, so the strings reflect the current StringLoader at
         // call time.
         AddFrameSizeTypeList();
         // ReadOnlyCollection wraps the list without copying it. A collection returned earlier
         // therefore shows the refilled contents after a later call.
         return new ReadOnlyCollection<string>(m_frameSizeType);
      }
      #endregion FillList

      /// <summary>
      /// This produces two entries in a fixed order: index 0 is the fixed frame size text and index
      /// 1 is the random frame size text. Callers that map by index rely on this order.
      /// </summary>
      protected void AddFrameSizeTypeList()
      {
         // Clearing first keeps repeated calls at exactly two entries instead of growing the list.
         m_frameSizeType.Clear();
         m_frameSizeType.Add(StringLoader.FixedDataLinkFrameSize);
         m_frameSizeType.Add(StringLoader.RandomDataLinkFrameSize);
      }

      /// <summary>
      /// Loads the strings.
      /// </summary>
      protected override void LoadStrings()
      {
         // The base labels load first, then this page's labels are applied. The framing-type,
         // IP-layer, random-frame-size and enable elements get no label here.
         base.LoadStrings();

         //Primary
         m_voiceCodec.SetLabel(StringLoader.VoiceCode);
         // The primary group labels the profile, stream, frame and total-rate fields.
         m_videoCodec.SetLabel(StringLoader.VideoCode);
         m_numberOfCalls.SetLabel(StringLoader.NumberOfCalls);
         m_numberOfChannels.SetLabel(StringLoader.NumberOfChannels);
         m_voiceCIR.SetLabel(StringLoader.VoiceCIR);
         m_videoCIR.SetLabel(StringLoader.VideoCIR);
         m_frameTransmission.SetLabel(StringLoader.FrameTransmission);
         m_stream.SetLabel(StringLoader.TitleStream);
         m_frameSize.SetLabel(StringLoader.FrameSize);
         m_totalTransmitRate.SetLabel(StringLoader.TotalTXRate);

         //Secondary
         m_cIR.SetLabel(StringLoader.CIR);
         // The secondary group labels the bandwidth and threshold fields; round-trip latency takes
         // the MaxRTL string.
         m_eIR.SetLabel(StringLoader.EIR);
         m_overshoot.SetLabel(StringLoader.Overshoot);
         m_maxJitter.SetLabel(StringLoader.MaxJitter);
         m_frameLossPercentage.SetLabel(StringLoader.FrameLossPercentage);
         m_roundTripLatency.SetLabel(StringLoader.MaxRTL);
      }

      /// <summary>
      /// Called when initialized.
      /// </summary>
      protected override void OnInitialize()
      {
         // The base initialization runs before any element is bound. Each RegisterModelElement
         // call pairs an element with the method that receives its ISetterArgs when the value is
         // changed.
         base.OnInitialize();

         RegisterModelElement(m_voiceCodec, SetVoiceCodec);
         RegisterModelElement(m_videoCodec, SetVideoCodec);
         RegisterModelElement(m_framingType, SetSelectedFramingType);
         RegisterModelElement(m_numberOfCalls, SetNumberOfCalls);
         RegisterModelElement(m_numberOfChannels, SetNumberOfChannels);
         RegisterModelElement(m_frameTransmission, SetFrameTransmissionStatus);
         RegisterModelElement(m_stream, SetStream);
         RegisterModelElement(m_ipV6LayerStatus, SetIpV6LayerStatusStream);
         RegisterModelElement(m_ipLayerStatus, SetIpLayerStatusStream);
         RegisterModelElement(m_randomFrameSizeStatus, SetRandomFrameSizeStatus);
         RegisterModelElement(m_frameSize, SetFrameSize);

         // Only the threshold values and the enable flags are registered in this group. CIR, EIR
         // and overshoot are bound further down through BandwidthValidationMethod instead.
         RegisterModelElement(m_maxJitter, SetMaxJitter);
         RegisterModelElement(m_roundTripLatency, SetRoundTripLatency);
         RegisterModelElement(m_frameLossPercentage, SetFrameLossPercentage);
         RegisterModelElement(m_eIREnable, SetEIREnableStatus);
         RegisterModelElement(m_frameLossPercentageEnable, SetFrameLossPercentageEnableStatus);
         RegisterModelElement(m_maxJitterEnable, SetMaxJitterEnableStatus);
         RegisterModelElement(m_roundTripLatencyEnable, SetRoundTripLatencyEnableStatus);

         //primary

         m_numberOfCalls.DisplayStateCallback = GetNumberOfCallsDisplayState;
         // For per-stream elements every callback receives the stream identifier, so one element
         // serves all streams by querying that stream's interface on demand.
         m_numberOfCalls.ValueGetterCallback = GetNumberOfCalls;
         m_numberOfCalls.MaxGetterCallback = GetNumberOfCallsMax;
         m_numberOfCalls.MinGetterCallback = GetNumberOfCallsMin;

         m_numberOfChannels.DisplayStateCallback = GetNumberOfChannelsDisplayState;
         m_numberOfChannels.ValueGetterCallback = GetNumberOfChannels;
         m_numberOfChannels.MaxGetterCallback = GetNumberOfChannelsMax;
         m_numberOfChannels.MinGetterCallback = GetNumberOfChannelsMin;

         // The codec and framing lists read their selected value per stream. Their display state
         // comes from the member state of the matching interface.
         m_voiceCodec.DisplayStateCallback = GetVoiceCodecDisplayState;
         m_voiceCodec.SelectedValueGetterCallback = GetVoiceCodec;
         m_videoCodec.DisplayStateCallback = GetVideoCodecDisplayState;
         m_videoCodec.SelectedValueGetterCallback = GetVideoCodec;
         m_framingType.DisplayStateCallback = GetFramingTypeDisplayState;
         m_framingType.SelectedValueGetterCallback = GetFramingType;

         // The CIR views get only display-state and value callbacks. Without min, max or setter
         // bindings, they stay display-only.
         m_voiceCIR.DisplayStateCallback = GetVoiceCIRDisplayState;
         m_voiceCIR.ValueGetterCallback = GetVoiceCIR;

         m_videoCIR.DisplayStateCallback = GetVideoCIRDisplayState;
         m_videoCIR.ValueGetterCallback = GetVideoCIR;

         m_frameTransmission.DisplayStateCallback = GetFrameTransmissionStatusDisplayState;
         m_frameTransmission.ValueGetterCallback = GetFrameTransmissionStatus;

         // The stream selector's callbacks take no argument because it reflects the main
         // interface, not a particular stream.
         m_stream.DisplayStateCallback = GetStreamDisplayState;
         m_stream.SelectedValueGetterCallback = GetStream;

         m_ipV6LayerStatus.DisplayStateCallback = GetIpV6LayerStatusStreamDisplayState;
         m_ipV6LayerStatus.ValueGetterCallback = GetIpV6LayerStatusStreamValue;
         m_ipLayerStatus.DisplayStateCallback = GetIpLayerStatusStreamDisplayState;
         m_ipLayerStatus.ValueGetterCallback = GetIpLayerStatusStreamValue;
         // These callbacks go to the instance held in m_randomFrameSizeStatus at this moment.
         m_randomFrameSizeStatus.DisplayStateCallback = GetRandomFrameSizeStatusDisplayState;
         m_randomFrameSizeStatus.ValueGetterCallback = GetRandomFrameSizeStatusStreamValue;

         // The frame size range comes from the DataLinkLayerSize member limits of the stream's
         // traffic interface.
         m_frameSize.DisplayStateCallback = GetFrameSizeDisplayState;
         m_frameSize.ValueGetterCallback = GetFrameSize;
         m_frameSize.MinGetterCallback = GetFrameSizeMin;
         m_frameSize.MaxGetterCallback = GetFrameSizeMax;

         //Secondary
         m_totalTransmitRate.DisplayStateCallback = GetTotalTransmitRateDisplayState;
         // The total transmit rate's value and limits come from TotalEnabledBandwidth in the SAT
         // bandwidth statistics.
         m_totalTransmitRate.ValueGetterCallback = GetTotalTransmitRate;
         m_totalTransmitRate.MaxGetterCallback = GetTotalTransmitRateMax;
         m_totalTransmitRate.MinGetterCallback = GetTotalTransmitRateMin;

         // The CIR validation method writes straight to the instrument after an optional
         // confirmation. Its range and state are read from the MaximumRate member.
         m_cIR.BandwidthValidationMethod = SetCIR;
         m_cIR.DisplayStateCallback = GetCIRDisplayState;
         m_cIR.ValueGetterCallback = GetCIRValue;
         m_cIR.MaxGetterCallback = GetCIRValueMax;
         m_cIR.MinGetterCallback = GetCIRValueMin;

         // EIR and overshoot read from and write to the per-service per-port configuration of the
         // stream's matching service.
         m_eIR.BandwidthValidationMethod = SetEIR;
         m_eIR.DisplayStateCallback = GetEIRDisplayState;
         m_eIR.ValueGetterCallback = GetEIRValue;
         m_eIR.MaxGetterCallback = GetEIRValueMax;
         m_eIR.MinGetterCallback = GetEIRValueMin;

         m_overshoot.BandwidthValidationMethod = SetOvershoot;
         m_overshoot.DisplayStateCallback = GetOvershootDisplayState;
         m_overshoot.ValueGetterCallback = GetOvershootValue;
         m_overshoot.MaxGetterCallback = GetOvershootValueMax;
         m_overshoot.MinGetterCallback = GetOvershootValueMin;

         // Threshold values read their value, min, max and state from the service's threshold
         // interface, reached by casting the stream identifier.
         m_maxJitter.DisplayStateCallback = GetMaxJitterDisplayState;
         m_maxJitter.ValueGetterCallback = GetMaxJitterValue;
         m_maxJitter.MaxGetterCallback = GetMaxJitterValueMax;
         m_maxJitter.MinGetterCallback = GetMaxJitterValueMin;

         m_frameLossPercentage.DisplayStateCallback = GetFrameLossPercentageDisplayState;
         m_frameLossPercentage.ValueGetterCallback = GetFrameLossPercentageValue;
         m_frameLossPercentage.MaxGetterCallback = GetFrameLossPercentageValueMax;
         m_frameLossPercentage.MinGetterCallback = GetFrameLossPercentageValueMin;

         m_roundTripLatency.DisplayStateCallback = GetRoundTripLatencyMaxDisplayState;
         m_roundTripLatency.ValueGetterCallback = GetRoundTripLatencyMaxValue;
         m_roundTripLatency.MaxGetterCallback = GetRoundTripLatencyMaxValueMax;
         m_roundTripLatency.MinGetterCallback = GetRoundTripLatencyMaxValueMin;

         // The enable flags get only display-state and value callbacks; their setters were bound
         // by RegisterModelElement above.
         m_eIREnable.DisplayStateCallback = GetEIREnableDisplayState;
         m_eIREnable.ValueGetterCallback = GetEIREnableValue;

         m_frameLossPercentageEnable.DisplayStateCallback = GetFrameLossEnableDisplayState;
         m_frameLossPercentageEnable.ValueGetterCallback = GetFrameLossEnableValue;

         m_maxJitterEnable.DisplayStateCallback = GetMaxJitterEnableDisplayState;
         m_maxJitterEnable.ValueGetterCallback = GetMaxJitterEnableValue;

         m_roundTripLatencyEnable.DisplayStateCallback = GetRoundTripLatencyEnableDisplayState;
         m_roundTripLatencyEnable.ValueGetterCallback = GetRoundTripLatencyEnableValue;
      }

      /// <summary>
      /// Called when connected to the instrument.
      /// </summary>
      protected override void OnConnect()
      {
         // The base connect logic runs before this page registers its own wrappers.
         base.OnConnect();

         // These two single-instance statistics interfaces are registered once, independent of
         // stream count.
         RegisterWrapperInstance(InterfaceLoader.StreamControllerStatisticTxInstance);
         RegisterWrapperInstance(InterfaceLoader.SatBandwidthsStatisticInstance);

         // The loop stops when the identifier's integer value reaches
         // InterfaceLoader.NumberOfStream. The number of passes therefore depends on
         // TrafficStreamIdentifier1's integer value. Each pass registers the four per-stream
         // interfaces that the clone helpers look up.
         for (ETrafficStreamIdentifier streamIdentifier = ETrafficStreamIdentifier.TrafficStreamIdentifier1; (int)streamIdentifier < InterfaceLoader.NumberOfStream; streamIdentifier++)
         {
             RegisterWrapperInstance(InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier));
             RegisterWrapperInstance(InterfaceLoader.StreamProfileControllerInjectionInstance(streamIdentifier));
             RegisterWrapperInstance(InterfaceLoader.StreamVideoProfileInjectionInstance(streamIdentifier));
             RegisterWrapperInstance(InterfaceLoader.StreamVoiceProfileInjectionInstance(streamIdentifier));
         }
         // The bound is inclusive, so service numbers 0 through 9 give ten services, each with
         // three registered interfaces. A stream whose integer value falls outside 0 to 9 maps to
         // a service that is not registered here.
         for (int serviceNumber = 0; serviceNumber <= 9; serviceNumber++)
         {
             RegisterWrapperInstance(InterfaceLoader.SatPerServiceAllPortsConfigurationInstance((SatServiceIdentifier)serviceNumber));
             RegisterWrapperInstance(InterfaceLoader.SatPerServicePerPortConfigurationInstance((SatServiceIdentifier)serviceNumber));
             RegisterWrapperInstance(InterfaceLoader.TrafficStreamThresholdInjectionInstance((SatServiceIdentifier)serviceNumber));
         }

         // The stream list is filled last, after the wrapper registrations above.
         GetStreamIdentifierListItems();
      }

      #region GetValues

      /// <summary>
      /// The codec is read from the clone-or-live voice interface, so the value shown can differ
      /// from the live one while a clone exists.
      /// </summary>
      private ETrafficStreamVoiceProfileCodec GetVoiceCodec(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVoiceProfileInjection trafficStreamVoiceProfileInjection = GetTrafficStreamVoiceProfileInjectionClone(streamIdentifier);
          return trafficStreamVoiceProfileInjection.Codec;
      }

      private ETrafficStreamVideoProfileCodec GetVideoCodec(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVideoProfileInjection trafficStreamVideoProfileInjection = GetTrafficStreamVideoProfileInjectionClone(streamIdentifier);
          return trafficStreamVideoProfileInjection.Codec;
      }

      /// <summary>
      /// The member state is requested by the name string "Codec". A misspelled name is not caught
      /// at compile time.
      /// </summary>
      private DisplayState GetVoiceCodecDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVoiceProfileInjection trafficStreamVoiceProfileInjection = GetTrafficStreamVoiceProfileInjectionClone(streamIdentifier);
          // The member state value is cast directly to DisplayState, so the interface's state
          // codes must line up with DisplayState values.
          DisplayState displayState = (DisplayState)(trafficStreamVoiceProfileInjection.GetMemberState("Codec"));
          return displayState;
      }
      private DisplayState GetVideoCodecDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVideoProfileInjection trafficStreamVideoProfileInjection = GetTrafficStreamVideoProfileInjectionClone(streamIdentifier);
          DisplayState displayState = (DisplayState)(trafficStreamVideoProfileInjection.GetMemberState("Codec"));
          return displayState;
      }

      /// <summary>
      /// The framing type's visibility follows the NetworkLayerType member state of the stream's
      /// traffic interface.
      /// </summary>
      private DisplayState GetFramingTypeDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return (DisplayState)(trafficStreamInjection.GetMemberState("NetworkLayerType"));
      }

      private ETrafficStreamNetworkLayer GetFramingType(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return trafficStreamInjection.NetworkLayerType;
      }

      /// <summary>
      /// The NumberOfCalls state is read from the voice profile; the channel count uses the video
      /// profile instead.
      /// </summary>
      private DisplayState GetNumberOfCallsDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVoiceProfileInjection trafficStreamVoiceProfileInjection = GetTrafficStreamVoiceProfileInjectionClone(streamIdentifier);
          DisplayState displayState = (DisplayState)(trafficStreamVoiceProfileInjection.GetMemberState("NumberOfCalls"));
          return displayState;
      }

      /// <summary>
      /// The string "VoiceCIR" selects the voice branch in the shared GetCIRDisplayState overload.
      /// Any other text is treated as the non-video branch there.
      /// </summary>
      private DisplayState GetVoiceCIRDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
         string CIRType = "VoiceCIR";
         DisplayState displayState = GetCIRDisplayState(CIRType, streamIdentifier);

         return displayState;
      }

      /// <summary>
      /// The string "VideoCIR" must match exactly, because the shared overload compares it with
      /// Equals.
      /// </summary>
      private DisplayState GetVideoCIRDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
         string CIRType = "VideoCIR";
         DisplayState displayState = GetCIRDisplayState(CIRType, streamIdentifier);
         return displayState;
      }

      private DisplayState GetFrameTransmissionStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          // The stream identifier is cast to SatServiceIdentifier by its integer value. For
          // example, the stream whose integer value is 3 reads service 3's ServiceEnable state.
          ISatPerServiceAllPortsConfiguration satPerServiceAllPortsConfiguration = GetSatPerServiceAllPortsConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (DisplayState)(satPerServiceAllPortsConfiguration.GetMemberState("ServiceEnable"));
      }

      private bool GetFrameTransmissionStatus(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServiceAllPortsConfiguration satPerServiceAllPortsConfiguration = GetSatPerServiceAllPortsConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return satPerServiceAllPortsConfiguration.ServiceEnable;
      }

      /// <summary>
      /// This combines the stream's MaximumRate state with its profile type. The final pick returns
      /// the opposite local variable, so the net result is as follows. The requested CIR is
      /// ReadOnly when the profile matches it, and Unapplicable for the other media profile or for
      /// a data stream. Both become Unsupported when MaximumRate is Unsupported, and any other
      /// profile type leaves Unsupported.
      /// </summary>
      private DisplayState GetCIRDisplayState(string strCIRType, ETrafficStreamIdentifier streamIdentifier)
      {

         ITrafficStreamInjection  trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
         // The MaximumRate state decides between hiding the fields as Unsupported and marking them
         // Unapplicable or ReadOnly.
         DisplayState maxRate = (DisplayState)(trafficStreamInjection.GetMemberState("MaximumRate"));

         ETrafficStreamProfileControllerProfileType  profileType = GetProfileType(streamIdentifier);

         // These defaults remain for a profile type matching none of the three branches below, so
         // such a stream reports Unsupported.
         DisplayState videoCirDisplayState = DisplayState.Unsupported;
         DisplayState voiceCirDisplayState = DisplayState.Unsupported;
         DisplayState changeToSameSettingOption = DisplayState.ReadOnly;
         DisplayState changeToNotVisibleEditable = DisplayState.Unapplicable;

         // An Unsupported rate overrides both the ReadOnly and the Unapplicable outcomes, so
         // neither CIR field is shown as usable.
         if (maxRate == DisplayState.Unsupported)
         {
            changeToNotVisibleEditable = maxRate;
            changeToSameSettingOption = maxRate;
         }

         // A data stream has neither voice nor video CIR, so both become Unapplicable, or
         // Unsupported when the rate is unsupported.
         if (profileType == ETrafficStreamProfileControllerProfileType.ProfileTypeDataStream) //Custom
         {
            videoCirDisplayState = changeToNotVisibleEditable;
            voiceCirDisplayState = changeToNotVisibleEditable;
         }
         // Under a video profile the voice variable gets the ReadOnly state; the swapped return
         // below hands it to the video CIR.
         if (profileType == ETrafficStreamProfileControllerProfileType.ProfileTypeVideoStream) //Video
         {
            videoCirDisplayState = changeToNotVisibleEditable;
            voiceCirDisplayState = changeToSameSettingOption;
         }
         // Under a voice profile the video variable gets the ReadOnly state, which the return
         // passes to the voice CIR.
         if (profileType == ETrafficStreamProfileControllerProfileType.ProfileTypeVoiceStream) //VoIP
         {
            videoCirDisplayState = changeToSameSettingOption;
            voiceCirDisplayState = changeToNotVisibleEditable;
         }

         // For example, "VideoCIR" with a video profile and a supported rate returns the voice
         // variable, which is ReadOnly. "VideoCIR" with a voice profile returns Unapplicable.
         if (strCIRType.Equals("VideoCIR"))
            return voiceCirDisplayState;
         else
            return videoCirDisplayState;
      }

      /// <summary>
      /// This is nonzero only for a video-profile stream whose video CIR state is Editable or
      /// ReadOnly. Otherwise it returns 0, including when MaximumRate is Unsupported.
      /// </summary>
      private double GetVideoCIR(ETrafficStreamIdentifier streamIdentifier)
      {
         if (GetProfileType(streamIdentifier) == ETrafficStreamProfileControllerProfileType.ProfileTypeVideoStream) //Video
         {
            DisplayState displayState = GetVideoCIRDisplayState(streamIdentifier);
            if (displayState.Equals(DisplayState.Editable) || displayState.Equals(DisplayState.ReadOnly))
            {
                ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
                // The value is the stream's maximum rate, converted from bits per second to the
                // Mbps unit, so CIR is a view of MaximumRate rather than a separate setting.
                return SuiConversion.ConvertBitpsToBandwidthRateUnit(trafficStreamInjection.GetMaximumRate().Bps, (int)Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps);
            }
         }
         return 0d;
      }

      /// <summary>
      /// This mirrors GetVideoCIR for voice-profile streams; it returns 0 for any other profile or
      /// an unusable state.
      /// </summary>
      private double GetVoiceCIR(ETrafficStreamIdentifier streamIdentifier)
      {
         if (GetProfileType(streamIdentifier) == ETrafficStreamProfileControllerProfileType.ProfileTypeVoiceStream) //VoIP
         {
            DisplayState displayState = GetVoiceCIRDisplayState(streamIdentifier);
            if (displayState.Equals(DisplayState.Editable) || displayState.Equals(DisplayState.ReadOnly))
            {               
                ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);                
                return SuiConversion.ConvertBitpsToBandwidthRateUnit(trafficStreamInjection.GetMaximumRate().Bps, (int)Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps);
            }
         }
         return 0d;
      }      

      /// <summary>
      /// The channel count's state, value and limits all come from the video profile interface.
      /// </summary>
      private DisplayState GetNumberOfChannelsDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVideoProfileInjection trafficStreamVideoProfileInjection = GetTrafficStreamVideoProfileInjectionClone(streamIdentifier);
          DisplayState displayState = (DisplayState)(trafficStreamVideoProfileInjection.GetMemberState("NumberOfChannels"));
          return displayState;
      }

      private int GetNumberOfCalls(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVoiceProfileInjection trafficStreamVoiceProfileInjection = GetTrafficStreamVoiceProfileInjectionClone(streamIdentifier);
          return trafficStreamVoiceProfileInjection.NumberOfCalls;
      }

      private int GetNumberOfChannels(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVideoProfileInjection trafficStreamVideoProfileInjection = GetTrafficStreamVideoProfileInjectionClone(streamIdentifier);
          return trafficStreamVideoProfileInjection.NumberOfChannels;
      }

      /// <summary>
      /// Convert.ToInt32 turns the boxed limit into an int. A null limit becomes 0, and a limit of
      /// another numeric type is converted.
      /// </summary>
      private int GetNumberOfChannelsMax(ETrafficStreamIdentifier streamIdentifier)
      {          
          ITrafficStreamVideoProfileInjection trafficStreamVideoProfileInjection = GetTrafficStreamVideoProfileInjectionClone(streamIdentifier);
          return Convert.ToInt32(trafficStreamVideoProfileInjection.GetMemberMaxValue("NumberOfChannels"));
      }

      /// <summary>
      /// The call count's limits come from the voice profile's NumberOfCalls member.
      /// </summary>
      private int GetNumberOfCallsMax(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVoiceProfileInjection trafficStreamVoiceProfileInjection = GetTrafficStreamVoiceProfileInjectionClone(streamIdentifier);
          return Convert.ToInt32(trafficStreamVoiceProfileInjection.GetMemberMaxValue("NumberOfCalls"));
      }

      private int GetNumberOfChannelsMin(ETrafficStreamIdentifier streamIdentifier)
      {          
          ITrafficStreamVideoProfileInjection trafficStreamVideoProfileInjection = GetTrafficStreamVideoProfileInjectionClone(streamIdentifier);
          return Convert.ToInt32(trafficStreamVideoProfileInjection.GetMemberMinValue("NumberOfChannels"));
      }

      private int GetNumberOfCallsMin(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamVoiceProfileInjection trafficStreamVoiceProfileInjection = GetTrafficStreamVoiceProfileInjectionClone(streamIdentifier);
          return Convert.ToInt32(trafficStreamVoiceProfileInjection.GetMemberMinValue("NumberOfCalls"));
      }

      /// <summary>
      /// Gets the stream identifier list items.
      /// </summary>
      private void GetStreamIdentifierListItems()
      {
          // The selectable stream identifiers are the list reported by the main traffic interface,
          // each rendered through StringLoader.GetStreamItem.
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionMainClone();
          m_stream.FillFromList(trafficStreamInjection.GetStreamIdentifierList(), StringLoader.GetStreamItem);
      }

      /// <summary>
      /// This takes two steps. It first reads which stream the main interface selects, then asks
      /// that stream's own interface for its StreamIdentifier state.
      /// </summary>
      private DisplayState GetStreamDisplayState()
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(GetTrafficStreamInjectionMainClone().StreamIdentifier);
          DisplayState displayState = (DisplayState)(trafficStreamInjection.GetMemberState("StreamIdentifier"));

          return displayState;
      }

      /// <summary>
      /// The selected stream is whatever the main interface currently reports, read through its
      /// clone when one exists.
      /// </summary>
      private ETrafficStreamIdentifier GetStream()
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionMainClone();
          return trafficStreamInjection.StreamIdentifier;
      }

      /// <summary>
      /// The IPv6 flag has no state of its own; it shares the NetworkLayerType state used by
      /// framing and the IPv4 flag.
      /// </summary>
      private DisplayState GetIpV6LayerStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return (DisplayState)(trafficStreamInjection.GetMemberState("NetworkLayerType"));
      }

      private bool GetIpV6LayerStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          // This is true only when all three layers match: Ethernet II data link, IPv6 network and
          // UDP transport. For example, IPv6 over any transport other than UDP reads as false.
          return trafficStreamInjection.DataLinkLayerType == ETrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII && trafficStreamInjection.NetworkLayerType == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv6 && trafficStreamInjection.TransportLayerType == ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
      }

      /// <summary>
      /// The IPv4 flag also takes its display state from NetworkLayerType, so all three
      /// layer-related fields show together.
      /// </summary>
      private DisplayState GetIpLayerStatusStreamDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return (DisplayState)(trafficStreamInjection.GetMemberState("NetworkLayerType"));
      }

      private DisplayState GetRandomFrameSizeStatusDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return (DisplayState)(trafficStreamInjection.GetMemberState("RandomFrameSizeStatus"));
      }

      private bool GetIpLayerStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          // This is the IPv4 twin of the IPv6 check: Ethernet II, IPv4 and UDP must all hold for
          // true.
          return trafficStreamInjection.DataLinkLayerType == ETrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII && trafficStreamInjection.NetworkLayerType == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4 && trafficStreamInjection.TransportLayerType == ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;            
      }

      private bool GetRandomFrameSizeStatusStreamValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return trafficStreamInjection.RandomFrameSizeStatus;
      }

      /// <summary>
      /// The frame size is the data-link layer size of the stream's traffic interface.
      /// </summary>
      private int GetFrameSize(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return trafficStreamInjection.DataLinkLayerSize;
      }

      private DisplayState GetFrameSizeDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return (DisplayState)(trafficStreamInjection.GetMemberState("DataLinkLayerSize"));
      }

      /// <summary>
      /// The frame size limits come boxed from DataLinkLayerSize and are converted to int; a null
      /// limit becomes 0.
      /// </summary>
      private int GetFrameSizeMin(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return Convert.ToInt32(trafficStreamInjection.GetMemberMinValue("DataLinkLayerSize"));
      }

      private int GetFrameSizeMax(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return Convert.ToInt32(trafficStreamInjection.GetMemberMaxValue("DataLinkLayerSize"));
      }

      /// <summary>
      /// This defaults to a data stream and reads the controller's ProfileType only when its state
      /// is Editable or ReadOnly. An Unsupported or Unapplicable controller therefore reads as a
      /// data stream, which GetCIRDisplayState treats as having no CIR.
      /// </summary>
      public ETrafficStreamProfileControllerProfileType GetProfileType(ETrafficStreamIdentifier StreamIdentifier)
      {
         ETrafficStreamProfileControllerProfileType profileControllerType = ETrafficStreamProfileControllerProfileType.ProfileTypeDataStream;
         // This check fails only when the loader returns null, since the clone helper falls back
         // to the live instance.
         if (GetTrafficStreamProfileControllerInjectionClone(StreamIdentifier) != null)
         {
            DisplayState profileTypeState = GetProfileTypeDisplayState(StreamIdentifier);
            if (profileTypeState == DisplayState.Editable ||
                profileTypeState == DisplayState.ReadOnly)
                profileControllerType = GetTrafficStreamProfileControllerInjectionClone(StreamIdentifier).ProfileType;
         }

         return profileControllerType;
      }

      /// <summary>
      /// There is no null check here, so a null controller instance raises a
      /// NullReferenceException.
      /// </summary>
      public DisplayState GetProfileTypeDisplayState(ETrafficStreamIdentifier StreamIdentifier)
      {
          ITrafficStreamProfileControllerInjection trafficStreamProfileControllerInjection = GetTrafficStreamProfileControllerInjectionClone(StreamIdentifier);
          return (DisplayState)(trafficStreamProfileControllerInjection.GetMemberState("ProfileType"));
      }

      /// <summary>
      /// The state of the total transmit rate follows the TotalEnabledBandwidth member of the SAT
      /// bandwidth statistics.
      /// </summary>
      private DisplayState GetTotalTransmitRateDisplayState()
      {
          ISatBandwidthsStatistic satBandwidthsStatistic = GetSatBandwidthsStatisticClone();
          DisplayState displayState = (DisplayState)(satBandwidthsStatistic.GetMemberState("TotalEnabledBandwidth"));

          return displayState;
      }

      /// <summary>
      /// The total enabled bandwidth is returned as an IBandwidthRate, leaving unit handling to the
      /// bandwidth element.
      /// </summary>
      private IBandwidthRate GetTotalTransmitRate()
      {
          ISatBandwidthsStatistic satBandwidthsStatistic = GetSatBandwidthsStatisticClone();
          return satBandwidthsStatistic.GetTotalEnabledBandwidth();
      }

      /// <summary>
      /// The boxed limit is cast to IBandwidthRate. A null limit yields null, and any other type
      /// throws InvalidCastException.
      /// </summary>
      private IBandwidthRate GetTotalTransmitRateMax()
      {
          ISatBandwidthsStatistic satBandwidthsStatistic = GetSatBandwidthsStatisticClone();
          return (IBandwidthRate)satBandwidthsStatistic.GetMemberMaxValue("TotalEnabledBandwidth");
      }

      private IBandwidthRate GetTotalTransmitRateMin()
      {
          ISatBandwidthsStatistic satBandwidthsStatistic = GetSatBandwidthsStatisticClone();
          return (IBandwidthRate)satBandwidthsStatistic.GetMemberMinValue("TotalEnabledBandwidth");
      }

      /// <summary>
      /// This one-argument overload serves the CIR bandwidth element and returns the raw
      /// MaximumRate state, unlike the profile-aware overload above.
      /// </summary>
      private DisplayState GetCIRDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return (DisplayState)(trafficStreamInjection.GetMemberState("MaximumRate"));
      }
      /// <summary>
      /// CIR here is the stream's full maximum rate as an IBandwidthRate, the same value that the
      /// voice and video CIR show in Mbps.
      /// </summary>
      private IBandwidthRate GetCIRValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return trafficStreamInjection.GetMaximumRate();
      }
      /// <summary>
      /// The CIR limits are the MaximumRate member limits, cast from object to IBandwidthRate.
      /// </summary>
      private IBandwidthRate GetCIRValueMin(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return (IBandwidthRate)trafficStreamInjection.GetMemberMinValue("MaximumRate");
      }
      private IBandwidthRate GetCIRValueMax(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamInjection trafficStreamInjection = GetTrafficStreamInjectionClone(streamIdentifier);
          return (IBandwidthRate)trafficStreamInjection.GetMemberMaxValue("MaximumRate");
      }

      /// <summary>
      /// The jitter threshold of the stream's matching service is reached by the integer cast of
      /// the stream identifier.
      /// </summary>
      private DisplayState GetMaxJitterDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (DisplayState)(trafficStreamThresholdInjection.GetMemberState("MaximumJitter"));
      }
      private double GetMaxJitterValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return trafficStreamThresholdInjection.MaximumJitter;
      }
      private double GetMaxJitterValueMin(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return Convert.ToDouble(trafficStreamThresholdInjection.GetMemberMinValue("MaximumJitter"));
      }
      private double GetMaxJitterValueMax(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return Convert.ToDouble(trafficStreamThresholdInjection.GetMemberMaxValue("MaximumJitter"));
      }

      /// <summary>
      /// Round-trip latency maps to the MaximumLatency member of the threshold interface.
      /// </summary>
      private DisplayState GetRoundTripLatencyMaxDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (DisplayState)(trafficStreamThresholdInjection.GetMemberState("MaximumLatency"));
      }
      private double GetRoundTripLatencyMaxValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return trafficStreamThresholdInjection.MaximumLatency;
      }
      private double GetRoundTripLatencyMaxValueMin(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return Convert.ToDouble(trafficStreamThresholdInjection.GetMemberMinValue("MaximumLatency"));
      }
      private double GetRoundTripLatencyMaxValueMax(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return Convert.ToDouble(trafficStreamThresholdInjection.GetMemberMaxValue("MaximumLatency"));
      }

      /// <summary>
      /// Frame loss maps to AverageFrameLossPercentage of the threshold interface.
      /// </summary>
      private DisplayState  GetFrameLossPercentageDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (DisplayState)(trafficStreamThresholdInjection.GetMemberState("AverageFrameLossPercentage"));
      }
      private double GetFrameLossPercentageValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return trafficStreamThresholdInjection.AverageFrameLossPercentage;
      }
      private double GetFrameLossPercentageValueMin(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return Convert.ToDouble(trafficStreamThresholdInjection.GetMemberMinValue("AverageFrameLossPercentage"));
      }
      private double GetFrameLossPercentageValueMax(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return Convert.ToDouble(trafficStreamThresholdInjection.GetMemberMaxValue("AverageFrameLossPercentage"));
      }

      /// <summary>
      /// The EIR enable flag lives in the all-ports configuration, while the EIR value lives in the
      /// per-port configuration.
      /// </summary>
      private DisplayState GetEIREnableDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServiceAllPortsConfiguration satPerServiceAllPortsConfiguration = GetSatPerServiceAllPortsConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (DisplayState)(satPerServiceAllPortsConfiguration.GetMemberState("EirStatus"));
      }
      private bool GetEIREnableValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServiceAllPortsConfiguration satPerServiceAllPortsConfiguration = GetSatPerServiceAllPortsConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return satPerServiceAllPortsConfiguration.EirStatus;
      }

      /// <summary>
      /// Each threshold's enable flag is a separate Status member, so a value can be kept while its
      /// check is switched off.
      /// </summary>
      private DisplayState GetMaxJitterEnableDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (DisplayState)(trafficStreamThresholdInjection.GetMemberState("MaximumJitterStatus"));
      }
      private bool GetMaxJitterEnableValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return trafficStreamThresholdInjection.MaximumJitterStatus;
      }

      private DisplayState GetFrameLossEnableDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (DisplayState)(trafficStreamThresholdInjection.GetMemberState("AverageFrameLossPercentageStatus"));
      }
      private bool GetFrameLossEnableValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return trafficStreamThresholdInjection.AverageFrameLossPercentageStatus;
      }
      private DisplayState GetRoundTripLatencyEnableDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (DisplayState)(trafficStreamThresholdInjection.GetMemberState("MaximumLatencyStatus"));
      }
      private bool GetRoundTripLatencyEnableValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ITrafficStreamThresholdInjection trafficStreamThresholdInjection = GetTrafficStreamThresholdInjectionClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return trafficStreamThresholdInjection.MaximumLatencyStatus;
      }

      /// <summary>
      /// The EIR value, limits and state come from the per-port configuration's EirValue member.
      /// </summary>
      private DisplayState GetEIRDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServicePerPortConfiguration satPerServicePerPortConfiguration = GetSatPerServicePerPortConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (DisplayState)(satPerServicePerPortConfiguration.GetMemberState("EirValue"));
      }
      private IBandwidthRate GetEIRValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServicePerPortConfiguration satPerServicePerPortConfiguration = GetSatPerServicePerPortConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return satPerServicePerPortConfiguration.GetEirValue();
      }
      private IBandwidthRate GetEIRValueMin(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServicePerPortConfiguration satPerServicePerPortConfiguration = GetSatPerServicePerPortConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (IBandwidthRate)satPerServicePerPortConfiguration.GetMemberMinValue("EirValue");
      }
      private IBandwidthRate GetEIRValueMax(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServicePerPortConfiguration satPerServicePerPortConfiguration = GetSatPerServicePerPortConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (IBandwidthRate)satPerServicePerPortConfiguration.GetMemberMaxValue("EirValue");
      }

      /// <summary>
      /// The overshoot maps to SingleServiceTestOvershoot in the per-port configuration.
      /// </summary>
      private DisplayState GetOvershootDisplayState(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServicePerPortConfiguration satPerServicePerPortConfiguration = GetSatPerServicePerPortConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (DisplayState)(satPerServicePerPortConfiguration.GetMemberState("SingleServiceTestOvershoot"));
      }
      private IBandwidthRate GetOvershootValue(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServicePerPortConfiguration satPerServicePerPortConfiguration = GetSatPerServicePerPortConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return satPerServicePerPortConfiguration.GetSingleServiceTestOvershoot();
      }
      private IBandwidthRate GetOvershootValueMin(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServicePerPortConfiguration satPerServicePerPortConfiguration = GetSatPerServicePerPortConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (IBandwidthRate)satPerServicePerPortConfiguration.GetMemberMinValue("SingleServiceTestOvershoot");
      }
      private IBandwidthRate GetOvershootValueMax(ETrafficStreamIdentifier streamIdentifier)
      {
          ISatPerServicePerPortConfiguration satPerServicePerPortConfiguration = GetSatPerServicePerPortConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
          return (IBandwidthRate)satPerServicePerPortConfiguration.GetMemberMaxValue("SingleServiceTestOvershoot");
      }
      #endregion

      #region Setters

      /// <summary>
      /// Sets the voice codec.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetVoiceCodec(ISetterArgs setterArgs)
      {
         // The framework must pass MultiStreamSetterArgs typed by the codec enum; any other
         // argument type throws InvalidCastException here.
         var evoiceCodec = (MultiStreamSetterArgs<ETrafficStreamVoiceProfileCodec>)setterArgs;
         // This write goes to the live interface, not the clone used for reading.
         InterfaceLoader.StreamVoiceProfileInjectionInstance(evoiceCodec.StreamIdentifier).Codec = evoiceCodec.Value;
      }

      /// <summary>
      /// Sets the video codec.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetVideoCodec(ISetterArgs setterArgs)
      {
         var evideoCodec = (MultiStreamSetterArgs<ETrafficStreamVideoProfileCodec>)setterArgs;
         InterfaceLoader.StreamVideoProfileInjectionInstance(evideoCodec.StreamIdentifier).Codec = evideoCodec.Value;
      }

      /// <summary>
      /// Sets the selected framing type.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetSelectedFramingType(ISetterArgs setterArgs)
      {
          // The framing setter writes the network layer first. For IPv4 or IPv6 it then forces UDP
          // transport, which is the combination the IP flag getters test for.
          var eNetworkLayerType = (MultiStreamSetterArgs<ETrafficStreamNetworkLayer>)setterArgs;
          InterfaceLoader.TrafficStreamInjectionInstance(eNetworkLayerType.StreamIdentifier).NetworkLayerType = eNetworkLayerType.Value;
         // For example, choosing IPv6 here leaves Ethernet II, IPv6 and UDP, so the IPv6 flag
         // reads true if the data link is Ethernet II. Any other network layer leaves the
         // transport unchanged.
         if (eNetworkLayerType.Value == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4 || eNetworkLayerType.Value == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv6)
         {
            InterfaceLoader.TrafficStreamInjectionInstance(eNetworkLayerType.StreamIdentifier).TransportLayerType = ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
         }
      }

      /// <summary>
      /// Sets the number of calls.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetNumberOfCalls(ISetterArgs setterArgs)
      {
         // The call count is written to the voice profile of the stream carried in the setter
         // args.
         var numberOfCalls = (MultiStreamSetterArgs<int>)setterArgs;
         InterfaceLoader.StreamVoiceProfileInjectionInstance(numberOfCalls.StreamIdentifier).NumberOfCalls = numberOfCalls.Value;
      }

      /// <summary>
      /// Sets the number of channels.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetNumberOfChannels(ISetterArgs setterArgs)
      {
         // The channel count is written to the video profile of that stream.
         var numberOfChannels = (MultiStreamSetterArgs<int>)setterArgs;
         InterfaceLoader.StreamVideoProfileInjectionInstance(numberOfChannels.StreamIdentifier).NumberOfChannels = numberOfChannels.Value;
      }
      
      /// <summary>
      /// Sets the frame transmission status.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetFrameTransmissionStatus(ISetterArgs setterArgs)
      {
         // The stream identifier is cast to the service identifier of the same integer value
         // before ServiceEnable is written.
         var frameTransmissionStatus = (MultiStreamSetterArgs<bool>)setterArgs;
         InterfaceLoader.SatPerServiceAllPortsConfigurationInstance((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(frameTransmissionStatus.StreamIdentifier)).ServiceEnable = frameTransmissionStatus.Value;
      }

      private void SetStream(ISetterArgs setterArgs)
      {
         // The stream selector uses plain SetterArgs, not the multi-stream variant, because its
         // element is not per-stream.
         var stream = (SetterArgs<ETrafficStreamIdentifier>)setterArgs;
         // Changing the main interface's StreamIdentifier changes what GetStream and
         // GetStreamDisplayState report.
         InterfaceLoader.TrafficStreamInjectionMainInstance.StreamIdentifier = stream.Value;
      }

      /// <summary>
      /// Sets the ip v6 layer status.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetIpV6LayerStatusStream(ISetterArgs setterArgs)
      {
         // Setting the flag selects IPv6 with UDP transport. Clearing it sets the network layer to
         // None, whichever IP version was active.
         var ipV6LayerStatus = (MultiStreamSetterArgs<bool>)setterArgs;

         // Clearing this flag on an IPv4 stream also removes IPv4, because the else branch writes
         // None unconditionally.
         if (ipV6LayerStatus.Value)
         {
            InterfaceLoader.TrafficStreamInjectionInstance(ipV6LayerStatus.StreamIdentifier).NetworkLayerType = ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv6;
            InterfaceLoader.TrafficStreamInjectionInstance(ipV6LayerStatus.StreamIdentifier).TransportLayerType = ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
         }
         else
         {
            InterfaceLoader.TrafficStreamInjectionInstance(ipV6LayerStatus.StreamIdentifier).NetworkLayerType = ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone;
         }
      }

      /// <summary>
      /// Sets the ip layer status.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetIpLayerStatusStream(ISetterArgs setterArgs)
      {
          // This is the IPv4 counterpart: true selects IPv4 with UDP and false sets the network
          // layer to None.
          var ipLayerStatus = (MultiStreamSetterArgs<bool>)setterArgs;

          if (ipLayerStatus.Value)
          {
              InterfaceLoader.TrafficStreamInjectionInstance(ipLayerStatus.StreamIdentifier).NetworkLayerType = ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4;
              InterfaceLoader.TrafficStreamInjectionInstance(ipLayerStatus.StreamIdentifier).TransportLayerType = ETrafficStreamTransportLayer.TrafficStreamTransportLayerUdp;
        }
        else
        {
            InterfaceLoader.TrafficStreamInjectionInstance(ipLayerStatus.StreamIdentifier).NetworkLayerType = ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone;
        }
      }

      /// <summary>
      /// Sets the random frame size status.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetRandomFrameSizeStatus(ISetterArgs setterArgs)
      {
         // The random-frame-size flag is written straight to the stream's traffic interface.
         var randomFrameSizeStatus = (MultiStreamSetterArgs<bool>)setterArgs;
         InterfaceLoader.TrafficStreamInjectionInstance(randomFrameSizeStatus.StreamIdentifier).RandomFrameSizeStatus = randomFrameSizeStatus.Value;
      }
      
      /// <summary>
      /// Sets the frame size.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetFrameSize(ISetterArgs setterArgs)
      {
         // Frame size is written as DataLinkLayerSize; the range is enforced by the element's
         // limits from GetFrameSizeMin and GetFrameSizeMax.
         var frameSize = (MultiStreamSetterArgs<int>)setterArgs;
         InterfaceLoader.TrafficStreamInjectionInstance(frameSize.StreamIdentifier).DataLinkLayerSize = frameSize.Value;
      }
   
      /// <summary>
      /// The write happens only when the controller's ProfileType state is Editable. A ReadOnly or
      /// any other state silently ignores the request.
      /// </summary>
      public void SetProfileType(ETrafficStreamIdentifier StreamIdentifier, ETrafficStreamProfileControllerProfileType eProfileType)
      {
          if (GetProfileTypeDisplayState(StreamIdentifier) == DisplayState.Editable)
          {
              // The state check reads through the clone helper, but the write targets the live
              // controller instance.
              ITrafficStreamProfileControllerInjection trafficStreamProfileControllerInjection = InterfaceLoader.StreamProfileControllerInjectionInstance(StreamIdentifier);
              trafficStreamProfileControllerInjection.ProfileType = eProfileType;
          }
      }
       
      /// <summary>
      /// Sets the CIR.
      /// </summary>
      /// <param name="bandwidthRateUnit">The bandwidth rate unit.</param>
      /// <param name="value">The value.</param>
      private void SetCIR(ETrafficStreamIdentifier streamIdentifier, EBandwidthRate bandwidthRateUnit, double value)
      {
         // Without a confirmation manager the write proceeds. A declined confirmation skips the
         // write and raises the model-changed notification instead.
         bool bConfirm = true;
         if (m_cIR.OperationConfirmationManager != null)
            bConfirm = m_cIR.OperationConfirmationManager.GetConfirmation();

         if (bConfirm)
         {
            try
            {
                // SetMaximumRate takes the unit before the value, the reverse of the EIR and
                // overshoot setters.
                ITrafficStreamInjection trafficStreamInjection = InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier);
                trafficStreamInjection.SetMaximumRate(bandwidthRateUnit, value);
            }
            catch (COMException comException)
            {
               // A COMException from the instrument is converted by ComExceptionConverterService
               // and rethrown through Guard. Other exceptions pass through unchanged.
               Guard.Throw(ComExceptionConverterService.Convert(comException));

            }
         }
         else
         {
            // Raising the model-changed notification here lets bound views re-read the unchanged
            // rate after a declined edit.
            OnModelChanged(EventArgs.Empty);
         }
      }

      /// <summary>
      /// Sets the max jitter.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetMaxJitter(ISetterArgs setterArgs)
      {
         // The jitter threshold is written to the service whose integer value matches the stream
         // identifier.
         var maxJitter = (MultiStreamSetterArgs<double>)setterArgs;
         InterfaceLoader.TrafficStreamThresholdInjectionInstance((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(maxJitter.StreamIdentifier)).MaximumJitter = maxJitter.Value;
      }

      /// <summary>
      /// Sets the frame loss percentage.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetFrameLossPercentage(ISetterArgs setterArgs)
      {
         var frameLossPercentage = (MultiStreamSetterArgs<double>)setterArgs;
         InterfaceLoader.TrafficStreamThresholdInjectionInstance((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(frameLossPercentage.StreamIdentifier)).AverageFrameLossPercentage = frameLossPercentage.Value;
      }

      /// <summary>
      /// Sets the round trip latency.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetRoundTripLatency(ISetterArgs setterArgs)
      {
         var roundTripLatency = (MultiStreamSetterArgs<double>)setterArgs;
         InterfaceLoader.TrafficStreamThresholdInjectionInstance((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(roundTripLatency.StreamIdentifier)).MaximumLatency = roundTripLatency.Value;
      }

      /// <summary>
      /// Sets the eir enable status.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetEIREnableStatus(ISetterArgs setterArgs)
      {
         // The EIR enable flag goes to the all-ports configuration, so it applies to the service
         // as a whole.
         var eIREnable = (MultiStreamSetterArgs<bool>)setterArgs;
         InterfaceLoader.SatPerServiceAllPortsConfigurationInstance((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(eIREnable.StreamIdentifier)).EirStatus = eIREnable.Value;
      }

      /// <summary>
      /// Sets the max jitter enable status.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetMaxJitterEnableStatus(ISetterArgs setterArgs)
      {
          // Each enable setter writes only its Status member and leaves the threshold value
          // untouched.
          var maxJitterEnable = (MultiStreamSetterArgs<bool>)setterArgs;
          InterfaceLoader.TrafficStreamThresholdInjectionInstance((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(maxJitterEnable.StreamIdentifier)).MaximumJitterStatus = maxJitterEnable.Value;
      }

      /// <summary>
      /// Sets the frame loss percent enable status.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetFrameLossPercentageEnableStatus(ISetterArgs setterArgs)
      {
         var frameLossPercentageEnable = (MultiStreamSetterArgs<bool>)setterArgs;
         InterfaceLoader.TrafficStreamThresholdInjectionInstance((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(frameLossPercentageEnable.StreamIdentifier)).AverageFrameLossPercentageStatus = frameLossPercentageEnable.Value;
      }

      /// <summary>
      /// Sets the round trip latency enable status.
      /// </summary>
      /// <param name="setterArgs">The setter args.</param>
      private void SetRoundTripLatencyEnableStatus(ISetterArgs setterArgs)
      {
         // The latency enable flag maps to MaximumLatencyStatus of the stream's matching service.
         var roundTripLatencyEnabe = (MultiStreamSetterArgs<bool>)setterArgs;
         InterfaceLoader.TrafficStreamThresholdInjectionInstance((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(roundTripLatencyEnabe.StreamIdentifier)).MaximumLatencyStatus = roundTripLatencyEnabe.Value;
      }

      /// <summary>
      /// Sets the EIR.
      /// </summary>
      /// <param name="bandwidthRateUnit">The bandwidth rate unit.</param>
      /// <param name="value">The value.</param>
      private void SetEIR(ETrafficStreamIdentifier streamIdentifier, EBandwidthRate bandwidthRateUnit, double value)
      {
         // This uses the same confirm, write and convert flow as SetCIR, with EIR's own
         // confirmation manager.
         bool bConfirm = true;
         if (m_eIR.OperationConfirmationManager != null)
            bConfirm = m_eIR.OperationConfirmationManager.GetConfirmation();

         if (bConfirm)
         {
            try
            {
                ISatPerServicePerPortConfiguration satPerServicePerPortConfiguration = InterfaceLoader.SatPerServicePerPortConfigurationInstance((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
                // SetEirValue takes the value before the unit, unlike SetMaximumRate.
                satPerServicePerPortConfiguration.SetEirValue(value, bandwidthRateUnit);
            }
            catch (COMException comException)
            {
               Guard.Throw(ComExceptionConverterService.Convert(comException));

            }
         }
         else
         {
            OnModelChanged(EventArgs.Empty);
         }
      }

      /// <summary>
      /// Sets the overshoot.
      /// </summary>
      /// <param name="bandwidthRateUnit">The bandwidth rate unit.</param>
      /// <param name="value">The value.</param>
      private void SetOvershoot(ETrafficStreamIdentifier streamIdentifier, EBandwidthRate bandwidthRateUnit, double value)
      {
         // This uses the same confirmation and COM error handling as CIR and EIR, with the
         // overshoot element's manager.
         bool  bConfirm = true;
         if (m_overshoot.OperationConfirmationManager != null)
            bConfirm = m_overshoot.OperationConfirmationManager.GetConfirmation();

         if (bConfirm)
         {
            try
            {
                ISatPerServicePerPortConfiguration satPerServicePerPortConfiguration = InterfaceLoader.SatPerServicePerPortConfigurationInstance((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier));
                // Like EIR, the overshoot is written to the per-port configuration with the value
                // first and the unit second.
                satPerServicePerPortConfiguration.SetSingleServiceTestOvershoot(value, bandwidthRateUnit);
            }
            catch (COMException comException)
            {
               Guard.Throw(ComExceptionConverterService.Convert(comException));
            }
         }
         else
         {
            OnModelChanged(EventArgs.Empty);
         }
      }
      #endregion

      #region Events

      /// <summary>
      /// These events carry no data. The Fire methods below are their only raisers here and pass
      /// null as the sender.
      /// </summary>
      public event EventHandler VoiceElementChange;
      public event EventHandler VideoElementChange;
      public event EventHandler DataProfileSelected;
      public event EventHandler FrameTypeElementChange;

      /// <summary>
      /// This raises the event only when a handler is attached, so it is a no-op otherwise.
      /// </summary>
      public void Fire_VoiceElementChange()
      {
         if (VoiceElementChange != null)
         {
            VoiceElementChange(null, System.EventArgs.Empty);
         }
      }
      public void Fire_VideoElementChange()
      {
         if (VideoElementChange != null)
         {
            VideoElementChange(null, System.EventArgs.Empty);
         }
      }
      /// <summary>
      /// The data-profile event is raised the same way, with a null sender and empty args.
      /// </summary>
      public void Fire_DataProfileSelected()
      {
         if (DataProfileSelected != null)
         {
            DataProfileSelected(null, System.EventArgs.Empty);
         }
      }

      /// <summary>
      /// Handlers of the frame-type event also receive a null sender and EventArgs.Empty.
      /// </summary>
      public void Fire_FrameTypeElementChange()
      {
         if (FrameTypeElementChange != null)
         {
            FrameTypeElementChange(null, System.EventArgs.Empty);
         }
      }

      #endregion
   }  
}

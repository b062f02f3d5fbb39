/*
 * Maintains a read-only, human-readable summary of fractional T1/E1 channel usage in
 * Model.ChannelUsage. The summary is built from three inputs: an injection payload, a fractional
 * statistic and a receive configuration. On connect, the controller subscribes with instant
 * delivery to at most one source of each kind, picked by which IDs the provider supplies. Within a
 * shipment, OnBeginShipmentDelivery clears m_needUpdate. Handlers then set it whenever a cached
 * count, mode, fractional flag or mismatch flag changes. OnEndShipmentDelivery rebuilds the text
 * and raises a change only if the flag is set. The two public setters write the idle-format flags
 * directly, outside that cycle.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.DsnPdh.Properties;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;

    /// <summary>
    /// Controller for the DbFractionalT1E1Settings model object; it also serves as the processor
    /// whose idle-format setters are at the end of the class.
    /// </summary>
    public class DbFractionalT1E1SettingsCtrl : DbModelObjectController<IDbFractionalT1E1SettingsDependenciesModelProvider, IDbFractionalT1E1Settings, DbFractionalT1E1Settings>, IDbFractionalT1E1SettingsProcessor
    {
        #region Private Variable Declaration
        /// <summary>
        /// Count of Pattern channels from the last injection payload. It is set to -1 on
        /// disconnect, so any first count, even 0, differs and forces a rebuild.
        /// </summary>
        private int m_numberOfPatternChannel;
        /// <summary>
        /// Idle and Tone channels are counted together here and shown as one IdleTone line.
        /// </summary>
        private int m_numberOfToneIdleChannel;
        /// <summary>
        /// Count of None channels; it is shown only in through mode, in place of the IdleTone line.
        /// </summary>
        private int m_numberOfNoneChannel;
        /// <summary>
        /// True only when the injection subscription is an Rx source; it selects the None line
        /// instead of the IdleTone line.
        /// </summary>
        private bool m_throughMode;
        /// <summary>
        /// Set by any handler that sees a changed value and cleared at the start of each shipment.
        /// </summary>
        private bool m_needUpdate;
        /// <summary>
        /// Starts as Mode56K, the first enum member, and is not reset on disconnect.
        /// </summary>
        private T1E1Mode m_mode;
        /// <summary>
        /// False until a configuration reports fractional on; while false, the summary is an empty
        /// string.
        /// </summary>
        private bool m_fractionalEnabled;
        /// <summary>
        /// Holds the inverse of the statistic's NumberOfTimeslotsAreEqual; when true, it overrides
        /// the channel counts in the summary.
        /// </summary>
        private bool m_channelMistmatch;
        #endregion

        #region Public Constructor
        public DbFractionalT1E1SettingsCtrl(IModelDistributionManagerFactory modelDistributionManager, IDbObjectID dbObjectID, IDbObjectBinaryFormatter<DbFractionalT1E1Settings> binaryFormatter, IDbObjectTextFormatter<DbFractionalT1E1Settings> textFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, IDbPersistableModelManager persistableModelManager, IDbSaveAndLoadModelManager saveAndLoadModelManager)
            : base(modelDistributionManager, dbObjectID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager, saveAndLoadModelManager)
        {
        }
        #endregion

        #region Protected Method Overriding
        protected override void OnApplicationConnectModels(IDbFractionalT1E1SettingsDependenciesModelProvider modelProvider)
        {
            // Clears the text before subscribing, so nothing stale shows until the first shipment
            // that has changes.
            Model.ChannelUsage.Value = String.Empty;
            Model.ChannelUsage.State = DataState.Unavailable;
            m_throughMode = false;
            // Only the first non-null ID in the order E1 Tx, E1 Rx, Ds1 Tx, Ds1 Rx is subscribed,
            // so one injection source feeds the counts.
            if (null != modelProvider.E1InjectionTxID)
            {
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.E1InjectionTxID).At(DeliveryRate.Instant).To(OnE1InjectionReceivedHandler));
            }
            else if (null != modelProvider.E1InjectionRxID)
            {
                // A receive-side injection source puts the summary into through mode.
                m_throughMode = true;
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.E1InjectionRxID).At(DeliveryRate.Instant).To(OnE1InjectionRxReceivedHandler));
            }
            else if (null != modelProvider.Ds1InjectionTxID)
            {
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.Ds1InjectionTxID).At(DeliveryRate.Instant).To(OnDs1InjectionReceivedHandler));
            }
            else if (null != modelProvider.Ds1InjectionRxID)
            {
                m_throughMode = true;
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.Ds1InjectionRxID).At(DeliveryRate.Instant).To(OnDs1InjectionRxReceivedHandler));
            }

            // Both statistic sources go to one handler, because each delivers an
            // IDbFractionalT1E1Statistic; T1 wins if both IDs are present.
            if (null != modelProvider.FractionalT1StatisticID)
            {
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.FractionalT1StatisticID).At(DeliveryRate.Instant).To(OnFractionalT1E1StatisticReceivedHandler));
            }
            else if (null != modelProvider.FractionalE1StatisticID)
            {
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.FractionalE1StatisticID).At(DeliveryRate.Instant).To(OnFractionalT1E1StatisticReceivedHandler));
            }

            // The Ds1 receive configuration takes precedence over the E1 one.
            if (null != modelProvider.Ds1ConfigurationRxID)
            {
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.Ds1ConfigurationRxID).At(DeliveryRate.Instant).To(OnDs1ConfigurationRxReceivedHandler));
            }
            else if (null != modelProvider.E1ConfigurationRxID)
            {
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.E1ConfigurationRxID).At(DeliveryRate.Instant).To(OnE1ConfigurationRxReceivedHandler));
            }
        }

        protected override void OnApplicationDisconnectModels()
        {
            // The -1 sentinels make the next payload's counts count as changed. m_mode,
            // m_fractionalEnabled and m_channelMistmatch keep their values here.
            m_numberOfPatternChannel = -1;
            m_numberOfToneIdleChannel = -1;
            m_numberOfNoneChannel = -1;
            m_throughMode = false;
            m_needUpdate = false;
            Model.ChannelUsage.State = DataState.Unavailable;
        }

        protected override void OnBeginShipmentDelivery()
        {
            // Without this reset, a change from an earlier shipment would trigger a rebuild in
            // every later shipment.
            m_needUpdate = false;
        }

        /// <summary>
        /// Only a shipment in which some handler saw a changed value moves the state to Readonly
        /// and raises a change. Until then ChannelUsage stays Unavailable or Unavailable.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if (m_needUpdate)
            {
                Model.ChannelUsage.State = DataState.Readonly;
                BuildChannelUsageString();
                RaiseObjectChanged();
            }
        }

        /// <summary>
        /// The idle-format flags start Readonly, while ChannelUsage stays Unavailable until the
        /// first shipment with a change.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            Model.Ds0IdleBinaryFormat.State = DataState.Readonly;
            Model.E0IdleBinaryFormat.State = DataState.Readonly;
            Model.ChannelUsage.State = DataState.Unavailable;
            Model.State = ObjectState.Readonly;
        }
        #endregion

        #region Private Method Declaration
        /// <summary>
        /// Data that is not the expected interface is ignored; the same cast-and-check pattern
        /// applies in the other three injection handlers.
        /// </summary>
        private void OnDs1InjectionRxReceivedHandler(IModelID senderID, IDbObject data)
        {
            IDbDs1InjectionRx item = data as IDbDs1InjectionRx;
            if (null != item)
            {
                UpdateNumberOfDs0Channel(item.ChannelPayloadContent);
            }
        }

        private void OnDs1InjectionReceivedHandler(IModelID senderID, IDbObject data)
        {
            IDbDs1Injection item = data as IDbDs1Injection;
            if (null != item)
            {
                UpdateNumberOfDs0Channel(item.ChannelPayloadContent);
            }
        }

        /// <summary>
        /// E1 payloads go through the E0 counting path.
        /// </summary>
        private void OnE1InjectionRxReceivedHandler(IModelID senderID, IDbObject data)
        {
            IDbE1InjectionRx item = data as IDbE1InjectionRx;
            if (null != item)
            {
                UpdateNumberOfE0Channel(item.ChannelPayloadContent);
            }
        }

        private void OnE1InjectionReceivedHandler(IModelID senderID, IDbObject data)
        {
            IDbE1Injection item = data as IDbE1Injection;
            if (null != item)
            {
                UpdateNumberOfE0Channel(item.ChannelPayloadContent);
            }
        }

        private void OnFractionalT1E1StatisticReceivedHandler(IModelID senderId, IDbObject data)
        {
            IDbFractionalT1E1Statistic settings = data as IDbFractionalT1E1Statistic;
            // The test is true when the statistic disagrees with the cached state. Example: cached
            // mismatch false, statistic equal false gives false != true, so mismatch becomes true
            // and an update is flagged.
            if (null != settings && settings.NumberOfTimeslotsAreEqual.Value != !m_channelMistmatch)
            {
                m_channelMistmatch = !settings.NumberOfTimeslotsAreEqual.Value;
                m_needUpdate = true;
            }
        }

        private void OnDs1ConfigurationRxReceivedHandler(IModelID senderId, IDbObject data)
        {
            IDbDs1ConfigurationRx settings = data as IDbDs1ConfigurationRx;
            if (null != settings)
            {
                // An unreadable field leaves the cached value untouched rather than resetting it.
                if (DataStateUtil.IsReadable(settings.FractionalStatus))
                {
                    bool onOff = settings.FractionalStatus.Value;
                    if (onOff != m_fractionalEnabled)
                    {
                        m_fractionalEnabled = onOff;
                        m_needUpdate = true;
                    }
                }

                if (DataStateUtil.IsReadable(settings.Mode))
                {
                    // Every Ds0Mode other than Mode56K maps to Mode64K.
                    T1E1Mode mode = settings.Mode.Value == Ds0Mode.Mode56K ? T1E1Mode.Mode56K : T1E1Mode.Mode64K;
                    if (mode != m_mode)
                    {
                        m_needUpdate = true;
                        m_mode = mode;
                    }
                }
            }
        }

        private void OnE1ConfigurationRxReceivedHandler(IModelID senderId, IDbObject data)
        {
            IDbE1ConfigurationRx settings = data as IDbE1ConfigurationRx;
            if (null != settings)
            {
                // Same rule as the Ds1 handler, with the readability and change tests folded into
                // one condition.
                if (DataStateUtil.IsReadable(settings.FractionalStatus) && m_fractionalEnabled != settings.FractionalStatus.Value)
                {
                    m_fractionalEnabled = settings.FractionalStatus.Value;
                    m_needUpdate = true;
                }

                if (DataStateUtil.IsReadable(settings.Mode))
                {
                    // Every E0Mode other than Mode56K maps to Mode64K.
                    T1E1Mode mode = settings.Mode.Value == E0Mode.Mode56K ? T1E1Mode.Mode56K : T1E1Mode.Mode64K;
                    if (mode != m_mode)
                    {
                        m_needUpdate = true;
                        m_mode = mode;
                    }
                }
            }
        }

        /// <summary>
        /// The cases are checked in order: fractional off gives an empty string, mismatch gives the
        /// mismatch message, and otherwise two formatted lines are joined by CRLF. Example: through
        /// mode, 64K, 20 Pattern and 4 None gives the 64K Pattern text with 20, a line break, then
        /// the 64K None text with 4.
        /// </summary>
        private void BuildChannelUsageString()
        {
            if (!m_fractionalEnabled)
            {
                Model.ChannelUsage.Value = String.Empty;
            }
            else if (m_channelMistmatch)
            {
                Model.ChannelUsage.Value = LanguageResources.ChannelMismatch;
            }
            else if (m_throughMode)
            {
                if (T1E1Mode.Mode56K == m_mode)
                {
                    // Through mode shows Pattern and None counts; the Tone and Idle count is left
                    // out.
                    Model.ChannelUsage.Value = String.Format(LanguageResources.FractionalChannelSummary56KPattern, m_numberOfPatternChannel) + "\r\n" +
                        String.Format(LanguageResources.FractionalChannelSummary56KNone, m_numberOfNoneChannel);
                }
                else
                {
                    Model.ChannelUsage.Value = String.Format(LanguageResources.FractionalChannelSummary64KPattern, m_numberOfPatternChannel) + "\r\n" +
                        String.Format(LanguageResources.FractionalChannelSummary64KNone, m_numberOfNoneChannel);
                }
            }
            else
            {
                // Non-through mode shows Pattern and IdleTone counts; the None count is left out.
                if (T1E1Mode.Mode56K == m_mode)
                {
                    Model.ChannelUsage.Value = String.Format(LanguageResources.FractionalChannelSummary56KPattern, m_numberOfPatternChannel) + "\r\n" +
                        String.Format(LanguageResources.FractionalChannelSummary56KIdleTone, m_numberOfToneIdleChannel);
                }
                else
                {
                    Model.ChannelUsage.Value = String.Format(LanguageResources.FractionalChannelSummary64KPattern, m_numberOfPatternChannel) + "\r\n" +
                        String.Format(LanguageResources.FractionalChannelSummary64KIdleTone, m_numberOfToneIdleChannel);
                }
            }
        }

        /// <summary>
        /// Each count is compared on its own, and any difference flags an update. This method only
        /// sets m_needUpdate and never clears it.
        /// </summary>
        private void UpdateNumberOfChannel(int numberOfPatternChannel, int numberOfToneIdleChannel, int numberOfNoneChannel)
        {
            if (numberOfPatternChannel != m_numberOfPatternChannel)
            {
                m_needUpdate = true;
                m_numberOfPatternChannel = numberOfPatternChannel;
            }
            if (numberOfToneIdleChannel != m_numberOfToneIdleChannel)
            {
                m_needUpdate = true;
                m_numberOfToneIdleChannel = numberOfToneIdleChannel;
            }
            if (numberOfNoneChannel != m_numberOfNoneChannel)
            {
                m_needUpdate = true;
                m_numberOfNoneChannel = numberOfNoneChannel;
            }
        }

        /// <summary>
        /// Counts only readable entries by content. Example: Pattern, Idle, Tone and one unreadable
        /// entry give 1, 2 and 0. Content values outside the four cases are not counted in any
        /// total.
        /// </summary>
        private void UpdateNumberOfDs0Channel(IEnumerable<System.Collections.Generic.KeyValuePair<Ds0Channel, IDbDataValidList<Ds0Content>>> channelPayloadContent)
        {
            int numberOfPatternChannel = 0;
            int numberOfToneIdleChannel = 0;
            int numberOfNoneChannel = 0;

            foreach (System.Collections.Generic.KeyValuePair<Ds0Channel, IDbDataValidList<Ds0Content>> pair in channelPayloadContent)
            {
                if (DataStateUtil.IsReadable(pair.Value))
                {
                    switch (pair.Value.Value)
                    {
                        case Ds0Content.Pattern:
                            ++numberOfPatternChannel;
                            break;
                        case Ds0Content.Idle:
                        case Ds0Content.Tone:
                            ++numberOfToneIdleChannel;
                            break;
                        case Ds0Content.None:
                            ++numberOfNoneChannel;
                            break;
                    }
                }
            }

            // The counts are passed on even when all are 0, so an empty payload can still flag a
            // change.
            UpdateNumberOfChannel(numberOfPatternChannel, numberOfToneIdleChannel, numberOfNoneChannel);
        }

        /// <summary>
        /// Same counting as the Ds0 path, for E0 channels and E0Content values.
        /// </summary>
        private void UpdateNumberOfE0Channel(IEnumerable<System.Collections.Generic.KeyValuePair<E0Channel, IDbDataValidList<E0Content>>> channelPayloadContent)
        {
            int numberOfPatternChannel = 0;
            int numberOfToneIdleChannel = 0;
            int numberOfNoneChannel = 0;

            foreach (System.Collections.Generic.KeyValuePair<E0Channel, IDbDataValidList<E0Content>> pair in channelPayloadContent)
            {
                if (DataStateUtil.IsReadable(pair.Value))
                {
                    switch (pair.Value.Value)
                    {
                        case E0Content.Pattern:
                            ++numberOfPatternChannel;
                            break;
                        case E0Content.Idle:
                        case E0Content.Tone:
                            ++numberOfToneIdleChannel;
                            break;
                        case E0Content.None:
                            ++numberOfNoneChannel;
                            break;
                    }
                }
            }

            UpdateNumberOfChannel(numberOfPatternChannel, numberOfToneIdleChannel, numberOfNoneChannel);
        }
        #endregion

        #region IProcessor Membership
        /// <summary>
        /// These setters change the model and raise a change right away, outside the shipment
        /// cycle; an equal value does nothing.
        /// </summary>
        public bool Ds0IdleBinaryFormat { set { if (Model.Ds0IdleBinaryFormat.Value != value) { Model.Ds0IdleBinaryFormat.Value = value; RaiseObjectChanged(); } } }
        public bool E0IdleBinaryFormat { set { if (Model.E0IdleBinaryFormat.Value != value) { Model.E0IdleBinaryFormat.Value = value; RaiseObjectChanged(); } } }
        #endregion

        #region Definition
        /// <summary>
        /// Normalizes Ds0Mode and E0Mode into one value, so BuildChannelUsageString picks its
        /// format strings the same way for T1 and E1.
        /// </summary>
        private enum T1E1Mode
        {
            Mode56K, Mode64K
        }
        #endregion
    }
}

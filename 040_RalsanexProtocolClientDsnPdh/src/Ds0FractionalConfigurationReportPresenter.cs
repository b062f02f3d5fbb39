/*
 * Displays a DS1 fractional configuration report: the DS0 size, zero-code suppression method, tone
 * frequency, idle code and per-channel payload content for 24 transmit and 24 receive channels.
 * The constructor stores the view, model provider and layout parameters, and decides once whether
 * a transmit side exists. The framework then calls OnRegisterViewItemPresenter to build text
 * presenters bound to view items. OnApplicationConnectModels subscribes handlers to transmit and
 * receive models according to the layout's mappings, and each handler converts enum values to
 * display strings through a reference list. The idle code is shared state: the last received value
 * and a binary/hex flag decide which of two presenters is connected, and UpdateIdleCode reconciles
 * them whenever either changes.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presenter over a database-model application view; the base class receives the view and the
    /// factories, and this class adds the DS0 report wiring.
    /// </summary>
    public class Ds0FractionalConfigurationReportPresenter
      : DbModelApplicationViewPresenter
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Only view and modelProvider are null-checked; layoutParam is dereferenced right away to
        /// configure the view and to compute whether the transmit side exists.
        /// </summary>
        public Ds0FractionalConfigurationReportPresenter(IDs0FractionalConfigurationReportView view, IDs0FractionalConfigurationReportModelProvider modelProvider, IFractionalConfigurationLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
          : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            // The direction configuration and the dual-receive flag go to the view before any
            // presenter is registered.
            View.SetDirection(LayoutParam.DirectionConfiguration, LayoutParam.IsDualRx);

            // Uses the same mapping test that OnApplicationConnectModels uses to subscribe the
            // transmit models. This keeps the transmit presenters and the transmit handlers
            // consistent: handlers that touch the idle code presenters are only subscribed when
            // those presenters were created.
            m_isTxPresent = (LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1) ||
               (LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1);     

        }
        #endregion

        #region PROTECTED METHODS

        /// <summary>
        /// Builds one string-text presenter per content button, 24 per direction, with index i
        /// bound to channel i+1. Transmit presenters, the zero-suppression presenter and both idle
        /// code presenters exist only when m_isTxPresent is true. The receive presenters and the
        /// DS0 size presenter are always built.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            var contentItemRef = new ValidListReferenceDs0Content();

            // When this is false, m_contentTx stays all null and m_idleCodeHex and
            // m_idleCodeBinary stay null, which is why OnApplicationDisconnectView null-checks
            // them.
            if (m_isTxPresent)
            {
                m_contentTx[0] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[0], new ValueTranslator<string>());
                m_contentTx[1] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[1], new ValueTranslator<string>());
                m_contentTx[2] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[2], new ValueTranslator<string>());
                m_contentTx[3] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[3], new ValueTranslator<string>());
                m_contentTx[4] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[4], new ValueTranslator<string>());
                m_contentTx[5] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[5], new ValueTranslator<string>());
                m_contentTx[6] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[6], new ValueTranslator<string>());
                m_contentTx[7] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[7], new ValueTranslator<string>());
                m_contentTx[8] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[8], new ValueTranslator<string>());
                m_contentTx[9] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[9], new ValueTranslator<string>());
                m_contentTx[10] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[10], new ValueTranslator<string>());
                m_contentTx[11] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[11], new ValueTranslator<string>());
                m_contentTx[12] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[12], new ValueTranslator<string>());
                m_contentTx[13] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[13], new ValueTranslator<string>());
                m_contentTx[14] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[14], new ValueTranslator<string>());
                m_contentTx[15] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[15], new ValueTranslator<string>());
                m_contentTx[16] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[16], new ValueTranslator<string>());
                m_contentTx[17] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[17], new ValueTranslator<string>());
                m_contentTx[18] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[18], new ValueTranslator<string>());
                m_contentTx[19] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[19], new ValueTranslator<string>());
                m_contentTx[20] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[20], new ValueTranslator<string>());
                m_contentTx[21] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[21], new ValueTranslator<string>());
                m_contentTx[22] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[22], new ValueTranslator<string>());
                m_contentTx[23] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsTx[23], new ValueTranslator<string>());

                // The zero-suppression label is linked to this presenter, so the label depends on
                // the presenter's state rather than being managed separately.
                m_ds0ZeroSuppressionMethod = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ZeroCodeSuppressionViewItem, new ValueTranslator<string>());
                m_ds0ZeroSuppressionMethod.LinkStateDependantViewItem(View.ZeroCodeSuppressionLabelViewItem);

                // Both idle presenters target the same View.IdleViewItem and differ only in
                // translator. UpdateIdleCode keeps at most one of them connected at a time, so two
                // presenters never write to that item together. Both are linked to the idle label.
                m_idleCodeHex = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.IdleViewItem, new ValueTranslatorHexadecimal(MaskStrings.Hexadecimal2));
                m_idleCodeBinary = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.IdleViewItem, new ValueTranslatorBinary(MaskStrings.Binary8));
                m_idleCodeHex.LinkStateDependantViewItem(View.IdleLabelViewItem);
                m_idleCodeBinary.LinkStateDependantViewItem(View.IdleLabelViewItem);

                // The idle presenters are deliberately not registered here. Their view connection
                // is switched by hand in UpdateIdleCode and released in
                // OnApplicationDisconnectView.
                RegisterViewItemPresenter(m_ds0ZeroSuppressionMethod);
                // Registers all 24 transmit content presenters, indices 0 to 23.
                for (var i = 0; i < 24; i++)
                    RegisterViewItemPresenter(m_contentTx[i]);
            }

            // Receive content presenters are created whatever the receive mapping is. Their button
            // text is only filled by OnDs1InjectionRxReceivedHandler, which runs only for
            // DS1-based receive mappings.
            m_contentRx[0] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[0], new ValueTranslator<string>());
            m_contentRx[1] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[1], new ValueTranslator<string>());
            m_contentRx[2] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[2], new ValueTranslator<string>());
            m_contentRx[3] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[3], new ValueTranslator<string>());
            m_contentRx[4] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[4], new ValueTranslator<string>());
            m_contentRx[5] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[5], new ValueTranslator<string>());
            m_contentRx[6] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[6], new ValueTranslator<string>());
            m_contentRx[7] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[7], new ValueTranslator<string>());
            m_contentRx[8] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[8], new ValueTranslator<string>());
            m_contentRx[9] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[9], new ValueTranslator<string>());
            m_contentRx[10] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[10], new ValueTranslator<string>());
            m_contentRx[11] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[11], new ValueTranslator<string>());
            m_contentRx[12] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[12], new ValueTranslator<string>());
            m_contentRx[13] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[13], new ValueTranslator<string>());
            m_contentRx[14] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[14], new ValueTranslator<string>());
            m_contentRx[15] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[15], new ValueTranslator<string>());
            m_contentRx[16] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[16], new ValueTranslator<string>());
            m_contentRx[17] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[17], new ValueTranslator<string>());
            m_contentRx[18] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[18], new ValueTranslator<string>());
            m_contentRx[19] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[19], new ValueTranslator<string>());
            m_contentRx[20] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[20], new ValueTranslator<string>());
            m_contentRx[21] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[21], new ValueTranslator<string>());
            m_contentRx[22] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[22], new ValueTranslator<string>());
            m_contentRx[23] = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.ContentButtonsRx[23], new ValueTranslator<string>());

            m_ds0Mode = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.Ds0SizeViewItem, new ValueTranslator<string>());

            // Registers the DS0 size presenter, then the 24 receive content presenters.
            RegisterViewItemPresenter(m_ds0Mode);
            for (var i = 0; i < 24; i++)
                RegisterViewItemPresenter(m_contentRx[i]);
        }

        /// <summary>
        /// Adds model subscriptions in two independent groups, one per direction, each gated on the
        /// mapping being Ds1 or Ds3Ds1. With any other mapping for a direction, none of that
        /// direction's handlers run and its view items keep whatever text they already had.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            if ((LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1) ||
                (LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1))
            {
                // The settings model is subscribed before the transmit injection model, but the
                // order does not matter for the idle code. If the injection arrives first,
                // UpdateIdleCode draws it in hex, since the flag defaults to false; when the
                // settings arrive, it redraws in the chosen format. If the settings arrive first,
                // UpdateIdleCode returns at once because no idle code is stored yet.
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.FractionalT1E1SettingsID).At(DeliveryRate.Instant).To(OnFractionalT1E1SettingsReceivedHandler));
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1ConfigurationTxID).At(DeliveryRate.Instant).To(OnDs1ConfigurationTxReceivedHandler));
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1InjectionTxID).At(DeliveryRate.Instant).To(OnDs1InjectionTxReceivedHandler));
            }
            if ((LayoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds1) ||
                (LayoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3Ds1))
            {
                // Receive configuration supplies the DS0 mode shown in the size item; receive
                // injection supplies the 24 receive channel contents.
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1ConfigurationRxID).At(DeliveryRate.Instant).To(OnDs1ConfigurationRxReceivedHandler));
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1InjectionRxID).At(DeliveryRate.Instant).To(OnDs1InjectionRxReceivedHandler));
            }
        }

        /// <summary>
        /// Disconnects whichever idle presenter is currently connected. It then drops both
        /// references, since their connection is managed here rather than through registration. The
        /// null checks cover the case where no transmit side exists and the presenters were never
        /// created.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            if (m_idleCodeBinary != null && m_idleCodeBinary.IsViewConnected)
                m_idleCodeBinary.DisconnectView();
            if (m_idleCodeHex != null && m_idleCodeHex.IsViewConnected)
                m_idleCodeHex.DisconnectView();
            m_idleCodeBinary = null;
            m_idleCodeHex = null;
        }

        #endregion

        #region PRIVATE - Model notification

        /// <summary>
        /// Looks up the received DS0 mode in the mode reference list and writes the matching
        /// display string to the size item. If the data is another type, or no key matches, the
        /// item's text is left unchanged.
        /// </summary>
        private void OnDs1ConfigurationRxReceivedHandler(IModelID senderID, IDbObject data)
        {
            var ds1Conf = data as IDbDs1ConfigurationRx;
            if (ds1Conf != null)
            {
                // A fresh reference list is built on each notification. The loop stops at the
                // first key that matches.
                var list = (new ValidListReferenceDs0Mode()).ReferenceList;
                foreach (var item in list)
                {
                    if (ds1Conf.Mode.Value == item.Key)
                    {
                        View.Ds0SizeViewItem.Text = item.Value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup pattern as the receive configuration handler, applied to the zero-code
        /// suppression method. A value missing from the reference list leaves the text untouched.
        /// </summary>
        private void OnDs1ConfigurationTxReceivedHandler(IModelID senderID, IDbObject data)
        {
            var ds1Conf = data as IDbDs1ConfigurationTx;
            if (ds1Conf != null)
            {
                var list = (new ValidListReferenceDs0ZeroSuppressionMethod()).ReferenceList;
                foreach (var item in list)
                {
                    if (ds1Conf.ZeroCodeSuppressionMethod.Value == item.Key)
                    {
                        View.ZeroCodeSuppressionViewItem.Text = item.Value;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Shows each receive channel's payload content on its button as the channel number, a
        /// newline, then the content name. For example, button 0 shows "1", a newline, and the name
        /// mapped to Channel1's content.
        /// </summary>
        private void OnDs1InjectionRxReceivedHandler(IModelID senderID, IDbObject data)
        {
            var ds1Inj = data as IDbDs1InjectionRx;
            // The lookup dictionary is rebuilt from the content reference list on every
            // notification. Dictionary.Add throws if that list ever contains a duplicate key.
            var contentItemDict = new Dictionary<Ds0Content, string>();

            if (ds1Inj != null)
            {
                foreach (var item in (new ValidListReferenceDs0Content()).ReferenceList)
                {
                    contentItemDict.Add(item.Key, item.Value);
                }

                // Every channel's content value must be a key of the reference list; otherwise the
                // dictionary indexer throws KeyNotFoundException and the remaining buttons are not
                // updated. Button index i always carries channel i+1.
                View.ContentButtonsRx[0].Text = "1\n" +  contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel1].Value];
                View.ContentButtonsRx[1].Text = "2\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel2].Value];
                View.ContentButtonsRx[2].Text = "3\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel3].Value];
                View.ContentButtonsRx[3].Text = "4\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel4].Value];
                View.ContentButtonsRx[4].Text = "5\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel5].Value];
                View.ContentButtonsRx[5].Text = "6\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel6].Value];
                View.ContentButtonsRx[6].Text = "7\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel7].Value];
                View.ContentButtonsRx[7].Text = "8\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel8].Value];
                View.ContentButtonsRx[8].Text = "9\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel9].Value];
                View.ContentButtonsRx[9].Text = "10\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel10].Value];
                View.ContentButtonsRx[10].Text = "11\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel11].Value];
                View.ContentButtonsRx[11].Text = "12\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel12].Value];
                View.ContentButtonsRx[12].Text = "13\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel13].Value];
                View.ContentButtonsRx[13].Text = "14\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel14].Value];
                View.ContentButtonsRx[14].Text = "15\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel15].Value];
                View.ContentButtonsRx[15].Text = "16\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel16].Value];
                View.ContentButtonsRx[16].Text = "17\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel17].Value];
                View.ContentButtonsRx[17].Text = "18\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel18].Value];
                View.ContentButtonsRx[18].Text = "19\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel19].Value];
                View.ContentButtonsRx[19].Text = "20\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel20].Value];
                View.ContentButtonsRx[20].Text = "21\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel21].Value];
                View.ContentButtonsRx[21].Text = "22\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel22].Value];
                View.ContentButtonsRx[22].Text = "23\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel23].Value];
                View.ContentButtonsRx[23].Text = "24\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel24].Value];
            }
        }
        /// <summary>
        /// Transmit counterpart of the receive injection handler. It casts to IDbDs1Injection and
        /// additionally handles the idle code and tone frequency before filling the 24 transmit
        /// content buttons.
        /// </summary>
        private void OnDs1InjectionTxReceivedHandler(IModelID senderID, IDbObject data)
        {
            var ds1Inj = data as IDbDs1Injection;
            var contentItemDict = new Dictionary<Ds0Content, string>();

            if (ds1Inj != null)
            {
                // Stores the idle code before redrawing, so a later settings notification can
                // redraw the same value in the other format without waiting for new injection
                // data.
                m_lastReceivedIdleCode = ds1Inj.IdleCode;
                UpdateIdleCode();
                
                // The tone frequency uses the same first-match lookup. An unknown value leaves the
                // tone frequency text unchanged.
                var list = (new ValidListReferenceDs0ToneFrequency()).ReferenceList;
                foreach (var item in list)
                {
                    if (ds1Inj.ToneFrequency.Value == item.Key)
                    {
                        View.ToneFrequencyViewItem.Text = item.Value;
                        break;
                    }
                }
                // The same content dictionary is built as in the receive handler, with the same
                // duplicate-key and missing-key behaviour.
                foreach (var item in (new ValidListReferenceDs0Content()).ReferenceList)
                {
                    contentItemDict.Add(item.Key, item.Value);
                }

                // Transmit button i shows channel i+1's number, a newline, and its content name.
                View.ContentButtonsTx[0].Text = "1\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel1].Value];
                View.ContentButtonsTx[1].Text = "2\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel2].Value];
                View.ContentButtonsTx[2].Text = "3\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel3].Value];
                View.ContentButtonsTx[3].Text = "4\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel4].Value];
                View.ContentButtonsTx[4].Text = "5\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel5].Value];
                View.ContentButtonsTx[5].Text = "6\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel6].Value];
                View.ContentButtonsTx[6].Text = "7\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel7].Value];
                View.ContentButtonsTx[7].Text = "8\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel8].Value];
                View.ContentButtonsTx[8].Text = "9\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel9].Value];
                View.ContentButtonsTx[9].Text = "10\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel10].Value];
                View.ContentButtonsTx[10].Text = "11\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel11].Value];
                View.ContentButtonsTx[11].Text = "12\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel12].Value];
                View.ContentButtonsTx[12].Text = "13\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel13].Value];
                View.ContentButtonsTx[13].Text = "14\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel14].Value];
                View.ContentButtonsTx[14].Text = "15\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel15].Value];
                View.ContentButtonsTx[15].Text = "16\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel16].Value];
                View.ContentButtonsTx[16].Text = "17\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel17].Value];
                View.ContentButtonsTx[17].Text = "18\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel18].Value];
                View.ContentButtonsTx[18].Text = "19\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel19].Value];
                View.ContentButtonsTx[19].Text = "20\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel20].Value];
                View.ContentButtonsTx[20].Text = "21\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel21].Value];
                View.ContentButtonsTx[21].Text = "22\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel22].Value];
                View.ContentButtonsTx[22].Text = "23\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel23].Value];
                View.ContentButtonsTx[23].Text = "24\n" + contentItemDict[ds1Inj.ChannelPayloadContent[Ds0Channel.Channel24].Value];
            }
        }

        /// <summary>
        /// Receives the fractional T1/E1 settings, of which only the DS0 idle binary-format flag is
        /// used here.
        /// </summary>
        private void OnFractionalT1E1SettingsReceivedHandler(IModelID senderID, IDbObject data)
        {
            var fs = data as IDbFractionalT1E1Settings;
            if (fs != null)
            {
                // The flag is stored and the last idle code, if any, is redrawn in the new format at once.
                m_showIdleInBinaryFormat = fs.Ds0IdleBinaryFormat.Value;
                UpdateIdleCode();
            }
        }
        #endregion

        #region PRIVATE - Idle code management
        /// <summary>
        /// Makes exactly one idle presenter the one connected to the shared idle item, chosen by
        /// m_showIdleInBinaryFormat, and pushes the last idle code into it. It does nothing until
        /// an idle code has been received. It relies on both idle presenters existing, which holds
        /// whenever the transmit handlers that call it are subscribed.
        /// </summary>
        private void UpdateIdleCode()
        {
            if (m_lastReceivedIdleCode != null)
            {
                if (m_showIdleInBinaryFormat)
                {
                    // Disconnects the other presenter before connecting this one, so the shared
                    // idle item is never driven by both. The IsViewConnected checks make repeated
                    // calls with the same flag harmless. For example, a flag of true twice in a
                    // row leaves the binary presenter connected and only refreshes its data.
                    if (m_idleCodeHex.IsViewConnected)
                        m_idleCodeHex.DisconnectView();
                    if (!m_idleCodeBinary.IsViewConnected)
                        m_idleCodeBinary.ConnectView();
                    m_idleCodeBinary.SetDbData(m_lastReceivedIdleCode);
                }
                else
                {
                    // Mirror case for hex: binary is released first, then hex is connected if
                    // needed and given the stored value.
                    if (m_idleCodeBinary.IsViewConnected)
                        m_idleCodeBinary.DisconnectView();
                    if (!m_idleCodeHex.IsViewConnected)
                         m_idleCodeHex.ConnectView();
                    m_idleCodeHex.SetDbData(m_lastReceivedIdleCode);
                }
            }
        }
        #endregion

        #region PRIVATE PROPERTIES - Fields

        /// <summary>
        /// Null until the first transmit injection arrives; UpdateIdleCode checks it to know
        /// whether there is anything to draw.
        /// </summary>
        private IDbData<byte> m_lastReceivedIdleCode;
		
		/// <summary>
		/// View, model provider and layout parameters are assigned once in the constructor and read
		/// by all the handlers.
		/// </summary>
		private IDs0FractionalConfigurationReportView View { get; set; }
        private IDs0FractionalConfigurationReportModelProvider ModelProvider { get; set; }
        private IFractionalConfigurationLayoutParam LayoutParam { get; set; }
        /// <summary>
        /// Set once from the transmit mapping; it decides which presenters are created in
        /// OnRegisterViewItemPresenter.
        /// </summary>
        private readonly bool m_isTxPresent;
        private IDbDataValueTextViewItemPresenter m_ds0Mode;
        private IDbDataValueTextViewItemPresenter m_ds0ZeroSuppressionMethod;
        /// <summary>
        /// Defaults to false, so the idle code appears in hex until a settings notification says
        /// otherwise.
        /// </summary>
        private bool m_showIdleInBinaryFormat;
        /// <summary>
        /// Hex and binary presenters over the same idle item. They are null without a transmit side
        /// and after OnApplicationDisconnectView runs.
        /// </summary>
        private IDbDataByteTextViewItemPresenter m_idleCodeHex;
        private IDbDataByteTextViewItemPresenter m_idleCodeBinary;

        /// <summary>
        /// Fixed arrays of 24 presenters, with index i for channel i+1. The transmit array is
        /// filled only when m_isTxPresent is true.
        /// </summary>
        private readonly IDbDataValueTextViewItemPresenter[] m_contentTx = new IDbDataValueTextViewItemPresenter[24];
        private readonly IDbDataValueTextViewItemPresenter[] m_contentRx = new IDbDataValueTextViewItemPresenter[24];

        #endregion
    }
}

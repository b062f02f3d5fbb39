/*
 * Shows the received spare-bit values for the PDH levels E1 to E4 carried by the current receive
 * mapping, with a second set of E1 fields for a second port in dual-receive layouts. The
 * constructor turns the layout's receive mapping into four presence flags.
 * OnRegisterViewItemPresenter binds each view field to a byte presenter and a binary value
 * translator. OnApplicationConnectModels subscribes to statistic models only for the levels whose
 * flag is set. Each delivered E1 message first rewrites the mask of that port's E1 translators and
 * then pushes the new values to the presenters. The E2, E3 and E4 handlers only push values.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Holds one presenter per spare-bit field, and the E1 translators it must change at runtime.
    /// </summary>
    public class SpareBitsRxPresenter : DbModelApplicationViewPresenter
    {
        #region Private Data

        /// <summary>
        /// Presence flags. Only InterpretPdhContent sets them, and OnApplicationConnectModels reads
        /// them to decide which statistic models to subscribe to.
        /// </summary>
        private bool m_e1Present;
        private bool m_e2Present;
        private bool m_e3Present;
        private bool m_e4Present;
        
        /// <summary>
        /// E4, E3 and E2 presenters get translators created inline that are never stored, so their
        /// masks stay as built.
        /// </summary>
        private IDbDataByteTextViewItemPresenter m_e4ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e3ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e2ViewItemPresenter;
        /// <summary>
        /// First-port E1 presenters. Each Si/Sa presenter is paired with the translator field of
        /// the same name below, whose mask the E1 handler may change.
        /// </summary>
        private IDbDataByteTextViewItemPresenter m_e1Si0ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Si1ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Sa4ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Sa5ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Sa6ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Sa7ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Sa8ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Ts16FrameViewItemPresenter;

        /// <summary>
        /// Second-port E1 presenters. They are created only when LayoutParam.IsDualRx is true and
        /// stay null otherwise, so only code reached under that same condition may use them.
        /// </summary>
        private IDbDataByteTextViewItemPresenter m_e1Si0P2ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Si1P2ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Sa4P2ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Sa5P2ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Sa6P2ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Sa7P2ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Sa8P2ViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_e1Ts16FrameP2ViewItemPresenter;

        /// <summary>
        /// Kept as fields so UpdateValueTranslatorMask can swap the mask of the exact translator a
        /// presenter was built with. Each one starts with the Binary1 mask until an E1 message says
        /// otherwise.
        /// </summary>
        private ValueTranslatorBinary m_e1Si0ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
        private ValueTranslatorBinary m_e1Si1ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
	    private ValueTranslatorBinary m_e1Sa4ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
	    private ValueTranslatorBinary m_e1Sa5ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
	    private ValueTranslatorBinary m_e1Sa6ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
	    private ValueTranslatorBinary m_e1Sa7ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
	    private ValueTranslatorBinary m_e1Sa8ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);

        /// <summary>
        /// A separate set for the second port, so the masks of the two ports change independently
        /// of each other.
        /// </summary>
        private ValueTranslatorBinary m_e1Si0P2ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
        private ValueTranslatorBinary m_e1Si1P2ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
        private ValueTranslatorBinary m_e1Sa4P2ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
        private ValueTranslatorBinary m_e1Sa5P2ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
        private ValueTranslatorBinary m_e1Sa6P2ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
        private ValueTranslatorBinary m_e1Sa7P2ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
        private ValueTranslatorBinary m_e1Sa8P2ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);

        #endregion


        #region Ctor

        /// <summary>
        /// The view is cast to IApplicationViewContent for the base class. Null checks run on all
        /// three interfaces kept here, but not on the two factories, which go straight to the base.
        /// </summary>
        public SpareBitsRxPresenter(  ISpareBitsRxView view,
                                      ISpareBitsRxModelProvider modelProvider,
            								          ISpareBitsRxViewLayoutParam layoutParam,
                                      IModelDistributionManagerFactory modelDistributionManager,
                                      IViewItemPresenterFactory viewItemPresenterFactory)
		    : base((IApplicationViewContent) view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam"); 
            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
         
            // Must follow the LayoutParam assignment because it reads LayoutParam.DsnPdhMappingRx.
            // It throws for unsupported mappings, so no presenter is built for them.
            InterpretPdhContent();
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// Creates and registers every view item presenter. The second-port set is added only for
        /// dual-receive layouts.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // E4 and the TS16 field use a fresh Binary3 translator with the flag set. E3 and E2
            // use Binary1 without it. None of these is stored, so no mask update reaches them.
            m_e4ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E4ValueViewItem, new ValueTranslatorBinary(MaskStrings.Binary3, true));
            m_e3ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E3ValueViewItem, new ValueTranslatorBinary(MaskStrings.Binary1));
            m_e2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E2ValueViewItem, new ValueTranslatorBinary(MaskStrings.Binary1));
            m_e1Si0ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Si0ValueViewItem, m_e1Si0ViewItemValueTranslator);
            m_e1Si1ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Si1ValueViewItem, m_e1Si1ViewItemValueTranslator);
            m_e1Sa4ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa4ValueViewItem, m_e1Sa4ViewItemValueTranslator);
            m_e1Sa5ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa5ValueViewItem, m_e1Sa5ViewItemValueTranslator);
            m_e1Sa6ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa6ValueViewItem, m_e1Sa6ViewItemValueTranslator);
            m_e1Sa7ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa7ValueViewItem, m_e1Sa7ViewItemValueTranslator);
            m_e1Sa8ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa8ValueViewItem, m_e1Sa8ViewItemValueTranslator);
            m_e1Ts16FrameViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Ts16FrameValueViewItem, new ValueTranslatorBinary(MaskStrings.Binary3, true));
        
            // Registration hands each presenter to the base class. All first-port presenters are
            // registered whether or not their level is present, but only present levels ever
            // receive data.
            RegisterViewItemPresenter(m_e4ViewItemPresenter);
            RegisterViewItemPresenter(m_e3ViewItemPresenter);
            RegisterViewItemPresenter(m_e2ViewItemPresenter);

            RegisterViewItemPresenter(m_e1Si0ViewItemPresenter);
            RegisterViewItemPresenter(m_e1Si1ViewItemPresenter);
            RegisterViewItemPresenter(m_e1Sa4ViewItemPresenter);
            RegisterViewItemPresenter(m_e1Sa5ViewItemPresenter);
            RegisterViewItemPresenter(m_e1Sa6ViewItemPresenter);
            RegisterViewItemPresenter(m_e1Sa7ViewItemPresenter);
            RegisterViewItemPresenter(m_e1Sa8ViewItemPresenter);
            RegisterViewItemPresenter(m_e1Ts16FrameViewItemPresenter);

            // Uses the same condition that OnApplicationConnectModels uses for the second-port
            // subscription, so the second-port handler never finds these presenters unset.
            if (LayoutParam.IsDualRx)
            {
                m_e1Si0P2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Si0ValueP2ViewItem, m_e1Si0P2ViewItemValueTranslator);
                m_e1Si1P2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Si1ValueP2ViewItem, m_e1Si1P2ViewItemValueTranslator);
                m_e1Sa4P2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa4ValueP2ViewItem, m_e1Sa4P2ViewItemValueTranslator);
                m_e1Sa5P2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa5ValueP2ViewItem, m_e1Sa5P2ViewItemValueTranslator);
                m_e1Sa6P2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa6ValueP2ViewItem, m_e1Sa6P2ViewItemValueTranslator);
                m_e1Sa7P2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa7ValueP2ViewItem, m_e1Sa7P2ViewItemValueTranslator);
                m_e1Sa8P2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa8ValueP2ViewItem, m_e1Sa8P2ViewItemValueTranslator);
                // As on the first port, the TS16 translator is created inline with a fixed Binary3
                // mask.
                m_e1Ts16FrameP2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Ts16FrameValueP2ViewItem, new ValueTranslatorBinary(MaskStrings.Binary3, true));
            
                RegisterViewItemPresenter(m_e1Si0P2ViewItemPresenter);
                RegisterViewItemPresenter(m_e1Si1P2ViewItemPresenter);
                RegisterViewItemPresenter(m_e1Sa4P2ViewItemPresenter);
                RegisterViewItemPresenter(m_e1Sa5P2ViewItemPresenter);
                RegisterViewItemPresenter(m_e1Sa6P2ViewItemPresenter);
                RegisterViewItemPresenter(m_e1Sa7P2ViewItemPresenter);
                RegisterViewItemPresenter(m_e1Sa8P2ViewItemPresenter);
                RegisterViewItemPresenter(m_e1Ts16FrameP2ViewItemPresenter);
            }
        }


        /// <summary>
        /// Adds one subscription per present level, each delivered one tick delayed to its handler.
        /// For example, mapping E4E3 sets only the E3 and E4 flags, so two subscriptions are added
        /// and no E1 or E2 handler ever runs.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            if (m_e1Present)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1StatisticRxID).At(DeliveryRate.OneTickDelayed).To(OnE1StatisticRxReceivedHandler));
            }

            // The second-port E1 model needs both an E1 level in the mapping and a dual-receive
            // layout, matching where the second-port presenters exist.
            if (m_e1Present && LayoutParam.IsDualRx)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1StatisticRx2ID).At(DeliveryRate.OneTickDelayed).To(OnE1StatisticRx2ReceivedHandler));
            }

            if (m_e2Present)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E2StatisticRxID).At(DeliveryRate.OneTickDelayed).To(OnE2StatisticRxReceivedHandler));
            }

            if (m_e3Present)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E3StatisticRxID).At(DeliveryRate.OneTickDelayed).To(OnE3StatisticRxReceivedHandler));
            }

            if (m_e4Present)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E4StatisticRxID).At(DeliveryRate.OneTickDelayed).To(OnE4StatisticRxReceivedHandler));
            }

            // The four captions are set even for levels that are absent from the mapping. Hiding
            // those fields is left to the view's mode.
            View.E4Label.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E4Caption;
            View.E3Label.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E3Caption;
            View.E2Label.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E2Caption;
            View.E1Label.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
        }


        protected sealed override void OnApplicationDisconnectModels()
        {

        }


        /// <summary>
        /// Passes the view the same mapping and dual flag that decided the presence flags and the
        /// subscriptions.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            View.SetMode(LayoutParam.DsnPdhMappingRx, LayoutParam.IsDualRx);
        }

        #endregion

        #region Private Members

        private ISpareBitsRxView View { get; set; }

        private ISpareBitsRxModelProvider ModelProvider { get; set; }

        private ISpareBitsRxViewLayoutParam LayoutParam { get; set; }


        /// <summary>
        /// Data that is not an IDbE1StatisticRx is ignored without an error. Masks are updated
        /// before the values are set, so each translator already holds the mask from the same
        /// message when its value arrives.
        /// </summary>
        private void OnE1StatisticRxReceivedHandler(IModelID modelID, IDbObject data)
        {
            IDbE1StatisticRx e1StatisticRx = data as IDbE1StatisticRx;

            if (e1StatisticRx != null)
            {
                // Each mask comes from the statistic's matching *Mask field and goes to the
                // translator of the same name. A mask that is not readable leaves the previous
                // mask in place.
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSi0Mask, m_e1Si0ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSi1Mask, m_e1Si1ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSa4Mask, m_e1Sa4ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSa5Mask, m_e1Sa5ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSa6Mask, m_e1Sa6ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSa7Mask, m_e1Sa7ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSa8Mask, m_e1Sa8ViewItemValueTranslator);

                m_e1Si0ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSi0);
                m_e1Si1ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSi1);
                m_e1Sa4ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSa4);
                m_e1Sa5ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSa5);
                m_e1Sa6ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSa6);
                m_e1Sa7ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSa7);
                m_e1Sa8ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSa8);
                // TS16 gets no mask update because its translator is not stored. Its value is
                // shown through the fixed Binary3 mask.
                m_e1Ts16FrameViewItemPresenter.SetDbData(e1StatisticRx.SpareBitTs16);
            }
        }


        /// <summary>
        /// Same steps as the first-port handler, but it writes only to the P2 translators and
        /// presenters. Both ports read the same field names from their own statistic objects.
        /// </summary>
        private void OnE1StatisticRx2ReceivedHandler(IModelID modelID, IDbObject data)
        {
            IDbE1StatisticRx e1StatisticRx = data as IDbE1StatisticRx;

            if (e1StatisticRx != null)
            {
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSi0Mask, m_e1Si0P2ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSi1Mask, m_e1Si1P2ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSa4Mask, m_e1Sa4P2ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSa5Mask, m_e1Sa5P2ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSa6Mask, m_e1Sa6P2ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSa7Mask, m_e1Sa7P2ViewItemValueTranslator);
                UpdateValueTranslatorMask(e1StatisticRx.SpareBitSa8Mask, m_e1Sa8P2ViewItemValueTranslator);

                m_e1Si0P2ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSi0);
                m_e1Si1P2ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSi1);
                m_e1Sa4P2ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSa4);
                m_e1Sa5P2ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSa5);
                m_e1Sa6P2ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSa6);
                m_e1Sa7P2ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSa7);
                m_e1Sa8P2ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitSa8);
                m_e1Ts16FrameP2ViewItemPresenter.SetDbData(e1StatisticRx.SpareBitTs16);
            }
        }

        /// <summary>
        /// Maps a readable mask byte to one of two mask strings. A value of 1 selects Binary1, and
        /// any other value, such as 0 or 2, selects Binary4. When the data is not readable, the
        /// translator keeps whatever mask it had before.
        /// </summary>
        private void UpdateValueTranslatorMask(IDbData<byte> data, ValueTranslatorBinary valueTranslator)
        {
            if ( DataStateUtil.IsReadable(data) )
            {
                if (data.Value == 1)
                {
                    valueTranslator.MaskString = MaskStrings.Binary1;
                }
                else
                {
                    valueTranslator.MaskString = MaskStrings.Binary4;
                }
            }
        }
        /// <summary>
        /// Shows the received E2 spare bits from the E2 statistic. Other data types are ignored.
        /// </summary>
        private void OnE2StatisticRxReceivedHandler(IModelID modelID, IDbObject data)
        {
            IDbE2StatisticRx e2StatisticRx = data as IDbE2StatisticRx;

            if (e2StatisticRx != null)
            {
                m_e2ViewItemPresenter.SetDbData(e2StatisticRx.SpareBitG742);
            }
        }

       

        /// <summary>
        /// Shows the received E3 spare bits from the E3 statistic's SpareBitG751 field.
        /// </summary>
        private void OnE3StatisticRxReceivedHandler(IModelID modelID, IDbObject data)
        {
            IDbE3StatisticRx e3StatisticRx = data as IDbE3StatisticRx;

            if (e3StatisticRx != null)
            {
                m_e3ViewItemPresenter.SetDbData(e3StatisticRx.SpareBitG751);
            }
        }

        /// <summary>
        /// Shows the E4 spare bits. It reads a field also named SpareBitG751, but from the E4
        /// statistic type.
        /// </summary>
        private void OnE4StatisticRxReceivedHandler(IModelID modelID, IDbObject data)
        {
            IDbE4StatisticRx e4StatisticRx = data as IDbE4StatisticRx;

            if (e4StatisticRx != null)
            {
                m_e4ViewItemPresenter.SetDbData(e4StatisticRx.SpareBitG751);
            }
        }

        /// <summary>
        /// Turns the receive mapping into the four presence flags. Every case sets all four flags,
        /// so no earlier value carries over. For example, E3E2E1 sets E1, E2 and E3 and clears E4.
        /// </summary>
        private void InterpretPdhContent()
        {
            switch (LayoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.E4:
                    m_e1Present = false;
                    m_e2Present = false;
                    m_e3Present = false;
                    m_e4Present = true;
                    break;

                case DsnPdhMapping.E4E3:
                    m_e1Present = false;
                    m_e2Present = false;
                    m_e3Present = true;
                    m_e4Present = true;
                    break;

                case DsnPdhMapping.E4E3E2:
                    m_e1Present = false;
                    m_e2Present = true;
                    m_e3Present = true;
                    m_e4Present = true;
                    break;

                case DsnPdhMapping.E4E3E2E1:
                    m_e1Present = true;
                    m_e2Present = true;
                    m_e3Present = true;
                    m_e4Present = true;
                    break;

                case DsnPdhMapping.E3:
                    m_e1Present = false;
                    m_e2Present = false;
                    m_e3Present = true;
                    m_e4Present = false;
                    break;

                case DsnPdhMapping.E3E2:
                    m_e1Present = false;
                    m_e2Present = true;
                    m_e3Present = true;
                    m_e4Present = false;
                    break;

                case DsnPdhMapping.E3E2E1:
                    m_e1Present = true;
                    m_e2Present = true;
                    m_e3Present = true;
                    m_e4Present = false;
                    break;

                case DsnPdhMapping.E2:
                    m_e1Present = false;
                    m_e2Present = true;
                    m_e3Present = false;
                    m_e4Present = false;
                    break;

                case DsnPdhMapping.E2E1:
                    m_e1Present = true;
                    m_e2Present = true;
                    m_e3Present = false;
                    m_e4Present = false;
                    break;

                // E1 and Ds3E1 both enable only the E1 level, so with Ds3E1 the page shows just
                // the E1 spare bits.
                case DsnPdhMapping.E1:
                case DsnPdhMapping.Ds3E1:
                    m_e1Present = true;
                    m_e2Present = false;
                    m_e3Present = false;
                    m_e4Present = false;
                    break;

                // Any other mapping raises an exception through Guard.Throw during construction,
                // so the presenter cannot exist for mappings outside these cases.
                default:
                    Guard.Throw(new Exception("Spare Bits page should not be available when PDH is not involved in the test"));
                    break;
            }
        }
        #endregion
    }
}

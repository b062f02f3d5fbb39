/*
 * Presents the overhead page for SDH signals, where each side (TX, RX) is either a standard rate
 * or STM-0e. The layout parameter fixes the page direction (Both, Tx or Rx) and the rate of each
 * side. The constructor builds the child presenters, and connecting the view wires the direction
 * buttons and picks the page mode. Connecting the models subscribes OhSettingsHandler to the
 * overhead settings object. Each settings update sets CurrentlyShownDirection, redraws the layout
 * for it, and binds the timeslot selector to that side's timeslot. Timeslot edits and
 * direction-button presses are written back through OhSettingsOperation, so the model's SDH
 * direction decides which side is shown.
 */
namespace Ralsanex.Protocol.Client.SonetSdh {
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using System;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using System.Windows.Forms;

/// <summary>
/// Overhead SDH TX/RX page view presenter.
/// </summary>
internal sealed class OhSdhPagePresenter : DbModelApplicationViewPresenter {
    #region Ctor.
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="view">Page view. The view must not be null.</param>
    /// <param name="modelProvider">Model provider. The model provider must not be null.</param>
    /// <param name="modelDistributionManager">Model distribution manager.</param>
    /// <param name="viewItemPresenterFactory">View item presenter factory object.</param>
    /// <param name="presenterFactory">Child component factory. The factory must not be null.</param>
    /// <param name="layoutParam">Layout parameters. The parameter must not be null.</param>
    public OhSdhPagePresenter(IOhSdhView view,
                              IOhSdhViewModelProvider modelProvider,
                              IModelDistributionManagerFactory modelDistributionManager,
                              IViewItemPresenterFactory viewItemPresenterFactory,
                              IOhSdhPresenterFactory presenterFactory,
                              IOhSonetSdhPageLayoutParam layoutParam)
        : base(view,
               modelDistributionManager,
               viewItemPresenterFactory) {

        // Only these four are checked here; modelDistributionManager and viewItemPresenterFactory
        // go to the base class unchecked.
        Guard.ThrowIfParamNull(view, "view");
        Guard.ThrowIfParamNull(modelProvider, "modelProvider");
        Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");
        Guard.ThrowIfParamNull(layoutParam, "layoutParam");

        View = view;
        ModelProvider = modelProvider;
        LayoutParam = layoutParam;
        PresenterFactory = presenterFactory;

        // Child presenters are created in the constructor, so they are registered before any
        // connect step runs.
        CreateChildPresenters();
    }
    #endregion

    #region DbModelApplicationViewPresenter overrides.
    protected override void OnRegisterViewItemPresenter() {
        // Builds the STM-1 channel selector with a three-digit decimal mask and a custom on-screen
        // keyboard. Its value goes to OnTimeslotChanged, which writes it to the side currently
        // shown.
        m_timeslotPresenter = ViewItemPresenterFactory.CreateDbDataIntIncrementalTextViewItemPresenter(View.TimeslotSelectorText,
                                                                                                     OnTimeslotChanged,
                                                                                                     new ValueTranslatorDecimal(MaskStrings.ThreeDigitsMask),
                                                                                                      1,
                                                                                                      1,
                                                                                                     LanguageResources.STM1Channel,
                                                                                                     CreateStm1ChannelTextInputManager);

        // Links the label to the selector so that it follows the selector's state.
        m_timeslotPresenter.LinkStateDependantViewItem(View.TimeslotSelectorLabel);

        RegisterViewItemPresenter(m_timeslotPresenter);
    }

    protected override void OnApplicationConnectView() {

        
        // With an undefined direction nothing is wired and the view keeps its current mode.
        switch (LayoutParam.Direction) {
            // Direction undefined: rate type independant.
            default: break;
            // Both sides exist, so both buttons are wired, and the mode is one of four TX/RX rate
            // combinations. The visible side is left to OhSettingsHandler once the model reports
            // its direction.
            case Direction.Both:
                View.TXDirectionButton.StatusChanged += new EventHandler(TXDirectionButton_StatusChanged);
                View.RXDirectionButton.StatusChanged += new EventHandler(RXDirectionButton_StatusChanged);
                if (LayoutParam.RateTypeRx == RateType.Stm0e && LayoutParam.RateTypeTx == RateType.Stm0e) {
                    View.Mode = OhSdhPageConfiguration.Stmo0eTxRx;
                }
                else if (LayoutParam.RateTypeRx == RateType.Stm0e && LayoutParam.RateTypeTx != RateType.Stm0e) {
                    View.Mode = OhSdhPageConfiguration.StandardTxStm0eRx;
                }
                else if (LayoutParam.RateTypeRx != RateType.Stm0e && LayoutParam.RateTypeTx == RateType.Stm0e) {
                   View.Mode = OhSdhPageConfiguration.Stm0eTxStandardTx;
                } else {
                    View.Mode = OhSdhPageConfiguration.StandardTxRx;
                }

                break;
            // A TX-only page wires only the TX button, shows the TX side at once, and marks the
            // button as pressed.
            case Direction.Tx:
                View.TXDirectionButton.StatusChanged += new EventHandler(TXDirectionButton_StatusChanged);

                View.TxView.Visible = true;
                View.RxView.Visible = false;
                View.TXDirectionButton.Status = true;
                View.Mode = LayoutParam.RateTypeTx == RateType.Stm0e ? OhSdhPageConfiguration.Stm0eTxOnly : OhSdhPageConfiguration.StandardTxOnly;

                AdjustViewLayoutOnDirection(Direction.Tx);
                break;

            // The RX-only case mirrors the TX-only case, with the RX button and RX side.
            case Direction.Rx:
                PresenterFactory.CreateOhSdhRxPresenter(View.RxView);

                View.RXDirectionButton.StatusChanged += new EventHandler(RXDirectionButton_StatusChanged);

                View.TxView.Visible = false;
                View.RxView.Visible = true;
                View.RXDirectionButton.Status = true;
                View.Mode = LayoutParam.RateTypeRx == RateType.Stm0e ? OhSdhPageConfiguration.Stm0eRxOnly : OhSdhPageConfiguration.StandardRxOnly;

                AdjustViewLayoutOnDirection(Direction.Rx);
                break;
        }
    }


    protected override void OnApplicationDisconnectView() {
        // Detaches the same handlers that OnApplicationConnectView attached for this direction.
        // Delegate equality lets a new EventHandler for the same method remove the earlier one.
        switch (LayoutParam.Direction) {
            // Direction undefined: rate type independant.
            default: break;
            case Direction.Both:
                View.TXDirectionButton.StatusChanged -= new EventHandler(TXDirectionButton_StatusChanged);
                View.RXDirectionButton.StatusChanged -= new EventHandler(RXDirectionButton_StatusChanged);
                break;

            case Direction.Tx:
                View.TXDirectionButton.StatusChanged -= new EventHandler(TXDirectionButton_StatusChanged);
                break;

            case Direction.Rx:
                View.RXDirectionButton.StatusChanged -= new EventHandler(RXDirectionButton_StatusChanged);
                break;
        }
    }

    protected override void OnApplicationConnectModels() {
        // A single-direction page forces the model to its direction before subscribing, so the
        // first settings delivered already show that side. A Both page keeps whatever direction
        // the model has.
        if (LayoutParam.Direction == Direction.Rx) {
            ModelProvider.OhSettingsOperation.SetSdhDirection(Direction.Rx);
        } else if (LayoutParam.Direction == Direction.Tx) {
            ModelProvider.OhSettingsOperation.SetSdhDirection(Direction.Tx);
        }

        // Settings updates are delivered at the Instant rate to OhSettingsHandler, which drives
        // all later layout changes.
        ModelDistributionOrder.Add(
            Distribution.Of(ModelProvider.OhSettingsID).To(OhSettingsHandler).At(DeliveryRate.Instant)
        );
    }

    protected override void OnApplicationDisconnectModels() {
    }
    #endregion

    #region Event handlers.
    private void OnTimeslotChanged(int value) {
        // Any direction other than Tx, including Both, writes the RX timeslot.
        if (CurrentlyShownDirection == Direction.Tx) {
            ModelProvider.OhSettingsOperation.SetTxTimeslot(value);
        }
        else {
            ModelProvider.OhSettingsOperation.SetRxTimeslot(value);
        }
    }

    private void RXDirectionButton_StatusChanged(object sender, EventArgs e) {
        // Acts only when the button becomes pressed, so releasing a button sends no direction
        // change.
        if (View.RXDirectionButton.Status) {
            ModelProvider.OhSettingsOperation.SetSdhDirection(Direction.Rx);
        }
    }

    private void TXDirectionButton_StatusChanged(object sender, EventArgs e) {
        if (View.TXDirectionButton.Status) {
            ModelProvider.OhSettingsOperation.SetSdhDirection(Direction.Tx);
        }
    }
    #endregion


    /// <summary>
    /// Occurs when an overhead settings object is received.
    /// </summary>
    /// <param name="modelID">Object unique identification.</param>
    /// <param name="dataModel">Model object. Can be null.</param>
    private void OhSettingsHandler(IModelID modelID, IDbObject dataModel) {

        // Any model that is not IDbOhSettings, including null, is ignored.
        var settings = dataModel as IDbOhSettings;

        if (settings != null) {
            CurrentlyShownDirection = settings.SdhDirection.Value;
            AdjustViewLayoutOnDirection(CurrentlyShownDirection);

            // The timeslot ranges are checked only on the first settings received after
            // construction.
            if (!m_settingsInitialized) {
                m_settingsInitialized = true;
                if (LayoutParam.RateTypeTx != RateType.None) {
                    // Each STM-1 channel spans three STS-1/STM-0 timeslots, so the channel count
                    // is the timeslot count divided by 3. For example, if NbSts1Stm0Timeslots
                    // returned 12, the TX range would become 1..4. ConfigureTxTimeslot is called
                    // only when the model's Max differs.
                    var newTxTimeslotMax = SonetSdhUtil.NbSts1Stm0Timeslots(LayoutParam.RateTypeTx) / 3;
                    if (settings.TxTimeslot.Max != newTxTimeslotMax) {
                        ModelProvider.OhSettingsOperation.ConfigureTxTimeslot(1, (int)newTxTimeslotMax);
                    }
                }

                // A side with RateType.None keeps the model's range unchanged.
                if (LayoutParam.RateTypeRx != RateType.None) {
                    var newRxTimeslotMax = SonetSdhUtil.NbSts1Stm0Timeslots(LayoutParam.RateTypeRx) / 3;
                    if (settings.RxTimeslot.Max != newRxTimeslotMax) {
                        ModelProvider.OhSettingsOperation.ConfigureRxTimeslot(1, (int)newRxTimeslotMax);
                    }
                }
            }

            // An STM-0e side has no channel to pick, so the selector is hidden. It is shown again
            // when a standard side is shown.
            if (CurrentlyShownDirection == Direction.Tx && LayoutParam.RateTypeTx == RateType.Stm0e
            || CurrentlyShownDirection == Direction.Rx && LayoutParam.RateTypeRx == RateType.Stm0e) {
                View.TimeslotSelectorText.Visible = false;
                View.TimeslotSelectorLabel.Visible = false;
            }
            else {
                View.TimeslotSelectorText.Visible = true;
                View.TimeslotSelectorLabel.Visible = true;
                // The selector is rebound on every update, so it always edits the timeslot of the
                // side now shown.
                m_timeslotPresenter.SetDbData(CurrentlyShownDirection == Direction.Tx ? settings.TxTimeslot : settings.RxTimeslot);
            }
        }

    }

    #region Private properties.
    private IOhSdhView View { get; set; }
    private IOhSdhViewModelProvider ModelProvider { get; set; }
    private IOhSonetSdhPageLayoutParam LayoutParam { get; set; }
    private IOhSdhPresenterFactory PresenterFactory { get; set; }
    /// <summary>
    /// Set only from received settings. OnTimeslotChanged and the selector binding use it to choose
    /// the TX or RX timeslot.
    /// </summary>
    private Direction CurrentlyShownDirection { get; set; }
    #endregion

    #region Private members.
    /// <summary>
    /// Becomes true once, after the first valid settings, so the timeslot ranges are configured
    /// only once.
    /// </summary>
    bool m_settingsInitialized;
    IDbDataValueTextViewItemPresenter m_timeslotPresenter;

    /// <summary>
    /// Builds the keyboard from the selector's valid range, so the keyboard limits match the
    /// model's range. valueTranslator is not used. Convert.ToUInt32 rounds the decimal bounds and
    /// throws OverflowException for a negative bound.
    /// </summary>
    private ITextInputManager CreateStm1ChannelTextInputManager(MaskValueTranslator<decimal> valueTranslator, DbDataValidRange<decimal> dbDataValidRange, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod) {
        var factory = new VirtualKeyboardFactory();
        return factory.CreateSts1TimeslotTextInputManager(Convert.ToUInt32(dbDataValidRange.Min), Convert.ToUInt32(dbDataValidRange.Max), textInputValueLabel, textInputValidationMethod);
    }

    /// <summary>
    /// Adjust page layout and enable or not component instance presenters based on direction. 
    /// </summary>
    /// <param name="direction">Direction to show.</param>
    private void AdjustViewLayoutOnDirection(Direction direction) {
        // For the given direction, shows the standard or STM-0e view of that side according to its
        // rate and hides both views of the other side. It also mirrors the direction on whichever
        // buttons exist and relabels the timeslot selector.
        if (direction == Direction.Tx) {
            View.TxView.Visible = true;
            if (LayoutParam.RateTypeTx == RateType.Stm0e) {
                View.Stm0eTxView.Visible = true;
                View.TxView.Visible = false;
            }
            else {
                View.Stm0eTxView.Visible = false;
                View.TxView.Visible = true;
            }
            View.RxView.Visible = false;
            View.Stm0eRxView.Visible = false;
            if (View.TXDirectionButton != null) {
                View.TXDirectionButton.Status = true;
            }
            if (View.RXDirectionButton != null) {
                View.RXDirectionButton.Status = false;
            }
            View.TimeslotSelectorLabel.Text = LanguageResources.STM1ChannelTx;
        } else {
            View.TxView.Visible = false;
            View.Stm0eTxView.Visible = false;
            if (LayoutParam.RateTypeRx == RateType.Stm0e) {
                View.Stm0eRxView.Visible = true;
                View.RxView.Visible = false;
            }
            else {
                View.Stm0eRxView.Visible = false;
                View.RxView.Visible = true;
            }

            if (View.TXDirectionButton != null) {
                View.TXDirectionButton.Status = false;
            }
            if (View.RXDirectionButton != null) {
                View.RXDirectionButton.Status = true;
            }
            View.TimeslotSelectorLabel.Text = LanguageResources.STM1ChannelRx;
        }
    }

    private void CreateChildPresenters() {
        // Creates one presenter per side the page has: the STM-0e presenter on the Stm0e view for
        // an STM-0e side, otherwise the standard presenter on the standard view. An undefined
        // direction creates none.
        switch (LayoutParam.Direction) {
            default: break;

            case Direction.Both:
                if (LayoutParam.RateTypeRx == RateType.Stm0e && LayoutParam.RateTypeTx == RateType.Stm0e) {
                    RegisterChildPresenter(PresenterFactory.CreateOhStm0eTxPresenter(View.Stm0eTxView));
                    RegisterChildPresenter(PresenterFactory.CreateOhStm0eRxPresenter(View.Stm0eRxView));
                }
                else if (LayoutParam.RateTypeRx == RateType.Stm0e && LayoutParam.RateTypeTx != RateType.Stm0e) {
                    RegisterChildPresenter(PresenterFactory.CreateOhStm0eRxPresenter(View.Stm0eRxView));
                    RegisterChildPresenter(PresenterFactory.CreateOhSdhTxPresenter(View.TxView));
                }
                else if (LayoutParam.RateTypeRx != RateType.Stm0e && LayoutParam.RateTypeTx == RateType.Stm0e) {
                    RegisterChildPresenter(PresenterFactory.CreateOhStm0eTxPresenter(View.Stm0eTxView));
                    RegisterChildPresenter(PresenterFactory.CreateOhSdhRxPresenter(View.RxView));
                }
                else {
                    RegisterChildPresenter(PresenterFactory.CreateOhSdhTxPresenter(View.TxView));
                    RegisterChildPresenter(PresenterFactory.CreateOhSdhRxPresenter(View.RxView));
                }

                break;

            case Direction.Tx:

                if (LayoutParam.RateTypeTx == RateType.Stm0e) {
                    RegisterChildPresenter(PresenterFactory.CreateOhStm0eTxPresenter(View.Stm0eTxView));
                }
                else {
                    RegisterChildPresenter(PresenterFactory.CreateOhSdhTxPresenter(View.TxView));    
                }
               
                break;

            case Direction.Rx:

                if (LayoutParam.RateTypeRx == RateType.Stm0e) {
                    RegisterChildPresenter(PresenterFactory.CreateOhStm0eRxPresenter(View.Stm0eRxView));
                }
                else {
                    RegisterChildPresenter(PresenterFactory.CreateOhSdhRxPresenter(View.RxView));
                }
                break;
        }
    }

    #endregion
}
}

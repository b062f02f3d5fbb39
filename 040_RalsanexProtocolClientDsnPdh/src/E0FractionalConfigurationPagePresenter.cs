/*
 * Binds the E0 fractional configuration view to the instrument's database models. The constructor
 * decides once, from the Tx mapping, whether Tx controls exist. OnRegisterViewItemPresenter
 * creates a view item presenter for each control. User edits flow through their callbacks into
 * operation objects taken from the model provider. Model updates flow back through the
 * distribution subscriptions added in OnApplicationConnectModels, and the handlers push them into
 * the presenters with SetDbData. The handlers dereference presenter fields without null checks, so
 * the subscribed models must only be delivered while those presenters exist. Two pieces of shared
 * state steer the page: the last idle code together with the binary-format flag selects which idle
 * presenter is bound to the view, and the timeslot-equality flag drives both the mismatch banner
 * and the confirmation shown on closing.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
  using System;
  using System.Windows.Forms;

  using Ralsanex.Protocol.Client.DsnPdh.Properties;
  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Kernos.UI.Framework;
  using Ralsanex.Kernos.UI.Framework.Controls;

  using Ralsanex.Protocol.Application.Core;
  using Ralsanex.Protocol.Application.FrameworkTypes;
  using Ralsanex.Protocol.Application.ModelServices;
  using Ralsanex.Protocol.Application.ModelViewPresenter;

  using Ralsanex.Protocol.Instrument.DatabaseTypes;
  using Ralsanex.Protocol.Instrument.TFDsnTypes;
  using Ralsanex.Kernos.UI.Framework.TextInput;

  /// <summary>
  /// Implements view presenter for E0 fractional configuration view.
  /// </summary>
  public sealed class E0FractionalConfigurationPagePresenter : DbModelApplicationViewPresenter
  {
    /// <summary>
    /// Help topic identifier passed to ShowHelp when the view raises HelpClicked.
    /// </summary>
    const int Ds0E0PopupHelpID = 1000004;

    #region private readonly members
    /// <summary>
    /// Used only by OnHelpButtonClicked, together with the main form service, to show help parented
    /// to the main form.
    /// </summary>
    private readonly IHelpResolverProviderService m_helpResolver;
    private readonly IMainFormService m_mainFormService;

    /// <summary>
    /// The view whose items the presenters below drive; the constructor fixes its direction layout,
    /// and its FormClosing and HelpClicked events are hooked in OnApplicationConnectView.
    /// </summary>
    private readonly IE0FractionalConfigurationView m_view;
    /// <summary>
    /// Source of the model IDs subscribed to and of the operation objects that user edits are
    /// written into.
    /// </summary>
    private readonly IE0FractionalConfigurationModelProvider m_modelProvider;

    /// <summary>
    /// Created only when Tx is present; it shows the model's value only in BothCoupled direction
    /// configuration, and is otherwise fed an Unavailable state.
    /// </summary>
    private IDbDataBoolBooleanViewItemPresenter m_syncRxTxe0Timeslot;
    /// <summary>
    /// E0 mode list; a selection is written to the Rx configuration's Mode, and Rx configuration
    /// updates refresh it.
    /// </summary>
    private IDbDataValidListViewItemPresenter<E0Mode> m_e0Mode;
    /// <summary>
    /// Global payload content list; its value comes from Tx injection when Tx is present, otherwise
    /// from Rx injection, and edits go to the same side.
    /// </summary>
    private IDbDataValidListViewItemPresenter<E0Content> m_e0PayloadContent;
    /// <summary>
    /// Set-all button; it receives the same payload content data as m_e0PayloadContent.
    /// </summary>
    private IDbDataButtonViewItemPresenter m_setAllButton;
    /// <summary>
    /// Zero suppression method list, created only with Tx and backed by the Tx configuration.
    /// </summary>
    private IDbDataValidListViewItemPresenter<E0ZeroSuppressionMethod> m_e0ZeroSuppressionMethod;

    /// <summary>
    /// Per-channel Tx content lists; index i corresponds to E0Channel.Channel(i+1), so index 0 is
    /// Channel1 and index 31 is Channel32. Every entry stays null when Tx is not present.
    /// </summary>
    private readonly IDbDataValidListViewItemPresenter<E0Content>[] m_contentTx = new IDbDataValidListViewItemPresenter<E0Content>[32];
    /// <summary>
    /// Per-channel Rx content lists with the same index-to-channel mapping as m_contentTx; they are
    /// created regardless of mapping.
    /// </summary>
    private readonly IDbDataValidListViewItemPresenter<E0Content>[] m_contentRx = new IDbDataValidListViewItemPresenter<E0Content>[32];

    /// <summary>
    /// Binary and hex idle presenters are both built on the same IdleViewItem; UpdateIdleCode keeps
    /// at most one of them connected, so the field shows one representation at a time.
    /// </summary>
    private IDbDataByteTextViewItemPresenter m_idleCodeBinary;
    private IDbDataByteTextViewItemPresenter m_idleCodeHex;
    /// <summary>
    /// Checkbox choosing the binary idle representation; its edits go to the fractional settings,
    /// and the settings update then re-renders the idle code.
    /// </summary>
    private IDbDataBoolBooleanViewItemPresenter m_idleBinaryFormat;
    private IDbDataValidListViewItemPresenter<E0ToneFrequency> m_e0ToneFrequency;

    /// <summary>
    /// True only for the E1, E2E1, E3E2E1, E4E3E2E1 and Ds3E1 Tx mappings; it is fixed for the
    /// presenter's lifetime and gates Tx presenter creation, payload routing and the handlers' Rx
    /// behaviour.
    /// </summary>
    private readonly bool m_isTxPresent;
    private readonly IFractionalConfigurationLayoutParam m_layoutParam;
    /// <summary>
    /// Tx and Rx operation objects are assigned on model connect and set back to null on model
    /// disconnect; the channel callbacks read these fields when they fire rather than capturing a
    /// value.
    /// </summary>
    private IDbE1InjectionCtrl m_e1InjectionOperation;
    private IDbE1InjectionRxCtrl m_e1InjectionRxOperation;
    /// <summary>
    /// Starts true and is reset to true on each view connect, so no mismatch is reported until a
    /// fractional statistic says otherwise.
    /// </summary>
    private bool m_numberOfTimeslotsAreEqual = true;
    /// <summary>
    /// Latest Ds0IdleBinaryFormat value from the settings model; true selects the binary idle
    /// presenter, false the hex one.
    /// </summary>
    private bool m_showIdleInBinaryFormat;
    /// <summary>
    /// Cached so UpdateIdleCode can re-render the idle value when the format flag changes after
    /// injection data has already arrived; while it is null, UpdateIdleCode does nothing.
    /// </summary>
    private IDbData<byte> m_lastReceivedIdleCode;
    #endregion

    #region c`tor
    /// <summary>
    /// Initializes a new instance of the <see cref="E0FractionalConfigurationPagePresenter"/> class.
    /// </summary>
    public E0FractionalConfigurationPagePresenter(
      IE0FractionalConfigurationView view,
      IE0FractionalConfigurationModelProvider modelProvider,
      IFractionalConfigurationLayoutParam layoutParam,
      IModelDistributionManagerFactory modelDistributionManager,
      IViewItemPresenterFactory viewItemPresenterFactory,
      IHelpResolverProviderService helpResolver,
      IMainFormService mainFormService
      )
      : base(view, modelDistributionManager, viewItemPresenterFactory)
    {
      // Only the arguments stored by this class are checked here; the distribution manager factory
      // and presenter factory go straight to the base constructor.
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(layoutParam, "layoutParam");
      Guard.ThrowIfParamNull(helpResolver, "helpResolver");
      Guard.ThrowIfParamNull(mainFormService, "mainFormService");
      m_helpResolver = helpResolver;
      m_mainFormService = mainFormService;

      m_view = view;
      m_modelProvider = modelProvider;
      m_layoutParam = layoutParam;
      // Applies the direction layout and the dual-Rx flag before any presenters are created for
      // the view's items.
      m_view.SetDirection(m_layoutParam.DirectionConfiguration, m_layoutParam.IsDualRx);

      // Tx controls exist only for Tx mappings that carry E1, which are the five values listed.
      // For example, Ds3E1 gives true, while any other mapping gives false, so no Tx presenters or
      // subscriptions are ever created.
      if ((m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E1) ||
          (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E2E1) ||
          (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E3E2E1) ||
          (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E4E3E2E1) ||
          (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1))
      {
        m_isTxPresent = true;
      }
      else
      {
        m_isTxPresent = false;
      }
    }
    #endregion

    #region methods
    /// <summary>
    /// Registers the view item presenter.
    /// </summary>
    protected override void OnRegisterViewItemPresenter()
    {
      // A mode selection calls OnE0SizeSelectionChanged, which writes to the Rx configuration; the
      // linked label's state follows this presenter's data state.
      m_e0Mode = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Mode>(m_view.E0SizeViewItem,
        new ValidListReferenceE0Mode().ReferenceList, OnE0SizeSelectionChanged);
      m_e0Mode.LinkStateDependantViewItem(m_view.LblE0SizeViewItem);

      // A selection calls OnPayloadContentSelectionChanged, which writes to the Tx or the Rx
      // injection depending on m_isTxPresent.
      m_e0PayloadContent = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.PayloadContentViewItem,
        new ValidListReferenceE0PayloadContent().ReferenceList, OnPayloadContentSelectionChanged);
      m_e0PayloadContent.LinkStateDependantViewItem(m_view.LblPayloadContentViewItem);

      // A click calls OnSetAllClicked, which takes no content argument and asks the chosen
      // injection operation to apply its own payload content to every channel.
      m_setAllButton = this.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(
          m_view.SetAllViewItem,
          OnSetAllClicked);

      // One reference list instance supplies the selectable values for all 64 channel lists.
      ValidListReferenceE0Content content = new ValidListReferenceE0Content();

      if (m_isTxPresent)
      {
        // Each Tx channel callback forwards the chosen content to m_e1InjectionOperation for its
        // fixed channel; for example, m_contentTx[4] writes Channel5. The field is read when the
        // callback fires, so the callback depends on the models being connected.
        m_contentTx[0] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[0], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel1, args);
          });
        m_contentTx[1] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[1], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel2, args);
          });
        m_contentTx[2] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[2], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel3, args);
          });
        m_contentTx[3] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[3], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel4, args);
          });
        m_contentTx[4] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[4], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel5, args);
          });
        m_contentTx[5] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[5], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel6, args);
          });
        m_contentTx[6] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[6], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel7, args);
          });
        m_contentTx[7] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[7], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel8, args);
          });
        m_contentTx[8] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[8], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel9, args);
          });
        m_contentTx[9] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[9], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel10, args);
          });
        m_contentTx[10] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[10], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel11, args);
          });
        m_contentTx[11] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[11], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel12, args);
          });
        m_contentTx[12] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[12], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel13, args);
          });
        m_contentTx[13] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[13], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel14, args);
          });
        m_contentTx[14] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[14], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel15, args);
          });
        m_contentTx[15] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[15], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel16, args);
          });
        m_contentTx[16] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[16], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel17, args);
          });
        m_contentTx[17] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[17], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel18, args);
          });
        m_contentTx[18] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[18], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel19, args);
          });
        m_contentTx[19] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[19], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel20, args);
          });
        m_contentTx[20] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[20], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel21, args);
          });
        m_contentTx[21] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[21], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel22, args);
          });
        m_contentTx[22] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[22], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel23, args);
          });
        m_contentTx[23] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[23], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel24, args);
          });
        m_contentTx[24] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[24], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel25, args);
          });
        m_contentTx[25] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[25], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel26, args);
          });
        m_contentTx[26] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[26], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel27, args);
          });
        m_contentTx[27] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[27], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel28, args);
          });
        m_contentTx[28] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[28], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel29, args);
          });
        m_contentTx[29] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[29], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel30, args);
          });
        m_contentTx[30] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[30], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel31, args);
          });
        m_contentTx[31] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
          m_view.ContentButtonsTx[31], content.ReferenceList,
          args =>
          {
            m_e1InjectionOperation.SetChannelPayloadContent(E0Channel.Channel32, args);
          });

        // Sync checkbox: a change writes SyncRxTxE0Timeslot on the Tx injection operation.
        m_syncRxTxe0Timeslot = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
          m_view.TimeslotRxTxViewItem, OnTimeslotRxTxCheckedChanged);

        // Zero suppression selections are written to the Tx configuration's
        // ZeroCodeSuppressionMethod.
        m_e0ZeroSuppressionMethod = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0ZeroSuppressionMethod>(
          m_view.ZeroSuppressionCodeViewItem,
          new ValidListReferenceE0ZeroSuppressionMethod().ReferenceList, OnZeroSuppressionCodeSelectionChanged);
        m_e0ZeroSuppressionMethod.LinkStateDependantViewItem(m_view.LblZeroSuppressionCodeViewItem);

        // Tone selections are written to the Tx injection's ToneFrequency.
        m_e0ToneFrequency = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0ToneFrequency>(
          m_view.ToneHzViewItem,
          new ValidListReferenceE0ToneFrequency().ReferenceList, OnToneSelectionChanged);
        m_e0ToneFrequency.LinkStateDependantViewItem(m_view.LblToneHzViewItem);

        // Hex idle presenter, which uses a hexadecimal translator and input manager; an edited
        // byte goes to OnIdleCodeValueChanged.
        m_idleCodeHex = this.ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(
          m_view.IdleViewItem, OnIdleCodeValueChanged, new ValueTranslatorHexadecimal(MaskStrings.Hexadecimal2),
          LanguageResources.Idle, InputManagerCreatorHelper.CreateHexadecimalTextInputManager);

        // Binary idle presenter on the same view item, which uses a binary translator and input
        // manager and the same change callback, so both representations write one Tx idle code.
        m_idleCodeBinary = this.ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(
          m_view.IdleViewItem, OnIdleCodeValueChanged, new ValueTranslatorBinary(MaskStrings.Binary8),
          LanguageResources.Idle, InputManagerCreatorHelper.CreateBinaryTextInputManager);

        // The label and the binary checkbox are linked to both idle presenters, so whichever one
        // is connected drives their state.
        m_idleCodeHex.LinkStateDependantViewItem(m_view.LblIdleViewItem);
        m_idleCodeHex.LinkStateDependantViewItem(m_view.BinaryViewItem);
        m_idleCodeBinary.LinkStateDependantViewItem(m_view.LblIdleViewItem);
        m_idleCodeBinary.LinkStateDependantViewItem(m_view.BinaryViewItem);

        // A toggle writes Ds0IdleBinaryFormat to the fractional settings; the new flag only
        // reaches the idle field when the settings model comes back through
        // OnFractionalT1E1SettingsReceivedHandler.
        this.m_idleBinaryFormat = this.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.BinaryViewItem,
          OnDs0IdleBinaryFormatValueChanged);
        // Excludes this checkbox from the framework's state management.
        m_idleBinaryFormat.IgnoreStateManagement = true;

        // The two idle presenters are deliberately not registered; UpdateIdleCode connects and
        // disconnects them itself, and OnApplicationDisconnectView releases them explicitly.
        RegisterViewItemPresenter(m_syncRxTxe0Timeslot);
        RegisterViewItemPresenter(m_e0ZeroSuppressionMethod);
        RegisterViewItemPresenter(m_e0ToneFrequency);
        RegisterViewItemPresenter(m_idleBinaryFormat);
        // Registers all 32 Tx channel presenters; this runs only inside the Tx branch, where every
        // entry was just assigned.
        for (int i = 0; i < 32; i++)
        {
          RegisterViewItemPresenter(m_contentTx[i]);
        }
      }

      // Rx channel callbacks mirror the Tx ones but write through m_e1InjectionRxOperation; for
      // example, m_contentRx[31] writes Channel32.
      m_contentRx[0] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[0], content.ReferenceList,
        args =>
        {
          m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel1, args);
        });

      m_contentRx[1] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[1], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel2, args);
          });
      m_contentRx[2] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[2], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel3, args);
          });
      m_contentRx[3] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[3], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel4, args);
          });
      m_contentRx[4] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[4], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel5, args);
          });
      m_contentRx[5] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[5], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel6, args);
          });
      m_contentRx[6] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[6], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel7, args);
          });
      m_contentRx[7] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[7], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel8, args);
          });
      m_contentRx[8] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[8], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel9, args);
          });
      m_contentRx[9] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[9], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel10, args);
          });
      m_contentRx[10] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[10], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel11, args);
          });
      m_contentRx[11] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[11], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel12, args);
          });
      m_contentRx[12] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[12], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel13, args);
          });
      m_contentRx[13] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[13], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel14, args);
          });
      m_contentRx[14] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[14], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel15, args);
          });
      m_contentRx[15] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[15], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel16, args);
          });
      m_contentRx[16] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[16], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel17, args);
          });
      m_contentRx[17] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[17], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel18, args);
          });
      m_contentRx[18] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[18], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel19, args);
          });
      m_contentRx[19] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[19], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel20, args);
          });
      m_contentRx[20] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[20], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel21, args);
          });
      m_contentRx[21] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[21], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel22, args);
          });
      m_contentRx[22] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[22], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel23, args);
          });
      m_contentRx[23] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[23], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel24, args);
          });
      m_contentRx[24] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[24], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel25, args);
          });
      m_contentRx[25] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[25], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel26, args);
          });
      m_contentRx[26] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[26], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel27, args);
          });
      m_contentRx[27] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[27], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel28, args);
          });
      m_contentRx[28] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[28], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel29, args);
          });
      m_contentRx[29] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[29], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel30, args);
          });
      m_contentRx[30] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[30], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel31, args);
          });
      m_contentRx[31] = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E0Content>(
        m_view.ContentButtonsRx[31], content.ReferenceList,
          args =>
          {
            m_e1InjectionRxOperation.SetChannelPayloadContent(E0Channel.Channel32, args);
          });

      // These and the 32 Rx channel presenters are registered for every mapping.
      RegisterViewItemPresenter(m_e0Mode);
      RegisterViewItemPresenter(m_e0PayloadContent);
      RegisterViewItemPresenter(m_setAllButton);
      for (int i = 0; i < 32; i++)
      {
        RegisterViewItemPresenter(m_contentRx[i]);
      }
    }

    /// <summary>
    /// Called when when applications connect to the models.
    /// </summary>
    protected override void OnApplicationConnectModels()
    {
      // Same five Tx mappings as in the constructor, so the Tx subscriptions exist exactly when
      // the Tx presenters do and their handlers find non-null presenters.
      if ((m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E1)
        || (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E2E1)
        || (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E3E2E1)
        || (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E4E3E2E1)
        || (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1))
      {
        // The Tx operation is stored for the Tx channel callbacks; the other Tx writes fetch their
        // operation from the model provider each time.
        m_e1InjectionOperation = m_modelProvider.E1InjectionTxOperation;
        // Tx configuration and the fractional statistic are delivered immediately. The other
        // subscriptions use DeliveryRate.Instant, so they are delivered only as the distribution
        // manager pushes them.
        this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationTxID).At(DeliveryRate.Instant).To(this.OnE1ConfigurationTxReceivedHandler));
        this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1InjectionTxID).At(DeliveryRate.Instant).To(this.OnE1InjectionReceivedHandler));

        // The statistic supplies the timeslot-equality flag, and the settings supply the idle
        // binary format; both are needed only when Tx controls exist.
        this.ModelDistributionOrder.Add(
          Distribution.Of(m_modelProvider.FractionalE1StatisticID).At(DeliveryRate.Instant).To(this.OnE1IFractionalT1StatisticReceivedHandler));
        this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FractionalT1E1SettingsID).At(DeliveryRate.Instant).To(this.OnFractionalT1E1SettingsReceivedHandler));
      }

      // Rx operation and Rx subscriptions are set up for every mapping, matching the
      // always-created Rx presenters.
      m_e1InjectionRxOperation = m_modelProvider.E1InjectionRxOperation;
      this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).At(DeliveryRate.Instant).To(this.OnE1ConfigurationRxReceivedHandler));
      this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1InjectionRxID).At(DeliveryRate.Instant).To(this.OnE1InjectionRxReceivedHandler));
    }

    /// <summary>
    /// Called when when applications disconnect from the models.
    /// </summary>
    protected override void OnApplicationDisconnectModels()
    {
      // Clearing these makes the channel callbacks unusable until the models are connected again.
      m_e1InjectionRxOperation = null;
      m_e1InjectionOperation = null;
    }

    /// <summary>
    /// Connects the view to the presenter.
    /// </summary>
    protected override void OnApplicationConnectView()
    {
      // Hooks closing for the mismatch confirmation and the help button;
      // OnApplicationDisconnectView removes the same two handlers.
      m_view.FormClosing += View_FormClosing;
      m_view.HelpClicked += OnHelpButtonClicked;

      // Each view session starts with no mismatch reported until a fresh statistic arrives.
      m_numberOfTimeslotsAreEqual = true;
    }

    /// <summary>
    /// Disconnect the view from the presenter.
    /// </summary>
    protected override void OnApplicationDisconnectView()
    {
      m_view.FormClosing -= View_FormClosing;
      m_view.HelpClicked -= OnHelpButtonClicked;

      // Presenter fields are dropped here, but the readonly channel arrays keep their entries.
      m_syncRxTxe0Timeslot = null;
      m_e0Mode = null;
      m_e0PayloadContent = null;
      m_setAllButton = null;
      m_e0ZeroSuppressionMethod = null;
      m_e0ToneFrequency = null;

      // The idle presenters are not registered, so they are disconnected here by hand before the
      // references are dropped.
      if (m_idleCodeHex != null && m_idleCodeHex.IsViewConnected)
        m_idleCodeHex.DisconnectView();
      if (m_idleCodeBinary != null && m_idleCodeBinary.IsViewConnected)
        m_idleCodeBinary.DisconnectView();
      m_idleCodeHex = null;
      m_idleCodeBinary = null;
      m_idleBinaryFormat = null;
    }
    #endregion

    #region event handler
    private void OnHelpButtonClicked(object sender, EventArgs e)
    {
      // Shows the help topic for this page, parented to the main form.
      m_helpResolver.HelpResolver.ShowHelp(this.m_mainFormService.GetMainForm(), Ds0E0PopupHelpID);
    }

    /// <summary>
    /// Shows the mismatch banner exactly when the latest statistic reported unequal timeslot
    /// counts.
    /// </summary>
    private void UpdateChannelMismatchWarning()
    {
      if (!m_numberOfTimeslotsAreEqual)
      {
        m_view.ShowChannelMismatchWarning = true;
      }
      else
      {
        m_view.ShowChannelMismatchWarning = false;
      }
    }

    /// <summary>
    /// Binds the shared idle view item to the presenter for the current format and loads it with
    /// the cached idle code. Disconnecting the other presenter first keeps only one of them
    /// attached to the view item. For example, with the binary flag set while the hex one is
    /// connected, hex is disconnected, binary is connected, and then the cached value is set.
    /// </summary>
    private void UpdateIdleCode()
    {
      if (m_lastReceivedIdleCode != null)
      {
        if (m_showIdleInBinaryFormat)
        {
          if (m_idleCodeHex.IsViewConnected)
          {
            m_idleCodeHex.DisconnectView();
          }
          if (!m_idleCodeBinary.IsViewConnected)
          {
            m_idleCodeBinary.ConnectView();
          }
          m_idleCodeBinary.SetDbData(m_lastReceivedIdleCode);
        }
        else
        {
          if (m_idleCodeBinary.IsViewConnected)
          {
            m_idleCodeBinary.DisconnectView();
          }
          if (!m_idleCodeHex.IsViewConnected)
          {
            m_idleCodeHex.ConnectView();
          }
          m_idleCodeHex.SetDbData(m_lastReceivedIdleCode);
        }
      }
    }

    private void OnIdleCodeValueChanged(byte value)
    {
      // The edited byte, from either representation, is written to the Tx injection's idle code.
      m_modelProvider.E1InjectionTxOperation.IdleCode = value;
    }

    private void OnDs0IdleBinaryFormatValueChanged(bool value)
    {
      // Stores the format choice in the settings model; the display switches when that model is
      // redelivered.
      m_modelProvider.FractionalT1E1SettingsOperation.Ds0IdleBinaryFormat = value;
    }

    /// <summary>
    /// Writes the checkbox state to the Tx injection operation obtained from the provider at call
    /// time.
    /// </summary>
    private void OnTimeslotRxTxCheckedChanged(bool args)
    {
      IDbE1InjectionCtrl e1InjectionOperation = m_modelProvider.E1InjectionTxOperation;
      e1InjectionOperation.SyncRxTxE0Timeslot = args;
    }

    /// <summary>
    /// Writes the mode to the Rx configuration; E0 mode is held on the Rx side for every mapping.
    /// </summary>
    private void OnE0SizeSelectionChanged(E0Mode args)
    {
      IDbE1ConfigurationRxCtrl operation = m_modelProvider.E1ConfigurationRxOperation;
      operation.Mode = args;
    }

    /// <summary>
    /// Routes the global payload content to the side that feeds m_e0PayloadContent, which is Tx
    /// injection when Tx is present, otherwise Rx.
    /// </summary>
    private void OnPayloadContentSelectionChanged(E0Content args)
    {
      if (m_isTxPresent)
      {
        m_modelProvider.E1InjectionTxOperation.PayloadContent = args;
      }
      else
      {
        m_modelProvider.E1InjectionRxOperation.PayloadContent = args;
      }
    }

    /// <summary>
    /// Applies the set-all request on the same side that holds the global payload content.
    /// </summary>
    private void OnSetAllClicked()
    {
      if (m_isTxPresent)
      {
        m_modelProvider.E1InjectionTxOperation.SetAllE0ChannelPayloadContent();
      }
      else
      {
        m_modelProvider.E1InjectionRxOperation.SetAllE0ChannelPayloadContent();
      }
    }

    /// <summary>
    /// Writes to the Tx configuration; this presenter exists only when Tx is present.
    /// </summary>
    private void OnZeroSuppressionCodeSelectionChanged(E0ZeroSuppressionMethod args)
    {
      IDbE1ConfigurationTxCtrl operation = m_modelProvider.E1ConfigurationTxOperation;
      operation.ZeroCodeSuppressionMethod = args;
    }

    /// <summary>
    /// Writes the tone to the Tx injection operation.
    /// </summary>
    private void OnToneSelectionChanged(E0ToneFrequency args)
    {
      IDbE1InjectionCtrl operation = m_modelProvider.E1InjectionTxOperation;
      operation.ToneFrequency = args;
    }

    /// <summary>
    /// Only when the timeslot counts are unequal does closing ask for confirmation; Yes lets the
    /// form close, and any other answer cancels the close and refreshes the banner.
    /// </summary>
    private void View_FormClosing(
        object sender,
        FormClosingEventArgs e)
    {
      if (!m_numberOfTimeslotsAreEqual)
      {
        // show warning
        DialogResult dr = Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(
          LanguageResources.ChannelMismatchWarningMessage,
          LanguageResources.E0FractionalConfigCaption,
          LanguageResources.ChannelMismatch,
          Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo,
          Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Question);
        if (dr != DialogResult.Yes)
        {
          e.Cancel = true;
          UpdateChannelMismatchWarning();
        }
      }
    }

    /// <summary>
    /// Data of another type fails the as-cast and is ignored.
    /// </summary>
    private void OnE1ConfigurationRxReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbE1ConfigurationRx E1Configuration = data as IDbE1ConfigurationRx;
      if (E1Configuration != null)
      {
        m_e0Mode.SetDbData(E1Configuration.Mode);
      }
    }

    /// <summary>
    /// Refreshes the zero suppression list from the Tx configuration; it is subscribed only when Tx
    /// is present.
    /// </summary>
    private void OnE1ConfigurationTxReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbE1ConfigurationTx E1Configuration = data as IDbE1ConfigurationTx;
      if (E1Configuration != null)
      {
        m_e0ZeroSuppressionMethod.SetDbData(E1Configuration.ZeroCodeSuppressionMethod);
      }
    }

    /// <summary>
    /// Without Tx, Rx injection also drives the global payload content and the set-all button; with
    /// Tx, Tx injection drives them, so they are left alone here.
    /// </summary>
    private void OnE1InjectionRxReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbE1InjectionRx E1InjectionRx = data as IDbE1InjectionRx;
      if (E1InjectionRx != null)
      {
        if (!m_isTxPresent)
        {
          m_e0PayloadContent.SetDbData(E1InjectionRx.PayloadContent);
          m_setAllButton.SetDbData(E1InjectionRx.PayloadContent);
        }

        // Each Rx channel presenter is loaded from its channel's entry, with index i taking
        // Channel(i+1).
        m_contentRx[0].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel1]);
        m_contentRx[1].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel2]);
        m_contentRx[2].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel3]);
        m_contentRx[3].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel4]);
        m_contentRx[4].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel5]);
        m_contentRx[5].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel6]);
        m_contentRx[6].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel7]);
        m_contentRx[7].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel8]);
        m_contentRx[8].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel9]);
        m_contentRx[9].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel10]);
        m_contentRx[10].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel11]);
        m_contentRx[11].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel12]);
        m_contentRx[12].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel13]);
        m_contentRx[13].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel14]);
        m_contentRx[14].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel15]);
        m_contentRx[15].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel16]);
        m_contentRx[16].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel17]);
        m_contentRx[17].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel18]);
        m_contentRx[18].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel19]);
        m_contentRx[19].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel20]);
        m_contentRx[20].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel21]);
        m_contentRx[21].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel22]);
        m_contentRx[22].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel23]);
        m_contentRx[23].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel24]);
        m_contentRx[24].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel25]);
        m_contentRx[25].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel26]);
        m_contentRx[26].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel27]);
        m_contentRx[27].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel28]);
        m_contentRx[28].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel29]);
        m_contentRx[29].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel30]);
        m_contentRx[30].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel31]);
        m_contentRx[31].SetDbData(E1InjectionRx.ChannelPayloadContent[E0Channel.Channel32]);
      }
    }

    /// <summary>
    /// Tx injection refreshes the global content, set-all, tone, sync, idle code and all 32 Tx
    /// channels.
    /// </summary>
    private void OnE1InjectionReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbE1Injection E1Injection = data as IDbE1Injection;
      if (E1Injection != null)
      {
        m_e0PayloadContent.SetDbData(E1Injection.PayloadContent);
        m_setAllButton.SetDbData(E1Injection.PayloadContent);
        m_e0ToneFrequency.SetDbData(E1Injection.ToneFrequency);

        // The sync value is shown only for BothCoupled; otherwise a new state marked Unavailable
        // is pushed to the checkbox instead of the model value.
        if (m_layoutParam.DirectionConfiguration == DirectionConfiguration.BothCoupled)
        {
          m_syncRxTxe0Timeslot.SetDbData(E1Injection.SyncRxTxE0Timeslot);
        }
        else
        {
          DbDataState unavailableState = new DbDataState();
          unavailableState.State = DataState.Unavailable;
          m_syncRxTxe0Timeslot.SetDbData(unavailableState);
        }

        // Caches the idle code before rendering so a later format change can redisplay it without
        // waiting for new injection data.
        m_lastReceivedIdleCode = E1Injection.IdleCode;
        UpdateIdleCode();

        // Each Tx channel presenter is loaded from its channel's entry, with index i taking
        // Channel(i+1).
        m_contentTx[0].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel1]);
        m_contentTx[1].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel2]);
        m_contentTx[2].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel3]);
        m_contentTx[3].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel4]);
        m_contentTx[4].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel5]);
        m_contentTx[5].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel6]);
        m_contentTx[6].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel7]);
        m_contentTx[7].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel8]);
        m_contentTx[8].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel9]);
        m_contentTx[9].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel10]);
        m_contentTx[10].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel11]);
        m_contentTx[11].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel12]);
        m_contentTx[12].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel13]);
        m_contentTx[13].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel14]);
        m_contentTx[14].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel15]);
        m_contentTx[15].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel16]);
        m_contentTx[16].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel17]);
        m_contentTx[17].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel18]);
        m_contentTx[18].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel19]);
        m_contentTx[19].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel20]);
        m_contentTx[20].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel21]);
        m_contentTx[21].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel22]);
        m_contentTx[22].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel23]);
        m_contentTx[23].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel24]);
        m_contentTx[24].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel25]);
        m_contentTx[25].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel26]);
        m_contentTx[26].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel27]);
        m_contentTx[27].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel28]);
        m_contentTx[28].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel29]);
        m_contentTx[29].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel30]);
        m_contentTx[30].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel31]);
        m_contentTx[31].SetDbData(E1Injection.ChannelPayloadContent[E0Channel.Channel32]);
      }
    }

    /// <summary>
    /// Reads the equality flag's Value and updates the banner; the same flag gates the confirmation
    /// in View_FormClosing.
    /// </summary>
    private void OnE1IFractionalT1StatisticReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbFractionalT1E1Statistic E1IFractionalStatistic = data as IDbFractionalT1E1Statistic;
      if (E1IFractionalStatistic != null)
      {
        m_numberOfTimeslotsAreEqual = E1IFractionalStatistic.NumberOfTimeslotsAreEqual.Value;
        UpdateChannelMismatchWarning();
      }
    }

    /// <summary>
    /// Updates the checkbox and the cached format flag, then re-renders the idle field; if no
    /// injection data has arrived yet, UpdateIdleCode does nothing.
    /// </summary>
    private void OnFractionalT1E1SettingsReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbFractionalT1E1Settings fractionalT1E1Settings = data as IDbFractionalT1E1Settings;
      if (fractionalT1E1Settings != null)
      {
        m_idleBinaryFormat.SetDbData(fractionalT1E1Settings.Ds0IdleBinaryFormat);
        m_showIdleInBinaryFormat = fractionalT1E1Settings.Ds0IdleBinaryFormat.Value;
        UpdateIdleCode();
      }
    }
    #endregion
  }
}

/*
 * Fills a read-only report view with E1/E0 fractional settings that arrive as database model
 * objects. The constructor stores the view, the model provider and the layout parameters, and sets
 * the view's direction. OnRegisterViewItemPresenter builds two presenters for the one idle-code
 * item, one hexadecimal and one binary. OnApplicationConnectModels subscribes handlers to the Tx
 * and Rx models that the layout's mappings call for. Each handler turns enum values into label
 * text through reference lists. The idle code and the binary-format flag may arrive in either
 * order; both are kept in fields, and UpdateIdleCode draws the code through whichever presenter
 * matches the flag.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Only the three view-item presenter hooks and the model handlers do work after construction;
  /// nothing here writes back to the model.
  /// </summary>
  public sealed class E0FractionalConfigurationReportPresenter : DbModelApplicationViewPresenter
  {
    private readonly IE0FractionalConfigurationReportView m_view;
    private readonly IE0FractionalConfigurationReportModelProvider m_modelProvider;
    private readonly IFractionalConfigurationLayoutParam m_layoutParam;
    /// <summary>
    /// Both idle presenters are created on the same IdleViewItem, so UpdateIdleCode keeps at most
    /// one of them connected at a time.
    /// </summary>
    private IDbDataByteTextViewItemPresenter m_idleCodeHex;
    private IDbDataByteTextViewItemPresenter m_idleCodeBinary;
    /// <summary>
    /// Starts false, so a received idle code shows in hexadecimal until a settings object sets the
    /// flag to true.
    /// </summary>
    private bool m_showIdleInBinaryFormat;
    /// <summary>
    /// Stays null until the first Tx injection object arrives; while it is null, UpdateIdleCode
    /// does nothing, so a format change alone draws nothing.
    /// </summary>
    private IDbData<byte> m_lastReceivedIdleCode;
    
    public E0FractionalConfigurationReportPresenter(IE0FractionalConfigurationReportView view,
                                      IE0FractionalConfigurationReportModelProvider modelProvider,
                                      IFractionalConfigurationLayoutParam layoutParam,
                                      IModelDistributionManagerFactory modelDistributionManager,
                                      IViewItemPresenterFactory viewItemPresenterFactory)
      : base(view, modelDistributionManager, viewItemPresenterFactory)
    {
      // Only the arguments this class uses itself are checked here; the remaining arguments go
      // straight to the base constructor.
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(layoutParam, "layoutParam");

      m_view = view;
      m_modelProvider = modelProvider;
      m_layoutParam = layoutParam;
      
      // The direction and the dual-Rx flag are applied once, from the layout parameters, before
      // any model data has arrived.
      m_view.SetDirection(m_layoutParam.DirectionConfiguration, m_layoutParam.IsDualRx);
    }

    /// <summary>
    /// Neither presenter is connected here; connecting is left to UpdateIdleCode, because only one
    /// may own IdleViewItem at a time. The two masks differ in width to match their bases: a byte
    /// of 165 fits as two hex digits (A5) or eight binary digits (10100101).
    /// </summary>
    protected sealed override void OnRegisterViewItemPresenter()
    {
      m_idleCodeHex = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(
        m_view.IdleViewItem, new ValueTranslatorHexadecimal(MaskStrings.Hexadecimal2));
      m_idleCodeBinary = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(
        m_view.IdleViewItem, new ValueTranslatorBinary(MaskStrings.Binary8));
    }

    /// <summary>
    /// Whichever idle presenter is connected is released before both references are cleared. The
    /// stored idle code and format flag are kept. UpdateIdleCode dereferences both presenters, so
    /// it must not run again until OnRegisterViewItemPresenter has built new ones.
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
    
    /// <summary>
    /// The same five mappings are tested in both directions, so a new E1-carrying mapping must be
    /// added to both conditions. If neither direction matches, no handler is registered and the
    /// view keeps its initial contents.
    /// </summary>
    protected override void OnApplicationConnectModels()
    {
      if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E1  ||
          m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E2E1 ||
          m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E3E2E1 ||
          m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E4E3E2E1 ||
          m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1)
      {
        // The settings model, which carries the binary-format flag, is subscribed only on the Tx
        // side, together with the Tx injection that supplies the idle code; with an E1 Rx mapping
        // alone, no idle code is ever shown.
        ModelDistributionOrder.Add(
          Distribution.Of(m_modelProvider.FractionalT1E1SettingsID).
          At(DeliveryRate.Instant).To(OnFractionalT1E1SettingsReceivedHandler));
        ModelDistributionOrder.Add(
          Distribution.Of(m_modelProvider.E1ConfigurationTxID).
          At(DeliveryRate.Instant).To(OnE1ConfigurationTxReceivedHandler));
        ModelDistributionOrder.Add(
          Distribution.Of(m_modelProvider.E1InjectionTxID).
          At(DeliveryRate.Instant).To(OnE1InjectionReceivedHandler));
      }  
      if (m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E1 ||
          m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E2E1 ||
          m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E3E2E1 ||
          m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E4E3E2E1 ||
          m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3E1)
      {
        // The Rx side fills only the E0 size label and the Rx content buttons; the idle code and
        // tone frequency come from Tx data.
        ModelDistributionOrder.Add(
          Distribution.Of(m_modelProvider.E1ConfigurationRxID).
          At(DeliveryRate.Instant).To(OnE1ConfigurationRxReceivedHandler));
        ModelDistributionOrder.Add(
          Distribution.Of(m_modelProvider.E1InjectionRxID).
          At(DeliveryRate.Instant).To(OnE1InjectionRxReceivedHandler));
      }
    }
    
    /// <summary>
    /// The received Mode is looked up by a linear search of a new reference list, and the matching
    /// entry's text goes to the E0 size label. If no entry matches, the label keeps its previous
    /// text.
    /// </summary>
    private void OnE1ConfigurationRxReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbE1ConfigurationRx dbE1ConfigurationRx = data as IDbE1ConfigurationRx;
      if (dbE1ConfigurationRx != null)
      {
        var referenceList = new ValidListReferenceE0Mode();
        var referenceEntries = referenceList.ReferenceList;
        foreach(var entry in referenceEntries)
        {
          if(dbE1ConfigurationRx.Mode.Value == entry.Key)
          {
            m_view.E0SizeViewItem.Text = entry.Value;
            break;
          }
        }
      }
    }

    
    /// <summary>
    /// The same lookup pattern maps the Tx zero-code suppression method to its display text. An
    /// unmatched value leaves the label unchanged.
    /// </summary>
    private void OnE1ConfigurationTxReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbE1ConfigurationTx dbE1ConfigurationTx = data as IDbE1ConfigurationTx;
      if (dbE1ConfigurationTx != null)
      {
        var referenceList = new ValidListReferenceE0ZeroSuppressionMethod();
        var referenceEntries = referenceList.ReferenceList;
        foreach (var entry in referenceEntries)
        {
          if (dbE1ConfigurationTx.ZeroCodeSuppressionMethod.Value == entry.Key)
          {
            m_view.ZeroSuppressionCodeViewItem.Text = entry.Value;
            break;
          }
        }
      }
    }

    /// <summary>
    /// The reference list is copied into a dictionary, so each channel's content can be found by
    /// key. Add throws if the list holds a key twice, and each indexer throws KeyNotFoundException
    /// if a channel's content has no entry. ContentButtonsRx must hold at least 32 buttons.
    /// </summary>
    private void OnE1InjectionRxReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbE1InjectionRx dbE1InjectionTx = data as IDbE1InjectionRx;
      if (dbE1InjectionTx != null)
      {
        Dictionary<E0Content, String> contentTypes = new Dictionary<E0Content, String>();
        var referenceList = new ValidListReferenceE0Content();
        var referenceEntries = referenceList.ReferenceList;
        foreach (var entry in referenceEntries)
        {
          contentTypes.Add(entry.Key, entry.Value);
        }
            
        // Button n gets the one-based channel number, a line break and the content name; for
        // example, channel (E0Channel)4 goes to button 4, labelled "5" above its content text.
        m_view.ContentButtonsRx[0].Text = "1\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)0].Value];
        m_view.ContentButtonsRx[1].Text = "2\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)1].Value];
        m_view.ContentButtonsRx[2].Text = "3\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)2].Value];
        m_view.ContentButtonsRx[3].Text = "4\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)3].Value];
        m_view.ContentButtonsRx[4].Text = "5\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)4].Value];
        m_view.ContentButtonsRx[5].Text = "6\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)5].Value];
        m_view.ContentButtonsRx[6].Text = "7\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)6].Value];
        m_view.ContentButtonsRx[7].Text = "8\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)7].Value];
        m_view.ContentButtonsRx[8].Text = "9\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)8].Value];
        m_view.ContentButtonsRx[9].Text = "10\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)9].Value];
        m_view.ContentButtonsRx[10].Text = "11\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)10].Value];
        m_view.ContentButtonsRx[11].Text = "12\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)11].Value];
        m_view.ContentButtonsRx[12].Text = "13\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)12].Value];
        m_view.ContentButtonsRx[13].Text = "14\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)13].Value];
        m_view.ContentButtonsRx[14].Text = "15\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)14].Value];
        m_view.ContentButtonsRx[15].Text = "16\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)15].Value];
        m_view.ContentButtonsRx[16].Text = "17\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)16].Value];
        m_view.ContentButtonsRx[17].Text = "18\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)17].Value];
        m_view.ContentButtonsRx[18].Text = "19\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)18].Value];
        m_view.ContentButtonsRx[19].Text = "20\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)19].Value];
        m_view.ContentButtonsRx[20].Text = "21\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)20].Value];
        m_view.ContentButtonsRx[21].Text = "22\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)21].Value];
        m_view.ContentButtonsRx[22].Text = "23\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)22].Value];
        m_view.ContentButtonsRx[23].Text = "24\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)23].Value];
        m_view.ContentButtonsRx[24].Text = "25\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)24].Value];
        m_view.ContentButtonsRx[25].Text = "26\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)25].Value];
        m_view.ContentButtonsRx[26].Text = "27\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)26].Value];
        m_view.ContentButtonsRx[27].Text = "28\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)27].Value];
        m_view.ContentButtonsRx[28].Text = "29\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)28].Value];
        m_view.ContentButtonsRx[29].Text = "30\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)29].Value];
        m_view.ContentButtonsRx[30].Text = "31\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)30].Value];
        m_view.ContentButtonsRx[31].Text = "32\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)31].Value];
      }
    }

    /// <summary>
    /// The idle code is stored before UpdateIdleCode runs, so a binary flag that arrived earlier is
    /// honoured at once. After that, the tone frequency label and the 32 Tx content buttons are
    /// filled.
    /// </summary>
    private void OnE1InjectionReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbE1Injection dbE1InjectionTx = data as IDbE1Injection;
      if (dbE1InjectionTx != null)
      {
        m_lastReceivedIdleCode = dbE1InjectionTx.IdleCode;
        UpdateIdleCode();

        // An unmatched tone frequency leaves the label's previous text in place, as in the
        // configuration handlers.
        var referenceList = new ValidListReferenceE0ToneFrequency();
        var referenceEntries = referenceList.ReferenceList;
        foreach (var entry in referenceEntries)
        {
          if (dbE1InjectionTx.ToneFrequency.Value == entry.Key)
          {
            m_view.ToneFrequencyViewItem.Text = entry.Value;
            break;
          }
        }

        {
            
          // The inner block scopes the content dictionary and lists, so their names cannot clash
          // with the tone-frequency locals above. The same duplicate-key and missing-key
          // exceptions apply as in the Rx handler, and ContentButtonsTx needs at least 32 buttons.
          Dictionary<E0Content, String> contentTypes = new Dictionary<E0Content, String>();
          var contentReferenceList = new ValidListReferenceE0Content();
          var contentReferenceEntries = contentReferenceList.ReferenceList;
          foreach (var entry in contentReferenceEntries)
          {
            contentTypes.Add(entry.Key, entry.Value);
          }
            
          // The Tx buttons use the same numbering as the Rx ones: channel index plus one, a line
          // break, then the content name.
          m_view.ContentButtonsTx[0].Text = "1\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)0].Value];
          m_view.ContentButtonsTx[1].Text = "2\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)1].Value];
          m_view.ContentButtonsTx[2].Text = "3\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)2].Value];
          m_view.ContentButtonsTx[3].Text = "4\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)3].Value];
          m_view.ContentButtonsTx[4].Text = "5\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)4].Value];
          m_view.ContentButtonsTx[5].Text = "6\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)5].Value];
          m_view.ContentButtonsTx[6].Text = "7\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)6].Value];
          m_view.ContentButtonsTx[7].Text = "8\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)7].Value];
          m_view.ContentButtonsTx[8].Text = "9\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)8].Value];
          m_view.ContentButtonsTx[9].Text = "10\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)9].Value];
          m_view.ContentButtonsTx[10].Text = "11\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)10].Value];
          m_view.ContentButtonsTx[11].Text = "12\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)11].Value];
          m_view.ContentButtonsTx[12].Text = "13\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)12].Value];
          m_view.ContentButtonsTx[13].Text = "14\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)13].Value];
          m_view.ContentButtonsTx[14].Text = "15\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)14].Value];
          m_view.ContentButtonsTx[15].Text = "16\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)15].Value];
          m_view.ContentButtonsTx[16].Text = "17\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)16].Value];
          m_view.ContentButtonsTx[17].Text = "18\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)17].Value];
          m_view.ContentButtonsTx[18].Text = "19\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)18].Value];
          m_view.ContentButtonsTx[19].Text = "20\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)19].Value];
          m_view.ContentButtonsTx[20].Text = "21\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)20].Value];
          m_view.ContentButtonsTx[21].Text = "22\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)21].Value];
          m_view.ContentButtonsTx[22].Text = "23\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)22].Value];
          m_view.ContentButtonsTx[23].Text = "24\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)23].Value];
          m_view.ContentButtonsTx[24].Text = "25\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)24].Value];
          m_view.ContentButtonsTx[25].Text = "26\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)25].Value];
          m_view.ContentButtonsTx[26].Text = "27\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)26].Value];
          m_view.ContentButtonsTx[27].Text = "28\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)27].Value];
          m_view.ContentButtonsTx[28].Text = "29\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)28].Value];
          m_view.ContentButtonsTx[29].Text = "30\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)29].Value];
          m_view.ContentButtonsTx[30].Text = "31\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)30].Value];
          m_view.ContentButtonsTx[31].Text = "32\n" + contentTypes[dbE1InjectionTx.ChannelPayloadContent[(E0Channel)31].Value];
        }
      }
    }

    /// <summary>
    /// Settings can arrive before or after the first Tx injection; when they come first,
    /// UpdateIdleCode only records nothing new, and the flag takes effect when the idle code
    /// arrives.
    /// </summary>
    private void OnFractionalT1E1SettingsReceivedHandler(IModelID senderID, IDbObject data)
    {
      IDbFractionalT1E1Settings dbFractionalT1E1Settings = data as IDbFractionalT1E1Settings;
      if (dbFractionalT1E1Settings != null)
      {
        // The flag is stored and the last idle code, if any, is redrawn in the new format at once.
        m_showIdleInBinaryFormat = dbFractionalT1E1Settings.Ds0IdleBinaryFormat.Value;
        UpdateIdleCode();
      }
    }

    /// <summary>
    /// Does nothing until an idle code has been stored. Otherwise the presenter for the unwanted
    /// format is disconnected before the wanted one is connected, so the shared IdleViewItem is
    /// never driven by both. For example, with the flag true and hex connected, hex is
    /// disconnected, binary is connected, and then it is bound to the stored code. Both presenters
    /// must be non-null here.
    /// </summary>
    private void UpdateIdleCode()
    {
      if (m_lastReceivedIdleCode != null)
      {
        if (m_showIdleInBinaryFormat)
        {
          if (m_idleCodeHex.IsViewConnected)
            m_idleCodeHex.DisconnectView();
          if (!m_idleCodeBinary.IsViewConnected)
            m_idleCodeBinary.ConnectView();
          // Binding happens on every call, even when the presenter was already connected, so a new
          // idle code under an unchanged format still refreshes the display.
          m_idleCodeBinary.SetDbData(m_lastReceivedIdleCode);
        }
        else
        {
          if (m_idleCodeBinary.IsViewConnected)
            m_idleCodeBinary.DisconnectView();
          if (!m_idleCodeHex.IsViewConnected)
            m_idleCodeHex.ConnectView();
          // The hexadecimal branch mirrors the binary one; it is also the path taken while no
          // settings have been received.
          m_idleCodeHex.SetDbData(m_lastReceivedIdleCode);
        }
      }
    }
  }
}

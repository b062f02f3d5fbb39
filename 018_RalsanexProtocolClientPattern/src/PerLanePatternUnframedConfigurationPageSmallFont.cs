/*
 * Connects the controls of a per-lane test-pattern page to framework view items and fills those
 * controls with localized text. OnWrapControlsInViewItems asks the application UI factory to wrap
 * each control in a typed view item. Page-wide controls go into single properties. The twenty
 * per-lane Tx and Rx pattern combo boxes, invert checkboxes and sync labels go into lists whose
 * index is the lane number. OnUnwrapControlsFromViewItems sets those properties and list slots
 * back to null. LoadStrings writes captions straight onto the controls from LanguageResources, so
 * it does not need the view items to exist.
 */
namespace Ralsanex.Protocol.Client.Pattern
{
    using System.Collections.Generic;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Properties;

    public partial class PerLanePatternUnframedConfigurationPageSmallFont : ApplicationPage, IPerLanePatternUnframedConfigurationPageView, IApplicationViewContent
    {
        /// <summary>
        /// Builds every view item the page exposes by passing each designer control to a factory
        /// method chosen by control kind. Check boxes go through CreateXCheckBoxBooleanViewItem,
        /// combo boxes through CreateXComboBoxListViewItem, text boxes through CreateXTextViewItem,
        /// and plain labels and the group box through CreateTextViewItem. The per-lane lists are
        /// filled strictly in lane order, which is what lets callers treat a list index as a lane
        /// number.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // New, empty lists are created before any Add call. The first Add in each block
            // therefore lands at index 0, and each per-lane list ends with twenty entries, indexes
            // 0 through 19.
            TestPatternRx = new List<IListViewItem>();
            PatternInvertRx = new List<IBooleanViewItem>();
            TestPatternTx = new List<IListViewItem>();
            PatternInvertTx = new List<IBooleanViewItem>();

            PatternInvertTx = new List<IBooleanViewItem>();
            // SyncState holds boolean items and is filled last, after the pattern and invert
            // lists, with one image-label item per lane.
            SyncState = new List<IBooleanViewItem>();
            // The all-lanes and coupled Rx-to-Tx check boxes become boolean view items. Their
            // state is read and written through these items rather than through the check boxes
            // themselves.
            AllLanes = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkPatternAllLanes);
            CoupledRxToTx = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkPatternCoupledRxToTx);
            // The Tx and Rx pattern value text boxes are wrapped as text view items. The page-wide
            // invert check boxes and the Tx and Rx pattern combo boxes are wrapped the same way as
            // their per-lane counterparts below.
            TxPatternValue = applicationUIFactory.CreateXTextViewItem(m_tbPatternTxPatternValue);
            RxPatternValue = applicationUIFactory.CreateXTextViewItem(m_tbPatternRxPatternValue);
            TxPatternInvert = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkPatternTxInvert);
            RxPatternInvert = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkPatternRxInvert);
            TxPattern = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPattern);
            RxPattern = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPattern);
            // The group box and the caption labels are wrapped with CreateTextViewItem, so their
            // text can be changed through the view item as well as through LoadStrings.
            PatternGB = applicationUIFactory.CreateTextViewItem(m_gbPattern);
            TxPatternLabel1 = applicationUIFactory.CreateTextViewItem(m_lblTxPattern1);
            TxPatternLabel3 = applicationUIFactory.CreateTextViewItem(m_lblPatternTxPattern);
            RxPatternLabel1 = applicationUIFactory.CreateTextViewItem(m_lblRxPattern1);
            RxPatternLabel3 = applicationUIFactory.CreateTextViewItem(m_lblPatternRxPattern);
            InvertAbbreviationLabel1 = applicationUIFactory.CreateTextViewItem(m_lblInvert1);
            InvertAbbreviationLabel2 = applicationUIFactory.CreateTextViewItem(m_lblInvert2);
            // LanesLabel1 wraps the header label above the lane rows, which LoadStrings captions
            // with the Lane string.
            LanesLabel1 = applicationUIFactory.CreateTextViewItem(m_lblLanesLabel1);
            // Lane0 through Lane19 wrap the twenty lane-name labels. Each property matches the
            // label with the same number, and LoadStrings fills those labels from the Lane0 to
            // Lane19 resources.
            Lane0 = applicationUIFactory.CreateTextViewItem(m_lblLane0);
            Lane1 = applicationUIFactory.CreateTextViewItem(m_lblLane1);
            Lane2 = applicationUIFactory.CreateTextViewItem(m_lblLane2);
            Lane3 = applicationUIFactory.CreateTextViewItem(m_lblLane3);
            Lane4 = applicationUIFactory.CreateTextViewItem(m_lblLane4);
            Lane5 = applicationUIFactory.CreateTextViewItem(m_lblLane5);
            Lane6 = applicationUIFactory.CreateTextViewItem(m_lblLane6);
            Lane7 = applicationUIFactory.CreateTextViewItem(m_lblLane7);
            Lane8 = applicationUIFactory.CreateTextViewItem(m_lblLane8);
            Lane9 = applicationUIFactory.CreateTextViewItem(m_lblLane9);
            Lane10 = applicationUIFactory.CreateTextViewItem(m_lblLane10);
            Lane11 = applicationUIFactory.CreateTextViewItem(m_lblLane11);
            Lane12 = applicationUIFactory.CreateTextViewItem(m_lblLane12);
            Lane13 = applicationUIFactory.CreateTextViewItem(m_lblLane13);
            Lane14 = applicationUIFactory.CreateTextViewItem(m_lblLane14);
            Lane15 = applicationUIFactory.CreateTextViewItem(m_lblLane15);
            Lane16 = applicationUIFactory.CreateTextViewItem(m_lblLane16);
            Lane17 = applicationUIFactory.CreateTextViewItem(m_lblLane17);
            Lane18 = applicationUIFactory.CreateTextViewItem(m_lblLane18);
            Lane19 = applicationUIFactory.CreateTextViewItem(m_lblLane19);

            // Tx pattern combo boxes are added for lanes 0 to 19 in order. TestPatternTx[5], for
            // example, wraps m_cbTxPatternLane5. Reordering these lines would silently map a
            // lane's combo box to another lane's index.
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane0));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane1));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane2));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane3));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane4));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane5));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane6));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane7));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane8));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane9));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane10));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane11));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane12));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane13));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane14));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane15));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane16));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane17));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane18));
            TestPatternTx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxPatternLane19));           

            // The Rx pattern combo boxes follow the same lane order. Thus TestPatternRx[i] and
            // TestPatternTx[i] always refer to the same lane i; for instance, index 12 pairs
            // m_cbRxPatternLane12 with m_cbTxPatternLane12.
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane0));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane1));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane2));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane3));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane4));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane5));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane6));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane7));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane8));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane9));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane10));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane11));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane12));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane13));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane14));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane15));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane16));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane17));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane18));
            TestPatternRx.Add(applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxPatternLane19));              

            // The per-lane Tx invert check boxes are wrapped as boolean items in lane order, so
            // PatternInvertTx[i] lines up with TestPatternTx[i].
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane0));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane1));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane2));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane3));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane4));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane5));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane6));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane7));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane8));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane9));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane10));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane11));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane12));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane13));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane14));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane15));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane16));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane17));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane18));
            PatternInvertTx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbTxInvertLane19));

            // The per-lane Rx invert check boxes follow the same order, so PatternInvertRx[i]
            // lines up with TestPatternRx[i]. For example, index 19 is m_ckbRxInvertLane19.
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane0));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane1));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane2));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane3));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane4));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane5));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane6));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane7));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane8));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane9));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane10));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane11));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane12));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane13));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane14));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane15));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane16));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane17));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane18));
            PatternInvertRx.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbRxInvertLane19));

            // Each lane's sync label becomes a boolean view item built from the label plus two
            // images from Resources, PatternSyncPass16x16 and PatternSyncFail16x16. All twenty
            // lanes share the same image pair, and SyncState[i] is the item for lane i.
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane0, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane1, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane2, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane3, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane4, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane5, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane6, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane7, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane8, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane9, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane10, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane11, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane12, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane13, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane14, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane15, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane16, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane17, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane18, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
            SyncState.Add(applicationUIFactory.CreateXLabelImageBooleanViewItem(m_lblSyncPassLane19, Resources.PatternSyncPass16x16, Resources.PatternSyncFail16x16));
        }

        /// <summary>
        /// Clears the page's references to the view items created in OnWrapControlsInViewItems.
        /// Scalar items are set to null directly. The per-lane lists are not replaced; each of
        /// their slots is set to null, so the lists keep their count of twenty, with null entries.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Only these properties are nulled here. Whatever the view items themselves hold or
            // release is decided by their own types, not by this method.
            AllLanes = null;
            CoupledRxToTx = null;
            TxPatternValue = null;
            RxPatternValue = null;
            TxPatternInvert = null;
            RxPatternInvert = null;
            TxPattern = null;
            RxPattern = null;
            // The twenty lane-label text items are cleared one by one to match the twenty separate
            // properties assigned during wrapping.
            Lane0 = null;
            Lane1 = null;
            Lane2 = null;
            Lane3 = null;
            Lane4 = null;
            Lane5 = null;
            Lane6 = null;
            Lane7 = null;
            Lane8 = null;
            Lane9 = null;
            Lane10 = null;
            Lane11 = null;
            Lane12 = null;
            Lane13 = null;
            Lane14 = null;
            Lane15 = null;
            Lane16 = null;
            Lane17 = null;
            Lane18 = null;
            Lane19 = null;
            // The bound of 20 matches the twenty entries that each per-lane list receives during
            // wrapping. The loop indexes the lists rather than clearing them, so they must already
            // hold at least twenty entries, because indexing past the end of a List throws
            // ArgumentOutOfRangeException.
            for (int PatternLaneIndex = 0; PatternLaneIndex < 20; PatternLaneIndex++)
            {
                // The Tx and Rx pattern slots and both invert slots for the same lane are cleared
                // in one pass. After the loop, index i in each of these four lists is null for
                // every lane from 0 to 19.
                TestPatternTx[PatternLaneIndex] = null;
                TestPatternRx[PatternLaneIndex] = null;
                PatternInvertRx[PatternLaneIndex] = null;
                PatternInvertTx[PatternLaneIndex] = null;
            }
            // The group-box and label properties are cleared after the per-lane slots. This block
            // includes every label item that wrapping created, together with further label
            // properties of the page.
            PatternGroupBox = null;
            TxPatternLabel1 = null;
            TxPatternLabel2 = null;
            TxPatternLabel3 = null;
            RxPatternLabel1 = null;
            RxPatternLabel2 = null;
            RxPatternLabel3 = null;
            PatternGB = null;
            InvertAbbreviationLabel1 = null;
            InvertAbbreviationLabel2 = null;
            InvertAbbreviationLabel3 = null;
            InvertAbbreviationLabel4 = null;
            LanesLabel1 = null;
            LanesLabel2 = null;
        }

        /// <summary>
        /// Sets the visible captions of the page's controls from the LanguageResources strings. It
        /// writes to the controls' Text directly rather than through the view items, so it works
        /// whether or not the controls are currently wrapped.
        /// </summary>
        private void LoadStrings()
        {
            // The top-level captions are the Tx pattern label, the all-lanes and coupled Rx-to-Tx
            // check boxes, and the two page-wide invert check boxes, which share the single Invert
            // string.
            m_lblTxPattern1.Text = LanguageResources.TxPattern;
            m_chkPatternAllLanes.Text = LanguageResources.AllLanes;
            m_chkPatternCoupledRxToTx.Text = LanguageResources.CoupledRxToTx;
            m_chkPatternRxInvert.Text = LanguageResources.Invert;
            m_chkPatternTxInvert.Text = LanguageResources.Invert;

            // Each lane label gets its own resource string, so lane label n shows
            // LanguageResources.Lane{n}, for example m_lblLane7 shows Lane7. These are the same
            // labels wrapped as Lane0 to Lane19.
            m_lblLane0.Text = LanguageResources.Lane0;
            m_lblLane1.Text = LanguageResources.Lane1;
            m_lblLane2.Text = LanguageResources.Lane2;
            m_lblLane3.Text = LanguageResources.Lane3;
            m_lblLane4.Text = LanguageResources.Lane4;
            m_lblLane5.Text = LanguageResources.Lane5;
            m_lblLane6.Text = LanguageResources.Lane6;
            m_lblLane7.Text = LanguageResources.Lane7;
            m_lblLane8.Text = LanguageResources.Lane8;
            m_lblLane9.Text = LanguageResources.Lane9;
            m_lblLane10.Text = LanguageResources.Lane10;
            m_lblLane11.Text = LanguageResources.Lane11;
            m_lblLane12.Text = LanguageResources.Lane12;
            m_lblLane13.Text = LanguageResources.Lane13;
            m_lblLane14.Text = LanguageResources.Lane14;
            m_lblLane15.Text = LanguageResources.Lane15;
            m_lblLane16.Text = LanguageResources.Lane16;
            m_lblLane17.Text = LanguageResources.Lane17;
            m_lblLane18.Text = LanguageResources.Lane18;
            m_lblLane19.Text = LanguageResources.Lane19;
            // The sync column header gets the abbreviated sync string. This label is only given
            // text here and is not wrapped by any view item in this file.
            m_lblSync1.Text = LanguageResources.SyncAbbreviation;

            // The group box caption and the Tx and Rx pattern labels come from the Pattern,
            // TxPattern and RxPattern strings. These are the same controls wrapped as PatternGB,
            // TxPatternLabel1 and RxPatternLabel1.
            m_gbPattern.Text = LanguageResources.Pattern;
            m_lblTxPattern1.Text = LanguageResources.TxPattern;

            m_lblRxPattern1.Text = LanguageResources.RxPattern;
            // The two invert column headers both use the short InvAbbreviation string rather than
            // the full Invert caption used on the check boxes. They are the controls wrapped as
            // InvertAbbreviationLabel1 and InvertAbbreviationLabel2.
            m_lblInvert1.Text = LanguageResources.InvAbbreviation;
            m_lblInvert2.Text = LanguageResources.InvAbbreviation;
            // The lanes header uses the singular Lane string, which is separate from the numbered
            // Lane0 to Lane19 strings used on the per-lane labels.
            m_lblLanesLabel1.Text = LanguageResources.Lane;
            m_lblInvert1.Text = LanguageResources.InvAbbreviation;
            m_lblInvert2.Text = LanguageResources.InvAbbreviation;
        }
    }
}

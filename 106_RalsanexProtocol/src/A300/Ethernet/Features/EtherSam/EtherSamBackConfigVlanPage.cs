/*
 * Edits per-stream VLAN settings for up to ten traffic streams: a VLAN mode choice plus two VLAN
 * tags, each with ID, priority, type and drop-eligible fields. OnInitializeView fetches the page
 * models, and RegisterForEvents requests them, checks the model's current stream button, sets up
 * the ID keyboards and subscribes to ModelChanged. Each ModelChanged first refills a panel's combo
 * items and then writes the model's values into its controls. User commits in any combo are
 * written back to the model for the stream that SelectedStream returns. When dual test is on, a
 * second model instance drives a mirrored remote-to-local panel, and it shares the stream index
 * read from the local-to-remote model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.UI;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    /// <summary>
    /// Summary description for EtherSamBackConfigVlanPage.
    /// </summary>
    [ToolboxItem(false)]
    public class EtherSamBackConfigVlanPage : ProtocolPage
    {
        /// <summary>
        /// Overview model, fetched as instance 1. OnInitializeView reads its DualTestStatusTyped
        /// once to set m_isDTSEnable. It is requested in RegisterForEvents and released in
        /// UnregisterForEvents.
        /// </summary>
        EtherSamOverviewPageModel m_etherSamOverviewPageModel;
        /// <summary>
        /// Local-to-remote VLAN model, always fetched as instance 1. Besides feeding the left
        /// panel, its Stream property is the single source for SelectedStream, and its StringLoader
        /// supplies every label on the page.
        /// </summary>
        EtherSamVLanPageModel m_etherSamVLanPageModelLR;
        /// <summary>
        /// Remote-to-local VLAN model, fetched as instance 2 only when dual test is on. Otherwise
        /// it stays null, which is why event wiring and release check it before use.
        /// </summary>
        EtherSamVLanPageModel m_etherSamVLanPageModelRL;
        /// <summary>
        /// Profile model whose FrameTransmissionTyped flags decide which stream buttons
        /// SetSelectedStreamButton highlights. This page neither requests nor releases it.
        /// </summary>
        ProfilePageModel m_profilePageModel;
        /// <summary>
        /// Created in OnInitializeView with the page's ClientExceptionHandler. The four Validate*
        /// callbacks use it to check typed VLAN IDs against the matching model parameter.
        /// </summary>
        VirtualKBValidator m_virtualKbValidator;
        /// <summary>
        /// Supplies ApplicationType. ShowDirectionCombobox combines it with m_isDTSEnable to pick
        /// between the two-column and the single-column layout.
        /// </summary>
        ISimplifiedTestConfiguration m_simplifiedTestConfiguration;
        /// <summary>
        /// Captured once in OnInitializeView. It decides whether the second model is fetched and
        /// requested and whether the remote-to-local keyboards are built. Together with a SAT
        /// application type, it also decides whether the right-hand panel is shown.
        /// </summary>
        bool m_isDTSEnable = false;
        
        /// <summary>
        /// Only builds the designer controls; the models are attached later in OnInitializeView,
        /// and every handler that touches them depends on that having run first.
        /// </summary>
        public EtherSamBackConfigVlanPage()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Registers each editable combo and text box of both directions for automation, then lets
        /// the base class add its own controls.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_cbVlan1Drop);
            RegisterControl(m_cbVlan1DropRtoL);
            RegisterControl(m_cbVlan1Priority);
            RegisterControl(m_cbVlan1PriorityRtoL);
            RegisterControl(m_cbVlan1Type);
            RegisterControl(m_cbVlan1TypeRtoL);
            RegisterControl(m_cbVlan2Drop);
            RegisterControl(m_cbVlan2DropRtoL);
            RegisterControl(m_cbVlan2Priority);
            RegisterControl(m_cbVlan2PriorityRtoL);
            RegisterControl(m_cbVlan2Type);
            RegisterControl(m_cbVlan2TypeRtoL);
            RegisterControl(m_cbVlanMode);
            RegisterControl(m_cbVlanModeRtoL);
            RegisterControl(m_txtVlan1Id);
            RegisterControl(m_txtVlan1IdRtoL);
            RegisterControl(m_txtVlan2Id);
            RegisterControl(m_txtVlan2IdRtoL);
            

            base.RegisterControlsForAutomation();
        }

        /// <summary>
        /// Hooks the stream buttons and requests the models, then checks the button for the model's
        /// current stream and builds the ID keyboards. Only after that does it subscribe to
        /// ModelChanged and lay out the panels. It dereferences the local model and
        /// m_simplifiedTestConfiguration directly, so OnInitializeView must already have set them.
        /// </summary>
        protected override void RegisterForEvents()
        {
            // Only PushDownButton children of the selector's stream panel get the commit handler;
            // any other child control in that panel is skipped.
            foreach (Control control in this.m_streamSelector.StreamPanel.Controls)
            {
                if (control is PushDownButton)
                    ((PushDownButton)control).CheckedChangeCommitted += new EventHandler(m_streamButtons_CheckedChangeCommitted);
            }

            m_etherSamVLanPageModelLR.Request();
            // The remote model is requested only in dual test mode, matching OnInitializeView,
            // which fetches it only then.
            if (m_isDTSEnable)
            {
                m_etherSamVLanPageModelRL.Request();
            }

            // Reflects the stream already selected in the model onto the button row, so the page
            // opens on that stream rather than on whatever button was left checked.
            setSelectedStream(m_etherSamVLanPageModelLR.Stream.SelectedValue);     

            if (m_etherSamOverviewPageModel != null)
            {
                m_etherSamOverviewPageModel.Request();
            }

            // Setup virtual keyboard options
            SetVirtualKeyboard();

            // ModelChanged on the local model triggers a full reload of the left panel's items and
            // values.
            if (m_etherSamVLanPageModelLR != null)
            {
                m_etherSamVLanPageModelLR.ModelChanged += new EventHandler(m_etherSamVLanPageModelLR_ModelChanged);
            }

            // The remote handler is attached only when that model exists, that is in dual test
            // mode.
            if (m_etherSamVLanPageModelRL != null)
            {
                m_etherSamVLanPageModelRL.ModelChanged += new EventHandler(m_etherSamVLanPageModelRL_ModelChanged);
            }

            // The layout is chosen last, once both the dual test flag and the test configuration
            // are known.
            ShowDirectionCombobox();
        }

        /// <summary>
        /// Mirrors RegisterForEvents. Removing a freshly created delegate works because delegate
        /// equality compares target and method. The models are released only after their handlers
        /// have been detached.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            foreach (Control control in this.m_streamSelector.StreamPanel.Controls)
            {
                if (control is PushDownButton)
                    ((PushDownButton)control).CheckedChangeCommitted -= new EventHandler(m_streamButtons_CheckedChangeCommitted);
            }

            if (m_etherSamVLanPageModelLR != null)
            {
                m_etherSamVLanPageModelLR.ModelChanged -= new EventHandler(m_etherSamVLanPageModelLR_ModelChanged);
            }

            if (m_etherSamVLanPageModelRL != null)
            {
                m_etherSamVLanPageModelRL.ModelChanged -= new EventHandler(m_etherSamVLanPageModelRL_ModelChanged);
            }

            #region page model release
            // Releases the models requested in RegisterForEvents; the profile model is left alone
            // because it was never requested here.
            if (m_etherSamVLanPageModelLR != null)
            {
                m_etherSamVLanPageModelLR.Release();
            }

            if (m_etherSamVLanPageModelRL != null)
            {
                m_etherSamVLanPageModelRL.Release();
            }

            if (m_etherSamOverviewPageModel != null)
            {
                m_etherSamOverviewPageModel.Release();
            }
            #endregion
        }

        /// <summary>
        /// When the stream selector is hidden, the left panel is moved up to the selector's
        /// position so that no empty band remains above it.
        /// </summary>
        void m_streamSelector_VisibleChanged(object sender, System.EventArgs e)
        {
            if (m_streamSelector.Visible == false)
            {
                m_pnlSubControls.Location = m_streamSelector.Location;
            }
        }

        /// <summary>
        /// Index 0 of the mode combo is the "None" entry added in
        /// loadTrafficGenBackgroundConfigControlsLR and turns VLAN off. Any higher index turns VLAN
        /// on and selects stacked entry index minus one. For example, with entries None, first and
        /// second stacked items, picking index 2 sets VlanStatus true and StackedVlan index 1.
        /// </summary>
        private void m_cbVlanMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (m_cbVlanMode.SelectedIndex == 0)
                {
                    m_etherSamVLanPageModelLR.VlanStatus.SetValue((ETrafficStreamIdentifier)SelectedStream, false);
                }
                else
                {
                    m_etherSamVLanPageModelLR.VlanStatus.SetValue((ETrafficStreamIdentifier)SelectedStream, true);
                    m_etherSamVLanPageModelLR.StackedVlan.SetSelectedIndex((ETrafficStreamIdentifier)SelectedStream, m_cbVlanMode.SelectedIndex - 1);
                }
            }
            catch (Exception exception)
            {
                // Model errors from a commit are handed to the client handler instead of escaping
                // into the UI event loop; every commit handler below does the same.
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// The same None-offset mapping as the local mode combo, applied to the remote model for
        /// the shared selected stream.
        /// </summary>
        private void m_cbVlanModeRtoL_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (m_cbVlanModeRtoL.SelectedIndex == 0)
                {
                    m_etherSamVLanPageModelRL.VlanStatus.SetValue((ETrafficStreamIdentifier)SelectedStream, false);
                }
                else
                {
                    m_etherSamVLanPageModelRL.VlanStatus.SetValue((ETrafficStreamIdentifier)SelectedStream, true);
                    m_etherSamVLanPageModelRL.StackedVlan.SetSelectedIndex((ETrafficStreamIdentifier)SelectedStream, m_cbVlanModeRtoL.SelectedIndex - 1);
                }
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// The combo index is passed straight through as the model index. This holds only because
        /// the combo was filled from the same parameter's GetItems, in order, for this stream.
        /// </summary>
        private void m_cbVlan1Priority_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelLR.Vlan1Priority.SetSelectedIndex((ETrafficStreamIdentifier)SelectedStream, m_cbVlan1Priority.SelectedIndex);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Remote counterpart: writes the chosen tag-1 priority index into the remote model for the
        /// shared stream.
        /// </summary>
        private void m_cbVlan1PriorityRtoL_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelRL.Vlan1Priority.SetSelectedIndex((ETrafficStreamIdentifier)SelectedStream, m_cbVlan1PriorityRtoL.SelectedIndex);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Writes the tag-2 priority index; the same index-equals-model-position rule applies.
        /// </summary>
        private void m_cbVlan2Priority_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelLR.Vlan2Priority.SetSelectedIndex((ETrafficStreamIdentifier)SelectedStream, m_cbVlan2Priority.SelectedIndex);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Remote tag-2 priority, written into the remote model under the shared stream.
        /// </summary>
        private void m_cbVlan2PriorityRtoL_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelRL.Vlan2Priority.SetSelectedIndex((ETrafficStreamIdentifier)SelectedStream, m_cbVlan2PriorityRtoL.SelectedIndex);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Tag-1 type index, mapped one-to-one onto the items of the model's Vlan1Type list.
        /// </summary>
        private void m_cbVlan1Type_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelLR.Vlan1Type.SetSelectedIndex((ETrafficStreamIdentifier)SelectedStream, m_cbVlan1Type.SelectedIndex);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Remote tag-1 type, written into the remote model.
        /// </summary>
        private void m_cbVlan1TypeRtoL_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelRL.Vlan1Type.SetSelectedIndex((ETrafficStreamIdentifier)SelectedStream, m_cbVlan1TypeRtoL.SelectedIndex);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Tag-2 type index, mapped one-to-one onto the items of Vlan2Type.
        /// </summary>
        private void m_cbVlan2Type_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelLR.Vlan2Type.SetSelectedIndex((ETrafficStreamIdentifier)SelectedStream, m_cbVlan2Type.SelectedIndex);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Remote tag-2 type, written into the remote model.
        /// </summary>
        private void m_cbVlan2TypeRtoL_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelRL.Vlan2Type.SetSelectedIndex((ETrafficStreamIdentifier)SelectedStream, m_cbVlan2TypeRtoL.SelectedIndex);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Drop-eligible combos hold exactly two strings, the parameter's GetMax and GetMin values,
        /// rather than an item list. The selected string itself is therefore written back, not an
        /// index.
        /// </summary>
        private void m_cbVlan1Drop_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelLR.Vlan1EligibleBitStatus.SetValue((ETrafficStreamIdentifier)SelectedStream, (string)m_cbVlan1Drop.SelectedItem);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Remote tag-1 drop-eligible: the selected max-or-min string goes to the remote model.
        /// </summary>
        private void m_cbVlan1DropRtoL_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelRL.Vlan1EligibleBitStatus.SetValue((ETrafficStreamIdentifier)SelectedStream, (string)m_cbVlan1DropRtoL.SelectedItem);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Tag-2 drop-eligible: writes one of the two strings loaded from Vlan2EligibleBitStatus.
        /// </summary>
        private void m_cbVlan2Drop_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelLR.Vlan2EligibleBitStatus.SetValue((ETrafficStreamIdentifier)SelectedStream, (string)m_cbVlan2Drop.SelectedItem);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Remote tag-2 drop-eligible string, written to the remote model.
        /// </summary>
        private void m_cbVlan2DropRtoL_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_etherSamVLanPageModelRL.Vlan2EligibleBitStatus.SetValue((ETrafficStreamIdentifier)SelectedStream, (string)m_cbVlan2DropRtoL.SelectedItem);
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Turns the clicked button's caption into a zero-based stream index. Button 1 carries a
        /// localized caption rather than a number, so it is matched against that same resource
        /// string and keeps the default 1. Other captions are parsed, so caption "7" gives 7 and
        /// then 6. A caption that fails to parse leaves 0, which becomes -1 and is rejected by the
        /// range check.
        /// </summary>
        private void m_streamButtons_CheckedChangeCommitted(object sender, EventArgs e)
        {
            string buttonInfo = ((PushDownButton)sender).Text;
            // A button without a caption carries no stream number, so the click is ignored.
            if (string.IsNullOrEmpty(buttonInfo))
                return;
          
            IGlobalizationServices globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();
            int streamRawIndex = 1;
            if (buttonInfo != globalizationServices.GetString(LanguageEtherSam.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1"))
                Int32.TryParse(((PushDownButton)sender).Text, out streamRawIndex);
            streamRawIndex--;

            // Zero to nine covers the ten streams. The remote model is moved as well, keeping both
            // models' stream selection in step, although SelectedStream reads only the local one.
            if (streamRawIndex >= 0 && streamRawIndex <= 9)
            {
                m_etherSamVLanPageModelLR.Stream.SelectedIndex = streamRawIndex;
                if (m_etherSamVLanPageModelRL != null)
                {
                    m_etherSamVLanPageModelRL.Stream.SelectedIndex = streamRawIndex;
                }
            }
            // The zero-based index is cast directly to the enum, which assumes
            // TrafficStreamIdentifier1 is 0. Values matching none of the ten cases fall to the
            // default branch and change no button.
            setSelectedStream((ETrafficStreamIdentifier)streamRawIndex);
             
            // SuspendLayout immediately followed by the parameterless ResumeLayout lets any
            // pending layout run once the stream has changed.
            try
            {
                this.SuspendLayout();
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Model notifications rebuild the local panel from scratch, covering both its item lists
        /// and its values.
        /// </summary>
        private void m_etherSamVLanPageModelLR_ModelChanged(object sender, EventArgs e)
        {
            updateTrafficGenBackgroundConfigControlsLR();
        }

        /// <summary>
        /// Rebuilds the remote panel whenever the remote model reports a change.
        /// </summary>
        private void m_etherSamVLanPageModelRL_ModelChanged(object sender, EventArgs e)
        {
            updateTrafficGenBackgroundConfigControlsRL();
        }        

        /// <summary>
        /// The two-column layout is used only for a SAT application with dual test on. In that
        /// layout the left panel is narrow with the tag groups stacked at y 32 and y 159, and the
        /// right panel and both direction labels are shown. In every other case the left panel
        /// widens to 648, the tag-2 group moves beside tag-1 at x 330, and the right panel and
        /// labels are hidden.
        /// </summary>
        private void ShowDirectionCombobox()
        {
            if (m_simplifiedTestConfiguration.ApplicationType == EApplicationType.ApplicationTypeSat && m_isDTSEnable)
            {
                this.m_lblLocaltoRemote.Visible = true;
                this.m_pnlSubControls.Location = new System.Drawing.Point(5, 81);
                this.m_pnlSubControls.Size = new System.Drawing.Size(319, 286);
                this.m_lblVlanMode.Location = new System.Drawing.Point(11, 10);
                this.m_cbVlanMode.Location = new System.Drawing.Point(120, 8);
                this.m_gpVlan1.Location = new System.Drawing.Point(3, 32);
                this.m_gpVlan2.Location = new System.Drawing.Point(3, 159);

                m_lblLocaltoRemote.Location = new Point(16, 62);
                this.m_lblRemotetoLocal.Location = new System.Drawing.Point(341, 62);

                this.m_lblRemotetoLocal.Visible = true;
                this.m_pnlSubControlsRtoL.Visible = true;
            }
            else
            {
                this.m_lblLocaltoRemote.Visible = false;
                this.m_pnlSubControls.Location = new System.Drawing.Point(5, 59);
                this.m_pnlSubControls.Size = new System.Drawing.Size(648, 157);

                //move the part RtoL Content
                this.m_lblVlanModeRtoL.Location = new System.Drawing.Point(11, 4);

                //move the part LtoR content
                this.m_lblVlanMode.Location = new System.Drawing.Point(11, 10);
                this.m_cbVlanMode.Location = new System.Drawing.Point(120, 8);
                this.m_gpVlan1.Location = new System.Drawing.Point(3, 32);
                this.m_gpVlan2.Location = new System.Drawing.Point(330, 32);

                this.m_lblRemotetoLocal.Visible = false;
                this.m_pnlSubControlsRtoL.Visible = false;
            }
        }

        /// <summary>
        /// Items must be loaded before values are set, because the setter assigns SelectedIndex,
        /// and an index beyond the current item count would not match the new lists.
        /// </summary>
        private void updateTrafficGenBackgroundConfigControlsLR()
        {
            loadTrafficGenBackgroundConfigControlsLR();
            setTrafficGenBackgroundConfigControlsLR();
        }

        /// <summary>
        /// Same load-then-set order for the remote panel.
        /// </summary>
        private void updateTrafficGenBackgroundConfigControlsRL()
        {
            loadTrafficGenBackgroundConfigControlsRL();
            setTrafficGenBackgroundConfigControlsRL();
        }

        /// <summary>
        /// Builds the mode list as "None" followed by the model's stacked VLAN entries, which
        /// creates the offset of one used by the mode handlers; two stacked entries give three
        /// combo items. The drop-eligible combos are cleared and refilled with the max value at
        /// index 0 and the min value at index 1.
        /// </summary>
        private void loadTrafficGenBackgroundConfigControlsLR()
        {
            ReadOnlyCollection<String> StackedVlans = m_etherSamVLanPageModelLR.StackedVlan.GetItems((ETrafficStreamIdentifier)SelectedStream);
            List<String> comboboxItem = new List<string> { m_etherSamVLanPageModelLR.StringLoader.None };
            // Add one  'None' item
            for (int e = 0; e < StackedVlans.Count; e++)
            {
                comboboxItem.Add(StackedVlans[e]);
            }
            this.m_cbVlanMode.FillFromList(new ReadOnlyCollection<string>(comboboxItem));

            this.m_cbVlan1Type.FillFromList(m_etherSamVLanPageModelLR.Vlan1Type.GetItems((ETrafficStreamIdentifier)SelectedStream));
            this.m_cbVlan1Priority.FillFromList(m_etherSamVLanPageModelLR.Vlan1Priority.GetItems((ETrafficStreamIdentifier)SelectedStream));
            this.m_cbVlan2Type.FillFromList(m_etherSamVLanPageModelLR.Vlan2Type.GetItems((ETrafficStreamIdentifier)SelectedStream));
            this.m_cbVlan2Priority.FillFromList(m_etherSamVLanPageModelLR.Vlan2Priority.GetItems((ETrafficStreamIdentifier)SelectedStream));

            this.m_cbVlan1Drop.Items.Clear();
            this.m_cbVlan1Drop.Items.Add(m_etherSamVLanPageModelLR.Vlan1EligibleBitStatus.GetMax((ETrafficStreamIdentifier)SelectedStream));
            this.m_cbVlan1Drop.Items.Add(m_etherSamVLanPageModelLR.Vlan1EligibleBitStatus.GetMin((ETrafficStreamIdentifier)SelectedStream));

            this.m_cbVlan2Drop.Items.Clear();
            this.m_cbVlan2Drop.Items.Add(m_etherSamVLanPageModelLR.Vlan2EligibleBitStatus.GetMax((ETrafficStreamIdentifier)SelectedStream));
            this.m_cbVlan2Drop.Items.Add(m_etherSamVLanPageModelLR.Vlan2EligibleBitStatus.GetMin((ETrafficStreamIdentifier)SelectedStream));
        }

        /// <summary>
        /// Remote version of the item load. Its lists come from the remote model but are indexed by
        /// the stream that SelectedStream reads from the local model.
        /// </summary>
        private void loadTrafficGenBackgroundConfigControlsRL()
        {
            ReadOnlyCollection<String> StackedVlans = m_etherSamVLanPageModelRL.StackedVlan.GetItems((ETrafficStreamIdentifier)SelectedStream);
            List<String> comboboxItem = new List<string> { m_etherSamVLanPageModelRL.StringLoader.None };
            // Add one  'None' item
            for (int e = 0; e < StackedVlans.Count; e++)
            {
                comboboxItem.Add(StackedVlans[e]);
            }
            this.m_cbVlanModeRtoL.FillFromList(new ReadOnlyCollection<string>(comboboxItem));

            this.m_cbVlan1TypeRtoL.FillFromList(m_etherSamVLanPageModelRL.Vlan1Type.GetItems((ETrafficStreamIdentifier)SelectedStream));
            this.m_cbVlan1PriorityRtoL.FillFromList(m_etherSamVLanPageModelRL.Vlan1Priority.GetItems((ETrafficStreamIdentifier)SelectedStream));
            this.m_cbVlan2TypeRtoL.FillFromList(m_etherSamVLanPageModelRL.Vlan2Type.GetItems((ETrafficStreamIdentifier)SelectedStream));
            this.m_cbVlan2PriorityRtoL.FillFromList(m_etherSamVLanPageModelRL.Vlan2Priority.GetItems((ETrafficStreamIdentifier)SelectedStream));

            this.m_cbVlan1DropRtoL.Items.Clear();
            this.m_cbVlan1DropRtoL.Items.Add(m_etherSamVLanPageModelRL.Vlan1EligibleBitStatus.GetMax((ETrafficStreamIdentifier)SelectedStream));
            this.m_cbVlan1DropRtoL.Items.Add(m_etherSamVLanPageModelRL.Vlan1EligibleBitStatus.GetMin((ETrafficStreamIdentifier)SelectedStream));

            this.m_cbVlan2DropRtoL.Items.Clear();
            this.m_cbVlan2DropRtoL.Items.Add(m_etherSamVLanPageModelRL.Vlan2EligibleBitStatus.GetMax((ETrafficStreamIdentifier)SelectedStream));
            this.m_cbVlan2DropRtoL.Items.Add(m_etherSamVLanPageModelRL.Vlan2EligibleBitStatus.GetMin((ETrafficStreamIdentifier)SelectedStream));
        }

        /// <summary>
        /// Checks the one selector button matching the given stream. Values outside the ten
        /// identifiers return without touching any button.
        /// </summary>
        private void setSelectedStream(ETrafficStreamIdentifier streamIdentifier)
        {
            switch (streamIdentifier)
            {
                case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                    this.m_streamSelector.StreamButton1.Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                    this.m_streamSelector.StreamButton2.Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                    this.m_streamSelector.StreamButton3.Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                    this.m_streamSelector.StreamButton4.Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                    this.m_streamSelector.StreamButton5.Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                    this.m_streamSelector.StreamButton6.Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                    this.m_streamSelector.StreamButton7.Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                    this.m_streamSelector.StreamButton8.Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                    this.m_streamSelector.StreamButton9.Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                    this.m_streamSelector.StreamButton10.Checked = true;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Walks all ten stream identifiers in order and sets each button's Highlighted flag from
        /// the profile model's transmission flag for that stream, independent of which button is
        /// checked.
        /// </summary>
        private void SetSelectedStreamButton()
        {
            for (ETrafficStreamIdentifier streamid = ETrafficStreamIdentifier.TrafficStreamIdentifier1; streamid <= ETrafficStreamIdentifier.TrafficStreamIdentifier10; streamid++)
            {
                
                bool streamsNameTransmissionStatus = m_profilePageModel.FrameTransmissionTyped.GetValue(streamid);
                switch (streamid)
                {
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                        this.m_streamSelector.StreamButton1.Highlighted = streamsNameTransmissionStatus;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                        this.m_streamSelector.StreamButton2.Highlighted = streamsNameTransmissionStatus;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                        this.m_streamSelector.StreamButton3.Highlighted = streamsNameTransmissionStatus;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                        this.m_streamSelector.StreamButton4.Highlighted = streamsNameTransmissionStatus;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                        this.m_streamSelector.StreamButton5.Highlighted = streamsNameTransmissionStatus;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                        this.m_streamSelector.StreamButton6.Highlighted = streamsNameTransmissionStatus;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                        this.m_streamSelector.StreamButton7.Highlighted = streamsNameTransmissionStatus;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                        this.m_streamSelector.StreamButton8.Highlighted = streamsNameTransmissionStatus;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                        this.m_streamSelector.StreamButton9.Highlighted = streamsNameTransmissionStatus;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                        this.m_streamSelector.StreamButton10.Highlighted = streamsNameTransmissionStatus;
                        break;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// Refreshes the button highlights, then fills each control with the display state first
        /// and the value second. The mode index reverses the handler mapping: VLAN on with stacked
        /// index 0 shows combo index 1, and VLAN off shows 0 ("None"). IDs are shown as text, and
        /// drop-eligible fields are matched by string through SafeSelectedItem.
        /// </summary>
        private void setTrafficGenBackgroundConfigControlsLR()
        {
            // Update the button pushdown status base on the the Txsource
            SetSelectedStreamButton();
                    
            // Setup the combo box state and enable status
            m_cbVlanMode.DisplayState = m_etherSamVLanPageModelLR.VlanStatus.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            if (m_etherSamVLanPageModelLR.VlanStatus.GetValue((ETrafficStreamIdentifier)SelectedStream))
            {
                m_cbVlanMode.SelectedIndex = m_etherSamVLanPageModelLR.StackedVlan.GetSelectedIndex((ETrafficStreamIdentifier)SelectedStream) + 1;
            }
            else
            {
                m_cbVlanMode.SelectedIndex = 0;
            }

            m_txtVlan1Id.DisplayState = m_etherSamVLanPageModelLR.Vlan1Id.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_txtVlan1Id.Text = m_etherSamVLanPageModelLR.Vlan1Id.GetValue((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1Priority.DisplayState = m_etherSamVLanPageModelLR.Vlan1Priority.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1Priority.SelectedIndex = m_etherSamVLanPageModelLR.Vlan1Priority.GetSelectedIndex((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1Type.DisplayState = m_etherSamVLanPageModelLR.Vlan1Type.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1Type.SelectedIndex = m_etherSamVLanPageModelLR.Vlan1Type.GetSelectedIndex((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1Drop.DisplayState = m_etherSamVLanPageModelLR.Vlan1EligibleBitStatus.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1Drop.SafeSelectedItem = m_etherSamVLanPageModelLR.Vlan1EligibleBitStatus.GetValue((ETrafficStreamIdentifier)SelectedStream);
            m_txtVlan2Id.DisplayState = m_etherSamVLanPageModelLR.Vlan2Id.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_txtVlan2Id.Text = m_etherSamVLanPageModelLR.Vlan2Id.GetValue((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2Priority.DisplayState = m_etherSamVLanPageModelLR.Vlan2Priority.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2Priority.SelectedIndex = m_etherSamVLanPageModelLR.Vlan2Priority.GetSelectedIndex((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2Type.DisplayState = m_etherSamVLanPageModelLR.Vlan2Type.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2Type.SelectedIndex = m_etherSamVLanPageModelLR.Vlan2Type.GetSelectedIndex((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2Drop.DisplayState = m_etherSamVLanPageModelLR.Vlan2EligibleBitStatus.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2Drop.SafeSelectedItem = m_etherSamVLanPageModelLR.Vlan2EligibleBitStatus.GetValue((ETrafficStreamIdentifier)SelectedStream);   
        }

        /// <summary>
        /// Remote counterpart of the value fill. It applies the same plus-one mode mapping and the
        /// same state-then-value order, using the remote model but the local model's selected
        /// stream.
        /// </summary>
        private void setTrafficGenBackgroundConfigControlsRL()
        {
            // Update the button pushdown status base on the the Txsource
            SetSelectedStreamButton();

            // Setup the combo box state and enable status
            m_cbVlanModeRtoL.DisplayState = m_etherSamVLanPageModelRL.VlanStatus.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            if (m_etherSamVLanPageModelRL.VlanStatus.GetValue((ETrafficStreamIdentifier)SelectedStream))
            {
                m_cbVlanModeRtoL.SelectedIndex = m_etherSamVLanPageModelRL.StackedVlan.GetSelectedIndex((ETrafficStreamIdentifier)SelectedStream) + 1;
            }
            else
            {
                m_cbVlanModeRtoL.SelectedIndex = 0;
            }

            m_txtVlan1IdRtoL.DisplayState = m_etherSamVLanPageModelRL.Vlan1Id.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_txtVlan1IdRtoL.Text = m_etherSamVLanPageModelRL.Vlan1Id.GetValue((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1PriorityRtoL.DisplayState = m_etherSamVLanPageModelRL.Vlan1Priority.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1PriorityRtoL.SelectedIndex = m_etherSamVLanPageModelRL.Vlan1Priority.GetSelectedIndex((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1TypeRtoL.DisplayState = m_etherSamVLanPageModelRL.Vlan1Type.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1TypeRtoL.SelectedIndex = m_etherSamVLanPageModelRL.Vlan1Type.GetSelectedIndex((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1DropRtoL.DisplayState = m_etherSamVLanPageModelRL.Vlan1EligibleBitStatus.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan1DropRtoL.SafeSelectedItem = m_etherSamVLanPageModelRL.Vlan1EligibleBitStatus.GetValue((ETrafficStreamIdentifier)SelectedStream);
            m_txtVlan2IdRtoL.DisplayState = m_etherSamVLanPageModelRL.Vlan2Id.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_txtVlan2IdRtoL.Text = m_etherSamVLanPageModelRL.Vlan2Id.GetValue((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2PriorityRtoL.DisplayState = m_etherSamVLanPageModelRL.Vlan2Priority.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2PriorityRtoL.SelectedIndex = m_etherSamVLanPageModelRL.Vlan2Priority.GetSelectedIndex((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2TypeRtoL.DisplayState = m_etherSamVLanPageModelRL.Vlan2Type.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2TypeRtoL.SelectedIndex = m_etherSamVLanPageModelRL.Vlan2Type.GetSelectedIndex((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2DropRtoL.DisplayState = m_etherSamVLanPageModelRL.Vlan2EligibleBitStatus.GetDisplayState((ETrafficStreamIdentifier)SelectedStream);
            m_cbVlan2DropRtoL.SafeSelectedItem = m_etherSamVLanPageModelRL.Vlan2EligibleBitStatus.GetValue((ETrafficStreamIdentifier)SelectedStream);
        }

        /// <summary>
        /// Button 1's caption comes from the EtherSam resource set, the very string the button
        /// handler compares against; buttons 2 to 10 come from the stream resource set. All labels,
        /// including the remote ones, are taken from the local model's StringLoader, so they load
        /// even when the remote model is null.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();
            IGlobalizationServices globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();

            this.m_streamSelector.StreamLabel.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TitleStream");
            this.m_streamSelector.StreamButton1.Text = globalizationServices.GetString(LanguageEtherSam.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1");
            this.m_streamSelector.StreamButton2.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier2");
            this.m_streamSelector.StreamButton3.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier3");
            this.m_streamSelector.StreamButton4.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier4");
            this.m_streamSelector.StreamButton5.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier5");
            this.m_streamSelector.StreamButton6.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier6");
            this.m_streamSelector.StreamButton7.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier7");
            this.m_streamSelector.StreamButton8.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier8");
            this.m_streamSelector.StreamButton9.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier9");
            this.m_streamSelector.StreamButton10.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier10");

            // The direction captions are set even in layouts where both labels stay hidden.
            this.m_lblLocaltoRemote.Text = globalizationServices.GetString(LanguageEtherSam.ID, "EtherSam.LocaltoRemote");
            this.m_lblRemotetoLocal.Text = globalizationServices.GetString(LanguageEtherSam.ID, "EtherSam.RemotetoLocal");
            
            //Rtol 
            m_cbVlan1DropRtoL.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan1DropEligible;
            m_cbVlan1PriorityRtoL.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan1Priority;
            m_cbVlan2DropRtoL.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan2DropEligible;
            m_cbVlan1TypeRtoL.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan1Type;
            m_cbVlan2TypeRtoL.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan2Type;
            m_txtVlan1IdRtoL.LabelText = m_etherSamVLanPageModelLR.StringLoader.VLAN1ID;
            m_txtVlan2IdRtoL.LabelText = m_etherSamVLanPageModelLR.StringLoader.VLAN2ID;
            m_cbVlanModeRtoL.LabelText = m_etherSamVLanPageModelLR.StringLoader.VLAN;
            m_cbVlan2PriorityRtoL.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan2Priority;

            // LtoR
            m_cbVlan1Drop.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan1DropEligible;
            m_cbVlan1Priority.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan1Priority;
            m_cbVlan1Type.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan1Type;
            m_cbVlan2Drop.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan2DropEligible;             
            m_cbVlan2Priority.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan2Priority;             
            m_cbVlan2Type.LabelText = m_etherSamVLanPageModelLR.StringLoader.Vlan2Type;
            m_cbVlanMode.LabelText = m_etherSamVLanPageModelLR.StringLoader.VLAN;
            m_txtVlan1Id.LabelText = m_etherSamVLanPageModelLR.StringLoader.VLAN1ID;
            m_txtVlan2Id.LabelText = m_etherSamVLanPageModelLR.StringLoader.VLAN2ID;

            // General
            m_gpVlan1.Text = m_etherSamVLanPageModelLR.StringLoader.CVLanTitle;
            m_gpVlan2.Text = m_etherSamVLanPageModelLR.StringLoader.SVLanTitle;
            m_gpVlan1RtoL.Text = m_etherSamVLanPageModelLR.StringLoader.CVLanTitle;
            m_gpVlan2RtoL.Text = m_etherSamVLanPageModelLR.StringLoader.SVLanTitle;           

            // Overwrites the stream label text already assigned at the top of this method, so this
            // EtherSam title is the one that remains.
            this.m_streamSelector.StreamLabel.Text = globalizationServices.GetString(LanguageEtherSam.ID, "EtherSam.TitleService2");
        }

        /// <summary>
        /// Keyboard validation callback for the local tag-1 ID. It passes the current stream and
        /// the model parameter so the validator can update the args it receives by reference.
        /// </summary>
        private void ValidateVlan1Id(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamVLanPageModelLR.Vlan1Id, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validates the remote tag-1 ID against the remote model's parameter.
        /// </summary>
        private void ValidateVlan1IdDTS(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamVLanPageModelRL.Vlan1Id, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validates the local tag-2 ID against Vlan2Id of the local model.
        /// </summary>
        private void ValidateVlan2Id(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamVLanPageModelLR.Vlan2Id, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validates the remote tag-2 ID against the remote model's Vlan2Id.
        /// </summary>
        private void ValidateVlan2IdDTS(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamVLanPageModelRL.Vlan2Id, ref textInputValidationArgs);
        }

        /// <summary>
        /// Builds a four-digit integer input manager for each ID box, with limits read from the
        /// model for the stream selected at that moment, and the remote boxes only in dual test
        /// mode. Convert.ToInt32 throws if the model's min or max is not numeric text. This runs
        /// only from RegisterForEvents, so a later stream change does not refresh the limits here.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            VirtualKeyboardFactory virtualKeyboardFactory = new VirtualKeyboardFactory();
            if (m_isDTSEnable)
            {
                int vlan1IdMinDTS = Convert.ToInt32(m_etherSamVLanPageModelRL.Vlan1Id.GetMin((ETrafficStreamIdentifier)SelectedStream));
                int vlan1IdMaxDTS = Convert.ToInt32(m_etherSamVLanPageModelRL.Vlan1Id.GetMax((ETrafficStreamIdentifier)SelectedStream));
                this.m_txtVlan1IdRtoL.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(MaskStrings.FourDigitsMask, vlan1IdMinDTS, vlan1IdMaxDTS, m_lblVlan1IdRtoL.Text, new TextInputValidationMethod(ValidateVlan1IdDTS));

                int vlan2IdMinDTS = Convert.ToInt32(m_etherSamVLanPageModelRL.Vlan2Id.GetMin((ETrafficStreamIdentifier)SelectedStream));
                int vlan2IdMaxDTS = Convert.ToInt32(m_etherSamVLanPageModelRL.Vlan2Id.GetMax((ETrafficStreamIdentifier)SelectedStream));
                this.m_txtVlan2IdRtoL.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(MaskStrings.FourDigitsMask, vlan2IdMinDTS, vlan2IdMaxDTS, m_lblVlan2IdRtoL.Text, new TextInputValidationMethod(ValidateVlan2IdDTS));
            }

            int vlan1IdMin = Convert.ToInt32(m_etherSamVLanPageModelLR.Vlan1Id.GetMin((ETrafficStreamIdentifier)SelectedStream));
            int vlan1IdMax = Convert.ToInt32(m_etherSamVLanPageModelLR.Vlan1Id.GetMax((ETrafficStreamIdentifier)SelectedStream));
            this.m_txtVlan1Id.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(MaskStrings.FourDigitsMask, vlan1IdMin, vlan1IdMax, m_lblVlan1Id.Text, new TextInputValidationMethod(ValidateVlan1Id));

            int vlan2IdMin = Convert.ToInt32(m_etherSamVLanPageModelLR.Vlan2Id.GetMin((ETrafficStreamIdentifier)SelectedStream));
            int vlan2IdMax = Convert.ToInt32(m_etherSamVLanPageModelLR.Vlan2Id.GetMax((ETrafficStreamIdentifier)SelectedStream));
            this.m_txtVlan2Id.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(MaskStrings.FourDigitsMask, vlan2IdMin, vlan2IdMax, m_lblVlan2Id.Text, new TextInputValidationMethod(ValidateVlan2Id));
        }

        /// <summary>
        /// Calls the base first, then fetches the overview and profile models as instance 1 and
        /// reads the dual test flag from the overview model. The local VLAN model is always
        /// instance 1, and the remote one is instance 2 only in dual test mode. Finally it takes
        /// the simplified test configuration from the scenario model provider and creates the
        /// keyboard validator.
        /// </summary>
        protected override void OnInitializeView()
        {
            base.OnInitializeView();

            //Get the page model
            PageModelID pageModelId0 = new PageModelID(typeof(EtherSamOverviewPageModel), 1);
            m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)PageModelProvider.GetPageModel(pageModelId0);

            PageModelID pageModelId3 = new PageModelID(typeof(ProfilePageModel), 1);
            m_profilePageModel = (ProfilePageModel)PageModelProvider.GetPageModel(pageModelId3);

            // Fixed for the life of this view. Handlers and layout never re-read it, so a dual
            // test change after this point is not picked up by this page.
            m_isDTSEnable = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;
            if (m_isDTSEnable)
            {
                PageModelID pageModelId1 = new PageModelID(typeof(EtherSamVLanPageModel), 1);
                m_etherSamVLanPageModelLR = (EtherSamVLanPageModel)PageModelProvider.GetPageModel(pageModelId1);
                PageModelID pageModelId2 = new PageModelID(typeof(EtherSamVLanPageModel), 2);
                m_etherSamVLanPageModelRL = (EtherSamVLanPageModel)PageModelProvider.GetPageModel(pageModelId2);
            }
            else
            {
                PageModelID pageModelId1 = new PageModelID(typeof(EtherSamVLanPageModel), 1);
                m_etherSamVLanPageModelLR = (EtherSamVLanPageModel)PageModelProvider.GetPageModel(pageModelId1);

            }
            //Get the simplifiedTestConfiguration
            IProtocolInstrumentBasedScenarioModelProvider modelProvider = PageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>();
            m_simplifiedTestConfiguration = modelProvider.SimplifiedTestConfigurationModel;
            
            // Initialize the virtual keyboard validator
            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);
        }

        /// <summary>
        /// Always read from the local model's stream selection. Both panels and all handlers
        /// therefore edit the same stream, even when the remote model's own index differs.
        /// </summary>
        private ETrafficStreamIdentifier SelectedStream
        {
            get { return m_etherSamVLanPageModelLR.Stream.SelectedValue; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the designer container; the base call then
            // disposes the page's child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Provides the stream label and the ten stream buttons; RegisterForEvents scans its
        /// StreamPanel for the buttons to hook.
        /// </summary>
        private ServiceSelector m_streamSelector;
        /// <summary>
        /// Left panel holding the local-to-remote mode combo and both tag groups;
        /// ShowDirectionCombobox resizes and repositions it.
        /// </summary>
        private XPanel m_pnlSubControls;
        private A200CompUIGroupBox m_gpVlan2;
        private A200CompUITextBox m_txtVlan2Id;
        private A200CompUIComboBox m_cbVlan2Drop;
        private A200CompUIComboBox m_cbVlan2Type;
        private A200CompUIComboBox m_cbVlan2Priority;
        private A200CompUILabel m_lblVlan2Id;
        private A200CompUILabel m_lblVlan2Drop;
        private A200CompUILabel m_lblVlan2Type;
        private A200CompUILabel m_lblVlan2Priority;
        private A200CompUIGroupBox m_gpVlan1;
        private A200CompUITextBox m_txtVlan1Id;
        private A200CompUIComboBox m_cbVlan1Drop;
        private A200CompUIComboBox m_cbVlan1Type;
        private A200CompUIComboBox m_cbVlan1Priority;
        private A200CompUILabel m_lblVlan1Drop;
        private A200CompUILabel m_lblVlan1Type;
        private A200CompUILabel m_lblVlan1Priority;
        private A200CompUILabel m_lblVlan1Id;
        private A200CompUILabel m_lblVlanMode;
        private A200CompUIComboBox m_cbVlanMode;
        /// <summary>
        /// Heading over the right panel; shown only in the two-column SAT dual test layout.
        /// </summary>
        private A200CompUILabel m_lblRemotetoLocal;
        /// <summary>
        /// Heading over the left panel, toggled together with the remote heading.
        /// </summary>
        private A200CompUILabel m_lblLocaltoRemote;
        private A200CompUIComboBox m_cbVlanModeRtoL;
        private A200CompUILabel m_lblVlanModeRtoL;
        private A200CompUIGroupBox m_gpVlan1RtoL;
        private A200CompUITextBox m_txtVlan1IdRtoL;
        private A200CompUIComboBox m_cbVlan1DropRtoL;
        private A200CompUIComboBox m_cbVlan1TypeRtoL;
        private A200CompUIComboBox m_cbVlan1PriorityRtoL;
        private A200CompUILabel m_lblVlan1DropRtoL;
        private A200CompUILabel m_lblVlan1TypeRtoL;
        private A200CompUILabel m_lblVlan1PriorityRtoL;
        private A200CompUILabel m_lblVlan1IdRtoL;
        private A200CompUIGroupBox m_gpVlan2RtoL;
        private A200CompUITextBox m_txtVlan2IdRtoL;
        private A200CompUIComboBox m_cbVlan2DropRtoL;
        private A200CompUIComboBox m_cbVlan2TypeRtoL;
        private A200CompUIComboBox m_cbVlan2PriorityRtoL;
        private A200CompUILabel m_lblVlan2IdRtoL;
        private A200CompUILabel m_lblVlan2DropRtoL;
        private A200CompUILabel m_lblVlan2TypeRtoL;
        private A200CompUILabel m_lblVlan2PriorityRtoL;
        /// <summary>
        /// Right panel with the remote-to-local controls; visible only in the two-column layout.
        /// </summary>
        private XPanel m_pnlSubControlsRtoL;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_pnlSubControls = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_gpVlan2 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtVlan2Id = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbVlan2Drop = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbVlan2Type = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbVlan2Priority = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblVlan2Id = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan2Drop = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan2Type = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan2Priority = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpVlan1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtVlan1Id = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbVlan1Drop = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbVlan1Type = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbVlan1Priority = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblVlan1Drop = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan1Type = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan1Priority = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan1Id = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlanMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbVlanMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblRemotetoLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblLocaltoRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbVlanModeRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblVlanModeRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpVlan1RtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtVlan1IdRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbVlan1DropRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbVlan1TypeRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbVlan1PriorityRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblVlan1DropRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan1TypeRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan1PriorityRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan1IdRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpVlan2RtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtVlan2IdRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbVlan2DropRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbVlan2TypeRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbVlan2PriorityRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblVlan2IdRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan2DropRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan2TypeRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVlan2PriorityRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_pnlSubControlsRtoL = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_streamSelector = new ServiceSelector();
            this.m_pnlSubControls.SuspendLayout();
            this.m_gpVlan2.SuspendLayout();
            this.m_gpVlan1.SuspendLayout();
            this.m_gpVlan1RtoL.SuspendLayout();
            this.m_gpVlan2RtoL.SuspendLayout();
            this.m_pnlSubControlsRtoL.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlSubControls
            // 
            this.m_pnlSubControls.Controls.Add(this.m_gpVlan2);
            this.m_pnlSubControls.Controls.Add(this.m_gpVlan1);
            this.m_pnlSubControls.Controls.Add(this.m_lblVlanMode);
            this.m_pnlSubControls.Controls.Add(this.m_cbVlanMode);
            this.m_pnlSubControls.Location = new System.Drawing.Point(5, 79);
            this.m_pnlSubControls.Margin = new System.Windows.Forms.Padding(2);
            this.m_pnlSubControls.Name = "m_pnlSubControls";
            this.m_pnlSubControls.Size = new System.Drawing.Size(319, 288);
            this.m_pnlSubControls.TabIndex = 19;
            // 
            // m_gpVlan2
            // 
            this.m_gpVlan2.AvsRegistrationName = null;
            this.m_gpVlan2.ControlIDString = "Vlan2";
            this.m_gpVlan2.Controls.Add(this.m_txtVlan2Id);
            this.m_gpVlan2.Controls.Add(this.m_cbVlan2Drop);
            this.m_gpVlan2.Controls.Add(this.m_cbVlan2Type);
            this.m_gpVlan2.Controls.Add(this.m_cbVlan2Priority);
            this.m_gpVlan2.Controls.Add(this.m_lblVlan2Id);
            this.m_gpVlan2.Controls.Add(this.m_lblVlan2Drop);
            this.m_gpVlan2.Controls.Add(this.m_lblVlan2Type);
            this.m_gpVlan2.Controls.Add(this.m_lblVlan2Priority);
            this.m_gpVlan2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpVlan2.Location = new System.Drawing.Point(3, 161);
            this.m_gpVlan2.Margin = new System.Windows.Forms.Padding(2);
            this.m_gpVlan2.Name = "m_gpVlan2";
            this.m_gpVlan2.Padding = new System.Windows.Forms.Padding(4);
            this.m_gpVlan2.Size = new System.Drawing.Size(314, 125);
            this.m_gpVlan2.TabIndex = 78;
            this.m_gpVlan2.TabStop = false;
            // 
            // m_txtVlan2Id
            // 
            this.m_txtVlan2Id.AvsRegistrationName = null;
            this.m_txtVlan2Id.ControlIDString = "m_txtVlan2Id";
            this.m_txtVlan2Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtVlan2Id.Label = this.m_lblVlan2Id;
            this.m_txtVlan2Id.Location = new System.Drawing.Point(117, 19);
            this.m_txtVlan2Id.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtVlan2Id.Name = "m_txtVlan2Id";
            this.m_txtVlan2Id.Size = new System.Drawing.Size(191, 22);
            this.m_txtVlan2Id.TabIndex = 14;
            this.m_txtVlan2Id.TextInputManager = null;
            // 
            // m_cbVlan2Drop
            // 
            this.m_cbVlan2Drop.AvsRegistrationName = null;
            this.m_cbVlan2Drop.ControlIDString = "m_cbVlan2Drop";
            this.m_cbVlan2Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan2Drop.DropDownHeight = 243;
            this.m_cbVlan2Drop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan2Drop.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan2Drop.FormattingEnabled = true;
            this.m_cbVlan2Drop.Label = this.m_lblVlan2Drop;
            this.m_cbVlan2Drop.Location = new System.Drawing.Point(117, 96);
            this.m_cbVlan2Drop.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan2Drop.Name = "m_cbVlan2Drop";
            this.m_cbVlan2Drop.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan2Drop.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan2Drop.TabIndex = 13;
            this.m_cbVlan2Drop.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Drop_SelectionChangeCommitted);
            // 
            // m_cbVlan2Type
            // 
            this.m_cbVlan2Type.AvsRegistrationName = null;
            this.m_cbVlan2Type.ControlIDString = "m_cbVlan2Type";
            this.m_cbVlan2Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan2Type.DropDownHeight = 243;
            this.m_cbVlan2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan2Type.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan2Type.FormattingEnabled = true;
            this.m_cbVlan2Type.Label = this.m_lblVlan2Type;
            this.m_cbVlan2Type.Location = new System.Drawing.Point(117, 70);
            this.m_cbVlan2Type.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan2Type.Name = "m_cbVlan2Type";
            this.m_cbVlan2Type.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan2Type.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan2Type.TabIndex = 12;
            this.m_cbVlan2Type.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Type_SelectionChangeCommitted);
            // 
            // m_cbVlan2Priority
            // 
            this.m_cbVlan2Priority.AvsRegistrationName = null;
            this.m_cbVlan2Priority.ControlIDString = "m_cbVlan2Priority";
            this.m_cbVlan2Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan2Priority.DropDownHeight = 243;
            this.m_cbVlan2Priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan2Priority.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan2Priority.FormattingEnabled = true;
            this.m_cbVlan2Priority.Label = this.m_lblVlan2Priority;
            this.m_cbVlan2Priority.Location = new System.Drawing.Point(117, 44);
            this.m_cbVlan2Priority.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan2Priority.Name = "m_cbVlan2Priority";
            this.m_cbVlan2Priority.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan2Priority.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan2Priority.TabIndex = 11;
            this.m_cbVlan2Priority.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Priority_SelectionChangeCommitted);
            // 
            // m_lblVlan2Id
            // 
            this.m_lblVlan2Id.AvsRegistrationName = null;
            this.m_lblVlan2Id.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan2Id.ControlIDString = "m_lblVlan2Id";
            this.m_lblVlan2Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2Id.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2Id.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan2Id.Location = new System.Drawing.Point(8, 19);
            this.m_lblVlan2Id.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan2Id.Name = "m_lblVlan2Id";
            this.m_lblVlan2Id.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2Id.TabIndex = 6;
            this.m_lblVlan2Id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan2Drop
            // 
            this.m_lblVlan2Drop.AvsRegistrationName = null;
            this.m_lblVlan2Drop.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan2Drop.ControlIDString = "m_lblVlan2Drop";
            this.m_lblVlan2Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2Drop.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2Drop.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan2Drop.Location = new System.Drawing.Point(8, 96);
            this.m_lblVlan2Drop.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan2Drop.Name = "m_lblVlan2Drop";
            this.m_lblVlan2Drop.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2Drop.TabIndex = 5;
            this.m_lblVlan2Drop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan2Type
            // 
            this.m_lblVlan2Type.AvsRegistrationName = null;
            this.m_lblVlan2Type.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan2Type.ControlIDString = "m_lblVlan2Type";
            this.m_lblVlan2Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2Type.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2Type.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan2Type.Location = new System.Drawing.Point(8, 70);
            this.m_lblVlan2Type.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan2Type.Name = "m_lblVlan2Type";
            this.m_lblVlan2Type.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2Type.TabIndex = 4;
            this.m_lblVlan2Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan2Priority
            // 
            this.m_lblVlan2Priority.AvsRegistrationName = null;
            this.m_lblVlan2Priority.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan2Priority.ControlIDString = "m_lblVlan2Priority";
            this.m_lblVlan2Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2Priority.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2Priority.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan2Priority.Location = new System.Drawing.Point(8, 44);
            this.m_lblVlan2Priority.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan2Priority.Name = "m_lblVlan2Priority";
            this.m_lblVlan2Priority.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2Priority.TabIndex = 3;
            this.m_lblVlan2Priority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gpVlan1
            // 
            this.m_gpVlan1.AvsRegistrationName = null;
            this.m_gpVlan1.ControlIDString = "Vlan1";
            this.m_gpVlan1.Controls.Add(this.m_txtVlan1Id);
            this.m_gpVlan1.Controls.Add(this.m_cbVlan1Drop);
            this.m_gpVlan1.Controls.Add(this.m_cbVlan1Type);
            this.m_gpVlan1.Controls.Add(this.m_cbVlan1Priority);
            this.m_gpVlan1.Controls.Add(this.m_lblVlan1Drop);
            this.m_gpVlan1.Controls.Add(this.m_lblVlan1Type);
            this.m_gpVlan1.Controls.Add(this.m_lblVlan1Priority);
            this.m_gpVlan1.Controls.Add(this.m_lblVlan1Id);
            this.m_gpVlan1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpVlan1.Location = new System.Drawing.Point(3, 34);
            this.m_gpVlan1.Margin = new System.Windows.Forms.Padding(2);
            this.m_gpVlan1.Name = "m_gpVlan1";
            this.m_gpVlan1.Padding = new System.Windows.Forms.Padding(4);
            this.m_gpVlan1.Size = new System.Drawing.Size(314, 125);
            this.m_gpVlan1.TabIndex = 77;
            this.m_gpVlan1.TabStop = false;
            // 
            // m_txtVlan1Id
            // 
            this.m_txtVlan1Id.AvsRegistrationName = null;
            this.m_txtVlan1Id.ControlIDString = "m_txtVlan1Id";
            this.m_txtVlan1Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtVlan1Id.Label = this.m_lblVlan1Id;
            this.m_txtVlan1Id.Location = new System.Drawing.Point(117, 17);
            this.m_txtVlan1Id.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtVlan1Id.Name = "m_txtVlan1Id";
            this.m_txtVlan1Id.Size = new System.Drawing.Size(191, 22);
            this.m_txtVlan1Id.TabIndex = 14;
            this.m_txtVlan1Id.TextInputManager = null;
            // 
            // m_cbVlan1Drop
            // 
            this.m_cbVlan1Drop.AvsRegistrationName = null;
            this.m_cbVlan1Drop.ControlIDString = "m_cbVlan1Drop";
            this.m_cbVlan1Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan1Drop.DropDownHeight = 243;
            this.m_cbVlan1Drop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan1Drop.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan1Drop.FormattingEnabled = true;
            this.m_cbVlan1Drop.Label = this.m_lblVlan1Drop;
            this.m_cbVlan1Drop.Location = new System.Drawing.Point(117, 96);
            this.m_cbVlan1Drop.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan1Drop.Name = "m_cbVlan1Drop";
            this.m_cbVlan1Drop.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan1Drop.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan1Drop.TabIndex = 10;
            this.m_cbVlan1Drop.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Drop_SelectionChangeCommitted);
            // 
            // m_cbVlan1Type
            // 
            this.m_cbVlan1Type.AvsRegistrationName = null;
            this.m_cbVlan1Type.ControlIDString = "m_cbVlan1Type";
            this.m_cbVlan1Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan1Type.DropDownHeight = 243;
            this.m_cbVlan1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan1Type.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan1Type.FormattingEnabled = true;
            this.m_cbVlan1Type.Label = this.m_lblVlan1Type;
            this.m_cbVlan1Type.Location = new System.Drawing.Point(117, 69);
            this.m_cbVlan1Type.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan1Type.Name = "m_cbVlan1Type";
            this.m_cbVlan1Type.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan1Type.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan1Type.TabIndex = 10;
            this.m_cbVlan1Type.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Type_SelectionChangeCommitted);
            // 
            // m_cbVlan1Priority
            // 
            this.m_cbVlan1Priority.AvsRegistrationName = null;
            this.m_cbVlan1Priority.ControlIDString = "m_cbVlan1Priority";
            this.m_cbVlan1Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan1Priority.DropDownHeight = 243;
            this.m_cbVlan1Priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan1Priority.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan1Priority.FormattingEnabled = true;
            this.m_cbVlan1Priority.Label = this.m_lblVlan1Priority;
            this.m_cbVlan1Priority.Location = new System.Drawing.Point(117, 42);
            this.m_cbVlan1Priority.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan1Priority.Name = "m_cbVlan1Priority";
            this.m_cbVlan1Priority.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan1Priority.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan1Priority.TabIndex = 9;
            this.m_cbVlan1Priority.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Priority_SelectionChangeCommitted);
            // 
            // m_lblVlan1Drop
            // 
            this.m_lblVlan1Drop.AvsRegistrationName = null;
            this.m_lblVlan1Drop.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan1Drop.ControlIDString = "m_lblVlan1Drop";
            this.m_lblVlan1Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1Drop.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1Drop.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan1Drop.Location = new System.Drawing.Point(8, 96);
            this.m_lblVlan1Drop.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan1Drop.Name = "m_lblVlan1Drop";
            this.m_lblVlan1Drop.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1Drop.TabIndex = 5;
            this.m_lblVlan1Drop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan1Type
            // 
            this.m_lblVlan1Type.AvsRegistrationName = null;
            this.m_lblVlan1Type.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan1Type.ControlIDString = "m_lblVlan1Type";
            this.m_lblVlan1Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1Type.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1Type.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan1Type.Location = new System.Drawing.Point(8, 69);
            this.m_lblVlan1Type.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan1Type.Name = "m_lblVlan1Type";
            this.m_lblVlan1Type.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1Type.TabIndex = 4;
            this.m_lblVlan1Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan1Priority
            // 
            this.m_lblVlan1Priority.AvsRegistrationName = null;
            this.m_lblVlan1Priority.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan1Priority.ControlIDString = "m_lblVlan1Priority";
            this.m_lblVlan1Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1Priority.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1Priority.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan1Priority.Location = new System.Drawing.Point(8, 42);
            this.m_lblVlan1Priority.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan1Priority.Name = "m_lblVlan1Priority";
            this.m_lblVlan1Priority.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1Priority.TabIndex = 3;
            this.m_lblVlan1Priority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan1Id
            // 
            this.m_lblVlan1Id.AvsRegistrationName = null;
            this.m_lblVlan1Id.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan1Id.ControlIDString = "m_lblVlan1Id";
            this.m_lblVlan1Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1Id.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1Id.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan1Id.Location = new System.Drawing.Point(8, 17);
            this.m_lblVlan1Id.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan1Id.Name = "m_lblVlan1Id";
            this.m_lblVlan1Id.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1Id.TabIndex = 2;
            this.m_lblVlan1Id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlanMode
            // 
            this.m_lblVlanMode.AutoSize = true;
            this.m_lblVlanMode.AvsRegistrationName = null;
            this.m_lblVlanMode.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlanMode.ControlIDString = "m_lblVlanMode";
            this.m_lblVlanMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlanMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlanMode.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlanMode.Location = new System.Drawing.Point(11, 0);
            this.m_lblVlanMode.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlanMode.Name = "m_lblVlanMode";
            this.m_lblVlanMode.Size = new System.Drawing.Size(0, 16);
            this.m_lblVlanMode.TabIndex = 75;
            this.m_lblVlanMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbVlanMode
            // 
            this.m_cbVlanMode.AvsRegistrationName = null;
            this.m_cbVlanMode.ControlIDString = "m_cbVlanMode";
            this.m_cbVlanMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlanMode.DropDownHeight = 243;
            this.m_cbVlanMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlanMode.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlanMode.FormattingEnabled = true;
            this.m_cbVlanMode.Label = this.m_lblVlanMode;
            this.m_cbVlanMode.Location = new System.Drawing.Point(120, 0);
            this.m_cbVlanMode.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlanMode.Name = "m_cbVlanMode";
            this.m_cbVlanMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlanMode.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlanMode.TabIndex = 76;
            this.m_cbVlanMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlanMode_SelectionChangeCommitted);
            // 
            // m_lblRemotetoLocal
            // 
            this.m_lblRemotetoLocal.AvsRegistrationName = null;
            this.m_lblRemotetoLocal.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblRemotetoLocal.ControlIDString = "m_lblRemotetoLocal";
            this.m_lblRemotetoLocal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRemotetoLocal.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRemotetoLocal.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblRemotetoLocal.Location = new System.Drawing.Point(341, 61);
            this.m_lblRemotetoLocal.Name = "m_lblRemotetoLocal";
            this.m_lblRemotetoLocal.Size = new System.Drawing.Size(316, 21);
            this.m_lblRemotetoLocal.TabIndex = 78;
            this.m_lblRemotetoLocal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblLocaltoRemote
            // 
            this.m_lblLocaltoRemote.AvsRegistrationName = null;
            this.m_lblLocaltoRemote.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblLocaltoRemote.ControlIDString = "m_lblLocaltoRemote";
            this.m_lblLocaltoRemote.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLocaltoRemote.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLocaltoRemote.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblLocaltoRemote.Location = new System.Drawing.Point(14, 58);
            this.m_lblLocaltoRemote.Name = "m_lblLocaltoRemote";
            this.m_lblLocaltoRemote.Size = new System.Drawing.Size(316, 21);
            this.m_lblLocaltoRemote.TabIndex = 75;
            this.m_lblLocaltoRemote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cbVlanModeRtoL
            // 
            this.m_cbVlanModeRtoL.AvsRegistrationName = null;
            this.m_cbVlanModeRtoL.ControlIDString = "m_cbVlanModeRtoL";
            this.m_cbVlanModeRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlanModeRtoL.DropDownHeight = 243;
            this.m_cbVlanModeRtoL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlanModeRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlanModeRtoL.FormattingEnabled = true;
            this.m_cbVlanModeRtoL.Label = this.m_lblVlanModeRtoL;
            this.m_cbVlanModeRtoL.Location = new System.Drawing.Point(120, 9);
            this.m_cbVlanModeRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlanModeRtoL.Name = "m_cbVlanModeRtoL";
            this.m_cbVlanModeRtoL.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlanModeRtoL.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlanModeRtoL.TabIndex = 76;
            this.m_cbVlanModeRtoL.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlanModeRtoL_SelectionChangeCommitted);
            // 
            // m_lblVlanModeRtoL
            // 
            this.m_lblVlanModeRtoL.AutoSize = true;
            this.m_lblVlanModeRtoL.AvsRegistrationName = null;
            this.m_lblVlanModeRtoL.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlanModeRtoL.ControlIDString = "m_lblVlanModeRtoL";
            this.m_lblVlanModeRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlanModeRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlanModeRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlanModeRtoL.Location = new System.Drawing.Point(11, 11);
            this.m_lblVlanModeRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlanModeRtoL.Name = "m_lblVlanModeRtoL";
            this.m_lblVlanModeRtoL.Size = new System.Drawing.Size(38, 16);
            this.m_lblVlanModeRtoL.TabIndex = 75;
            this.m_lblVlanModeRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gpVlan1RtoL
            // 
            this.m_gpVlan1RtoL.AvsRegistrationName = null;
            this.m_gpVlan1RtoL.ControlIDString = "Vlan1RtoL";
            this.m_gpVlan1RtoL.Controls.Add(this.m_txtVlan1IdRtoL);
            this.m_gpVlan1RtoL.Controls.Add(this.m_cbVlan1DropRtoL);
            this.m_gpVlan1RtoL.Controls.Add(this.m_cbVlan1TypeRtoL);
            this.m_gpVlan1RtoL.Controls.Add(this.m_cbVlan1PriorityRtoL);
            this.m_gpVlan1RtoL.Controls.Add(this.m_lblVlan1DropRtoL);
            this.m_gpVlan1RtoL.Controls.Add(this.m_lblVlan1TypeRtoL);
            this.m_gpVlan1RtoL.Controls.Add(this.m_lblVlan1PriorityRtoL);
            this.m_gpVlan1RtoL.Controls.Add(this.m_lblVlan1IdRtoL);
            this.m_gpVlan1RtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpVlan1RtoL.Location = new System.Drawing.Point(3, 34);
            this.m_gpVlan1RtoL.Margin = new System.Windows.Forms.Padding(2);
            this.m_gpVlan1RtoL.Name = "m_gpVlan1RtoL";
            this.m_gpVlan1RtoL.Padding = new System.Windows.Forms.Padding(4);
            this.m_gpVlan1RtoL.Size = new System.Drawing.Size(314, 125);
            this.m_gpVlan1RtoL.TabIndex = 77;
            this.m_gpVlan1RtoL.TabStop = false;
            // 
            // m_txtVlan1IdRtoL
            // 
            this.m_txtVlan1IdRtoL.AvsRegistrationName = null;
            this.m_txtVlan1IdRtoL.ControlIDString = "m_txtVlan1IdRtoL";
            this.m_txtVlan1IdRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtVlan1IdRtoL.Label = this.m_lblVlan1IdRtoL;
            this.m_txtVlan1IdRtoL.Location = new System.Drawing.Point(117, 17);
            this.m_txtVlan1IdRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtVlan1IdRtoL.Name = "m_txtVlan1IdRtoL";
            this.m_txtVlan1IdRtoL.Size = new System.Drawing.Size(191, 22);
            this.m_txtVlan1IdRtoL.TabIndex = 14;
            this.m_txtVlan1IdRtoL.TextInputManager = null;
            // 
            // m_cbVlan1DropRtoL
            // 
            this.m_cbVlan1DropRtoL.AvsRegistrationName = null;
            this.m_cbVlan1DropRtoL.ControlIDString = "m_cbVlan1DropRtoL";
            this.m_cbVlan1DropRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan1DropRtoL.DropDownHeight = 243;
            this.m_cbVlan1DropRtoL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan1DropRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan1DropRtoL.FormattingEnabled = true;
            this.m_cbVlan1DropRtoL.Label = this.m_lblVlan1DropRtoL;
            this.m_cbVlan1DropRtoL.Location = new System.Drawing.Point(117, 96);
            this.m_cbVlan1DropRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan1DropRtoL.Name = "m_cbVlan1DropRtoL";
            this.m_cbVlan1DropRtoL.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan1DropRtoL.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan1DropRtoL.TabIndex = 10;
            this.m_cbVlan1DropRtoL.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1DropRtoL_SelectionChangeCommitted);
            // 
            // m_cbVlan1TypeRtoL
            // 
            this.m_cbVlan1TypeRtoL.AvsRegistrationName = null;
            this.m_cbVlan1TypeRtoL.ControlIDString = "m_cbVlan1TypeRtoL";
            this.m_cbVlan1TypeRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan1TypeRtoL.DropDownHeight = 243;
            this.m_cbVlan1TypeRtoL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan1TypeRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan1TypeRtoL.FormattingEnabled = true;
            this.m_cbVlan1TypeRtoL.Label = this.m_lblVlan1TypeRtoL;
            this.m_cbVlan1TypeRtoL.Location = new System.Drawing.Point(117, 69);
            this.m_cbVlan1TypeRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan1TypeRtoL.Name = "m_cbVlan1TypeRtoL";
            this.m_cbVlan1TypeRtoL.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan1TypeRtoL.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan1TypeRtoL.TabIndex = 10;
            this.m_cbVlan1TypeRtoL.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1TypeRtoL_SelectionChangeCommitted);
            // 
            // m_cbVlan1PriorityRtoL
            // 
            this.m_cbVlan1PriorityRtoL.AvsRegistrationName = null;
            this.m_cbVlan1PriorityRtoL.ControlIDString = "m_cbVlan1PriorityRtoL";
            this.m_cbVlan1PriorityRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan1PriorityRtoL.DropDownHeight = 243;
            this.m_cbVlan1PriorityRtoL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan1PriorityRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan1PriorityRtoL.FormattingEnabled = true;
            this.m_cbVlan1PriorityRtoL.Label = this.m_lblVlan1PriorityRtoL;
            this.m_cbVlan1PriorityRtoL.Location = new System.Drawing.Point(117, 42);
            this.m_cbVlan1PriorityRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan1PriorityRtoL.Name = "m_cbVlan1PriorityRtoL";
            this.m_cbVlan1PriorityRtoL.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan1PriorityRtoL.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan1PriorityRtoL.TabIndex = 9;
            this.m_cbVlan1PriorityRtoL.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1PriorityRtoL_SelectionChangeCommitted);
            // 
            // m_lblVlan1DropRtoL
            // 
            this.m_lblVlan1DropRtoL.AvsRegistrationName = null;
            this.m_lblVlan1DropRtoL.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan1DropRtoL.ControlIDString = "m_lblVlan1DropRtoL";
            this.m_lblVlan1DropRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1DropRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1DropRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan1DropRtoL.Location = new System.Drawing.Point(8, 96);
            this.m_lblVlan1DropRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan1DropRtoL.Name = "m_lblVlan1DropRtoL";
            this.m_lblVlan1DropRtoL.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1DropRtoL.TabIndex = 5;
            this.m_lblVlan1DropRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan1TypeRtoL
            // 
            this.m_lblVlan1TypeRtoL.AvsRegistrationName = null;
            this.m_lblVlan1TypeRtoL.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan1TypeRtoL.ControlIDString = "m_lblVlan1TypeRtoL";
            this.m_lblVlan1TypeRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1TypeRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1TypeRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan1TypeRtoL.Location = new System.Drawing.Point(8, 69);
            this.m_lblVlan1TypeRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan1TypeRtoL.Name = "m_lblVlan1TypeRtoL";
            this.m_lblVlan1TypeRtoL.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1TypeRtoL.TabIndex = 4;
            this.m_lblVlan1TypeRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan1PriorityRtoL
            // 
            this.m_lblVlan1PriorityRtoL.AvsRegistrationName = null;
            this.m_lblVlan1PriorityRtoL.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan1PriorityRtoL.ControlIDString = "m_lblVlan1PriorityRtoL";
            this.m_lblVlan1PriorityRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1PriorityRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1PriorityRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan1PriorityRtoL.Location = new System.Drawing.Point(8, 42);
            this.m_lblVlan1PriorityRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan1PriorityRtoL.Name = "m_lblVlan1PriorityRtoL";
            this.m_lblVlan1PriorityRtoL.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1PriorityRtoL.TabIndex = 3;
            this.m_lblVlan1PriorityRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan1IdRtoL
            // 
            this.m_lblVlan1IdRtoL.AvsRegistrationName = null;
            this.m_lblVlan1IdRtoL.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan1IdRtoL.ControlIDString = "m_lblVlan1IdRtoL";
            this.m_lblVlan1IdRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1IdRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1IdRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan1IdRtoL.Location = new System.Drawing.Point(8, 17);
            this.m_lblVlan1IdRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan1IdRtoL.Name = "m_lblVlan1IdRtoL";
            this.m_lblVlan1IdRtoL.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1IdRtoL.TabIndex = 2;
            this.m_lblVlan1IdRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gpVlan2RtoL
            // 
            this.m_gpVlan2RtoL.AvsRegistrationName = null;
            this.m_gpVlan2RtoL.ControlIDString = "Vlan2";
            this.m_gpVlan2RtoL.Controls.Add(this.m_txtVlan2IdRtoL);
            this.m_gpVlan2RtoL.Controls.Add(this.m_cbVlan2DropRtoL);
            this.m_gpVlan2RtoL.Controls.Add(this.m_cbVlan2TypeRtoL);
            this.m_gpVlan2RtoL.Controls.Add(this.m_cbVlan2PriorityRtoL);
            this.m_gpVlan2RtoL.Controls.Add(this.m_lblVlan2IdRtoL);
            this.m_gpVlan2RtoL.Controls.Add(this.m_lblVlan2DropRtoL);
            this.m_gpVlan2RtoL.Controls.Add(this.m_lblVlan2TypeRtoL);
            this.m_gpVlan2RtoL.Controls.Add(this.m_lblVlan2PriorityRtoL);
            this.m_gpVlan2RtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpVlan2RtoL.Location = new System.Drawing.Point(3, 161);
            this.m_gpVlan2RtoL.Margin = new System.Windows.Forms.Padding(2);
            this.m_gpVlan2RtoL.Name = "m_gpVlan2RtoL";
            this.m_gpVlan2RtoL.Padding = new System.Windows.Forms.Padding(4);
            this.m_gpVlan2RtoL.Size = new System.Drawing.Size(314, 125);
            this.m_gpVlan2RtoL.TabIndex = 78;
            this.m_gpVlan2RtoL.TabStop = false;
            // 
            // m_txtVlan2IdRtoL
            // 
            this.m_txtVlan2IdRtoL.AvsRegistrationName = null;
            this.m_txtVlan2IdRtoL.ControlIDString = "m_txtVlan2IdRtoL";
            this.m_txtVlan2IdRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtVlan2IdRtoL.Label = this.m_lblVlan2IdRtoL;
            this.m_txtVlan2IdRtoL.Location = new System.Drawing.Point(117, 19);
            this.m_txtVlan2IdRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtVlan2IdRtoL.Name = "m_txtVlan2IdRtoL";
            this.m_txtVlan2IdRtoL.Size = new System.Drawing.Size(191, 22);
            this.m_txtVlan2IdRtoL.TabIndex = 14;
            this.m_txtVlan2IdRtoL.TextInputManager = null;
            // 
            // m_cbVlan2DropRtoL
            // 
            this.m_cbVlan2DropRtoL.AvsRegistrationName = null;
            this.m_cbVlan2DropRtoL.ControlIDString = "m_cbVlan2DropRtoL";
            this.m_cbVlan2DropRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan2DropRtoL.DropDownHeight = 243;
            this.m_cbVlan2DropRtoL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan2DropRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan2DropRtoL.FormattingEnabled = true;
            this.m_cbVlan2DropRtoL.Label = this.m_lblVlan2DropRtoL;
            this.m_cbVlan2DropRtoL.Location = new System.Drawing.Point(117, 96);
            this.m_cbVlan2DropRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan2DropRtoL.Name = "m_cbVlan2DropRtoL";
            this.m_cbVlan2DropRtoL.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan2DropRtoL.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan2DropRtoL.TabIndex = 13;
            this.m_cbVlan2DropRtoL.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2DropRtoL_SelectionChangeCommitted);
            // 
            // m_cbVlan2TypeRtoL
            // 
            this.m_cbVlan2TypeRtoL.AvsRegistrationName = null;
            this.m_cbVlan2TypeRtoL.ControlIDString = "m_cbVlan2TypeRtoL";
            this.m_cbVlan2TypeRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan2TypeRtoL.DropDownHeight = 243;
            this.m_cbVlan2TypeRtoL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan2TypeRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan2TypeRtoL.FormattingEnabled = true;
            this.m_cbVlan2TypeRtoL.Label = this.m_lblVlan2TypeRtoL;
            this.m_cbVlan2TypeRtoL.Location = new System.Drawing.Point(117, 70);
            this.m_cbVlan2TypeRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan2TypeRtoL.Name = "m_cbVlan2TypeRtoL";
            this.m_cbVlan2TypeRtoL.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan2TypeRtoL.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan2TypeRtoL.TabIndex = 12;
            this.m_cbVlan2TypeRtoL.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2TypeRtoL_SelectionChangeCommitted);
            // 
            // m_cbVlan2PriorityRtoL
            // 
            this.m_cbVlan2PriorityRtoL.AvsRegistrationName = null;
            this.m_cbVlan2PriorityRtoL.ControlIDString = "m_cbVlan2PriorityRtoL";
            this.m_cbVlan2PriorityRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan2PriorityRtoL.DropDownHeight = 243;
            this.m_cbVlan2PriorityRtoL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan2PriorityRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbVlan2PriorityRtoL.FormattingEnabled = true;
            this.m_cbVlan2PriorityRtoL.Label = this.m_lblVlan2PriorityRtoL;
            this.m_cbVlan2PriorityRtoL.Location = new System.Drawing.Point(117, 44);
            this.m_cbVlan2PriorityRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbVlan2PriorityRtoL.Name = "m_cbVlan2PriorityRtoL";
            this.m_cbVlan2PriorityRtoL.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVlan2PriorityRtoL.Size = new System.Drawing.Size(191, 23);
            this.m_cbVlan2PriorityRtoL.TabIndex = 11;
            this.m_cbVlan2PriorityRtoL.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2PriorityRtoL_SelectionChangeCommitted);
            // 
            // m_lblVlan2IdRtoL
            // 
            this.m_lblVlan2IdRtoL.AvsRegistrationName = null;
            this.m_lblVlan2IdRtoL.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan2IdRtoL.ControlIDString = "m_lblVlan2IdRtoL";
            this.m_lblVlan2IdRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2IdRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2IdRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan2IdRtoL.Location = new System.Drawing.Point(8, 19);
            this.m_lblVlan2IdRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan2IdRtoL.Name = "m_lblVlan2IdRtoL";
            this.m_lblVlan2IdRtoL.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2IdRtoL.TabIndex = 6;
            this.m_lblVlan2IdRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan2DropRtoL
            // 
            this.m_lblVlan2DropRtoL.AvsRegistrationName = null;
            this.m_lblVlan2DropRtoL.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan2DropRtoL.ControlIDString = "m_lblVlan2DropRtoL";
            this.m_lblVlan2DropRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2DropRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2DropRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan2DropRtoL.Location = new System.Drawing.Point(8, 96);
            this.m_lblVlan2DropRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan2DropRtoL.Name = "m_lblVlan2DropRtoL";
            this.m_lblVlan2DropRtoL.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2DropRtoL.TabIndex = 5;
            this.m_lblVlan2DropRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan2TypeRtoL
            // 
            this.m_lblVlan2TypeRtoL.AvsRegistrationName = null;
            this.m_lblVlan2TypeRtoL.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan2TypeRtoL.ControlIDString = "m_lblVlan2TypeRtoL";
            this.m_lblVlan2TypeRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2TypeRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2TypeRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan2TypeRtoL.Location = new System.Drawing.Point(8, 70);
            this.m_lblVlan2TypeRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan2TypeRtoL.Name = "m_lblVlan2TypeRtoL";
            this.m_lblVlan2TypeRtoL.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2TypeRtoL.TabIndex = 4;
            this.m_lblVlan2TypeRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan2PriorityRtoL
            // 
            this.m_lblVlan2PriorityRtoL.AvsRegistrationName = null;
            this.m_lblVlan2PriorityRtoL.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblVlan2PriorityRtoL.ControlIDString = "m_lblVlan2PriorityRtoL";
            this.m_lblVlan2PriorityRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2PriorityRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2PriorityRtoL.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblVlan2PriorityRtoL.Location = new System.Drawing.Point(8, 44);
            this.m_lblVlan2PriorityRtoL.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblVlan2PriorityRtoL.Name = "m_lblVlan2PriorityRtoL";
            this.m_lblVlan2PriorityRtoL.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2PriorityRtoL.TabIndex = 3;
            this.m_lblVlan2PriorityRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlSubControlsRtoL
            // 
            this.m_pnlSubControlsRtoL.Controls.Add(this.m_gpVlan2RtoL);
            this.m_pnlSubControlsRtoL.Controls.Add(this.m_gpVlan1RtoL);
            this.m_pnlSubControlsRtoL.Controls.Add(this.m_lblVlanModeRtoL);
            this.m_pnlSubControlsRtoL.Controls.Add(this.m_cbVlanModeRtoL);
            this.m_pnlSubControlsRtoL.Location = new System.Drawing.Point(333, 79);
            this.m_pnlSubControlsRtoL.Margin = new System.Windows.Forms.Padding(2);
            this.m_pnlSubControlsRtoL.Name = "m_pnlSubControlsRtoL";
            this.m_pnlSubControlsRtoL.Size = new System.Drawing.Size(319, 288);
            this.m_pnlSubControlsRtoL.TabIndex = 77;
            // 
            // m_streamSelector
            // 
            this.m_streamSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_streamSelector.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_streamSelector.Location = new System.Drawing.Point(5, 5);
            this.m_streamSelector.Margin = new System.Windows.Forms.Padding(2);
            this.m_streamSelector.MaximumSize = new System.Drawing.Size(648, 50);
            this.m_streamSelector.MinimumSize = new System.Drawing.Size(648, 50);
            this.m_streamSelector.Name = "m_streamSelector";
            this.m_streamSelector.Size = new System.Drawing.Size(648, 50);
            this.m_streamSelector.TabIndex = 6;
            this.m_streamSelector.TabStop = false;
            this.m_streamSelector.VisibleChanged += new System.EventHandler(this.m_streamSelector_VisibleChanged);
            // 
            // EtherSamBackConfigVlanPage
            // 
            this.Controls.Add(this.m_lblRemotetoLocal);
            this.Controls.Add(this.m_pnlSubControlsRtoL);
            this.Controls.Add(this.m_lblLocaltoRemote);
            this.Controls.Add(this.m_streamSelector);
            this.Controls.Add(this.m_pnlSubControls);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "EtherSamBackConfigVlanPage";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(657, 367);
            this.m_pnlSubControls.ResumeLayout(false);
            this.m_pnlSubControls.PerformLayout();
            this.m_gpVlan2.ResumeLayout(false);
            this.m_gpVlan1.ResumeLayout(false);
            this.m_gpVlan1RtoL.ResumeLayout(false);
            this.m_gpVlan2RtoL.ResumeLayout(false);
            this.m_pnlSubControlsRtoL.ResumeLayout(false);
            this.m_pnlSubControlsRtoL.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}

/*
 * Implements the event-editing page for a trace: it lists the events of the current single-pulse
 * trace, lets the user insert, modify or delete an event, and can start a new analysis. Every
 * trace operation is delegated to the presenter obtained in OnCreateView. The page is either in
 * view mode or in insert or modify mode, held in two flags. DisplayControlsByView and
 * DisplayControlByEvent read those flags, the application view and the selected row to decide
 * which buttons, labels and graph markers are shown or can be selected. Marker moves reported
 * through UpdateMarkersPosition, or read back from the presenter, become position, power, loss,
 * reflectance and attenuation readouts in UpdateCursorValues. In bidirectional view the table
 * stays empty and only two labels and an analyze button are shown.
 */
namespace Ralsanex.Otdr.F200.UI
{
    using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Otdr.F200.UI.Format;
    using Ralsanex.Otdr.F200.UI.ListViewControl;
    using Ralsanex.Otdr.F200.UI.Presenter;
    using Ralsanex.Otdr.F200.UI.Service;
    using Ralsanex.Otdr.F200.UI.View;
    using Ralsanex.Otdr.SignalProcessing;
    using Ralsanex.Otdr.Windows.Forms.Graph;
    using Convert = Ralsanex.Kernos.Convert;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    /// <summary>
    /// Page of the edit trace for F200 application.
    /// </summary>
    [CLSCompliant(false)]
    public class EditTracePage : ManagedRefreshPage, IEditTraceView
    {
        // Declaration of constants.
        private const int ColumnIconWidth = 32;
        /// <summary>
        /// Width of the position column. The list's third column gets this width minus the vertical
        /// scroll bar width, so the scroll bar fits inside a list whose width is the sum of all
        /// three column widths plus 4.
        /// </summary>
        private const int ColumnLocationWidth = 83;
        /// <summary>
        /// Width of the event number column, the second of the list's three columns.
        /// </summary>
        private const int ColumnNumberWidth = 29;

        // Indicate if the "Insert view" is active.
        private bool isInsertView;

        // Indicate if the "Modify view" is active.
        private bool isModifyView;

        // Indicate if the cursor is sliding.
        private bool increasing;

        // Storage of the event/section that will be inserted.
        private readonly EventSelection[] insertEvents =
        {
            new EventSelection(EventType.NegativeSplice),
            new EventSelection(EventType.ContinuousFiber),
            new EventSelection(EventType.Reflection),
            new EventSelection(EventType.Reflection, EventStatus.EndOfFiber),
            new EventSelection(EventType.Reflection, EventStatus.ReflectiveFailure)
        };

        // Storage of the event/section that can be modified.
        private readonly EventSelection[] modifyEvents =
        {
            new EventSelection(EventType.NegativeSplice),
            new EventSelection(EventType.ContinuousFiber),
            new EventSelection(EventType.Reflection),
            new EventSelection(EventType.Reflection, EventStatus.EndOfFiber),
            new EventSelection(EventType.Reflection, EventStatus.ReflectiveFailure)
        };

        // Callback on the selection change of the event table.
        private EventHandler listViewEventTableSelectedIndexChanged;

        // Window form of the application.
        private Form mainForm;

        // Storage of the complete event formatter.
        private readonly EventTableFormatter eventTableFormatter = new EventTableFormatter();

        // Width of the vertical scroll bar.
        private int scrollBarWidth = 17;

        // Storage of the application configuration.
        private ConfigurationStorage configurationStorage;

        // Work zone of the events.
        private IEventWorkZone eventWorkZone;

        // Work zone of the graphic.
        private IGraphicWorkZone graphicWorkZone;

        // Presenter of the page.
        private IEditTracePresenter presenter;

        // Factory of the presenters.
        private Factory presenterFactory;

        // Actions of the application.
        private Actions actions;

        // Service of the side bar.
        private ISideBarService sideBarService;

        // Service of the view activation.
        private IViewActivationService viewActivationService;

        // Title of the location column.
        private XLabel textBoxLocation = new XLabel();

        // Title of the number column.
        private XLabel textBoxNumber = new XLabel();

        /// <summary>
        /// Initializes a new instance of the <see cref="EditTracePage"/> class.
        /// </summary>
        public EditTracePage()
        {
            // Creates the child controls and adds them to the page. Both following steps move,
            // size or style these controls, so they must run after it.
            InitializeComponent();
            // Must run before InitializeControl: it replaces scrollBarWidth with the system value,
            // and InitializeControl subtracts that value from the position column width.
            InitializeDesigner();
            // Sets resource texts, background colours and list columns, and hooks the list
            // selection handler that later code detaches and reattaches.
            InitializeControl();
        }

        // Initialize texts, colors and columns of the controls.
        private void InitializeControl()
        {
            // Both bidirectional labels take the page background. They are the only labels
            // DisplayControlsByView shows in bidirectional view.
            labelEditAnlayseBidirectional.BackColor = base.BackColor;
            labelEditAnlayseBidirectional.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.EditAnalyseBidirectional;
            labelEditBidirectional.BackColor = base.BackColor;
            labelEditBidirectional.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.EditBidirectional;

            // textBoxLocation and textBoxNumber act as column titles above the list, whose own
            // header row is turned off. They start hidden. DisplayControlsByView shows them
            // outside bidirectional view and fills the location title with the current distance
            // unit.
            textBoxLocation.BackColor = SystemColors.ScrollBar;
            textBoxLocation.BorderStyle = BorderStyle.FixedSingle;
            textBoxLocation.Font = base.Font;
            textBoxLocation.TabStop = false;
            textBoxLocation.Visible = false;
            // Brought to front so the titles are drawn over the top edge of the list, which is
            // sent to the back further down.
            textBoxLocation.BringToFront();

            textBoxNumber.BackColor = SystemColors.ScrollBar;
            textBoxNumber.BorderStyle = BorderStyle.FixedSingle;
            textBoxNumber.Font = base.Font;
            textBoxNumber.TabStop = false;
            textBoxNumber.Visible = false;
            textBoxNumber.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.EventTitleNumber;
            textBoxNumber.BringToFront();

            // Row icons come from the shared small image list. FillEventTable picks each row's
            // index with ImageFormatter.GenerateEventSmallImage.
            listViewEventTableEdit.SmallImageList = ImageFormatter.EventSmallImageList;
            // Three columns in order: icon, number, position. Their titles stay empty because the
            // header row is hidden and replaced by the two title labels.
            listViewEventTableEdit.Columns.Add(string.Empty, ColumnIconWidth, HorizontalAlignment.Left);
            listViewEventTableEdit.Columns.Add(string.Empty, ColumnNumberWidth, HorizontalAlignment.Right);
            // With a 17-pixel scroll bar this column is 83 - 17 = 66 pixels wide, leaving room for
            // the scroll bar inside the 148-pixel list.
            listViewEventTableEdit.Columns.Add(string.Empty, ColumnLocationWidth - scrollBarWidth, HorizontalAlignment.Right);
            // The delegate is kept in a field so SelectItem, buttonInsert_Click and
            // listViewEventTableEdit_LostFocus can detach and reattach this same instance around
            // selection changes made in code.
            listViewEventTableSelectedIndexChanged = new EventHandler(listViewEventTableEdit_SelectedIndexChanged);
            listViewEventTableEdit.SelectedIndexChanged += listViewEventTableSelectedIndexChanged;
            // Sent to the back so the title labels above it stay visible over its top edge.
            listViewEventTableEdit.SendToBack();

            // Each button text comes from resources and replaces the placeholder text that
            // InitializeComponent set.
            buttonInsert.BackColor = base.BackColor;
            buttonInsert.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonInsert;
            buttonModify.BackColor = base.BackColor;
            buttonModify.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonModify;
            buttonDelete.BackColor = base.BackColor;
            buttonDelete.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonDelete;
            buttonAnalyze.BackColor = base.BackColor;
            buttonAnalyze.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonAnalyze;

            buttonSubCursorA.BackColor = base.BackColor;
            buttonSubCursorA.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonSubCursorA;
            buttonCursorA.BackColor = base.BackColor;
            buttonCursorA.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonCursorA;
            buttonCursorB.BackColor = base.BackColor;
            buttonCursorB.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonCursorB;
            buttonSubCursorB.BackColor = base.BackColor;
            buttonSubCursorB.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonSubCursorB;

            buttonPreviousPosition.BackColor = base.BackColor;
            // The step buttons show images instead of text. InitializeDesigner sets the matching
            // disabled images.
            buttonPreviousPosition.Image = Ralsanex.Otdr.F200.UI.Properties.Resources.PreviousLeft;
            buttonNextPosition.BackColor = base.BackColor;
            buttonNextPosition.Image = Ralsanex.Otdr.F200.UI.Properties.Resources.NextRight;

            // LabelPosition is also used as a format string: DisplayControlByEvent later replaces
            // this text with a version that includes the distance unit.
            labelPosition.BackColor = base.BackColor;
            labelPosition.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelPosition;
            buttonApplyPosition.BackColor = base.BackColor;
            buttonApplyPosition.Image = Ralsanex.Otdr.F200.UI.Properties.Resources.Apply;
            labelEventType.BackColor = base.BackColor;
            labelEventType.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelEventType;

            // The cursor readout labels only get their background here. UpdateCursorValues writes
            // their values, and DisplayControlsByView sets the A and B titles for the view
            // direction.
            labelCursorA.BackColor = base.BackColor;
            labelCursorB.BackColor = base.BackColor;
            labelCursorAB.BackColor = base.BackColor;
            labelCursorAPosition.BackColor = base.BackColor;
            labelCursorBPosition.BackColor = base.BackColor;
            labelCursorABPosition.BackColor = base.BackColor;
            labelCursorAPower.BackColor = base.BackColor;
            labelCursorBPower.BackColor = base.BackColor;
            labelCursorABPower.BackColor = base.BackColor;

            // Only the titles get resource texts. The loss, reflectance and attenuation values are
            // written by UpdateCursorValues.
            labelLossTitle.BackColor = base.BackColor;
            labelLossTitle.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelLoss;
            labelLoss.BackColor = base.BackColor;
            labelReflectanceTitle.BackColor = base.BackColor;
            labelReflectanceTitle.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelReflectance;
            labelReflectance.BackColor = base.BackColor;
            labelAttenuationTitle.BackColor = base.BackColor;
            labelAttenuationTitle.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelAttenuation;
            labelAttenuation.BackColor = base.BackColor;

            // Apply and cancel buttons are shown only in insert or modify mode, as set in
            // DisplayControlsByView.
            buttonApplyModify.BackColor = base.BackColor;
            buttonApplyModify.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonApplyModify;
            buttonApplyInsert.BackColor = base.BackColor;
            buttonApplyInsert.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonApplyInsert;
            buttonCancel.BackColor = base.BackColor;
            buttonCancel.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonCancel;
        }

        /// <summary>
        /// Retrieve the services and the presenter when the view is created.
        /// </summary>
        /// <param name="ID">Identifier of the view.</param>
        /// <param name="tag">Tag of the view.</param>
        public override void OnCreateView(ViewID ID, object tag)
        {
            // All dependencies are fetched from the work context's service container when the view
            // is created. None of these fields is set before OnCreateView, and the handlers and
            // refresh methods rely on it having run.
            mainForm = WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();
            sideBarService = WorkContext.Services.GetService<ISideBarService>(ApplicationServices.SideBarService);
            viewActivationService = WorkContext.Services.GetService<IViewActivationService>(ApplicationServices.ViewActivationService);
            eventWorkZone = WorkContext.Services.GetService<IEventWorkZone>(Ralsanex.Otdr.F200.UI.Service.Name.IEventWorkZone);
            graphicWorkZone = WorkContext.Services.GetService<IGraphicWorkZone>(Ralsanex.Otdr.F200.UI.Service.Name.IGraphicWorkZone);
            presenterFactory = WorkContext.Services.GetService<Factory>(Ralsanex.Otdr.F200.UI.Service.Name.PresenterFactory);
            // The presenter is requested by the EditTrace name, with this page passed as the view
            // argument, and cast to IEditTracePresenter.
            presenter = presenterFactory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.EditTrace, WorkContext, this) as IEditTracePresenter;
            configurationStorage = WorkContext.Services.GetService<ConfigurationStorage>(Ralsanex.Otdr.F200.UI.Service.Name.ConfigurationStorage);
            actions = WorkContext.Services.GetService<Actions>(Ralsanex.Otdr.F200.UI.Service.Name.Actions);

            // SetConfiguration is empty, so this call has no effect on the page's state.
            SetConfiguration();

            // The base class is called last, after all fields it might trigger use of are set.
            base.OnCreateView(ID, tag);
        }

        /// <summary>
        /// Refresh the content of the page.
        /// </summary>
        protected override void RefreshDirtyPage()
        {
            // The table is rebuilt first because DisplayControlsByView, through
            // DisplayControlByEvent, reads the selected row to set buttons and markers.
            FillEventTable();
            DisplayControlsByView();
        }

        /// <summary>
        /// Show the page and select the current event.
        /// </summary>
        /// <param name="displayInfo">Display information.</param>
        public override void ShowView(IViewInfo displayInfo)
        {
            base.ShowView(displayInfo);

            // Marker selection on the graph is switched off each time the page is shown. Selecting
            // the presenter's current event then stores it and zooms the graph on it.
            presenter.EnableMarkersForSelection(false, false, false, false);
            SetSelectedEvent(presenter.GetSelectedEvent());
        }

        /// <summary>
        /// Cancel insertion or modification with the escape key.
        /// </summary>
        /// <param name="e">Key event arguments.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Escape cancels only in insert or modify mode. In view mode it passes through after
            // the base handling.
            if (isInsertView || isModifyView)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    CancelView();
                }
            }
        }

        #region Properties

        /// <summary>
        /// Gets or sets <see cref="Presenter"/>.
        /// </summary>
        public IEditTracePresenter Presenter
        {
            // Exposes the presenter field so it can be read or replaced after OnCreateView.
            get { return presenter; }
            set { presenter = value; }
        }

        #endregion

        /// <summary>
        /// Refresh the page if shown.
        /// </summary>
        public void RefreshPage()
        {
            // RefreshIfShown is inherited; this page's refresh work is RefreshDirtyPage.
            RefreshIfShown();
        }

        /// <summary>
        /// Define the event that have to be selected.
        /// </summary>
        /// <param name="eventToSelect">Event to select.</param>
        public void SelectEvent(Event eventToSelect)
        {
            // While hidden the page only flags itself dirty. The selection is applied later,
            // because FillEventTable reselects presenter.GetSelectedEvent() when the page
            // refreshes.
            if (!isShown)
            {
                isDirty = true;
                return;
            }

            // Does nothing when the list is empty, has no selected row, or its selected row
            // already holds this event, compared with Equals on the row Tag.
            if ((listViewEventTableEdit.Items.Count == 0) || (listViewEventTableEdit.SelectedIndices.Count == 0) || (listViewEventTableEdit.Items[listViewEventTableEdit.SelectedIndices[0]].Tag.Equals(eventToSelect)))
            {
                return;
            }

            // Selects the matching row with the list handler detached, and passes the event to the
            // presenter.
            SelectItem(eventToSelect);
        }

        /// <summary>
        /// Store the hardware configuration. 
        /// Because no hardware configuration is required, don't do anything.
        /// </summary>
        public void SetConfiguration()
        {
        }

        /// <summary>
        /// Sets which cursor are selected.
        /// </summary>
        /// <param name="subMarkerASelected">Sub marker A selected.</param>
        /// <param name="markerASelected">Marker A selected.</param>
        /// <param name="markerBSelected">Marker B selected.</param>
        /// <param name="subMarkerBSelected">Sub marker B selected.</param>
        public void SetSelectedMarkersByMouse(bool subMarkerASelected, bool markerASelected, bool markerBSelected, bool subMarkerBSelected)
        {
            // Only the button colours are updated. No selection is sent back to the presenter,
            // since it came from the graph.
            SetMarkersButtonColor(subMarkerASelected, markerASelected, markerBSelected, subMarkerBSelected);
        }

        /// <summary>
        /// Updates the page to display markers new values.
        /// </summary>
        /// <param name="markersChangedEventArgs">Event that contain new values of markers.</param>
        public void UpdateMarkersPosition(MarkersChangedEventArgs markersChangedEventArgs)
        {
            // Cursor readouts are visible only in insert or modify mode, so marker moves are
            // ignored in view mode and while the page is hidden.
            if (isShown && ((isInsertView) || (isModifyView)))
            {
                UpdateCursorValues(markersChangedEventArgs);
            }
        }

        // Callback to run the dynamic analysis of the trace.
        private void buttonAnalyze_Click(object sender, EventArgs e)
        {
            // The whole analyze sequence runs on the UI thread: confirmation, wait dialog,
            // synchronous presenter.Analyze, and dialog close.
            try
            {
                string message;
                // The confirmation text depends on direction: A view, B view, or any other view,
                // which includes bidirectional. Each text embeds the wavelength formatted with its
                // unit.
                switch (presenter.ApplicationView)
                {
                    case ApplicationView.UnidirectionalA:
                        message = string.Format(Ralsanex.Otdr.F200.UI.Properties.Resources.MessageAnalyzeAB, OtdrFormatter.FormatWavelength(presenter.Wavelength, true));
                        break;
                    case ApplicationView.UnidirectionalB:
                        message = string.Format(Ralsanex.Otdr.F200.UI.Properties.Resources.MessageAnalyzeBA, OtdrFormatter.FormatWavelength(presenter.Wavelength, true));
                        break;
                    default:
                        message = string.Format(Ralsanex.Otdr.F200.UI.Properties.Resources.MessageAnalyzeBidirectional, OtdrFormatter.FormatWavelength(presenter.Wavelength, true));
                        break;
                }

                // Any answer other than Yes, including closing the box, leaves the trace
                // untouched.
                DialogResult result = MessageBox.ShowWithKeypadNavigation(message, mainForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result != DialogResult.Yes)
                {
                    return;
                }

                // Repaints the main form before the synchronous analysis starts on this thread.
                mainForm.Refresh();

                // The wait dialog is shown without blocking and refreshed so its message is
                // painted before presenter.Analyze runs. If Analyze throws, the using block still
                // disposes the dialog before the catch handlers below run.
                using (WaitDialog analysisProgressDialog = new WaitDialog())
                {
                    analysisProgressDialog.Owner = mainForm;
                    analysisProgressDialog.Message = Ralsanex.Otdr.F200.UI.Properties.Resources.MessageAnalysisInProgress;

                    analysisProgressDialog.Show();
                    analysisProgressDialog.Refresh();

                    presenter.Analyze();

                    analysisProgressDialog.Close();
                }
            }
            catch (BuildBidirectionalTraceException bidirectionalException)
            {
                // A failure to build the bidirectional trace shows its own message as an error
                // box. The page stays as it was.
                MessageBox.ShowWithKeypadNavigation(bidirectionalException.Message, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                // Any other exception goes to the thread exception dialog. Choosing Abort there
                // closes the main form; any other result returns to the page. Every handler below
                // uses this same pattern.
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }

        }

        // Callback to apply of the new event to insert.
        private void buttonApplyInsert_Click(object sender, EventArgs e)
        {
            try
            {
                // Apply the inserted event.
                EventSelection evnt = comboBoxEventType.SelectedItem as EventSelection;
                // Inserts using the type and status of the chosen combo entry.
                // DisplayControlsByView selects entry 0 when entering insert mode, so an item is
                // chosen here.
                presenter.InsertEvent(evnt.EventType, evnt.EventStatus);

                // Prevent selection of any marker.
                presenter.EnableMarkersForSelection(false, false, false, false);

                // Update variables that allow to display corrects labels, buttons and markers.
                isInsertView = false;
                // The flags are reset only after the presenter has accepted the edit. If it
                // throws, the page stays in insert mode with its markers, so the user can adjust
                // them and apply again.
                isModifyView = false;

                // Must follow the flag reset, because it switches the controls back to view mode.
                // The side bar, tabs and actions are then re-enabled, and this zone is activated
                // again.
                DisplayControlsByView();
                sideBarService.Enabled = true;
                SetTabEnable();
                ZoneActivationManager.ActivateZone(this);
            }
            catch (OverlappingPhysicalEventsException)
            {
                // Overlapping physical events produce an information box instead of the generic
                // error dialog, and insert mode stays active.
                MessageBox.ShowWithKeypadNavigation(Ralsanex.Otdr.F200.UI.Properties.Resources.MessageInsertEventException, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to apply the modification of the selected event.
        private void buttonApplyModify_Click(object sender, EventArgs e)
        {
            try
            {
                // A selected fiber section only has its loss recomputed from the markers. Any
                // other event takes its new type and status from the combo box.
                if (presenter.GetSelectedEvent() as FiberSection != null)
                {
                    // Modify attenuation only.
                    presenter.ModifySectionLoss();
                }
                else
                {
                    // Modify type and attenuation.
                    EventSelection evnt = comboBoxEventType.SelectedItem as EventSelection;
                    // DisplayControlByEvent has already set the combo to the entry matching the
                    // event, so an unchanged combo keeps the event's type.
                    presenter.ModifyEvent(evnt.EventType, evnt.EventStatus);
                }

                // Prevent selection of any marker.
                presenter.EnableMarkersForSelection(false, false, false, false);

                // Update variables that allow to display corrects labels, buttons and markers.
                isInsertView = false;
                // As after insert, modify mode ends only when the presenter call succeeded.
                isModifyView = false;

                DisplayControlsByView();
                sideBarService.Enabled = true;
                SetTabEnable();
                ZoneActivationManager.ActivateZone(this);
            }
            catch (OverlappingPhysicalEventsException)
            {
                // The same overlap message as for insert is reused for a rejected modification.
                MessageBox.ShowWithKeypadNavigation(Ralsanex.Otdr.F200.UI.Properties.Resources.MessageInsertEventException, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to cancel insertion or modification.
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The cancel button and the Escape key share this path.
            CancelView();
        }

        // Cancel insertion or modification.
        private void CancelView()
        {
            // Reselects the presenter's stored event in the list, which insert mode had cleared,
            // without firing the list's own selection handler.
            try
            {
                // Reselect initially selected event.
                SelectItem(presenter.GetSelectedEvent());

                // Prevent selection of any marker.
                presenter.EnableMarkersForSelection(false, false, false, false);

                // Update variables that allow to display corrects labels, buttons and markers.
                isInsertView = false;
                // Leaving either mode follows the same order as a successful apply: flags first,
                // then controls, side bar, tabs and zone activation.
                isModifyView = false;

                DisplayControlsByView();
                sideBarService.Enabled = true;
                SetTabEnable();
                ZoneActivationManager.ActivateZone(this);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to select marker A.
        private void buttonCursorA_Click(object sender, EventArgs e)
        {
            try
            {
                // Arguments are, in order, sub marker A, marker A, marker B, sub marker B. Only
                // the clicked marker is true.
                SetNewMarkerSelection(false, true, false, false);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to select marker B.
        private void buttonCursorB_Click(object sender, EventArgs e)
        {
            try
            {
                // Same call as for marker A, with only the marker B argument set.
                SetNewMarkerSelection(false, false, true, false);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to delete the selected event.
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Deleting asks for confirmation first. Any answer other than Yes returns at once.
                DialogResult result = MessageBox.ShowWithKeypadNavigation(Ralsanex.Otdr.F200.UI.Properties.Resources.MessageDeleteEvent, mainForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result != DialogResult.Yes)
                {
                    return;
                }

                // Deletes the event stored in the selected row's Tag. With no row selected,
                // nothing is deleted even after Yes.
                if ((listViewEventTableEdit.Items.Count > 0) && (listViewEventTableEdit.SelectedIndices.Count > 0))
                {
                    presenter.DeleteEvent(listViewEventTableEdit.Items[listViewEventTableEdit.SelectedIndices[0]].Tag as Event);
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to enable the insert mode.
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // Layout is suspended while many controls change visibility. The inner finally
                    // resumes it even if a step throws, before the outer catch shows the error.
                    SuspendLayout();

                    // The side bar stays disabled for the whole insert and is enabled again by
                    // apply or cancel.
                    sideBarService.Enabled = false;

                    // Loads the graphic page view identified by the graphicPageViewId context.
                    viewActivationService.LoadView(new ViewID(typeof(GraphicPage), new ViewContext("graphicPageViewId")));

                    // The flag is set before SetTabEnable and DisplayControlsByView, which both
                    // read it.
                    isInsertView = true;
                    SetTabEnable();

                    // Temporaly remove local callback of the selection change.
                    listViewEventTableEdit.SelectedIndexChanged -= listViewEventTableSelectedIndexChanged;

                    // Unselect any event.
                    foreach (ListViewItem item in listViewEventTableEdit.Items)
                    {
                        // Rows are cleared with the handler detached, so SetSelectedEvent and
                        // DisplayControlByEvent do not run once per row; the presenter's selected
                        // event and the graph zoom are left as they were.
                        item.Selected = false;
                    }

                    // Enable callback of the selection change.
                    listViewEventTableEdit.SelectedIndexChanged += listViewEventTableSelectedIndexChanged;

                    // Switches the controls to insert mode, fills the combo with the insert
                    // entries and makes all four markers selectable.
                    DisplayControlsByView();

                    // Fills the readouts from the presenter's current markers, since no marker
                    // change has been reported yet in this mode.
                    UpdateCursorValues();

                    ZoneActivationManager.ActivateZone(this);
                }
                finally
                {
                    ResumeLayout(false);
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to enable the edit mode.
        private void buttonModify_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike insert, the list selection is kept: the event to modify is the selected
                // row, and DisplayControlsByView disables the list while modify mode is on.
                sideBarService.Enabled = false;

                viewActivationService.LoadView(new ViewID(typeof(GraphicPage), new ViewContext("graphicPageViewId")));

                // Store the fact that we are on modify page.
                isModifyView = true;
                // Set after the flag so the tabs and actions are disabled for the modification.
                SetTabEnable();

                // Refills the combo with the modify entries, then DisplayControlByEvent selects
                // the entry matching the selected event.
                DisplayControlsByView();

                UpdateCursorValues();

                ZoneActivationManager.ActivateZone(this);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to move markers of one step forward.
        private void buttonNextPosition_Click(object sender, EventArgs e)
        {
            try
            {
                // A click moves the markers by one step. The overload taking a flag is called with
                // true on key or mouse press and false on release.
                presenter.IncreaseMarkers();
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to move markers of one step forward.
        private void buttonNextPosition_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Avoid a lot of move if the return key remains down
                if ((!increasing) && (e.KeyCode == Keys.Return))
                {
                    // increasing is shared by the next and previous buttons. Holding Return raises
                    // repeated KeyDown events, and the flag lets only the first reach the
                    // presenter until KeyUp clears it.
                    increasing = true;
                    presenter.IncreaseMarkers(true);
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to stop the markers to move of one step forward.
        private void buttonNextPosition_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Any key release clears the flag and sends false, not only a release of Return.
                increasing = false;
                presenter.IncreaseMarkers(false);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to move markers of one step forward.
        private void buttonNextPosition_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Control.MouseButtons is the live button state, so only a press of the left
                // button alone starts the move; left plus another button does not match.
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    presenter.IncreaseMarkers(true);
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to stop the markers to move of one step forward.
        private void buttonNextPosition_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Sent for a release of any button, including one that started no move.
                presenter.IncreaseMarkers(false);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to move markers of one step backward.
        private void buttonPreviousPosition_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirror of buttonNextPosition_Click, moving one step backward.
                presenter.DecreaseMarkers();
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to move markers of one step backward.
        private void buttonPreviousPosition_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Avoid a lot of move if the return key remains down
                if ((!increasing) && (e.KeyCode == Keys.Return))
                {
                    increasing = true;
                    // Same guard as for the next button, using the same shared flag.
                    presenter.DecreaseMarkers(true);
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to stop the markers to move of one step backward.
        private void buttonPreviousPosition_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                increasing = false;
                // Clears the shared flag, so a release here also re-arms the next button's
                // KeyDown.
                presenter.DecreaseMarkers(false);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to move markers of one step backward.
        private void buttonPreviousPosition_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    // Same left-button-only check as the next button.
                    presenter.DecreaseMarkers(true);
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to stop the markers to move of one step backward.
        private void buttonPreviousPosition_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Mirror of buttonNextPosition_MouseUp.
                presenter.DecreaseMarkers(false);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to select sub marker A.
        private void buttonSubCursorA_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the sub marker A argument is set; SetNewMarkerSelection decides what the
                // click changes.
                SetNewMarkerSelection(true, false, false, false);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to select sub marker B.
        private void buttonSubCursorB_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the sub marker B argument is set.
                SetNewMarkerSelection(false, false, false, true);
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to show the reflectance according to the selected event type.
        private void comboBoxEventType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                EventSelection selectedEvent = comboBoxEventType.SelectedItem as EventSelection;
                // Reflectance labels are shown only for combo entries of type Reflection,
                // including the end-of-fiber and reflective-failure variants. No selection hides
                // them.
                if ((selectedEvent != null) && (selectedEvent.EventType == EventType.Reflection))
                {
                    labelReflectance.Visible = true;
                    labelReflectanceTitle.Visible = true;
                }
                else
                {
                    labelReflectance.Visible = false;
                    labelReflectanceTitle.Visible = false;
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to unselect items in edit event list if view is the insert one.
        private void listViewEventTableEdit_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // The list stays enabled in insert mode, so a clicked row would look selected.
                // Losing focus clears every row with the handler detached, so the presenter's
                // selection is not changed.
                SuspendLayout();

                if (isInsertView)
                {
                    // Temporaly remove local callback of the selection change.
                    listViewEventTableEdit.SelectedIndexChanged -= listViewEventTableSelectedIndexChanged;

                    // Unselect any event.
                    foreach (ListViewItem item in listViewEventTableEdit.Items)
                    {
                        item.Selected = false;
                    }

                    // Enable callback of the selection change.
                    listViewEventTableEdit.SelectedIndexChanged += listViewEventTableSelectedIndexChanged;
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
            finally
            {
                // Resumes layout even when the handler threw and the error dialog was shown.
                ResumeLayout(false);
            }
        }

        // Callback to redraw the displayed marker according to the selected event and to enable modifications.
        private void listViewEventTableEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected index is used; InitializeDesigner turns off multiple
                // selection.
                if ((listViewEventTableEdit.Items.Count > 0) && (listViewEventTableEdit.SelectedIndices.Count > 0))
                {
                    SetSelectedEvent(listViewEventTableEdit.Items[listViewEventTableEdit.SelectedIndices[0]].Tag as Event);
                }

                // The controls are updated even when no row is selected, for example after
                // FillEventTable cleared the list.
                DisplayControlByEvent();
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Callback to move the selected marker A to the entered position.
        private void textBoxPosition_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Check position range of new event.
                SinglePulseTrace trace = presenter.SinglePulseTrace;
                // Without a single-pulse trace no range can be computed, and the typed text is
                // accepted without moving markers.
                if (trace == null)
                {
                    return;
                }

                // The valid range in metres runs from the first event's position to the position
                // of the last sample.
                double startPosition = trace.EventTable[0].Position;
                double endPosition = trace.ConvertSampleIndexToPosition(trace.NumberOfSamples - 1);

                // In B view, distances are measured back from the span end, so the range is
                // mirrored. For example, a span end at 10000 m, a first event at 0 m and a last
                // sample at 12000 m give a range of -2000 to 10000 m.
                if (presenter.ApplicationView == ApplicationView.UnidirectionalB)
                {
                    // Revert reference frame.
                    double originalEndPosition = trace.EventTable.SpanEndEvent.Position;
                    // The start value is kept before it is overwritten, because the mirrored end
                    // needs it.
                    double originalStartPosition = startPosition;
                    startPosition = originalEndPosition - endPosition;
                    endPosition = originalEndPosition - originalStartPosition;
                }

                double position = 0.0;

                // These remain NaN if parsing throws before the presenter fills them.
                double subMarkerA = double.NaN;
                double markerA = double.NaN;
                double markerB = double.NaN;
                double subMarkerB = double.NaN;
                double newMarkerA = double.NaN;

                try
                {
                    // Get value from text box.
                    position = double.Parse(textBoxPosition.Text, NumberStyles.Number, OtdrFormatter.DistanceFormatter);
                    // Parsing uses the distance formatter's culture. NaN or infinity cancels, but
                    // the range checks below still run.
                    if (double.IsNaN(position) || double.IsInfinity(position))
                    {
                        e.Cancel = true;
                    }

                    // Convert cursors in current distance unit to maters.
                    presenter.GetMarkersPositions(ref subMarkerA, ref markerA, ref markerB, ref subMarkerB);
                    // The typed value and the four current marker positions are in the display
                    // distance unit and are converted to metres, matching startPosition and
                    // endPosition.
                    newMarkerA = Convert.ToUnit(position, OtdrFormatter.DistanceUnit, Unit.m);
                    subMarkerA = Convert.ToUnit(subMarkerA, OtdrFormatter.DistanceUnit, Unit.m);
                    markerA = Convert.ToUnit(markerA, OtdrFormatter.DistanceUnit, Unit.m);
                    markerB = Convert.ToUnit(markerB, OtdrFormatter.DistanceUnit, Unit.m);
                    subMarkerB = Convert.ToUnit(subMarkerB, OtdrFormatter.DistanceUnit, Unit.m);

                    // DistanceFormatter is cast to CultureInfo to read how many decimals the
                    // display uses.
                    CultureInfo distanceCulture = OtdrFormatter.DistanceFormatter as CultureInfo;
                    // The bound is rounded to the shown decimals so a value displayed by the page
                    // is accepted. A start of 12.3 m shown in km with 3 decimals becomes 0.012,
                    // and typing 0.012 passes because 0.012 - 1e-10 is not greater than 0.012.
                    double strictStart = RoundValue(Convert.ToUnit(startPosition, Unit.m, OtdrFormatter.DistanceUnit), distanceCulture.NumberFormat.NumberDecimalDigits);
                    if (strictStart - 1e-10 > position)
                    {
                        e.Cancel = true;
                        // Below the range, the box shows the start, and all four markers shift
                        // together so marker A sits on it and their spacing is kept.
                        textBoxPosition.Text = OtdrFormatter.FormatDistance(startPosition);
                        double distance = startPosition - markerA;
                        // All arguments here are in metres: the start bound and the marker
                        // positions converted above.
                        presenter.SetMarkersPositions(subMarkerA + distance, startPosition, markerB + distance, subMarkerB + distance);
                    }

                    double strictEnd = RoundValue(Convert.ToUnit(endPosition, Unit.m, OtdrFormatter.DistanceUnit), distanceCulture.NumberFormat.NumberDecimalDigits);
                    // Above the range the same tolerance and clamp apply at the last sample
                    // position.
                    if (strictEnd + 1e-10 < position)
                    {
                        e.Cancel = true;
                        textBoxPosition.Text = OtdrFormatter.FormatDistance(endPosition);
                        // Marker A is set directly, then again with the whole set, each marker
                        // shifted by the same distance.
                        presenter.MarkerAPosition = endPosition;
                        double distance = endPosition - markerA;
                        presenter.SetMarkersPositions(subMarkerA + distance, endPosition, markerB + distance, subMarkerB + distance);
                    }
                }
                catch
                {
                    // Any parse or conversion failure cancels validation.
                    e.Cancel = true;
                }

                // Cancelling Validating keeps focus in the text box. The readouts are refreshed
                // from the presenter, which already holds any clamped markers, and the message
                // shows the allowed range with units.
                if (e.Cancel)
                {
                    // Display previous value.
                    UpdateCursorValues();
                    MessageBox.ShowWithKeypadNavigation(string.Format(Ralsanex.Otdr.F200.UI.Properties.Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatDistance(startPosition, true), OtdrFormatter.FormatDistance(endPosition, true)), mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Move markers to the new position.
                    double offset = newMarkerA - markerA;
                    // All markers move by A's offset to keep their spacing. Moving A from 500 m to
                    // 700 m adds 200 m, so sub A goes from 450 to 650, B from 600 to 800 and sub B
                    // from 650 to 850.
                    presenter.SetMarkersPositions(subMarkerA + offset, newMarkerA, markerB + offset, subMarkerB + offset);
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        // Change the visibility of controls according to the event type.
        private void DisplayControlByEvent()
        {
            // View mode means neither insert nor modify is active. It is read by the visibility
            // and marker blocks below.
            bool modeView = (!isInsertView) && (!isModifyView);

            Event selectedEvent = null;
            // selectedEvent stays null when the list is empty or nothing is selected; later blocks
            // treat that as no physical event.
            if (listViewEventTableEdit.Items.Count > 0 && listViewEventTableEdit.SelectedIndices.Count > 0)
            {
                selectedEvent = listViewEventTableEdit.Items[listViewEventTableEdit.SelectedIndices[0]].Tag as Event;
            }

            // Setup buttons' availability.
            if (presenter.ApplicationView != ApplicationView.Bidirectional && presenter.SinglePulseTrace != null)
            {
                // Apply user rights.
                OtdrTracePermission permissions = Permission.CheckPermission(presenter.SinglePulseTrace);
                // Edit buttons are possible only in a unidirectional view with a trace. Each needs
                // its permission flag from Permission.CheckPermission, and delete and modify also
                // need EventAnalysis to accept the selected event, which may be null.
                if ((permissions & OtdrTracePermission.DeleteEvent) == OtdrTracePermission.DeleteEvent)
                {
                    buttonDelete.Enabled = EventAnalysis.CanDeleteEvent(selectedEvent);
                }
                else
                {
                    buttonDelete.Enabled = false;
                }

                if ((permissions & OtdrTracePermission.EditEvent) == OtdrTracePermission.EditEvent)
                {
                    buttonModify.Enabled = EventAnalysis.CanModifyEvent(selectedEvent);
                }
                else
                {
                    buttonModify.Enabled = false;
                }

                // Insert depends only on the permission, not on the selected row.
                buttonInsert.Enabled = (permissions & OtdrTracePermission.InsertEvent) == OtdrTracePermission.InsertEvent;
            }
            else
            {
                // Bidirectional view, or no single-pulse trace, disables all three edit buttons.
                buttonDelete.Enabled = false;
                buttonModify.Enabled = false;
                buttonInsert.Enabled = false;
            }

            // All four marker buttons start enabled. The mode blocks below disable some of them.
            buttonSubCursorA.Enabled = true;
            buttonCursorA.Enabled = true;
            buttonCursorB.Enabled = true;
            buttonSubCursorB.Enabled = true;

            PhysicalEvent phisicalEvent = selectedEvent as PhysicalEvent;

            // Position and type controls are hidden when the row is not a physical event (for
            // example a fiber section, or no row) unless insert mode is on, which needs them
            // without a selected row.
            if (phisicalEvent == null && !isInsertView)
            {
                labelPosition.Visible = false;
                textBoxPosition.Visible = false;
                buttonApplyPosition.Visible = false;

                labelEventType.Visible = false;
                comboBoxEventType.Visible = false;
            }
            else
            {
                if ((phisicalEvent != null) && (isModifyView))
                {
                    // Show corresponding event type.
                    comboBoxEventType.SelectedIndex = -1;
                    // Picks the combo entry that matches the event: the same type, with matching
                    // end-of-fiber or reflective-failure flags, or, when the event has neither
                    // flag, the first entry of that type. A reflection with end-of-fiber skips
                    // entries without that flag and lands on the one carrying it.
                    foreach (EventSelection evnt in modifyEvents)
                    {
                        if (phisicalEvent.Type == evnt.EventType)
                        {
                            if (((phisicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber && (evnt.EventStatus & EventStatus.EndOfFiber) == EventStatus.EndOfFiber) || ((phisicalEvent.Status & EventStatus.ReflectiveFailure) == EventStatus.ReflectiveFailure && (evnt.EventStatus & EventStatus.ReflectiveFailure) == EventStatus.ReflectiveFailure))
                            {
                                comboBoxEventType.SelectedItem = evnt;
                                break;
                            }

                            if ((phisicalEvent.Status & EventStatus.EndOfFiber) != EventStatus.EndOfFiber && (phisicalEvent.Status & EventStatus.ReflectiveFailure) != EventStatus.ReflectiveFailure)
                            {
                                comboBoxEventType.SelectedItem = evnt;
                                break;
                            }
                        }
                    }

                    // With no match, the first entry is selected.
                    if (comboBoxEventType.SelectedIndex == -1)
                    {
                        comboBoxEventType.SelectedIndex = 0;
                    }
                }

                // Display controls relative to an event.
                labelPosition.Text = string.Format(Ralsanex.Otdr.F200.UI.Properties.Resources.LabelPosition, Convert.UnitToString((int)OtdrFormatter.DistanceUnit, true));

                // These controls are shown only in insert or modify mode; in view mode they stay
                // hidden even for a physical event.
                labelPosition.Visible = (!modeView);
                textBoxPosition.Visible = (!modeView);
                buttonApplyPosition.Visible = (!modeView);

                labelEventType.Visible = (!modeView);
                comboBoxEventType.Visible = (!modeView);
            }

            // Reflectance is shown in insert mode or for a modified reflection. The block at the
            // end of this method sets it again from the combo selection.
            if ((isInsertView) || ((phisicalEvent != null) && (phisicalEvent.Type == EventType.Reflection) && (isModifyView)))
            {
                labelReflectanceTitle.Visible = true;
                labelReflectance.Visible = true;
            }
            else
            {
                labelReflectanceTitle.Visible = false;
                labelReflectance.Visible = false;
            }

            // Modifying a fiber section uses only markers A and B. The sub marker buttons are
            // disabled, and attenuation is shown in the spot reflectance shares.
            if (isModifyView && selectedEvent is FiberSection)
            {
                // Attenuation: Modify only.
                labelAttenuationTitle.Visible = true;
                labelAttenuation.Visible = true;
                buttonSubCursorA.Enabled = false;
                buttonSubCursorB.Enabled = false;

                presenter.EnableMarkersForSelection(false, true, true, false);
                presenter.ShowMarkers(false, true, true, false);

                // Applied after the presenter's selectable markers change, so a stale selection is
                // corrected.
                SetCurrentMarkerSelection();

                EventCollection events = presenter.SinglePulseTrace.EventTable;
                // Marker A is placed at the CursorB of the event just before the section in the
                // event table.
                int index = events.IndexOf(selectedEvent) - 1;

                PhysicalEvent eventB = events[index] as PhysicalEvent;
                if (eventB != null)
                {
                    double p = eventB.CursorB;
                    if (presenter.ApplicationView == ApplicationView.UnidirectionalB)
                    {
                        // In B view the position is converted with the span end position before it
                        // is given to the presenter.
                        p = BidirectionalTrace.ConvertBidirectionalPosition(events.SpanEndEvent.Position, p);
                    }

                    presenter.MarkerAPosition = p;
                }
            }

            // Modifying a physical event uses all four markers, and attenuation is hidden.
            if (isModifyView && (selectedEvent as PhysicalEvent != null))
            {
                labelAttenuationTitle.Visible = false;
                labelAttenuation.Visible = false;
                buttonSubCursorA.Enabled = true;
                buttonSubCursorB.Enabled = true;

                PhysicalEvent e = selectedEvent as PhysicalEvent;
                // For the first event, marker A and sub A cannot be selected or typed: the
                // position controls are hidden and their buttons disabled, so only B and sub B
                // remain selectable.
                if ((e.Status & EventStatus.IsFirstEvent) == EventStatus.IsFirstEvent)
                {
                    labelPosition.Visible = false;
                    textBoxPosition.Visible = false;
                    buttonApplyPosition.Visible = false;
                    presenter.EnableMarkersForSelection(false, false, true, true);
                    buttonCursorA.Enabled = false;
                    buttonSubCursorA.Enabled = false;
                }
                else
                {
                    presenter.EnableMarkersForSelection(true, true, true, true);
                }

                // All four markers are drawn even when A and sub A cannot be selected.
                presenter.ShowMarkers(true, true, true, true);

                SetCurrentMarkerSelection();
            }

            // Insert mode makes all four markers visible and selectable, whatever row was last
            // selected.
            if (isInsertView)
            {
                labelAttenuationTitle.Visible = false;
                labelAttenuation.Visible = false;
                buttonSubCursorA.Enabled = true;
                buttonSubCursorB.Enabled = true;

                presenter.EnableMarkersForSelection(true, true, true, true);
                presenter.ShowMarkers(true, true, true, true);

                SetCurrentMarkerSelection();
            }

            // In view mode markers cannot be selected. Outside bidirectional view, a fiber section
            // shows only A and B, and any other row shows all four.
            if (modeView)
            {
                if (presenter.ApplicationView != ApplicationView.Bidirectional)
                {
                    presenter.EnableMarkersForSelection(false, false, false, false);

                    // Show cursors for selected section only in view mode.
                    if (selectedEvent is FiberSection)
                    {
                        presenter.ShowMarkers(false, true, true, false);
                    }
                    else
                    {
                        presenter.ShowMarkers(true, true, true, true);
                    }
                }

                // Attenuation is shown only while a fiber section is modified.
                labelAttenuationTitle.Visible = false;
                labelAttenuation.Visible = false;
            }

            // Final word on reflectance: shown only when the combo holds a Reflection entry, in
            // modify mode on a physical event or in insert mode.
            EventSelection evenSelection = comboBoxEventType.SelectedItem as EventSelection;
            if ((isModifyView && phisicalEvent != null && evenSelection != null && evenSelection.EventType == EventType.Reflection) || (isInsertView && evenSelection != null && evenSelection.EventType == EventType.Reflection))
            {
                labelReflectance.Visible = true;
                labelReflectanceTitle.Visible = true;
            }
            else
            {
                labelReflectance.Visible = false;
                labelReflectanceTitle.Visible = false;
            }
        }

        // Fill the edit event table with the events of the trace.
        private void FillEventTable()
        {
            try
            {
                // BeginUpdate and SuspendLayout pair with the finally block, which also runs on
                // the early return for bidirectional view and leaves the list empty there.
                SuspendLayout();
                listViewEventTableEdit.BeginUpdate();

                // The list is rebuilt in full on each refresh; no row from an earlier fill
                // survives.
                listViewEventTableEdit.Items.Clear();

                if (presenter.ApplicationView == ApplicationView.Bidirectional)
                {
                    return;
                }

                // If the presenter's event is not among the rows, row 0 stays the one highlighted.
                int selectedIndex = 0;

                // Store initial event selection.
                Event initialSelectedEvent = presenter.GetSelectedEvent();

                // Fill event table.
                eventTableFormatter.Measure = presenter.SinglePulseTrace;
                // In B view events are listed in reverse by distance. Fiber sections are listed
                // only when the configuration asks for them.
                eventTableFormatter.RevertByDistance = (presenter.ApplicationView == ApplicationView.UnidirectionalB);
                eventTableFormatter.ShowFiberSections = configurationStorage.MainConfiguration.Event.ShowFiberSections;
                eventTableFormatter.ShowInjectionLevel = false;
                // The basic thresholds from the configuration are passed to the formatter, which
                // returns one EventData per row.
                Collection<EventData> EventDatas = eventTableFormatter.BuildEventTable(configurationStorage.MainConfiguration.Threshold.BasicThresholds);

                foreach (EventData evnt in EventDatas)
                {
                    ListViewItem eventItem = new ListViewItem();
                    eventItem.ImageIndex = ImageFormatter.GenerateEventSmallImage(evnt.Event);
                    // The Event is kept in Tag. Selection, delete, SelectItem and the mouse click
                    // handler all read it back from there.
                    eventItem.Tag = evnt.Event;
                    // The item's own first sub item stands in the icon column.
                    // Only two formatted columns from the EventData are added as owner-drawn sub
                    // items.
                    for (int i = 0; i < 2; ++i)
                    {
                        // Change sub item class for owner draw support.
                        ListViewSubItemOwnerDraw subItem = new ListViewSubItemOwnerDraw();

                        // Only the first two formatted columns of each EventData are shown, after
                        // the item's own empty first sub item in the icon column.
                        subItem.Text = evnt[i].Text;
                        eventItem.SubItems.Add(subItem);
                    }

                    listViewEventTableEdit.Items.Add(eventItem);

                    // Compared by reference through object casts, so any overloaded equality on
                    // Event is bypassed.
                    if ((object)initialSelectedEvent == (object)evnt.Event)
                    {
                        selectedIndex = eventItem.Index;
                    }
                }

                // The bounds check guards the list being empty, in which case nothing is selected
                // or sent to the presenter.
                if (listViewEventTableEdit.Items.Count > 0 && selectedIndex >= 0 && selectedIndex < listViewEventTableEdit.Items.Count)
                {
                    listViewEventTableEdit.Items[selectedIndex].Selected = true;
                    listViewEventTableEdit.EnsureVisible(selectedIndex);
                    // The presenter gets the initial event even when row 0 was highlighted because
                    // the event was not found. A null event only hides the markers.
                    SetSelectedEvent(initialSelectedEvent);
                }
            }
            finally
            {
                listViewEventTableEdit.EndUpdate();
                ResumeLayout(false);
            }
        }

        // Round a double according to a number of decimals.
        private static double RoundValue(double value, int numberOfDecimals)
        {
            // Negative decimal counts throw before any computation.
            if (numberOfDecimals < 0)
            {
                throw new ArgumentOutOfRangeException("numberOfDecimals");
            }

            // Rounds half away from zero. With 3 decimals, 1.23456 gives floor(1234.56 + 0.5) *
            // 0.001 = 1.235, and -1.23456 gives ceiling(-1234.56 - 0.5) * 0.001 = -1.235.
            double roundingValue = Math.Pow(10, -numberOfDecimals);

            if (value >= 0)
            {
                return Math.Floor((value / roundingValue) + 0.5f) * roundingValue;
            }

            return Math.Ceiling((value / roundingValue) - 0.5f) * roundingValue;
        }

        // Select the event in the event table.
        private void SelectItem(Event eventToSelect)
        {
            try
            {
                // Temporaly remove local callback of the selection change.
                listViewEventTableEdit.SelectedIndexChanged -= listViewEventTableSelectedIndexChanged;

                ListViewItem initialItem = null;
                bool keepCurrentSelection = false;
                // Rows whose Tag Equals the event are selected, scrolled into view and sent to
                // SetSelectedEvent; all others are cleared. The last row found selected before the
                // change is remembered.
                foreach (ListViewItem item in listViewEventTableEdit.Items)
                {
                    if (item.Selected)
                    {
                        initialItem = item;
                    }

                    if (item.Tag.Equals(eventToSelect))
                    {
                        item.Selected = true;
                        listViewEventTableEdit.EnsureVisible(listViewEventTableEdit.Items.IndexOf(item));
                        keepCurrentSelection = true;
                        SetSelectedEvent(eventToSelect);
                    }
                    else
                    {
                        item.Selected = false;
                    }
                }

                // If no row matches, the previously selected row is selected again, so an unknown
                // event leaves the old selection in place.
                if ((!keepCurrentSelection) && (initialItem != null))
                {
                    initialItem.Selected = true;
                    listViewEventTableEdit.EnsureVisible(listViewEventTableEdit.Items.IndexOf(initialItem));
                }
            }
            finally
            {
                // Enable callback of the selection change.
                listViewEventTableEdit.SelectedIndexChanged += listViewEventTableSelectedIndexChanged;
            }
        }

        // Change the selection of the cursor marker.
        private void SetNewMarkerSelection(bool subMarkerAClicked, bool markerAClicked, bool markerBClicked, bool subMarkerBClicked)
        {
            Event selectedEvent = null;

            // The row is read here only to know whether a fiber section is selected.
            if (listViewEventTableEdit.Items.Count > 0 && listViewEventTableEdit.SelectedIndices.Count > 0)
            {
                selectedEvent = listViewEventTableEdit.Items[listViewEventTableEdit.SelectedIndices[0]].Tag as Event;
            }

            // Get current markers selection.
            bool subMarkerASelected = false;
            bool markerASelected = false;
            bool markerBSelected = false;
            bool subMarkerBSelected = false;
            // Starts from the selection the graph currently holds, so clicks also toggle markers
            // that were selected with the mouse.
            presenter.GetSelectedMarkersFromGraph(ref subMarkerASelected, ref markerASelected, ref markerBSelected, ref subMarkerBSelected);

            // For a fiber section the A and B buttons simply toggle their marker, and sub marker
            // clicks change nothing.
            if (selectedEvent is FiberSection)
            {
                // Display only A & B cursors for FiberSection selection.
                if (markerAClicked)
                {
                    markerASelected = !markerASelected;
                }
                else if (markerBClicked)
                {
                    markerBSelected = !markerBSelected;
                }
            }
            else if (subMarkerAClicked)
            {
                // Sub A, while both sub A and A are selected, deselects A only. Otherwise sub A
                // toggles on its own.
                if ((subMarkerASelected) && (markerASelected != false))
                {
                    markerASelected = false;
                }
                else
                {
                    subMarkerASelected = !subMarkerASelected;
                }
            }
            else if (markerAClicked)
            {
                // Clicking A deselects A if it is selected. Otherwise it selects A together with
                // sub A.
                if (markerASelected)
                {
                    markerASelected = false;
                }
                else
                {
                    markerASelected = true;
                    subMarkerASelected = true;
                }
            }
            else if (markerBClicked)
            {
                // Marker B follows the same rule as A: on together with sub B, off alone.
                if (markerBSelected)
                {
                    markerBSelected = false;
                }
                else
                {
                    markerBSelected = true;
                    subMarkerBSelected = true;
                }
            }
            else if (subMarkerBClicked)
            {
                // Sub B mirrors sub A: with B selected it deselects B, otherwise it toggles.
                if ((subMarkerBSelected) && (markerBSelected != false))
                {
                    markerBSelected = false;
                }
                else
                {
                    subMarkerBSelected = !subMarkerBSelected;
                }
            }

            // Apply and display new cursor selection.
            presenter.SetSelectedMarkers(subMarkerASelected, markerASelected, markerBSelected, subMarkerBSelected);
            // The presenter receives the selection first, then the button colours follow it.
            SetMarkersButtonColor(subMarkerASelected, markerASelected, markerBSelected, subMarkerBSelected);
        }

        // Change the selection of the cursor marker if selection has changed by the user on the graph.
        private void SetCurrentMarkerSelection()
        {
            bool subMarkerASelected = false;
            bool markerASelected = false;
            bool markerBSelected = false;
            bool subMarkerBSelected = false;

            // Reads the graph's selection. A main marker selected without its sub marker is passed
            // to SetNewMarkerSelection as a click on that marker, which, since it is selected,
            // deselects it.
            presenter.GetSelectedMarkersFromGraph(ref subMarkerASelected, ref markerASelected, ref markerBSelected, ref subMarkerBSelected);

            if ((!subMarkerASelected) && (markerASelected))
            {
                this.SetNewMarkerSelection(false, true, false, false);
            }

            if ((!subMarkerBSelected) && (markerBSelected))
            {
                this.SetNewMarkerSelection(false, false, true, false);
            }
        }

        // Select the editting markers depending on the selected event.
        private void SetSelectedEvent(Event selectedEvent)
        {
            // No event, or bidirectional view, hides all four markers and leaves the presenter's
            // selected event unchanged.
            if ((selectedEvent == null) || (presenter.ApplicationView == ApplicationView.Bidirectional))
            {
                presenter.ShowMarkers(false, false, false, false);
                return;
            }

            // Save the selected event in Edit Controller.
            presenter.SetSelectedEvent(selectedEvent);

            // Select the A and B editting markers to fit with the event.
            presenter.ZoomOnEvent(selectedEvent);
        }

        // Setup the state of tabs according to the graphic mode.
        private void SetTabEnable()
        {
            // Every tab and action below is enabled only in view mode, so saving and changing
            // wavelength are blocked during insert or modify.
            bool enabled = (!isInsertView) && (!isModifyView);

            graphicWorkZone.EnableSummaryTab(enabled);

            eventWorkZone.EnableEventTab(enabled);
            eventWorkZone.EnableTraceInfoTab(enabled);
            eventWorkZone.EnableSpanTab(enabled);

            // Each action is checked for null before it is enabled or disabled.
            if (actions.SaveActiveTrace != null)
            {
                actions.SaveActiveTrace.Enable = enabled;
            }

            if (actions.SetNextWavelength != null)
            {
                actions.SetNextWavelength.Enable = enabled;
            }

            if (actions.SetPreviousWavelength != null)
            {
                actions.SetPreviousWavelength.Enable = enabled;
            }
        }

        // Update the textboxs of the window to display the adapted value for current selected pulse.
        private void UpdateCursorValues()
        {
            // Create fake values to use of standard call.
            MarkersChangedEventArgs markersChangedEventArgs = new MarkersChangedEventArgs();

            // These remain NaN for any value the presenter does not fill.
            double subMarkerAPosition = double.NaN;
            double markerAPosition = double.NaN;
            double markerBPosition = double.NaN;
            double subMarkerBPosition = double.NaN;
            double subMarkerAValue = double.NaN;
            double markerAValue = double.NaN;
            double markerBValue = double.NaN;
            double subMarkerBValue = double.NaN;

            // Values and positions are read from the presenter in the same units the graph reports
            // them in.
            presenter.GetMarkersValues(ref subMarkerAValue, ref markerAValue, ref markerBValue, ref subMarkerBValue);
            presenter.GetMarkersPositions(ref subMarkerAPosition, ref markerAPosition, ref markerBPosition, ref subMarkerBPosition);

            markersChangedEventArgs.SubMarkerAPosition = subMarkerAPosition;
            markersChangedEventArgs.MarkerAPosition = markerAPosition;
            markersChangedEventArgs.MarkerBPosition = markerBPosition;
            markersChangedEventArgs.SubMarkerBPosition = subMarkerBPosition;
            markersChangedEventArgs.SubMarkerAValue = subMarkerAValue;
            markersChangedEventArgs.MarkerAValue = markerAValue;
            markersChangedEventArgs.MarkerBValue = markerBValue;
            markersChangedEventArgs.SubMarkerBValue = subMarkerBValue;

            // All changed flags are set so the args look like a full marker update. The overload
            // below reads only the positions and the A and B values.
            markersChangedEventArgs.SubMarkerAChanged = true;
            markersChangedEventArgs.MarkerAChanged = true;
            markersChangedEventArgs.MarkerBChanged = true;
            markersChangedEventArgs.SubMarkerBChanged = true;

            this.UpdateCursorValues(markersChangedEventArgs);
        }

        // Update the textboxs of the window to display the new pulse default values.
        private void UpdateCursorValues(MarkersChangedEventArgs markersChangedEventArgs)
        {
            // Nothing is shown in bidirectional view, nor while hidden or without a trace in the
            // measurements.
            if (presenter.ApplicationView == ApplicationView.Bidirectional)
            {
                return;
            }

            if (isShown)
            {
                TraceMeasurements traceMeasurements = presenter.TraceMeasurements;
                if (traceMeasurements.Trace == null)
                {
                    return;
                }

                // Positions arrive in the display unit and are formatted as they are. The metre
                // copies are used for the measurement computations.
                double subMarkerA = markersChangedEventArgs.SubMarkerAPosition;
                double markerA = markersChangedEventArgs.MarkerAPosition;
                double markerB = markersChangedEventArgs.MarkerBPosition;
                double subMarkerB = markersChangedEventArgs.SubMarkerBPosition;
                double subMarkerAMeters = Convert.ToUnit(subMarkerA, OtdrFormatter.DistanceUnit, Unit.m);
                double markerAMeters = Convert.ToUnit(markerA, OtdrFormatter.DistanceUnit, Unit.m);
                double markerBMeters = Convert.ToUnit(markerB, OtdrFormatter.DistanceUnit, Unit.m);
                double subMarkerBMeters = Convert.ToUnit(subMarkerB, OtdrFormatter.DistanceUnit, Unit.m);
                double markerAValue = markersChangedEventArgs.MarkerAValue;
                double markerBValue = markersChangedEventArgs.MarkerBValue;

                try
                {
                    SuspendLayout();

                    // A view shows A and B as they are, with B - A as the distance and A - B as
                    // the power difference.
                    if (presenter.ApplicationView == ApplicationView.UnidirectionalA)
                    {
                        labelCursorAPosition.Text = OtdrFormatter.FormatDistanceFromCurrentUnit(markerA, true);
                        labelCursorAPower.Text = OtdrFormatter.FormatPower(markerAValue, true);

                        labelCursorBPosition.Text = OtdrFormatter.FormatDistanceFromCurrentUnit(markerB, true);
                        labelCursorBPower.Text = OtdrFormatter.FormatPower(markerBValue, true);

                        labelCursorABPosition.Text = OtdrFormatter.FormatDistanceFromCurrentUnit(markerB - markerA, true);
                        labelCursorABPower.Text = OtdrFormatter.FormatPower(markerAValue - markerBValue, true);

                        textBoxPosition.Text = OtdrFormatter.FormatDistanceFromCurrentUnit(markerA, false);
                    }
                    else if (presenter.ApplicationView == ApplicationView.UnidirectionalB)
                    {
                        // B view swaps the roles: the A readout shows marker B, the B readout
                        // marker A, the distance is A - B and the power B - A. The text box still
                        // shows marker A.
                        labelCursorAPosition.Text = OtdrFormatter.FormatDistanceFromCurrentUnit(markerB, true);
                        labelCursorAPower.Text = OtdrFormatter.FormatPower(markerBValue, true);

                        labelCursorBPosition.Text = OtdrFormatter.FormatDistanceFromCurrentUnit(markerA, true);
                        labelCursorBPower.Text = OtdrFormatter.FormatPower(markerAValue, true);

                        labelCursorABPosition.Text = OtdrFormatter.FormatDistanceFromCurrentUnit(markerA - markerB, true);
                        labelCursorABPower.Text = OtdrFormatter.FormatPower(markerBValue - markerAValue, true);

                        textBoxPosition.Text = OtdrFormatter.FormatDistanceFromCurrentUnit(markerA, false);

                        // Inverse cursors position for computation.
                        double distanceEnd = traceMeasurements.Trace.EventTable.SpanEndEvent.Position;
                        // The metre positions are converted with the span end position before the
                        // computations below, which then compare them as in A view.
                        subMarkerAMeters = BidirectionalTrace.ConvertBidirectionalPosition(distanceEnd, subMarkerAMeters);
                        markerAMeters = BidirectionalTrace.ConvertBidirectionalPosition(distanceEnd, markerAMeters);
                        markerBMeters = BidirectionalTrace.ConvertBidirectionalPosition(distanceEnd, markerBMeters);
                        subMarkerBMeters = BidirectionalTrace.ConvertBidirectionalPosition(distanceEnd, subMarkerBMeters);
                    }

                    // Attenuation is computed only when B lies beyond A. Otherwise 0 is shown.
                    if (markerBMeters > markerAMeters)
                    {
                        labelAttenuation.Text = OtdrFormatter.FormatAttenuation(traceMeasurements.ComputeSectionAttenuation(markerAMeters, markerBMeters), true);
                    }
                    else
                    {
                        labelAttenuation.Text = OtdrFormatter.FormatAttenuation(0.0, true);
                    }

                    // Display reflectance.
                    if (markerAMeters >= subMarkerAMeters && markerBMeters >= markerAMeters)
                    {
                        // Reflectance needs sub A <= A <= B. The out flag tells the formatter
                        // whether a value was found; with markers out of order, NaN is formatted
                        // as not computed.
                        bool isReflectanceComputed;
                        labelReflectance.Text = OtdrFormatter.FormatReflectance(traceMeasurements.ComputeReflectancePeak(subMarkerAMeters, markerAMeters, markerBMeters, out isReflectanceComputed), isReflectanceComputed, true);
                    }
                    else
                    {
                        labelReflectance.Text = OtdrFormatter.FormatReflectance(double.NaN, false, true);
                    }

                    // Display loss. Case of the section.
                    if (markerAMeters >= subMarkerAMeters &&
                        markerBMeters >= markerAMeters &&
                        subMarkerBMeters >= markerBMeters)
                    {
                        // Loss needs sub A <= A <= B <= sub B. A fiber section uses section loss
                        // between A and B; any other event uses splice loss from all four markers.
                        // Any other order shows 0.
                        if (presenter.GetSelectedEvent() is FiberSection)
                        {
                            labelLoss.Text = OtdrFormatter.FormatLoss(traceMeasurements.ComputeSectionLoss(markerAMeters, markerBMeters), true);
                        }
                        else
                        {
                            labelLoss.Text = OtdrFormatter.FormatLoss(traceMeasurements.ComputeSpliceLoss(subMarkerAMeters, markerAMeters, markerBMeters, subMarkerBMeters), true);
                        }
                    }
                    else
                    {
                        labelLoss.Text = OtdrFormatter.FormatLoss(0.0, true);
                    }
                }
                finally
                {
                    // Each readout is repainted immediately, even when a computation above threw.
                    labelCursorAPosition.Update();
                    labelCursorAPower.Update();
                    labelCursorBPosition.Update();
                    labelCursorBPower.Update();
                    labelCursorABPosition.Update();
                    labelCursorABPower.Update();
                    labelLoss.Update();
                    labelAttenuation.Update();
                    labelReflectance.Update();
                    textBoxPosition.Update();

                    // Layout is resumed after the repaint, whether or not the computations
                    // succeeded.
                    ResumeLayout(false);
                }
            }
        }

        // Release unmanaged resources.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the components container when it was created.
                if (components != null)
                {
                    components.Dispose();
                }

                // Unregisters the presenter requested under the EditTrace name. presenterFactory
                // is null if OnCreateView never ran.
                if (presenterFactory != null)
                {
                    presenterFactory.Remove(Ralsanex.Otdr.F200.UI.Presenter.Name.EditTrace);
                }
            }

            // The base class disposes the child controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // Required designer variable.
        private IContainer components = null;
        /// <summary>
        /// Child controls created in InitializeComponent. Their positions are set in
        /// InitializeDesigner, and their visibility is managed by DisplayControlsByView and
        /// DisplayControlByEvent.
        /// </summary>
        private ListViewOwnerDraw listViewEventTableEdit;
        private XButton buttonInsert;
        private XButton buttonModify;
        private XButton buttonDelete;
        private XButton buttonAnalyze;
        private XButton buttonSubCursorA;
        private XButton buttonCursorA;
        private XButton buttonCursorB;
        private XButton buttonSubCursorB;
        private XButton buttonPreviousPosition;
        private XButton buttonNextPosition;
        private Label labelPosition;
        private XSignedTextBox textBoxPosition;
        private XButton buttonApplyPosition;
        private Label labelEventType;
        private XComboBox comboBoxEventType;
        private Label labelCursorA;
        private Label labelCursorB;
        private Label labelCursorAB;
        private Label labelCursorAPosition;
        private Label labelCursorBPosition;
        private Label labelCursorABPosition;
        private Label labelCursorAPower;
        private Label labelCursorBPower;
        private Label labelCursorABPower;
        private Label labelLossTitle;
        private Label labelLoss;
        private Label labelReflectanceTitle;
        private Label labelReflectance;
        private Label labelAttenuationTitle;
        private Label labelAttenuation;
        private XButton buttonApplyModify;
        private XButton buttonApplyInsert;
        private XButton buttonCancel;
        private Label labelEditAnlayseBidirectional;
        private Label labelEditBidirectional;

        // Required method for designer support - do not modify the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(EditTracePage));
            this.buttonAnalyze = new XButton();
            this.listViewEventTableEdit = new ListViewOwnerDraw();
            this.buttonModify = new XButton();
            this.buttonDelete = new XButton();
            this.buttonInsert = new XButton();
            this.buttonApplyModify = new XButton();
            this.buttonApplyInsert = new XButton();
            this.buttonCancel = new XButton();
            this.buttonApplyPosition = new XButton();
            this.buttonNextPosition = new XButton();
            this.buttonPreviousPosition = new XButton();
            this.buttonSubCursorB = new XButton();
            this.buttonCursorB = new XButton();
            this.buttonCursorA = new XButton();
            this.comboBoxEventType = new XComboBox();
            this.textBoxPosition = new XSignedTextBox();
            this.buttonSubCursorA = new XButton();
            this.labelLossTitle = new Label();
            this.labelReflectanceTitle = new Label();
            this.labelCursorAPower = new Label();
            this.labelCursorBPower = new Label();
            this.labelCursorABPower = new Label();
            this.labelCursorAPosition = new Label();
            this.labelCursorBPosition = new Label();
            this.labelCursorABPosition = new Label();
            this.labelCursorA = new Label();
            this.labelCursorB = new Label();
            this.labelCursorAB = new Label();
            this.labelPosition = new Label();
            this.labelEventType = new Label();
            this.labelLoss = new Label();
            this.labelReflectance = new Label();
            this.labelAttenuationTitle = new Label();
            this.labelAttenuation = new Label();
            this.labelEditAnlayseBidirectional = new Label();
            this.labelEditBidirectional = new Label();
            this.SuspendLayout();
            // 
            // buttonAnalyze
            // 
            this.buttonAnalyze.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonAnalyze.Name = "buttonAnalyze";
            this.buttonAnalyze.Size = new System.Drawing.Size(92, 32);
            this.buttonAnalyze.TabIndex = 4;
            this.buttonAnalyze.Text = "!Analyze";
            this.buttonAnalyze.Visible = false;
            this.buttonAnalyze.Click += new System.EventHandler(this.buttonAnalyze_Click);
            // 
            // listViewEventTableEdit
            // 
            this.listViewEventTableEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.listViewEventTableEdit.Font = new System.Drawing.Font("Tahoma", 9F);
            this.listViewEventTableEdit.FullRowSelect = true;
            this.listViewEventTableEdit.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewEventTableEdit.Name = "listViewEventTableEdit";
            this.listViewEventTableEdit.TabIndex = 0;
            this.listViewEventTableEdit.View = System.Windows.Forms.View.Details;
            this.listViewEventTableEdit.Visible = false;
            this.listViewEventTableEdit.LostFocus += new System.EventHandler(this.listViewEventTableEdit_LostFocus);
            // 
            // buttonModify
            // 
            this.buttonModify.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(92, 33);
            this.buttonModify.TabIndex = 2;
            this.buttonModify.Text = "!Modify...";
            this.buttonModify.Visible = false;
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(92, 33);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "!Delete";
            this.buttonDelete.Visible = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonInsert
            // 
            this.buttonInsert.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Size = new System.Drawing.Size(92, 32);
            this.buttonInsert.TabIndex = 1;
            this.buttonInsert.Text = "!Insert...";
            this.buttonInsert.Visible = false;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonApplyModify
            // 
            this.buttonApplyModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApplyModify.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonApplyModify.Name = "buttonApplyModify";
            this.buttonApplyModify.Size = new System.Drawing.Size(92, 32);
            this.buttonApplyModify.TabIndex = 15;
            this.buttonApplyModify.Text = "!Modify";
            this.buttonApplyModify.Visible = false;
            this.buttonApplyModify.Click += new System.EventHandler(this.buttonApplyModify_Click);
            // 
            // buttonApplyInsert
            // 
            this.buttonApplyInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApplyInsert.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonApplyInsert.Name = "buttonApplyInsert";
            this.buttonApplyInsert.Size = new System.Drawing.Size(92, 32);
            this.buttonApplyInsert.TabIndex = 14;
            this.buttonApplyInsert.Text = "!Insert";
            this.buttonApplyInsert.Visible = false;
            this.buttonApplyInsert.Click += new System.EventHandler(this.buttonApplyInsert_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(92, 32);
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.Text = "!Cancel";
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonNextPosition
            // 
            this.buttonNextPosition.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonNextPosition.Name = "buttonNextPosition";
            this.buttonNextPosition.Size = new System.Drawing.Size(30, 32);
            this.buttonNextPosition.TabIndex = 10;
            this.buttonNextPosition.Visible = false;
            this.buttonNextPosition.Click += new System.EventHandler(this.buttonNextPosition_Click);
            this.buttonNextPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonNextPosition_MouseDown);
            this.buttonNextPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonNextPosition_MouseUp);
            this.buttonNextPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonNextPosition_KeyDown);
            this.buttonNextPosition.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonNextPosition_KeyUp);
            // 
            // buttonPreviousPosition
            // 
            this.buttonPreviousPosition.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonPreviousPosition.Name = "buttonPreviousPosition";
            this.buttonPreviousPosition.Size = new System.Drawing.Size(30, 32);
            this.buttonPreviousPosition.TabIndex = 9;
            this.buttonPreviousPosition.Visible = false;
            this.buttonPreviousPosition.Click += new System.EventHandler(this.buttonPreviousPosition_Click);
            this.buttonPreviousPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonPreviousPosition_MouseDown);
            this.buttonPreviousPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonPreviousPosition_MouseUp);
            this.buttonPreviousPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonPreviousPosition_KeyDown);
            this.buttonPreviousPosition.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonPreviousPosition_KeyUp);
            // 
            // buttonSubCursorB
            // 
            this.buttonSubCursorB.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonSubCursorB.Name = "buttonSubCursorB";
            this.buttonSubCursorB.Size = new System.Drawing.Size(30, 27);
            this.buttonSubCursorB.TabIndex = 8;
            this.buttonSubCursorB.Text = "!b";
            this.buttonSubCursorB.Visible = false;
            this.buttonSubCursorB.Click += new System.EventHandler(this.buttonSubCursorB_Click);
            // 
            // buttonCursorB
            // 
            this.buttonCursorB.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonCursorB.Name = "buttonCursorB";
            this.buttonCursorB.Size = new System.Drawing.Size(30, 27);
            this.buttonCursorB.TabIndex = 7;
            this.buttonCursorB.Text = "!B";
            this.buttonCursorB.Visible = false;
            this.buttonCursorB.Click += new System.EventHandler(this.buttonCursorB_Click);
            // 
            // buttonCursorA
            // 
            this.buttonCursorA.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonCursorA.Name = "buttonCursorA";
            this.buttonCursorA.Size = new System.Drawing.Size(30, 27);
            this.buttonCursorA.TabIndex = 6;
            this.buttonCursorA.Text = "!A";
            this.buttonCursorA.Visible = false;
            this.buttonCursorA.Click += new System.EventHandler(this.buttonCursorA_Click);
            // 
            // buttonSubCursorA
            // 
            this.buttonSubCursorA.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonSubCursorA.Name = "buttonSubCursorA";
            this.buttonSubCursorA.Size = new System.Drawing.Size(30, 27);
            this.buttonSubCursorA.TabIndex = 5;
            this.buttonSubCursorA.Text = "!a";
            this.buttonSubCursorA.Visible = false;
            this.buttonSubCursorA.Click += new System.EventHandler(this.buttonSubCursorA_Click);
            // 
            // buttonApplyPosition
            // 
            this.buttonApplyPosition.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonApplyPosition.Name = "buttonApplyPosition";
            this.buttonApplyPosition.Size = new System.Drawing.Size(30, 27);
            this.buttonApplyPosition.TabIndex = 12;
            this.buttonApplyPosition.Visible = false;
            // 
            // labelPosition
            // 
            this.labelPosition.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(97, 20);
            this.labelPosition.Text = "!Position (km):";
            this.labelPosition.Visible = false;
            // 
            // textBoxPosition
            // 
            this.textBoxPosition.Font = new System.Drawing.Font("Tahoma", 9F);
            this.textBoxPosition.Name = "textBoxPosition";
            this.textBoxPosition.Size = new System.Drawing.Size(114, 21);
            this.textBoxPosition.TabIndex = 11;
            this.textBoxPosition.Text = "!0.0000";
            this.textBoxPosition.Visible = false;
            this.textBoxPosition.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPosition_Validating);
            // 
            // labelEventType
            // 
            this.labelEventType.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelEventType.Name = "labelEventType";
            this.labelEventType.Size = new System.Drawing.Size(97, 20);
            this.labelEventType.Text = "!Event type:";
            this.labelEventType.Visible = false;
            // 
            // comboBoxEventType
            // 
            this.comboBoxEventType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEventType.Font = new System.Drawing.Font("Tahoma", 9F);
            this.comboBoxEventType.Name = "comboBoxEventType";
            this.comboBoxEventType.Size = new System.Drawing.Size(148, 21);
            this.comboBoxEventType.TabIndex = 13;
            this.comboBoxEventType.Visible = false;
            this.comboBoxEventType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEventType_SelectedIndexChanged);
            // 
            // labelCursorA
            // 
            this.labelCursorA.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelCursorA.Name = "labelCursorA";
            this.labelCursorA.Size = new System.Drawing.Size(24, 14);
            this.labelCursorA.Text = "!A:";
            this.labelCursorA.Visible = false;
            // 
            // labelCursorAPosition
            // 
            this.labelCursorAPosition.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelCursorAPosition.Name = "labelCursorAPosition";
            this.labelCursorAPosition.Size = new System.Drawing.Size(75, 14);
            this.labelCursorAPosition.Text = "!0000.0000 km";
            this.labelCursorAPosition.TextAlign = ContentAlignment.TopRight;
            this.labelCursorAPosition.Visible = false;
            // 
            // labelCursorAPower
            // 
            this.labelCursorAPower.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelCursorAPower.Name = "labelCursorAPower";
            this.labelCursorAPower.Size = new System.Drawing.Size(63, 14);
            this.labelCursorAPower.Text = "!000.000 dB";
            this.labelCursorAPower.TextAlign = ContentAlignment.TopRight;
            this.labelCursorAPower.Visible = false;
            // 
            // labelCursorB
            // 
            this.labelCursorB.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelCursorB.Name = "labelCursorB";
            this.labelCursorB.Size = new System.Drawing.Size(24, 14);
            this.labelCursorB.Text = "!B:";
            this.labelCursorB.Visible = false;
            // 
            // labelCursorBPosition
            // 
            this.labelCursorBPosition.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelCursorBPosition.Name = "labelCursorBPosition";
            this.labelCursorBPosition.Size = new System.Drawing.Size(75, 14);
            this.labelCursorBPosition.Text = "!0000.0000 km";
            this.labelCursorBPosition.TextAlign = ContentAlignment.TopRight;
            this.labelCursorBPosition.Visible = false;
            // 
            // labelCursorBPower
            // 
            this.labelCursorBPower.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelCursorBPower.Name = "labelCursorBPower";
            this.labelCursorBPower.Size = new System.Drawing.Size(63, 14);
            this.labelCursorBPower.Text = "!000.000 dB";
            this.labelCursorBPower.TextAlign = ContentAlignment.TopRight;
            this.labelCursorBPower.Visible = false;
            // 
            // labelCursorAB
            // 
            this.labelCursorAB.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelCursorAB.Name = "labelCursorAB";
            this.labelCursorAB.Size = new System.Drawing.Size(30, 14);
            this.labelCursorAB.Text = "!A-B:";
            this.labelCursorAB.Visible = false;
            // 
            // labelCursorABPosition
            // 
            this.labelCursorABPosition.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelCursorABPosition.Name = "labelCursorABPosition";
            this.labelCursorABPosition.Size = new System.Drawing.Size(75, 14);
            this.labelCursorABPosition.Text = "!0000.0000 km";
            this.labelCursorABPosition.TextAlign = ContentAlignment.TopRight;
            this.labelCursorABPosition.Visible = false;
            // 
            // labelCursorABPower
            // 
            this.labelCursorABPower.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelCursorABPower.Name = "labelCursorABPower";
            this.labelCursorABPower.Size = new System.Drawing.Size(63, 14);
            this.labelCursorABPower.Text = "!000.000 dB";
            this.labelCursorABPower.TextAlign = ContentAlignment.TopRight;
            this.labelCursorABPower.Visible = false;
            // 
            // labelLossTitle
            // 
            this.labelLossTitle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelLossTitle.Name = "labelLossTitle";
            this.labelLossTitle.Size = new System.Drawing.Size(46, 14);
            this.labelLossTitle.Text = "!Loss:";
            this.labelLossTitle.Visible = false;
            // 
            // labelLoss
            // 
            this.labelLoss.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelLoss.Name = "labelLoss";
            this.labelLoss.Size = new System.Drawing.Size(66, 14);
            this.labelLoss.Text = "!000.000 dB";
            this.labelLoss.TextAlign = ContentAlignment.TopRight;
            this.labelLoss.Visible = false;
            // 
            // labelReflectanceTitle
            // 
            this.labelReflectanceTitle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelReflectanceTitle.Name = "labelReflectanceTitle";
            this.labelReflectanceTitle.Size = new System.Drawing.Size(46, 14);
            this.labelReflectanceTitle.Text = "!Refl.:";
            this.labelReflectanceTitle.Visible = false;
            // 
            // labelReflectance
            // 
            this.labelReflectance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelReflectance.Name = "labelReflectance";
            this.labelReflectance.Size = new System.Drawing.Size(66, 14);
            this.labelReflectance.Text = "!000.000 dB";
            this.labelReflectance.TextAlign = ContentAlignment.TopRight;
            this.labelReflectance.Visible = false;
            // 
            // labelAttenuationTitle
            // 
            this.labelAttenuationTitle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelAttenuationTitle.Name = "labelAttenuationTitle";
            this.labelAttenuationTitle.Size = new System.Drawing.Size(46, 14);
            this.labelAttenuationTitle.Text = "Att.:";
            this.labelAttenuationTitle.Visible = false;
            // 
            // labelAttenuation
            // 
            this.labelAttenuation.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelAttenuation.Name = "labelAttenuation";
            this.labelAttenuation.Size = new System.Drawing.Size(83, 14);
            this.labelAttenuation.Text = "!000.000 dB/km";
            this.labelAttenuation.TextAlign = ContentAlignment.TopRight;
            this.labelAttenuation.Visible = false;
            // 
            // labelEditAnlayseBidirectional
            // 
            this.labelEditAnlayseBidirectional.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                        System.Windows.Forms.AnchorStyles.Right)));
            this.labelEditAnlayseBidirectional.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelEditAnlayseBidirectional.Name = "labelEditAnlayseBidirectional";
            this.labelEditAnlayseBidirectional.Size = new System.Drawing.Size(491, 35);
            this.labelEditAnlayseBidirectional.Text = "! Edit Analyse Bidirectional";
            // 
            // labelEditBidirectional
            // 
            this.labelEditBidirectional.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                        System.Windows.Forms.AnchorStyles.Right)));
            this.labelEditBidirectional.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelEditBidirectional.Name = "labelEditBidirectional";
            this.labelEditBidirectional.Size = new System.Drawing.Size(491, 50);
            this.labelEditBidirectional.Text = "!Edit bidirectional";
            // 
            // EditTracePage
            // 
            this.Controls.Add(this.labelEditAnlayseBidirectional);
            this.Controls.Add(this.textBoxLocation);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.labelEventType);
            this.Controls.Add(this.labelPosition);
            this.Controls.Add(this.labelCursorAB);
            this.Controls.Add(this.labelCursorB);
            this.Controls.Add(this.labelCursorA);
            this.Controls.Add(this.labelCursorABPosition);
            this.Controls.Add(this.labelCursorBPosition);
            this.Controls.Add(this.labelCursorAPosition);
            this.Controls.Add(this.labelCursorABPower);
            this.Controls.Add(this.labelCursorBPower);
            this.Controls.Add(this.labelCursorAPower);
            this.Controls.Add(this.labelReflectance);
            this.Controls.Add(this.labelLoss);
            this.Controls.Add(this.labelReflectanceTitle);
            this.Controls.Add(this.labelLossTitle);
            this.Controls.Add(this.buttonSubCursorA);
            this.Controls.Add(this.textBoxPosition);
            this.Controls.Add(this.comboBoxEventType);
            this.Controls.Add(this.buttonCursorA);
            this.Controls.Add(this.buttonCursorB);
            this.Controls.Add(this.buttonSubCursorB);
            this.Controls.Add(this.buttonPreviousPosition);
            this.Controls.Add(this.buttonNextPosition);
            this.Controls.Add(this.buttonApplyPosition);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApplyModify);
            this.Controls.Add(this.buttonApplyInsert);
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.listViewEventTableEdit);
            this.Controls.Add(this.buttonAnalyze);
            this.Controls.Add(this.labelEditBidirectional);
            this.Controls.Add(this.labelAttenuation);
            this.Controls.Add(this.labelAttenuationTitle);
            this.Enabled = false;
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "EditTracePage";
            this.Size = new System.Drawing.Size(502, 142);
            this.ResumeLayout(false);

        }

        // Initialize the images of items and the columns.
        private void InitializeDesigner()
        {
            // Choose locations.
            textBoxNumber.Bounds = new System.Drawing.Rectangle(5, 5, 60, 35);
            // The title labels sit above the list: number from x 5 to 65 and location from 64 to
            // 153, both 35 pixels high, just reaching the list's top at y 39.
            textBoxLocation.Bounds = new System.Drawing.Rectangle(64, 5, 89, 35);

            listViewEventTableEdit.Location = new System.Drawing.Point(5, 39);
            // The list is 32 + 29 + 83 + 4 = 148 pixels wide: the three column widths plus 4.
            listViewEventTableEdit.Size = new System.Drawing.Size(ColumnIconWidth + ColumnNumberWidth + ColumnLocationWidth + 4, 98);

            // Insert, modify, delete and analyze share x = 157 with the marker buttons.
            // DisplayControlsByView shows one group or the other depending on the mode.
            buttonInsert.Location = new Point(157, 5);
            buttonModify.Location = new Point(157, 41);
            buttonDelete.Location = new Point(157, 78);
            buttonAnalyze.Location = new Point(157, 115);

            // Both apply buttons share one position; only the one for the active mode is visible.
            buttonApplyModify.Location = new Point(309, 105);
            buttonApplyInsert.Location = new Point(309, 105);
            buttonCancel.Location = new Point(405, 105);

            buttonPreviousPosition.Location = new Point(157, 126);
            buttonNextPosition.Location = new Point(191, 126);

            buttonSubCursorA.Location = new Point(157, 5);
            buttonCursorA.Location = new Point(157, 35);
            buttonCursorB.Location = new Point(157, 65);
            buttonSubCursorB.Location = new Point(157, 95);
            // The apply position button gets a place and images, but no handler is attached to it
            // on this page.
            buttonApplyPosition.Location = new Point(438, 56);

            labelCursorA.Location = new Point(212, 5);
            labelPosition.Location = new Point(212, 62);
            textBoxPosition.Location = new Point(320, 59);

            labelEventType.Location = new Point(212, 89);
            comboBoxEventType.Location = new Point(320, 86);

            labelCursorAPosition.Location = new Point(232, 5);
            labelCursorAPower.Location = new Point(303, 5);

            labelCursorB.Location = new Point(212, 21);
            labelCursorBPosition.Location = new Point(232, 21);
            labelCursorBPower.Location = new Point(303, 21);

            labelCursorAB.Location = new Point(212, 37);
            labelCursorABPosition.Location = new Point(232, 37);
            labelCursorABPower.Location = new Point(303, 37);

            labelLossTitle.Location = new Point(374, 5);
            labelLoss.Location = new Point(419, 5);

            labelReflectanceTitle.Location = new Point(374, 21);
            labelReflectance.Location = new Point(419, 21);

            // Attenuation shares the reflectance row. DisplayControlByEvent shows attenuation only
            // for a modified fiber section, where reflectance is hidden.
            labelAttenuationTitle.Location = new Point(374, 21);
            labelAttenuation.Location = new Point(421, 21);

            this.labelEditBidirectional.Location = new System.Drawing.Point(5, 5);
            this.labelEditAnlayseBidirectional.Location = new System.Drawing.Point(5, 60);


            // Replaces the default of 17 with the system scroll bar width before InitializeControl
            // sizes the position column with it.
            scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            // Single selection, with the highlight kept when the list loses focus. The handlers
            // read only SelectedIndices[0].
            listViewEventTableEdit.MultiSelect = false;
            listViewEventTableEdit.HideSelection = false;

            // The click handler re-zooms on a row that is already selected, which raises no
            // selection change.
            this.listViewEventTableEdit.MouseClick += new MouseEventHandler(this.listViewEventTableEdit_MouseClick);

            textBoxLocation.TextAlign = ContentAlignment.TopRight;
            textBoxNumber.TextAlign = ContentAlignment.TopRight;

            // Disabled images for the image buttons, matching the normal images set in
            // InitializeControl.
            buttonNextPosition.DisabledButtonImage = Properties.Resources.NextRightDisabled;
            buttonPreviousPosition.DisabledButtonImage = Properties.Resources.PreviousLeftDisabled;
            buttonApplyPosition.DisabledButtonImage = Properties.Resources.ApplyDisabled;
        }

        // Reset the back colors according to the selected markers.
        private void SetMarkersButtonColor(bool subMarkerASelected, bool markerASelected, bool markerBSelected, bool subMarkerBSelected)
        {
            // Selected marker buttons use the selected colour, and all others use the window
            // background.
            System.Drawing.Color selectedColor = RalsanexColors.CompactLightSelectedBackColor;
            System.Drawing.Color backColor = RalsanexColors.WindowBackground;

            buttonSubCursorA.BackColor = (subMarkerASelected) ? selectedColor : backColor;
            buttonCursorA.BackColor = (markerASelected) ? selectedColor : backColor;
            buttonCursorB.BackColor = (markerBSelected) ? selectedColor : backColor;
            buttonSubCursorB.BackColor = (subMarkerBSelected) ? selectedColor : backColor;
        }

        // Change the visibility of controls according to the state of views and fill event table.
        private void DisplayControlsByView()
        {
            try
            {
                SuspendLayout();

                // The page is enabled only when the presenter holds a bidirectional or
                // single-pulse trace.
                bool enabled = (presenter.BidirectionalTrace != null || presenter.SinglePulseTrace != null);
                Enabled = enabled;

                if (presenter.ApplicationView == ApplicationView.Bidirectional)
                {
                    // Bidirectional view hides every child control, then shows the two
                    // bidirectional labels and moves the analyze button below them. Markers are
                    // hidden, and the rest of the method is skipped.
                    foreach (Control control in Controls)
                    {
                        control.Visible = false;
                    }

                    labelEditBidirectional.Visible = true;
                    labelEditAnlayseBidirectional.Visible = true;
                    buttonAnalyze.Location = new System.Drawing.Point(5, 100);
                    // Analyze also requires the presenter not to lock analysis.
                    buttonAnalyze.Enabled = (enabled) && !presenter.LockAnalysis;
                    buttonAnalyze.Visible = true;
                    presenter.ShowMarkers(false, false, false, false);
                    return;
                }

                // Outside bidirectional view the explanatory labels are hidden and the table with
                // its titles is shown.
                labelEditBidirectional.Visible = false;
                labelEditAnlayseBidirectional.Visible = false;

                // Display components relative to an edition page.
                listViewEventTableEdit.Visible = true;

                textBoxNumber.Visible = true;

                // The location title is rebuilt on each call so it follows the current distance
                // unit.
                textBoxLocation.Text = string.Format(Ralsanex.Otdr.F200.UI.Properties.Resources.EventTitlePositionLength, Convert.UnitToString((int)OtdrFormatter.DistanceUnit, true));
                textBoxLocation.Visible = true;

                // Update modes.
                bool viewMode = (!isInsertView) && (!isModifyView);

                // The list buttons show only in view mode. The marker buttons, step buttons and
                // cursor readouts show only in insert or modify mode.
                buttonInsert.Visible = viewMode;
                buttonModify.Visible = viewMode;
                buttonDelete.Visible = viewMode;

                // Restores the analyze button's place in the button column after bidirectional
                // view moved it.
                buttonAnalyze.Location = new System.Drawing.Point(157, 115);
                buttonAnalyze.Visible = viewMode;
                buttonAnalyze.Enabled = (enabled) && !presenter.LockAnalysis;

                buttonSubCursorA.Visible = !viewMode;
                buttonCursorA.Visible = !viewMode;
                buttonCursorB.Visible = !viewMode;
                buttonSubCursorB.Visible = !viewMode;
                buttonPreviousPosition.Visible = !viewMode;
                buttonNextPosition.Visible = !viewMode;

                labelCursorA.Visible = !viewMode;
                labelCursorB.Visible = !viewMode;
                labelCursorAB.Visible = !viewMode;

                // Display labels label dpending on the view.
                if (presenter.ApplicationView == ApplicationView.UnidirectionalA)
                {
                    // Cursor titles are swapped in B view, to match the swapped readouts in
                    // UpdateCursorValues.
                    labelCursorA.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelCursorA;
                    labelCursorB.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelCursorB;
                    labelCursorAB.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelCursorBA;
                }
                else if (presenter.ApplicationView == ApplicationView.UnidirectionalB)
                {
                    labelCursorA.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelCursorB;
                    labelCursorB.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelCursorA;
                    labelCursorAB.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelCursorAB;
                }

                // Readout values are shown together with their titles, only outside view mode.
                labelCursorAPosition.Visible = !viewMode;
                labelCursorBPosition.Visible = !viewMode;
                labelCursorABPosition.Visible = !viewMode;
                labelCursorAPower.Visible = !viewMode;
                labelCursorBPower.Visible = !viewMode;
                labelCursorABPower.Visible = !viewMode;

                // Cancel is available in both insert and modify mode.
                buttonCancel.Visible = (!viewMode);

                labelLossTitle.Visible = (!viewMode);

                labelLoss.Visible = (!viewMode);

                // Fill insert & modify lists.
                listViewEventTableEdit.Enabled = !isModifyView;
                // The list is disabled only in modify mode. The combo is cleared and refilled on
                // every call; insert mode selects its first entry, while modify mode leaves the
                // choice to DisplayControlByEvent, which matches it to the selected event.
                comboBoxEventType.Items.Clear();

                if (isInsertView)
                {
                    // Insert events.
                    foreach (EventSelection evnt in insertEvents)
                    {
                        // Both arrays hold the same five entries: negative splice, continuous
                        // fiber, and three reflection variants.
                        comboBoxEventType.Items.Add(evnt);
                    }

                    comboBoxEventType.SelectedIndex = 0;
                }
                else if (isModifyView)
                {
                    // Modify events.
                    foreach (EventSelection evnt in modifyEvents)
                    {
                        comboBoxEventType.Items.Add(evnt);
                    }
                }

                // Display components relative to an event.
                DisplayControlByEvent();

                // All four marker buttons are drawn unselected after each refresh, overriding any
                // colour set through SetCurrentMarkerSelection above.
                SetMarkersButtonColor(false, false, false, false);

                // Only the apply button of the active mode is shown; both stay hidden in view
                // mode.
                buttonApplyInsert.Visible = (isInsertView);
                buttonApplyModify.Visible = (isModifyView);
            }
            finally
            {
                ResumeLayout(false);
            }
        }

        // Callback to show the markers of the clicked event.
        private void listViewEventTableEdit_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Clicks with no selection, or on the first row, return without action. Clicks on
                // other rows re-zoom even if the row was already selected.
                if (listViewEventTableEdit.SelectedIndices.Count == 0 || listViewEventTableEdit.SelectedIndices[0] == 0)
                {
                    return;
                }

                // Display markers only for selected event.
                Event selectedEvent = listViewEventTableEdit.Items[listViewEventTableEdit.SelectedIndices[0]].Tag as Event;
                // A row whose Tag is not an Event is ignored.
                if (selectedEvent != null)
                {
                    // Stores and zooms on the clicked event, then updates buttons, labels and
                    // markers for it.
                    SetSelectedEvent(selectedEvent);
                    DisplayControlByEvent();
                }
            }
            catch (Exception exception)
            {
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(WorkContext, exception))
                {
                    dialog.Owner = mainForm;
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        mainForm.Close();
                    }
                }
            }
        }

        #endregion
    }
}

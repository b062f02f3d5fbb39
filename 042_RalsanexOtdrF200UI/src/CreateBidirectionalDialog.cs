/*
 * Hosts a CreateBidirectionalPage inside a deck workspace and confirms or cancels it with a
 * two-button zone at the bottom. The constructor builds the controls and registers the page;
 * OnLoad then resolves the trace manager, the presenter and the main form from the work context.
 * The presenter's Dirty event enables OK. On OK, the user may first save a modified active trace;
 * then the presenter's configuration is applied behind a wait dialog, and the form closes with OK.
 * Known failures are shown in message boxes and leave the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using WindowsForms = System.Windows.Forms;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.Action;
using Ralsanex.Otdr.F200.UI.Properties;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Otdr.F200.UI
{
    /// <summary>
    /// Provides the create bidirectional dialog box.
    /// </summary>
    [System.CLSCompliant(false)]
    public partial class CreateBidirectionalDialog : WorkspaceForm
    {
        /// <summary>
        /// Kept from the constructor; OnLoad resolves its services, and it is handed to
        /// SaveActiveTrace and ThreadExceptionDialog.
        /// </summary>
        private IWorkContext mainContext;
        /// <summary>
        /// Null until OnLoad. OK starts disabled and only the Dirty handler enables it, and that
        /// handler is attached in OnLoad, so buttonOk_Click never runs before these fields are set.
        /// </summary>
        private TraceManager traceManager;
        private ICreateBidirectionalPresenter createBidirectionalPresenter;
        private Form mainForm;

        /// <summary>
        /// Creates an instance of the <see cref="CreateBidirectionalDialog"/> class.
        /// </summary>
        /// <param name="workContext">The work context (used to support sub-contexts).</param>
        public CreateBidirectionalDialog(IWorkContext workContext)
            : base(workContext, CreateWorkspace())
        {
            this.mainContext = workContext;
            // Order matters. InitializeDesigner points CancelButton at buttonCancel and sets
            // ClientSize. InitializeControl then docks the zone and places the buttons from
            // navigableZone.Width.
            this.InitializeComponent();
            this.InitializeDesigner();
            this.InitializeControl();

            // 
            // createBidirectionalDialog
            // 

            ViewID navigableZonePageViewId = new ViewID(typeof(CreateBidirectionalPage), new ViewContext("createBidirectionalViewId"));
            // Registers a builder for the page under navigableZonePageViewId, sharing the
            // workspace's ZoneActivationManager so the page's zones and the button zone take part
            // in one navigation.
            base.WorkspaceRoot.ViewRegistration.Add(
                new NavigableZonePageBuilder<CreateBidirectionalPage>(
                    workContext,
                    navigableZonePageViewId,
                    base.WorkspaceRoot.ZoneActivationManager,
                    1,
                    false),
                new ViewInfo());
        }

        /// <summary>
        /// Creates the specified workspace builder.
        /// </summary>
        /// <returns>The workspace builder.</returns>
        private static WorkspaceBuilder CreateWorkspace()
        {
            // InitializeWorkspaceViewBounds cuts 48 pixels from this deck's height for the button
            // zone. With the 538x172 client size, the deck gets 538x124.
            return new DeckWorkspaceBuilder(
                new ViewID(typeof(DeckWorkspace), new ViewContext("createBidirectionalDialog")),
                false,
                false);
        }

        /// <summary>
        /// Called when loaded.
        /// </summary>
        /// <param name="e">What caused this to be called.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            traceManager = mainContext.Services.GetService<TraceManager>(Service.Name.TraceManager);
            Factory factory = mainContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
            // The presenter is cast with "as", so one that does not implement
            // ICreateBidirectionalPresenter gives null and the next line throws.
            createBidirectionalPresenter = factory.GetPresenter(Presenter.Name.CreateBidirectional) as ICreateBidirectionalPresenter;
            createBidirectionalPresenter.Dirty += new EventHandler(createBidirectionalPresenter_Dirty);

            // The main form is used only for its Text, which titles every message box raised by
            // the OK handler.
            this.mainForm = mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();
            // Turning zone activation on and activating the first zone lets keypad navigation
            // start on a zone as soon as the dialog shows.
            base.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            base.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }

        /// <summary>
        /// Called when the OK button is clicked. Creates the trace based
        /// on the user specified settings.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">What caused this to be called.</param>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // Read before the try so that each catch block can use the same title.
            string title = this.mainForm.Text;

            // we only care about saving active trace file (not the bidirectional file) because
            // we will reset anything related to the active trace file if we go ahead and create
            // a new bidirectional measurement.
            try
            {
                // Only the active trace file is checked. Nothing is asked when there is no active
                // trace or it is unchanged.
                if (traceManager.ActiveTraceFile != null && traceManager.ActiveTraceFile.IsDirty)
                {
                    DialogResult r;
                    r = MessageBox.ShowWithKeypadNavigation(
                        string.Format(
                        Resources.MessageFileNotSave
                        , new FileInfo(traceManager.ActiveTraceFile.Filename).Name)
                        , title
                        , MessageBoxButtons.YesNoCancel
                        , MessageBoxIcon.Question);

                    // No goes on without saving. Yes saves, and stops if the save was cancelled.
                    // Cancel, or any other result, returns and leaves the dialog open.
                    switch (r)
                    {
                        case DialogResult.No:
                            break;
                        case DialogResult.Yes:
                            {
                                // save the active trace file
                                SaveActiveTrace saveActiveTrace = new SaveActiveTrace(mainContext);
                                saveActiveTrace.Execute();
                                if (saveActiveTrace.Cancel)
                                {
                                    return;
                                }
                            }
                            break;
                        default:
                            return;
                    }
                }

                // The work below runs on the UI thread and blocks it, so the dialog is repainted
                // first.
                base.Refresh();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The wait dialog is shown and refreshed by hand because no messages are pumped
                // while ApplyConfiguration runs. The using block disposes it even when
                // ApplyConfiguration throws.
                using (WaitDialog waitDialog = new WaitDialog())
                {
                    waitDialog.Owner = this;
                    waitDialog.Message = Resources.MessageCreateBidirectionalMeasurement;
                    waitDialog.Show();
                    waitDialog.Refresh();

                    createBidirectionalPresenter.ApplyConfiguration();

                    // Reached only when ApplyConfiguration returns normally. Setting DialogResult
                    // on a modal form closes it.
                    this.DialogResult = DialogResult.OK;
                    waitDialog.Close();
                }
            }
            catch (BuildBidirectionalTraceException exception)
            {
                // This handler and the next three show the exception's own message and leave the
                // dialog open, so the user can change settings and retry.
                MessageBox.ShowWithKeypadNavigation(exception.Message
                    , title
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
            catch (UnknownFileTypeException exception)
            {
                MessageBox.ShowWithKeypadNavigation(exception.Message
                    , title
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
            catch (HandledException exception)
            {
                MessageBox.ShowWithKeypadNavigation(exception.Message
                    , title
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
            catch (UnableToMeasureException exception)
            {
                MessageBox.ShowWithKeypadNavigation(exception.Message
                    , title
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
            catch (FileNotFoundException)
            {
                // For a missing file, a fixed resource message is shown instead of the exception
                // text.
                MessageBox.ShowWithKeypadNavigation(Resources.MessageFileNotFound
                    , title
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                // Any other exception goes to ThreadExceptionDialog. Only an Abort answer is
                // copied to this form's DialogResult, which closes it; other answers keep it open.
                using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(mainContext, exception))
                {
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        this.DialogResult = dialog.DialogResult;
                    }
                }
            }
            finally
            {
                // Also runs on the early returns in the save prompt, so the cursor never stays
                // busy.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Called when the presenter becomes dirty, enables the OK button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">What caused this to be called.</param>
        private void createBidirectionalPresenter_Dirty(object sender, EventArgs e)
        {
            // Nothing here disables the button again, so it stays enabled once the presenter first
            // reports a change.
            this.buttonOk.Enabled = true;
        }
    }
}

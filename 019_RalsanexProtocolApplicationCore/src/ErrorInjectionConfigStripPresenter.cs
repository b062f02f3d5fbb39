/*
 * Presents the error-injection strip. It binds an inject button and a continuous-injection toggle
 * to the model's global injection operation, and it mirrors the global injection model back into
 * the view. On model connect it subscribes to the global injection ID with instant delivery; each
 * delivery updates the defect summary text, the continuous-mode flag and the injection animation.
 * The layout mode fixed at construction decides whether the expand button shows the config form
 * placed against the strip, or whether button presses hide that form. View handlers are attached
 * on view connect and detached on view disconnect.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class ErrorInjectionConfigStripPresenter : DbModelApplicationViewPresenter
    {
        #region Contruction
        public ErrorInjectionConfigStripPresenter(IErrorInjectionStripControlView errorInjectionStripControlView,
                                                   IErrorInjectionConfigFormGetterLayoutParam formGetterLayoutParam,
                                                   ErrorInjectionStripControlLayoutMode errorInjectionStripControlLayoutMode,
                                                   IModelDistributionManagerFactory modelDistributionManager,
                                                   IViewItemPresenterFactory viewItemPresenterFactory,
                                                   IErrorInjectionConfigStripModelProvider errorInjectionConfigStripModelProvider)
            : base(errorInjectionStripControlView, modelDistributionManager, viewItemPresenterFactory)
        {
            m_view = errorInjectionStripControlView;
            m_formGetterParams = formGetterLayoutParam;
            m_layoutMode = errorInjectionStripControlLayoutMode;
            m_modelProvider = errorInjectionConfigStripModelProvider;
        }
        #endregion

        #region Event Handlers
        private void ButtonInjectListViewItem_Click(object sender, System.EventArgs e)
        {
            // An inject click hides the config form only in Collapse mode; Expand mode ignores it
            // here.
            switch (m_layoutMode)
            {
                case ErrorInjectionStripControlLayoutMode.Collapse:
                    m_formGetterParams.ErrorInjectionConfigForm.Hide();
                    break;
            }
        }

        private void ContinuousInjectionButton_StatusChanged(object sender, System.EventArgs e)
        {
            switch (m_layoutMode)
            {
                case ErrorInjectionStripControlLayoutMode.Collapse:
                    m_formGetterParams.ErrorInjectionConfigForm.Hide();
                    break;
            }
        }

        private void ButtonExpandListViewItem_Click(object sender, System.EventArgs e)
        {
            switch (m_layoutMode)
            {
                case ErrorInjectionStripControlLayoutMode.Expand:
                    // Expand mode shows the config form. The VisibleChanged handler is attached
                    // only around Show, so form_Load positions the form as Show makes it visible,
                    // and it is then detached so later visibility changes do not move it.
                    ErrorInjectionConfigForm errInjectionForm = m_formGetterParams.ErrorInjectionConfigForm;

                    // A Manual start position lets the Location set in form_Load take effect
                    // instead of a system-chosen position.
                    errInjectionForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    errInjectionForm.VisibleChanged += form_Load;
                    errInjectionForm.Show();
                    errInjectionForm.VisibleChanged -= form_Load;
                    break;
                case ErrorInjectionStripControlLayoutMode.Collapse:
                    m_formGetterParams.ErrorInjectionConfigForm.Hide();
                    break;
            }
        }

        private void form_Load(object sender, System.EventArgs e)
        {
            ErrorInjectionConfigForm errInjectionForm = m_formGetterParams.ErrorInjectionConfigForm; 
            System.Drawing.Point point = m_view.ScreenAbsoluteLocation;

            int gap = 1;
            // Aligns the form's bottom with the strip's bottom and shifts it left by the gap.
            // Example: strip at (200, 500) with height 40 and form client height 300 gives (199,
            // 500 - 300 + 40) = (199, 240).
            errInjectionForm.Location = new System.Drawing.Point(point.X - gap, point.Y - errInjectionForm.ClientRectangle.Height + m_view.Bounds.Height);
        }
        #endregion

        #region Overrides
        protected override void OnRegisterViewItemPresenter()
        {
            // The button presenter calls OnInjectButtonPressed, and the boolean presenter calls
            // OnContinuousInjectionPressed with the toggle's new value.
            m_bitErrorInjectionViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.ButtonInjectListViewItem,
                                                                             OnInjectButtonPressed);

            m_bitErrorLedInjectionViewItemPresenter =
                 ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.ContinuousInjectionButton,
                                                                                   OnContinuousInjectionPressed);
            
            RegisterViewItemPresenter(m_bitErrorInjectionViewItemPresenter);
            RegisterViewItemPresenter(m_bitErrorLedInjectionViewItemPresenter);
        }

        protected override void OnApplicationConnectView()
        {
            m_view.ButtonExpandListViewItem.Click += ButtonExpandListViewItem_Click;
            m_view.ButtonInjectListViewItem.Click += ButtonInjectListViewItem_Click;
            m_view.ContinuousInjectionButton.StatusChanged += ContinuousInjectionButton_StatusChanged;
        }

        protected override void OnApplicationDisconnectModels() {}

        protected override void OnApplicationDisconnectView()
        {
            m_view.ButtonExpandListViewItem.Click -= ButtonExpandListViewItem_Click;
            m_view.ButtonInjectListViewItem.Click -= ButtonInjectListViewItem_Click;
            m_view.ContinuousInjectionButton.StatusChanged -= ContinuousInjectionButton_StatusChanged;
        }

        protected override void OnApplicationConnectModels()
        {
            // Every delivery for the global injection ID goes to GlobalInjectionReceivedHandler
            // immediately.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.GlobalInjectionID).To(GlobalInjectionReceivedHandler)
                                                   .At(DeliveryRate.Instant));
        }
        #endregion

        #region Event Handlers

        private void OnInjectButtonPressed()
        {
            // The inject button only starts an injection; stopping is possible only by switching
            // the continuous toggle off.
            m_modelProvider.GlobalInjectionOperation.StartInjection();
        }

        private void OnContinuousInjectionPressed(bool value)
        {
            if (value)
            {
                m_modelProvider.GlobalInjectionOperation.StartInjection();
            }
            else
            {
                m_modelProvider.GlobalInjectionOperation.StopInjection();
            }
        }

        private void GlobalInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Deliveries that are not IDbGlobalInjection are ignored.
            if(dataModel is IDbGlobalInjection)
            {
                var globalInjectionModel = (IDbGlobalInjection) dataModel;

                // When the layer value is null the delivery changes nothing in the view, not even
                // the summary text or animation.
                if(globalInjectionModel.Layer.Value == null)
                    return;

                // The toggle presenter is bound to the injection status only in Rate or Continuous
                // mode; in Manual mode it keeps whatever data it was given last.
                if (globalInjectionModel.Mode.Value == GlobalInjectionMode.Rate || globalInjectionModel.Mode.Value == GlobalInjectionMode.Continuous)
                {
                    m_bitErrorLedInjectionViewItemPresenter.SetDbData(globalInjectionModel.InjectionStatus);
                }

                m_view.ErrorDescriptionListViewItem.Text = globalInjectionModel.DefectSummary.Value;
                
                // The view flag is written only when the mode differs from the cached one. The
                // cache starts at the enum's default value, so a first delivery whose mode equals
                // that default does not write the flag.
                if(m_globalInjectionMode != globalInjectionModel.Mode.Value)
                {
                    m_globalInjectionMode = globalInjectionModel.Mode.Value;
                    // Continuous and Rate both set continuous mode, and Manual clears it. Any
                    // other value throws.
                    switch (m_globalInjectionMode)
                    {
                        case GlobalInjectionMode.Continuous:
                            m_view.ContinuousInjectionMode = true;
                            break;
                        case GlobalInjectionMode.Rate:
                            m_view.ContinuousInjectionMode = true;
                            break;
                        case GlobalInjectionMode.Manual:
                            m_view.ContinuousInjectionMode = false;
                            break;
                        default:
                            throw new System.ArgumentOutOfRangeException();
                    }
                }
                // The animation choice uses the cached mode: Continuous and Rate use the
                // continuous animation, and Manual uses StartInjectionAnimation. A false status
                // stops the animation in every mode.
                if(globalInjectionModel.InjectionStatus.Value)
                {
                    switch (m_globalInjectionMode)
                    {
                        case GlobalInjectionMode.Continuous:
                            m_view.StartInjectionAnimationContinuous();
                            break;
                        case GlobalInjectionMode.Rate:
                            m_view.StartInjectionAnimationContinuous();
                            break;
                        case GlobalInjectionMode.Manual:
                            m_view.StartInjectionAnimation();
                            break;
                        default:
                            throw new System.ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    m_view.StopInjectionAnimation();
                }
            }
        }
        #endregion

        #region Private property
        private readonly IErrorInjectionStripControlView m_view;
        private readonly IErrorInjectionConfigFormGetterLayoutParam m_formGetterParams;
        private readonly ErrorInjectionStripControlLayoutMode m_layoutMode;
        private readonly IErrorInjectionConfigStripModelProvider m_modelProvider;

        private IDbDataButtonViewItemPresenter m_bitErrorInjectionViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_bitErrorLedInjectionViewItemPresenter;

        /// <summary>
        /// The last mode applied to the view; only GlobalInjectionReceivedHandler changes it.
        /// </summary>
        private GlobalInjectionMode m_globalInjectionMode;
        #endregion
    }
}

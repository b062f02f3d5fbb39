/*
 * Decides which performance-monitoring layer buttons appear based on the receive-side layout
 * parameters, creates one child presenter for each, and keeps the selected layer index in
 * LayoutParam in step with the buttons. The constructor stores its dependencies and then fills the
 * view's button slots from index 0 in a fixed order: SONET/SDH layers first, then PDH/DSn layers,
 * then the pattern layer. Slots that are not filled stay hidden. Connecting the models checks the
 * stored selected button, connecting the view subscribes to every button's StatusChanged event,
 * and the handler writes the first checked button's index back to LayoutParam.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Client.PerformanceMonitoring;
    using Ralsanex.Protocol.Client.SonetSdh;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Ralsanex.Protocol.Client.DsnPdh;

    /// <summary>
    /// Presenter of the performance monitoring layer selection view.
    /// </summary>
    public class PerformanceMonitoringLayerSelectionPresenter : DbModelApplicationViewPresenter
    {
        #region Data members

        private IPerformanceMonitoringLayerSelectionView View
        {
            get; set;
        }

        private IPerformanceMonitoringLayerSelectionModelProvider ModelProvider
        {
            get; set;
        }

        private IPerformanceMonitoringLayerSelectionLayoutParam LayoutParam
        {
            get; set;
        }

        private IPerformanceMonitoringLayerSelectionPresenterFactory PresenterFactory
        {
            get; set;
        }

        /// <summary>
        /// The next free slot in View.AvailableButtons, which is also the count of buttons filled
        /// so far. It starts at 0, and only RegisterChildPresenter advances it.
        /// </summary>
        private int m_numberOfUsedLayerButton;
        #endregion Data members

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="PerformanceMonitoringLayerSelectionPresenter"/> class.
        /// </summary>
        /// <param name="view">The view item this presenter handles.</param>
        /// <param name="modelProvider">The model item this presenter handles.</param>
        /// <param name="layoutParam">The layout parameters this presenter is using.</param>
        /// <param name="presenterFactory">The <see cref="IPerformanceMonitoringLayerSelectionPresenterFactory"/> used
        /// to create child presenters.</param>
        public PerformanceMonitoringLayerSelectionPresenter(
            IPerformanceMonitoringLayerSelectionView view,
            IPerformanceMonitoringLayerSelectionModelProvider modelProvider,
            IPerformanceMonitoringLayerSelectionLayoutParam layoutParam,
            IPerformanceMonitoringLayerSelectionPresenterFactory presenterFactory,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            PresenterFactory = presenterFactory;

            // Must follow the assignments because it reads View, LayoutParam and PresenterFactory.
            // It can also rewrite LayoutParam.SelectedEpmsLayer.
            RegisterChildPresenter();
        }

        #endregion Constructors

        #region Method overrides

        /// <summary>
        /// Sealed with an empty body, so subclasses cannot add view-item presenter registration
        /// here.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Checks the button at the stored index. This relies on RegisterChildPresenter having
            // reset an out-of-range index to 0: with three buttons in use and a stored value of 5,
            // button 0 is checked instead.
            View.AvailableButtons[LayoutParam.SelectedEpmsLayer].LayerSelectionButtonViewItem.Status = true;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        protected override void OnApplicationConnectView()
        {
            // Subscribes on all six buttons, including hidden ones. Each connect adds one handler
            // per button, so every connect must be matched by a disconnect to avoid the handler
            // running more than once.
            foreach (IEpmsLayerButtonView epmsLayerButtonView in View.AvailableButtons)
            {
                epmsLayerButtonView.LayerSelectionButtonViewItem.StatusChanged += new EventHandler(LayerSelectionButtonViewItem_StatusChanged);
            }
        }

        protected override void OnApplicationDisconnectView()
        {
            foreach (IEpmsLayerButtonView epmsLayerButtonView in View.AvailableButtons)
            {              
                // Removes the same method that was added on connect, undoing one subscription per
                // button.
                epmsLayerButtonView.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
            }            
        }

        /// <summary>
        /// Ignores the sender and scans from index 0, storing the first button whose Status is
        /// true. For example, if only slot 2 is checked, SelectedEpmsLayer becomes 2. If no button
        /// is checked, the stored index is left unchanged.
        /// </summary>
        private void LayerSelectionButtonViewItem_StatusChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < View.AvailableButtons.Length; ++i)
            {
                if (View.AvailableButtons[i].LayerSelectionButtonViewItem.Status == true)
                {
                    LayoutParam.SelectedEpmsLayer = i;
                    return;
                }
            }
        }
        #endregion Method overrides

        #region Private Method

        /// <summary>
        /// Fills slots strictly in order, so a layer's slot index depends on which earlier layers
        /// applied. The view has six slots, so the conditions together must select at most six
        /// buttons; a seventh would index past the array.
        /// </summary>
        private void RegisterChildPresenter()
        {
            // Hides every slot first, so any slot the steps below do not fill stays hidden.
            foreach (IEpmsLayerButtonView availableButtonView in View.AvailableButtons)
            {
                availableButtonView.Visible = false;
            }
            // SONET/SDH layers appear only when a high-order type is set. Section/RS, line/MS and
            // HOP are then always added together, and LOP is added only when a low-order type is
            // also set.
            if(LayoutParam.HoTypeRx != HoType.None)
            {                
                RegisterChildPresenter(PresenterFactory.CreateSectionRsPerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
                m_numberOfUsedLayerButton++;

                RegisterChildPresenter(PresenterFactory.CreateLineMsPerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
                m_numberOfUsedLayerButton++;

                RegisterChildPresenter(PresenterFactory.CreateHopPerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
                m_numberOfUsedLayerButton++;

                if (LayoutParam.LoTypeRx != LoType.None)
                {
                    RegisterChildPresenter(PresenterFactory.CreateLopPerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                    View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
                    m_numberOfUsedLayerButton++;
                }                
            }

            if(GuiDsnPdhUtil.ContainsE4(LayoutParam.DsnPdhMappingRx))
            {                
                RegisterChildPresenter(PresenterFactory.CreateE4PerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
                m_numberOfUsedLayerButton++;
            }

            if (GuiDsnPdhUtil.ContainsE3(LayoutParam.DsnPdhMappingRx))
            {                
                RegisterChildPresenter(PresenterFactory.CreateE3PerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
                m_numberOfUsedLayerButton++;
            }

            if (GuiDsnPdhUtil.ContainsE2(LayoutParam.DsnPdhMappingRx))
            {                
                RegisterChildPresenter(PresenterFactory.CreateE2PerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
                m_numberOfUsedLayerButton++;
            }

            if (GuiDsnPdhUtil.ContainsDs3(LayoutParam.DsnPdhMappingRx))
            {
                // In dual-receive mode the dual-port presenter variant is created for the same
                // slot. DS1, E1 and the pattern layer follow the same pattern.
                if (LayoutParam.IsDualRx == true)
                {
                    RegisterChildPresenter(PresenterFactory.CreateDs3DualPortPerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                }
                else
                {
                    RegisterChildPresenter(PresenterFactory.CreateDs3PerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                }
                View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
                m_numberOfUsedLayerButton++;
            }

            if (GuiDsnPdhUtil.ContainsDs1(LayoutParam.DsnPdhMappingRx))
            {
                if (LayoutParam.IsDualRx == true)
                {
                    RegisterChildPresenter(PresenterFactory.CreateDs1DualPortPerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                }
                else
                {
                    RegisterChildPresenter(PresenterFactory.CreateDs1PerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                }
                View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
                m_numberOfUsedLayerButton++;
            }

            if (GuiDsnPdhUtil.ContainsE1(LayoutParam.DsnPdhMappingRx))
            {
                if (LayoutParam.IsDualRx == true)
                {
                    RegisterChildPresenter(PresenterFactory.CreateE1DualPortPerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                }
                else
                {
                    RegisterChildPresenter(PresenterFactory.CreateE1PerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
                }
                View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
                m_numberOfUsedLayerButton++;
            }

            // The pattern button is always added, in the last filled slot, so at least one button
            // is always visible.
            if (LayoutParam.IsDualRx == true)
            {
                RegisterChildPresenter(PresenterFactory.CreatePatternDualPortPerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
            }
            else
            {
                RegisterChildPresenter(PresenterFactory.CreatePatternPerformanceMonitoringLayerButtonPresenter(View.AvailableButtons[m_numberOfUsedLayerButton]));
            }
            View.AvailableButtons[m_numberOfUsedLayerButton].Visible = true;
            m_numberOfUsedLayerButton++;

            //Reset selected layer in case of unused layer
            if (LayoutParam.SelectedEpmsLayer >= m_numberOfUsedLayerButton)
            {
                // Example: a stored selection of 4 with only three buttons in use (count 3) points
                // at a hidden slot, so it is reset to the first button.
                LayoutParam.SelectedEpmsLayer = 0;
            }
        }
        #endregion Private Method
    }
}

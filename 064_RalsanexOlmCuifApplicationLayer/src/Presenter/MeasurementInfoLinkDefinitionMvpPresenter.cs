/*
 * Connects a measurement settings model's link-definition fields (three chained splitter-ratio
 * stages, IOR, backscatter and custom identifiers) to a view. The view arrives through MvpView and
 * the model through SetWorkContext, and both must be set before ViewLoaded. ViewLoaded pushes
 * every model value into the view, applies stage visibility, makes the view read-only and only
 * then subscribes to the model's update events. From then on, each event re-pushes its one
 * element. A stage that becomes ENone resets the next stage to ENone and hides it. ViewUnloaded
 * undoes the registration and the subscriptions, and Save and Validate accept every state.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.Windows.Controls;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    public class MeasurementInfoLinkDefinitionMvpPresenter : IMvpPresenterMeasurementInfoLinkDefinition
    {
        /// <summary>
        /// Set through MvpView with an "as" cast, so a view that does not implement this interface
        /// leaves it null and the first view call throws.
        /// </summary>
        private IMvpViewMeasurementInfoSettingsLinkDefinition viewLinkDefinition;
        /// <summary>
        /// Obtained per work context from MeasurementInfoSettingsModel.GetInstance in
        /// SetWorkContext; null until that call.
        /// </summary>
        private MeasurementInfoSettingsModel measurementInfoSettingsModel;


        /// <summary>
        /// Hands each stage's model element to its view filter; each stage's update handler later
        /// repeats this for its own stage only.
        /// </summary>
        private void initFilters()
        {
            viewLinkDefinition.SetSplitterRatioStage1Filter(measurementInfoSettingsModel.Stage1SplitterRatio);
            viewLinkDefinition.SetSplitterRatioStage2Filter(measurementInfoSettingsModel.Stage2SplitterRatio);
            viewLinkDefinition.SetSplitterRatioStage3Filter(measurementInfoSettingsModel.Stage3SplitterRatio);
        }

        /// <summary>
        /// Each subscription here has an exact match in unregisterEvents; adding one without the
        /// other leaves a handler that keeps writing to the view after unload.
        /// </summary>
        private void registerEvents()
        {
            measurementInfoSettingsModel.Stage1SplitterRatio.DataElementUpdated += SplitterRatio1_DataElementUpdated;
            measurementInfoSettingsModel.Stage2SplitterRatio.DataElementUpdated += SplitterRatio2_DataElementUpdated;
            measurementInfoSettingsModel.Stage3SplitterRatio.DataElementUpdated += SplitterRatio3_DataElementUpdated;
            measurementInfoSettingsModel.CustomIdentifiers.DataElementUpdated += CustomIdentifiers_DataElementUpdated;
            measurementInfoSettingsModel.IOR.DataElementUpdated += IOR_DataElementUpdated;
            measurementInfoSettingsModel.BackScatter.DataElementUpdated += BackScatter_DataElementUpdated;
        }

        private void unregisterEvents()
        {
            measurementInfoSettingsModel.Stage1SplitterRatio.DataElementUpdated -= SplitterRatio1_DataElementUpdated;
            measurementInfoSettingsModel.Stage2SplitterRatio.DataElementUpdated -= SplitterRatio2_DataElementUpdated;
            measurementInfoSettingsModel.Stage3SplitterRatio.DataElementUpdated -= SplitterRatio3_DataElementUpdated;
            measurementInfoSettingsModel.CustomIdentifiers.DataElementUpdated -= CustomIdentifiers_DataElementUpdated;
            measurementInfoSettingsModel.IOR.DataElementUpdated -= IOR_DataElementUpdated;
            measurementInfoSettingsModel.BackScatter.DataElementUpdated -= BackScatter_DataElementUpdated;
        }

        /// <summary>
        /// Runs before registerEvents, so the DataState changes made in loadVisibilityData are not
        /// followed by the update handlers in this class. Editing is switched off last, after
        /// values, visibility and filters are in place.
        /// </summary>
        private void loadLinkDefinition()
        {
            viewLinkDefinition.SetIOR(measurementInfoSettingsModel.IOR);
            viewLinkDefinition.SetBackScatter(measurementInfoSettingsModel.BackScatter);
            viewLinkDefinition.SetCustomIdentifiers(measurementInfoSettingsModel.CustomIdentifiers);
            loadVisibilityData();
            initFilters();
            viewLinkDefinition.SetEditable(false);
        }

        /// <summary>
        /// On load this only marks the next stage as hidden. It does not clear that stage's value,
        /// unlike the update handlers. Example: with stage 1 = ENone and stage 2 holding a ratio,
        /// stage 2 is marked EDataElementStateInformation but keeps its ratio.
        /// </summary>
        private void loadVisibilityData()
        {
            // Stage 1
            if (measurementInfoSettingsModel.Stage1SplitterRatio.Value == OLMAppModel.SplitterRatio.ENone)
            {
                // Stage 1 alone also controls the shared "SplitterControl" element, which is shown
                // and hidden together with it.
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage1SplitterRatio.Name,
                                                                   false);
                viewLinkDefinition.SetSplitterRatioStageVisibility("SplitterControl", false);
                // The stage after an empty stage is shown as information only; the same rule
                // applies to stage 3 below.
                measurementInfoSettingsModel.Stage2SplitterRatio.DataState = EDataElementState.EDataElementStateInformation;
            }
            else
            {
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage1SplitterRatio.Name,
                                                                   true);
                viewLinkDefinition.SetSplitterRatioStageVisibility("SplitterControl", true);
            }
            // Stage 2
            if (measurementInfoSettingsModel.Stage2SplitterRatio.Value == OLMAppModel.SplitterRatio.ENone)
            {
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage2SplitterRatio.Name,
                                                                   false);
                measurementInfoSettingsModel.Stage3SplitterRatio.DataState = EDataElementState.EDataElementStateInformation;
            }
            else
            {
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage2SplitterRatio.Name,
                                                                   true);
            }
            // Stage 3
            if (measurementInfoSettingsModel.Stage3SplitterRatio.Value == OLMAppModel.SplitterRatio.ENone)
            {
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage3SplitterRatio.Name,
                                                                   false);
            }
            else
            {
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage3SplitterRatio.Name,
                                                                   true);
            }
        }

        #region EventHandling

        /// <summary>
        /// Re-sends the whole custom identifier element, not only the changed part.
        /// </summary>
        private void CustomIdentifiers_DataElementUpdated(object sender, System.EventArgs e)
        {
            viewLinkDefinition.SetCustomIdentifiers(measurementInfoSettingsModel.CustomIdentifiers);
        }

        /// <summary>
        /// Example: stage 1 changes from a ratio to ENone. The filter is refreshed, stage 2 is set
        /// to ENone through SilentValueSet and marked information, and stage 1 and SplitterControl
        /// are hidden. If stage 1 later gets a ratio again, stage 2 becomes editable but keeps
        /// ENone until the user picks a value. This handler does not touch stage 3.
        /// </summary>
        private void SplitterRatio1_DataElementUpdated(object sender, System.EventArgs e)
        {
            viewLinkDefinition.SetSplitterRatioStage1Filter(measurementInfoSettingsModel.Stage1SplitterRatio);
            if (measurementInfoSettingsModel.Stage1SplitterRatio.Value == OLMAppModel.SplitterRatio.ENone)
            {
                measurementInfoSettingsModel.Stage2SplitterRatio.SilentValueSet(OLMAppModel.SplitterRatio.ENone);
                measurementInfoSettingsModel.Stage2SplitterRatio.DataState = EDataElementState.EDataElementStateInformation;
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage1SplitterRatio.Name, false);
                viewLinkDefinition.SetSplitterRatioStageVisibility("SplitterControl", false);
            }
            else
            {
                measurementInfoSettingsModel.Stage2SplitterRatio.DataState = EDataElementState.EDataElementStateEditable;
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage1SplitterRatio.Name, true);
                viewLinkDefinition.SetSplitterRatioStageVisibility("SplitterControl", true);
            } 
        }

        /// <summary>
        /// Same chain rule one level down: stage 2 becoming ENone silently clears stage 3 and makes
        /// it information only. A ratio on stage 2 makes stage 3 editable again.
        /// </summary>
        private void SplitterRatio2_DataElementUpdated(object sender, System.EventArgs e)
        {
            viewLinkDefinition.SetSplitterRatioStage2Filter(measurementInfoSettingsModel.Stage2SplitterRatio);
            if (measurementInfoSettingsModel.Stage2SplitterRatio.Value == OLMAppModel.SplitterRatio.ENone)
            {
                measurementInfoSettingsModel.Stage3SplitterRatio.SilentValueSet(OLMAppModel.SplitterRatio.ENone);
                measurementInfoSettingsModel.Stage3SplitterRatio.DataState = EDataElementState.EDataElementStateInformation;
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage2SplitterRatio.Name, false);
            }
            else
            {
                measurementInfoSettingsModel.Stage3SplitterRatio.DataState = EDataElementState.EDataElementStateEditable;
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage2SplitterRatio.Name, true);
            }
        }

        /// <summary>
        /// Last stage, so only its own filter and visibility change; there is no following stage to
        /// reset.
        /// </summary>
        private void SplitterRatio3_DataElementUpdated(object sender, System.EventArgs e)
        {
            viewLinkDefinition.SetSplitterRatioStage3Filter(measurementInfoSettingsModel.Stage3SplitterRatio);
            if (measurementInfoSettingsModel.Stage3SplitterRatio.Value == OLMAppModel.SplitterRatio.ENone)
            {
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage3SplitterRatio.Name, false);
            }
            else
            {
                viewLinkDefinition.SetSplitterRatioStageVisibility(measurementInfoSettingsModel.Stage3SplitterRatio.Name, true);
            }
        }

        /// <summary>
        /// Re-sends the IOR element to the view on every model update.
        /// </summary>
        private void IOR_DataElementUpdated(object sender, System.EventArgs e)
        {
            viewLinkDefinition.SetIOR(measurementInfoSettingsModel.IOR);
        }

        /// <summary>
        /// Re-sends the backscatter element to the view on every model update.
        /// </summary>
        private void BackScatter_DataElementUpdated(object sender, System.EventArgs e)
        {
            viewLinkDefinition.SetBackScatter(measurementInfoSettingsModel.BackScatter);
        }

        #endregion



        #region IMvpPresenter Members

        /// <summary>
        /// The order matters: values are loaded before events are subscribed, so the load does not
        /// set off the handlers.
        /// </summary>
        public void ViewLoaded()
        {
            measurementInfoSettingsModel.RegisterMvpPresenter(this);
            loadLinkDefinition();
            registerEvents();
        }

        /// <summary>
        /// Mirrors ViewLoaded; needs the same model instance that was subscribed, so SetWorkContext
        /// must not be called with another context in between.
        /// </summary>
        public void ViewUnloaded()
        {
            measurementInfoSettingsModel.UnRegisterMvpPresenter(this);
            unregisterEvents();
        }

        /// <summary>
        /// Writes nothing and always reports success with DialogResult.OK and an empty message.
        /// </summary>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;

            return true;
        }

        #region IMvpPresenterLinkDefinition Members

        /// <summary>
        /// Replaces the model reference; any handlers already subscribed stay on the previous
        /// instance.
        /// </summary>
        public void SetWorkContext(IWorkContext workContext)
        {
            measurementInfoSettingsModel = MeasurementInfoSettingsModel.GetInstance(workContext);
            measurementInfoSettingsModel.RegisterMvpPresenter(this);
        }

        #endregion

        #region IMvpPresenterView Members

        /// <summary>
        /// Returns the stored view, which is null if the assigned view was of another type.
        /// </summary>
        public IMvpView MvpView
        {
            get { return viewLinkDefinition; }
            set { viewLinkDefinition = value as IMvpViewMeasurementInfoSettingsLinkDefinition; }
        }

        #endregion

        #region IFocusable Members

        /// <summary>
        /// Left empty, so asking this presenter for focus has no effect.
        /// </summary>
        public void SetFocus()
        {
        }

        #endregion

        #region IMvpPresenterValidate Members

        /// <summary>
        /// Always returns true, so this presenter never blocks a save.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        #endregion


        #endregion
    }
}

/*
 * Keeps the link view's state in data elements that presenters read: the measurement to draw, the
 * selected element type, the splitter ratio, whether the element changed, whether to keep the last
 * selection, and the distance unit. It mirrors two sources. The first is the MeasureModel service,
 * whose measurement, selection, clear and preference events it subscribes to in the constructor.
 * The second is an ElementModel, whose data elements are wired in through RegisterEvents. One
 * static instance is shared through GetInstance; when the last presenter unregisters, the
 * MeasureModel handlers are removed and the instance is dropped, so the next GetInstance
 * subscribes afresh. A cleared measurement is passed straight to a link-view presenter.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using MeasurementPair = Ralsanex.FastReporter.LinkViewData.LinearViewData.MeasurementPair;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    public class LinkViewModel : IMvpModel
    {
        private MeasureModel measureModel;

        private const int MEASUREMENT_INDEX = 0;

        private ElementModel elementModel;
        private static LinkViewModel instance;
        private readonly IWorkContext workContext;

        private VariableDataElement<String> currentElement;
        private VariableDataElement<bool> preserveLastSelected;
        private VariableDataElement<bool> currentElementChanged;
        private VariableDataElement<String> currentSplitterRatio;

        private readonly List<IMvpPresenter> registeredMvpPresenters;

        private VariableDataElement<Kernos.Unit> distancesUnit;
        private VariableDataElement<OlmMeasurementDataBuilder> targetMeasurement;


        #region Constructor
        /// <summary>
        /// Private, so GetInstance is the only way to obtain one.
        /// </summary>
        private LinkViewModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            registeredMvpPresenters = new List<IMvpPresenter>();

            measureModel = workContext.Services.GetService<MeasureModel>();
            // These handlers are detached when the last presenter unregisters and the shared
            // instance is dropped.
            measureModel.OlmMeasureUpdated += new EventHandler(measureModel_OlmMeasureUpdated);
            measureModel.Preference.DataElementUpdated += new EventHandler(Preference_DataElementUpdated);
            this.measureModel.SelectedElementUpdated += new EventHandler(measureModel_SelectedElementUpdated);
            measureModel.OlmMeasureCleared += new EventHandler(measureModel_OlmMeasureCleared);

            // The data elements must exist before setOlmMeasurement writes targetMeasurement and
            // before the distance unit is copied from the preferences.
            createDataElements();
            setOlmMeasurement();

            // Replaces the metre default from createDataElements with the unit chosen in the
            // application preferences; Preference_DataElementUpdated repeats this copy on each
            // preference change.
            distancesUnit.Value = workContext.Services.GetService<IAppPreferenceModel>().DistanceUnit;
        }

        #endregion

        #region Public Properties
        public VariableDataElement<bool> PreserveLastSelected
        {
            get { return preserveLastSelected; }
        }

        public VariableDataElement<String> CurrentSplitterRatio
        {
            get { return currentSplitterRatio; }
        }

        public VariableDataElement<String> CurrentElement
        {
            get { return currentElement; }
        }

        public VariableDataElement<bool> CurrentElementChanged
        {
            get { return currentElementChanged; }
        }

        public VariableDataElement<Ralsanex.Kernos.Unit> DistancesUnit
        {
            get { return distancesUnit; }
        }

        public VariableDataElement<OlmMeasurementDataBuilder> TargetMeasurement
        {
            get { return targetMeasurement; }
            set { targetMeasurement = value; }
        }

        internal MeasureModel MeasureModel
        {
            get { return measureModel; }
        }
        #endregion

        #region Event Handler
        private void measureModel_SelectedElementUpdated(object sender, EventArgs e)
        {
            // Tracks only whether MeasureModel currently has a selected element: true for any
            // selection, false once the selection is null.
            if (this.measureModel.CurrentSelectedElement != null)
            {
                preserveLastSelected.Value = true;
            }
            else
            {
                preserveLastSelected.Value = false;
            }
                   
        }

        void Preference_DataElementUpdated(object sender, EventArgs e)
        {
            distancesUnit.Value = workContext.Services.GetService<IAppPreferenceModel>().DistanceUnit;
        }

        void CurrentSplitterRatio_DataElementUpdated(object sender, EventArgs e)
        {
            // Wired in RegisterEvents to ElementModel.CurrentSplitterRatio, so the sender is that
            // string element and its value is copied into this model's own element.
            VariableDataElement<string> de = sender as VariableDataElement<string>;
            currentSplitterRatio.Value = de.Value;
        }

        void CurrentElement_DataElementUpdated(object sender, EventArgs e)
        {
            VariableDataElement<string> de = sender as VariableDataElement<string>;
            // The sender's data state is applied through SilentValueSet first, then the value is
            // assigned. After that, ElementModel recomputes the loss and reflectance status for
            // the element MeasureModel has selected.
            currentElement.SilentValueSet(de.DataState);
            currentElement.Value = de.Value;
            elementModel.UpdateLossReflectanceStatus(measureModel.CurrentSelectedElement);
        }

        void measureModel_OlmMeasureUpdated(object sender, EventArgs e)
        {
            // Each update wraps the current OLM and power-meter measurements in a new builder, so
            // targetMeasurement receives a new object even when the measurements themselves are
            // unchanged.
            targetMeasurement.Value = new OlmMeasurementDataBuilder(new MeasurementPair(measureModel.OLMMeasurement, measureModel.PMMeasurement));
        }

        void CurrentElementChanged_DataElementUpdated(object sender, EventArgs e)
        {
            VariableDataElement<bool> de = sender as VariableDataElement<bool>;
            currentElementChanged.Value = de.Value;
        }

        void measureModel_OlmMeasureCleared(object sender, EventArgs e)
        {
            // Only the first registered presenter implementing IMvpPresenterLinkView is cleared,
            // because the loop stops there; with none registered nothing happens.
            foreach (IMvpPresenter presenter in registeredMvpPresenters)
            {
                if (presenter is IMvpPresenterLinkView)
                {
                    ((LinkViewMvpPresenter)presenter).ClearLinkView();
                    break;
                }
            }
        }
        #endregion

        #region Common Methods

        private void createDataElements()
        {
            // targetMeasurement starts null and stays null if MeasureModel has no OLM measurement
            // when the model is built.
            targetMeasurement = new VariableDataElement<OlmMeasurementDataBuilder>(null, null);
            currentSplitterRatio = new VariableDataElement<string>(String.Empty, String.Empty);
            currentElement = new VariableDataElement<string>(String.Empty, String.Empty);
            currentElementChanged = new VariableDataElement<bool>(false, false);
            // Distances default to metres until the constructor reads the preference.
            distancesUnit = new VariableDataElement<Kernos.Unit>(Kernos.Unit.m, Kernos.Unit.m);
            preserveLastSelected = new VariableDataElement<bool>(false, false);
        }

        private void setOlmMeasurement()            
        {

            // With no OLM measurement yet, the first OlmMeasureUpdated event is what fills
            // targetMeasurement.
            if (measureModel.OLMMeasurement != null)
            {
                targetMeasurement.Value = new OlmMeasurementDataBuilder(new MeasurementPair(measureModel.OLMMeasurement, measureModel.PMMeasurement));
            }
        }

        public bool SaveModel()
        {
            return true;
        }

        /// <summary>
        /// This would return the instance of the Model Object. If instance doesn't exist this will create one and return.
        /// </summary>
        /// <param wrkCntxt="wrkCntxt">IWorkContext wrkCntxt</param>
        public static LinkViewModel GetInstance(IWorkContext workContext)
        {
            // workContext is used only when the instance is created; later calls return the
            // existing instance and ignore the argument.
            if (instance == null)
            {
                instance = new LinkViewModel(workContext);
            }
            return instance;
        }


        /// <summary>
        /// This is an Interface Implementation of SaveModel Abstract Method,
        /// With this method presenter save their own dataset with the model.
        /// </summary>
        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            return true;
        }
        /// <summary>
        /// This is an Interface Implementation of RegisterMvpPresenter Abstract Method,
        /// Each MVPPresenter will register itself with the Model using this method.
        /// </summary>
        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            if (!registeredMvpPresenters.Contains(mvpPresenter))
            {
                registeredMvpPresenters.Add(mvpPresenter);
            }
        }


        /// <summary>
        /// This is an Interface Implementation of UnRegisterMvpPresenter,
        /// Each MVPPresenter will unregister itself with Model using this method.
        /// </summary>
        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        { 
            // Once RegisterEvents has supplied an ElementModel, every call first asks it to
            // unregister null, whether or not this presenter was registered here.
            if (elementModel != null)
            {
                elementModel.UnRegisterMvpPresenter(null);
            }
            // Removing a presenter that was never registered still drops the instance if the list
            // is then empty.
            registeredMvpPresenters.Remove(mvpPresenter);
            if (registeredMvpPresenters.Count == 0)
            {
                // With no presenters left the shared instance is dropped along with its event
                // subscriptions on the measure model.
                measureModel.OlmMeasureUpdated -= new EventHandler(measureModel_OlmMeasureUpdated);
                // Each removal builds a new delegate, which still matches the one added in the
                // constructor because delegate equality compares the target object and the method.
                measureModel.Preference.DataElementUpdated -= new EventHandler(Preference_DataElementUpdated);
                measureModel.SelectedElementUpdated -= new EventHandler(measureModel_SelectedElementUpdated);
                measureModel.OlmMeasureCleared -= new EventHandler(measureModel_OlmMeasureCleared);
                instance =  null;
            }
        }

        internal void RegisterEvents(ElementModel elementModel)
        {
            // Each handler is removed before it is added, so calling this again with the same
            // ElementModel leaves exactly one subscription per element. The removals act on the
            // ElementModel passed in, so a previously stored ElementModel keeps its handlers.
            this.elementModel = elementModel;
            this.elementModel.CurrentSplitterRatio.DataElementUpdated -= new EventHandler(CurrentSplitterRatio_DataElementUpdated);
            this.elementModel.CurrentElementType.DataElementUpdated -= new EventHandler(CurrentElement_DataElementUpdated);
            this.elementModel.CurrentElementChanged.DataElementUpdated -= new EventHandler(CurrentElementChanged_DataElementUpdated);

            this.elementModel.CurrentSplitterRatio.DataElementUpdated += new EventHandler(CurrentSplitterRatio_DataElementUpdated);
            this.elementModel.CurrentElementType.DataElementUpdated += new EventHandler(CurrentElement_DataElementUpdated);
            this.elementModel.CurrentElementChanged.DataElementUpdated += new EventHandler(CurrentElementChanged_DataElementUpdated);

            
        }
       
        #endregion
    }
}

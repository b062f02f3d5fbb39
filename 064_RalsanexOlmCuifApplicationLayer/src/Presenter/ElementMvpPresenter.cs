/*
 * Connects the element view to the shared ElementModel. SetWorkContext fetches the model and
 * registers this presenter. ViewLoaded subscribes to selected-element updates and fills the view,
 * and ViewUnloaded detaches and unregisters, so the calls come in that order. The initial load and
 * every update compute the same multi-splitter flag and push the element table, type table and
 * auto-diagnostics to the view. Save and Validate always succeed; the remaining members forward
 * edits to ElementModel or MeasureModel.
 */
#region Using Directives

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.MvpBase;
using System;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    public class ElementMvpPresenter : IMvpPresenterElement
    {
        #region Declarations

        private IMvpViewElement viewElement;
        private IWorkContext workContext;
        private ElementModel elementModel;

        #endregion // end Declarations

        #region IMvpPresenterElement methods

        public IMvpView MvpView
        {
            get { return viewElement; }
            set { viewElement = value as IMvpViewElement; }
        }

        #endregion  // end IMvpPresenterElement methods

        #region IMvpPresenter methods

        #region Private methods

        #region Load
        /// <summary>
        /// The multi-splitter flag depends only on the first row. A non-empty SubElement there sets
        /// it, while an empty table or a DBNull value, whose ToString is empty, leaves it false.
        /// </summary>
        private void loadSelectedElementResult()
        {
            bool hasMultiSplitters = false;
            if ((elementModel.SelectedLinkElementResultTable.Value.Rows.Count > 0))
            {
            if (!string.IsNullOrEmpty(elementModel.SelectedLinkElementResultTable.Value.Rows[0]["SubElement"].ToString()))
                {
                hasMultiSplitters = true;
                }
                }

            viewElement.SetElementDetails(elementModel.SelectedLinkElementResultTable, elementModel.TypeElementDataTable, hasMultiSplitters);

            viewElement.SetAutoDiagnostics(elementModel.AutoDiagnostics);
        }
        #endregion


        private void registerEvents()
        {
            elementModel.SelectedLinkElementResultTable.DataElementUpdated += SelectedLinkElement_DataElementUpdated;
        }

        /// <summary>
        /// Repeats the load steps so the view follows every change of the selected element result.
        /// </summary>
        private void SelectedLinkElement_DataElementUpdated(object sender, EventArgs e)
        {
            bool hasMultiSplitters = false;

            if ((elementModel.SelectedLinkElementResultTable.Value.Rows.Count > 0))
            {
                if (!string.IsNullOrEmpty(elementModel.SelectedLinkElementResultTable.Value.Rows[0]["SubElement"].ToString()))
                {
                    hasMultiSplitters = true;
                }
            }
            viewElement.SetElementDetails(elementModel.SelectedLinkElementResultTable, elementModel.TypeElementDataTable, hasMultiSplitters);

            viewElement.SetAutoDiagnostics(elementModel.AutoDiagnostics);
        }

        /// <summary>
        /// Must mirror registerEvents, or the model keeps calling into a presenter whose view has
        /// been unloaded.
        /// </summary>
        private void unregisterEvents()
        {
            elementModel.SelectedLinkElementResultTable.DataElementUpdated -= SelectedLinkElement_DataElementUpdated;
        }

        #endregion // end Private Methods

        #endregion // end IMvpPresenter methods

        #region IMvpPresenterElement Members

        /// <summary>
        /// Nothing is persisted; the out values always report an empty message and OK.
        /// </summary>
        public bool Save(out string message, out System.Windows.Forms.DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;
            return true;
        }

        #endregion

        #region IMvpPresenter Members

        public void SetFocus()
        {
        }

        /// <summary>
        /// Registration with the model happens here rather than in ViewLoaded; ViewUnloaded undoes
        /// it.
        /// </summary>
        public void SetWorkContext(IWorkContext workContext)
        {
            this.workContext = workContext;
            elementModel = ElementModel.GetInstance(workContext);            
            elementModel.RegisterMvpPresenter(this);
        }

        public bool Validate()
        {
            return true;
        }

        public void ViewLoaded()
        {
            registerEvents();
            loadSelectedElementResult();
        }

        public void ViewUnloaded()
        {
            unregisterEvents();
            elementModel.UnRegisterMvpPresenter(this);
        }

        #region ElementMvpPresenter Members

        /// <summary>
        /// Flags only the current element as changed in ElementModel, whereas ChangeModifiedFlag
        /// marks the measure model.
        /// </summary>
        public void ChangeElementModifiedFlag(bool @set)
        {
            elementModel.CurrentElementChanged.Value = @set;
        }

        public void ChangeModifiedFlag(bool @set)
        {
            workContext.Services.GetService<MeasureModel>().ChangeModifiedFlag(@set);
        }

        public Ralsanex.FastReporter.LinkViewData.Interfaces.IElement GetCurrentElement()
        {
            return elementModel.CurrentElement;
        }

        /// <summary>
        /// The data state is set before the value: true records ESuccessfullyParsed and false
        /// records EFromFileDefaultUsed, and then the element type is assigned.
        /// </summary>
        public void SetElement(string elementType, bool changeCurrentType)
        {
            if (changeCurrentType)
            {
                elementModel.CurrentElementType.SilentValueSet(EDataElementState.ESuccessfullyParsed);
            }
            else
            {
                elementModel.CurrentElementType.SilentValueSet(EDataElementState.EFromFileDefaultUsed);
            }
            elementModel.CurrentElementType.Value = elementType;
        }

        public void SetSplitterRatio(string splitterRatio)
        {
            elementModel.CurrentSplitterRatio.Value = splitterRatio;
        }

        /// <summary>
        /// Returns the preference's DistanceUnit converted to text.
        /// </summary>
        public string GetDistanceUnit()
        {
            return workContext.Services.GetService<IAppPreferenceModel>().DistanceUnit.ToString();
        }

        public void EnableElementGrid(Boolean enable)
        {
            viewElement.EnableElementGrid(enable);
        }
        /// <summary>
        /// An index at or beyond the row count is ignored.
        /// </summary>
        public void RemoveUnknownSplitter(int index)
        {
            if (index < elementModel.TypeElementDataTable.Rows.Count)
            {
                elementModel.TypeElementDataTable.Rows.RemoveAt(index);
            }
        }
        #endregion // end ElementMvpPresenter Members

        #endregion
    }
}

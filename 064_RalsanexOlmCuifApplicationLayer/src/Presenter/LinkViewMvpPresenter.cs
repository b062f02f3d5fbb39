/*
 * Connects a link-view page to the LinkViewModel obtained for a work context, so SetWorkContext
 * must come first. ViewLoaded registers with the model, subscribes to six model elements and then
 * pushes the current measurement (if present) and the distance unit. Each model update is
 * forwarded to a matching page setter. Element selection is kept on the model's MeasureModel.
 * ChangeElementType rewrites an element through LinkAnalysis, choosing among the replacements it
 * allows, and updates the displayed element's type, splitter ratio and, for splitters, its
 * diagnosis flag. Save and Validate always report success.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Olm.Instrument;
using Ralsanex.Olm.SignalProcessing;
using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    public class LinkViewMvpPresenter : IMvpPresenterLinkView
    {
        private LinkViewModel linkViewModel;
        private IMvpViewLinkView linkViewPage;
        private IWorkContext workContext;

        /// <summary>
        /// Called only from ViewLoaded and paired with unregisterEvents in ViewUnloaded; a second
        /// call without unregistering doubles every subscription.
        /// </summary>
        private void registerEvents()
        {
            linkViewModel.TargetMeasurement.DataElementUpdated += TargetMeasurement_DataElementUpdated;
            linkViewModel.CurrentSplitterRatio.DataElementUpdated += CurrentSplitterRatio_DataElementUpdated;
            linkViewModel.DistancesUnit.DataElementUpdated += DistancesUnit_DataElementUpdated;
            linkViewModel.PreserveLastSelected.DataElementUpdated += PreserveLastSelected_DataElementUpdated;
            linkViewModel.CurrentElement.DataElementUpdated += CurrentElement_DataElementUpdated;
            linkViewModel.CurrentElementChanged.DataElementUpdated += CurrentElementChanged_DataElementUpdated;
        }

        /// <summary>
        /// Each handler passes the whole data element, not just its value, to the page.
        /// </summary>
        private void CurrentElementChanged_DataElementUpdated(object sender, EventArgs e)
        {
            linkViewPage.ChangeElementStatus(linkViewModel.CurrentElementChanged);
        }

        private void CurrentElement_DataElementUpdated(object sender, EventArgs e)
        {
            linkViewPage.ChangeElement(linkViewModel.CurrentElement);
        }
        
        private void PreserveLastSelected_DataElementUpdated(object sender, EventArgs e)
        {
            linkViewPage.ChangeSelectedElement(linkViewModel.PreserveLastSelected);
        }

        private void DistancesUnit_DataElementUpdated(object sender, EventArgs e)
        {
            linkViewPage.SetDistanceUnit(linkViewModel.DistancesUnit);
        }

        private void CurrentSplitterRatio_DataElementUpdated(object sender, EventArgs e)
        {
            linkViewPage.ChangeSplitterRatio(linkViewModel.CurrentSplitterRatio);
        }

        private void TargetMeasurement_DataElementUpdated(object sender, EventArgs e)
        {
            linkViewPage.SetLinkViewData(linkViewModel.TargetMeasurement);
        }

        private void unregisterEvents()
        {
            linkViewModel.TargetMeasurement.DataElementUpdated -= TargetMeasurement_DataElementUpdated;
            linkViewModel.CurrentSplitterRatio.DataElementUpdated -= CurrentSplitterRatio_DataElementUpdated;
            linkViewModel.DistancesUnit.DataElementUpdated -= DistancesUnit_DataElementUpdated;
            linkViewModel.PreserveLastSelected.DataElementUpdated -= PreserveLastSelected_DataElementUpdated;
            linkViewModel.CurrentElement.DataElementUpdated -= CurrentElement_DataElementUpdated;
            linkViewModel.CurrentElementChanged.DataElementUpdated -= CurrentElementChanged_DataElementUpdated;
        }

        /// <summary>
        /// The measurement is pushed only when it is non-null, so an empty model leaves the page
        /// unchanged; the distance unit is always pushed.
        /// </summary>
        private void setLinkViewData()
        {
            if (linkViewModel.TargetMeasurement.Value != null)
            {
                linkViewPage.SetLinkViewData(linkViewModel.TargetMeasurement);
            }
            linkViewPage.SetDistanceUnit(linkViewModel.DistancesUnit);
        }

        #region ILinkViewPagePresenter implementations

        /// <summary>
        /// Maps the listed types by name one to one; any other LinkElementType value falls back to
        /// ElementType.Unknown.
        /// </summary>
        private static ElementType getElementType(LinkElementType linkElementType)
        {
            ElementType elementType = ElementType.Unknown;
            switch(linkElementType)
            {
                case LinkElementType.Connector:
                    elementType = ElementType.Connector;
                    break;
                case LinkElementType.Macrobend:
                    elementType = ElementType.Macrobend;
                    break;
                case LinkElementType.Splitter:
                    elementType = ElementType.Splitter;
                    break;
                case LinkElementType.OutOfRange:
                    elementType = ElementType.OutOfRange;
                    break;
                case LinkElementType.Splice:
                    elementType = ElementType.Splice;
                    break;
                case LinkElementType.Unknown:
                    elementType = ElementType.Unknown;
                    break;
            }
            return elementType;
        }

        /// <summary>
        /// Selection is stored on the MeasureModel, and GetCurrentSelectedElement reads back
        /// whatever was last assigned there.
        /// </summary>
        public void SelectLinkElement(IElement linkElement)
        {
            linkViewModel.MeasureModel.CurrentSelectedElement = linkElement;
        }


        public IElement GetCurrentSelectedElement()
        {
            return linkViewModel.MeasureModel.CurrentSelectedElement;
        }

        /// <summary>
        /// Asks LinkAnalysis for the replacements allowed for the element's original link element
        /// and applies the first candidate that fits. Non-splitter types match on type alone.
        /// Splitters must also match the ratio: a request for Splitter with ratio 8 skips an
        /// allowed splitter of ratio 4. If no candidate fits, nothing changes.
        /// </summary>
        public void ChangeElementType(IElement element, LinkElementType linkElementType, int currentSplitterRatio)
        {
            LinkAnalysis linkAnalysis = new LinkAnalysis(linkViewModel.MeasureModel.OLMMeasurement);
            LinkElementCollection allowedLinkElementChanges = linkAnalysis.GetAllowedLinkElementChanges(element.OriginalLinkElement);
            
            foreach(LinkElement linkElement in allowedLinkElementChanges)
            {               
                if (linkElement.Type == linkElementType && linkElement.Type != LinkElementType.Splitter)
                {
                    // For a grouped sub-element, the entry at SubElementIndexInGroup in the
                    // group's SubLinkElements is changed, not the element's OriginalLinkElement.
                    if (element.IsSubElement)
                    {
                        linkAnalysis.ChangeLinkElement(element.GroupElement.SubLinkElements[element.SubElementIndexInGroup], linkElement);
                    }
                    else
                    {
                        linkAnalysis.ChangeLinkElement(element.OriginalLinkElement, linkElement);
                    }
                    element.Type = getElementType(linkElementType);
                    // The requested splitter ratio is stored even when the new type is not a
                    // splitter.
                    element.SplitterRatio = currentSplitterRatio;                
                    break;
                }
                if(linkElement.Type == linkElementType && linkElement.Type == LinkElementType.Splitter 
                    && linkElement.SplitterRatio == currentSplitterRatio)
                {
                    if (element.IsSubElement)
                    {
                        BaseLinkElement oLMLinkElement = element.GroupElement.SubLinkElements[element.SubElementIndexInGroup];
                        linkAnalysis.ChangeLinkElement(oLMLinkElement, linkElement);
                    }
                    else
                    {
                        linkAnalysis.ChangeLinkElement(element.OriginalLinkElement, linkElement);
                    }
                    element.Type = getElementType(linkElementType);
                    element.SplitterRatio = currentSplitterRatio; 
                    // The diagnosis flag is recomputed only in the splitter branch.
                    element.Diagnosed = isDiagnosticsPresent(element);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns true when the threshold validator produces at least one link report, and false
        /// when the primary measurement is not an OlmMeasurement or no reports come back.
        /// </summary>
        private static bool isDiagnosticsPresent(IElement linkElement)
        {
            bool isDiagnosticsPresent = false;
            OlmMeasurement olmMeasurement = linkElement.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
            if (olmMeasurement != null)
            {
                LinkReportCollection linkReportCollection;                
                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
                if (linkElement.IsSubElement)
                {
                    // A sub-element is checked together with its group, using the group's entry at
                    // the element's index.
                    linkReportCollection = thresholdsValidator.GetLinkReports(linkElement.GroupElement, linkElement.GroupElement.SubLinkElements[linkElement.SubElementIndexInGroup]);
                }
                else
                {
                    linkReportCollection = thresholdsValidator.GetLinkReports(linkElement.OriginalLinkElement);
                }
                if (linkReportCollection != null && linkReportCollection.Count > 0)
                {
                    isDiagnosticsPresent = true;
                }
            }
           return isDiagnosticsPresent;
        }
        #endregion

        public void ClearLinkView()
        {            
            linkViewPage.ClearLinkView();
        }      

        #region IMvpPresenter implementations

        /// <summary>
        /// Subscribes before pushing the data, so updates raised from then on reach the page.
        /// </summary>
        public void ViewLoaded()
        {
            linkViewModel.RegisterMvpPresenter(this);
            registerEvents();
            setLinkViewData();
        }

        public void ViewUnloaded()
        {
            unregisterEvents();
            linkViewModel.UnRegisterMvpPresenter(this);
        }

        /// <summary>
        /// Nothing is persisted here, so the result is always true with an OK dialog result.
        /// </summary>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;

            var saved = true;
            return saved;
        }
        #endregion

        #region IMvpPresenterLinkView implementations

        public void SetWorkContext(IWorkContext workContext)
        {
            this.workContext = workContext;
            linkViewModel = LinkViewModel.GetInstance(this.workContext);
            linkViewModel.RegisterMvpPresenter(this);
        }

        public IMvpView MvpView
        {
            get
            {
                return linkViewPage;
            }
            set
            {
                // The 'as' cast leaves linkViewPage null when the value is not an
                // IMvpViewLinkView, and handlers then throw on use.
                linkViewPage = value as IMvpViewLinkView;
            }
        }

        /// <summary>
        /// Does nothing; this page has no focus target.
        /// </summary>
        public void SetFocus()
        {
        }

        /// <summary>
        /// Always reports success; this page has nothing to validate.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        #endregion

    }
}

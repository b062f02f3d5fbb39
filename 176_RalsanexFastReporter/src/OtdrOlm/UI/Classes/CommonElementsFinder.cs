/*
 * Works out which element type names every currently selected link element may be changed to. A
 * single shared instance holds the element and section model it gets when built.
 * GetChangeAllowedList walks that model's selected elements and builds a one-way or bidirectional
 * link analysis from each element's primary measurement. It passes each set of allowed changes to
 * FetchCommonElementsList, which narrows a running list to the names they all share. Elements
 * whose primary measurement is neither kind of measurement are skipped.
 */
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.FastReporter.OtdrOlm.UI.Classes
{
    internal sealed class CommonElementsFinder
    {
        #region Constructors
        /// <summary>
        /// Private, so the static field below is the only instance ever created.
        /// </summary>
        private CommonElementsFinder()
        {
            elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Built once when the class is first used; GetInstance always hands back this same object.
        /// </summary>
        private static readonly CommonElementsFinder AddChangeOperation = new CommonElementsFinder();
        private ElementSectionManagementModel elementSectionManagementModel;
        #endregion

        #region Methods
        /// <summary>
        /// Gets the single instance.
        /// </summary>
        internal static CommonElementsFinder GetInstance()
        {
            return AddChangeOperation;
        }

        internal List<string> GetChangeAllowedList(bool isAxsMeasurement)
        {
            // Stays null until the first element with a usable measurement is handled, so that
            // element seeds the list rather than being intersected with nothing.
            List<string> changeAllowedList = null;
            foreach (IElement iElement in elementSectionManagementModel.SelectionDetails.SelectedElementList)
            {
                LinkAnalysis otdrOlmLinkAnalysis = null;
                LinkElementCollection linkElements = null;
                BidirectionalLinkAnalysis otdrOlmBidirectionalLinkAnalysis = null;
                OlmMeasurement olmMeasurement = iElement.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                if (olmMeasurement == null)
                {
                    OlmBidirectionalMeasurement olmBidirectionalMeasurement = iElement.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;
                    if (olmBidirectionalMeasurement == null)
                        continue;
                    otdrOlmBidirectionalLinkAnalysis = new BidirectionalLinkAnalysis(olmBidirectionalMeasurement);
                    linkElements = otdrOlmBidirectionalLinkAnalysis.GetAllowedLinkElementChanges(iElement.OriginalLinkElement);
                }
                else
                {
                    otdrOlmLinkAnalysis = new LinkAnalysis(olmMeasurement);
                    linkElements = otdrOlmLinkAnalysis.GetAllowedLinkElementChanges(iElement.OriginalLinkElement);
                }
                changeAllowedList = FetchCommonElementsList(changeAllowedList, linkElements, isAxsMeasurement);
            }
            // With no selection, or no element with a usable measurement, callers get an empty
            // list instead of null.
            return changeAllowedList ?? new List<string>();
        }

        private static List<string> FetchCommonElementsList(List<string> commonElementList, LinkElementCollection allowedElementType, bool isAxsMeasurement)
        {
            List<string> removeItemList = new List<string>();
            List<string> elementTypeList = new List<string>();
            foreach (var element in allowedElementType)
            {
                // Only leaf elements, those with no sub-elements, add names; parent elements are
                // ignored.
                if (element.SubLinkElements.Count == 0)
                {
                    // The flag picks which naming routine is used; empty names and repeats are
                    // then dropped, so each name appears once.
                    string elementName = isAxsMeasurement ? OtdrOlmElementsOperations.GetElementNameForAxsMeasurement(element) : OtdrOlmElementsOperations.GetElementName(element);
                    if (!string.IsNullOrEmpty(elementName) && !elementTypeList.Contains(elementName))
                        elementTypeList.Add(elementName);
                }
            }
            // A null running list marks the first contribution, so it is replaced by this
            // element's names rather than intersected.
            if (commonElementList == null)
                commonElementList = elementTypeList;
            else
            {
                // Names to drop are gathered first and removed in a second loop, since removing
                // from a List while enumerating it throws. Example: a running list {A, B, C} and
                // this element's names {B, C, D} give a removal list {A}, leaving {B, C}.
                foreach (string item in commonElementList)
                {
                    if (!elementTypeList.Contains(item))
                        removeItemList.Add(item);
                }
                foreach (string item in removeItemList)
                    commonElementList.Remove(item);
            }
            return commonElementList;
        }
        #endregion
    }
}

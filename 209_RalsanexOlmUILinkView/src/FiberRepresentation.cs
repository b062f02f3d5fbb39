/*
 * Pairs one fiber's composite element view with its measurement details view. The measurement
 * constructor builds the details view from the pair and the target's reverted flag, plus an empty
 * composite view. Refresh draws the composite's elements only while it holds no controls, then
 * refreshes the details. Either view can be replaced later.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using System;

namespace Ralsanex.Olm.UI.LinkView
{
    class FiberRepresentation
    {
        /// <summary>
        /// With this constructor both views stay null until AddCompositeView and
        /// AddMeasurementDetailsView are called, and Refresh reads both.
        /// </summary>
        internal FiberRepresentation()
        {

        }
        internal FiberRepresentation(LinkViewData.ITargtetMultiMeasurement targetMeasurement, MeasurementPair pair)
            : this()
        {
            this.PrimaryMeasurementDetails = new PrimaryMeasurementDetailsView(pair, ((LinkViewData.ITargetMeasurement)targetMeasurement).AllLinkElementReverted);
            CompositeView = new LinkCompositeView();
        }

        internal LinkCompositeView CompositeView { get; private set; }
        internal void Refresh()
        {
            if(this.CompositeView.LinkElementControls.Count <= 0)
            {
                this.CompositeView.DrawElements();
            }
            this.PrimaryMeasurementDetails.RefreshData();
        }
        internal PrimaryMeasurementDetailsView PrimaryMeasurementDetails { get; private set; }
        internal void AddCompositeView(LinkCompositeView view)
        {
            this.CompositeView = view;
        }
        internal void AddMeasurementDetailsView(PrimaryMeasurementDetailsView view)
        {
            this.PrimaryMeasurementDetails = view;
        }
    }
}

/*
 * Defines a link result that carries ORL alongside the wavelength and loss held by its base, and a
 * primary-measurement builder for bidirectional OTDR traces. The builder casts each incoming
 * measure to a bidirectional trace and reads events, thresholds, wavelength and span length from
 * it. Its status hooks report Unknown for the measurement and global status, and NotSpecified for
 * each element. No loopback extraction or thresholds validator is provided.
 */
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Umm;
using MeasureDirection = Ralsanex.FastReporter.LinkViewData.LinkViewData.MeasureDirection;

namespace Ralsanex.Olm.UI.LinkView.LinearViewData
{
    /// <summary>
    /// Class LinkResult. Carrier of AT and loss. Carries attenuation and attenuation coefficient per wavelength
    /// </summary>
    /// <seealso cref="Olm.UI.LinkView.LinkViewData.Result" />
    public class LinkResult : Result
    {

        /// <summary>
        /// Gets the ORL.
        /// </summary>
        /// <value>The orl.</value>
        public DataEntity Orl { get; internal set; }

        #region Constructor(s) & Finaliser

        /// <summary>
        /// Uses double.MinValue as the wavelength, so a default result can be told apart from any
        /// measured one; loss and ORL start as new empty entities.
        /// </summary>
        public LinkResult() : this(double.MinValue, new DataEntity(), new DataEntity())
        {
        }


        public LinkResult(double waveLength, DataEntity loss, DataEntity orl) : base(waveLength, loss)
        {
            this.Orl = orl;
        }

        #endregion Constructor(s) & Finaliser
    }

    internal class OtdrBidirectionalPrimaryMeasurement : PrimaryMeasurementBuilder
    {
        #region Methods

        #region Public

        /// <summary>
        /// Copies each bidirectional event into a new plain collection, so adding to or removing
        /// from the returned collection leaves the trace's own list unchanged.
        /// </summary>
        public override PhysicalEventCollection LinkELements(IMeasure bdrMeasurement)
        {
            PhysicalEventCollection physicalEvents = new PhysicalEventCollection();

            // The measure is cast with as, so anything other than a bidirectional trace becomes
            // null and dereferencing it throws NullReferenceException.
            foreach (BidirectionalPhysicalEvent bdrPhysicalEvent in (bdrMeasurement as BidirectionalTrace).BidirectionalPhysicalEvents)
            {
                physicalEvents.Add(bdrPhysicalEvent);
            }

            return physicalEvents;
        }

        public override BasicThreshold Thresholds(IMeasure bdrMeasurement)
        {
            return (bdrMeasurement as BidirectionalTrace).Thresholds;
        }

        /// <summary>
        /// Returns the wavelengths shared by the A and B directions, built from two hash sets and
        /// their intersection.
        /// </summary>
        public override double[] WavelengthsUsed(IMeasure bdrMeasure)
        {
            BidirectionalTrace bdrMeasurement = bdrMeasure as BidirectionalTrace;
            System.Collections.Generic.HashSet<double> wavelengthsA = new System.Collections.Generic.HashSet<double>();
            wavelengthsA.Add(bdrMeasurement.Wavelength);

            System.Collections.Generic.HashSet<double> wavelengthsB = new System.Collections.Generic.HashSet<double>();
            wavelengthsB.Add(bdrMeasurement.Wavelength);

            // Both sets hold the same single trace wavelength, so the intersection keeps it: a
            // 1550 trace yields an array with the one value 1550.
            if (wavelengthsA.Count > 0 && wavelengthsB.Count > 0)
            {
                wavelengthsA.IntersectWith(wavelengthsB);
            }
            return System.Linq.Enumerable.ToArray(wavelengthsA);
        }
        public override bool LoopbackExtract(IMeasure bdrMeasure)
        {
            return false;
        }

        public override ThresholdsValidator GetThresholdsValidator(IMeasure bdrMeasure)
        {
            return null;
        }

        #endregion Public

        #region Protected

        /// <summary>
        /// Link length is the span length computed by BidirectionalTraceMeasurements over the cast
        /// trace.
        /// </summary>
        public override DataEntity BuildLinkLength(IMeasure bdrMeasure)
        {
            return new DataEntity(new BidirectionalTraceMeasurements(bdrMeasure as BidirectionalTrace).SpanLength);
        }

        public override Status GetLinkLengthStatus(IMeasure bdrMeasure)
        {
            return Status.Unknown;
        }

        public override void RefreshLinkLossStatus(LinkViewDataModel linkViewSpecificAdaptee, IMeasure bdrMeasure)
        {

        }

        /// <summary>
        /// Writes Unknown into the model's global status from the measurement, replacing any
        /// earlier value.
        /// </summary>
        public override void UpdateGlobalStatus(LinkViewDataModel linkViewSpecificAdoptee, IMeasure bdrMeasure)
        {
            Status bidirectionalStatus = GetMeasurementStatus();
            linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = bidirectionalStatus;
        }

        public override Status UpdateMeasurementStatus(IMeasure bdrMeasure)
        {
            return GetMeasurementStatus();
        }

        /// <summary>
        /// Every bidirectional link element gets NotSpecified, whatever the physical event holds.
        /// </summary>
        public override void UpdateLinkElementStatus(PhysicalEvent linkElement, OtdrLinkEvent olmLinkElement, IMeasure bdrMeasure)
        {
            olmLinkElement.Status = Status.NotSpecified;
        }

        public override void UpdateDiagnostics(IEvent targetElement, IMeasure bdrMeasure)
        {

        }

        /// <summary>
        /// Bidirectional measurements always report Bidir, never AB or BA.
        /// </summary>
        public override MeasureDirection UpdateMeasurementDirection(IMeasure bdrMeasure)
        {
            return MeasureDirection.Bidir;
        }

        #endregion Protected

        #region Private

        private Status GetMeasurementStatus()
        {
            return Status.Unknown;
        }

        #endregion Private

        #endregion Methods
    }
}

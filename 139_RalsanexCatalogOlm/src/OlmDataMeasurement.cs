using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Olm.Models;
using Ralsanex.Catalog.Optical;
using Ralsanex.Catalog.Optical.Extensions;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Kernos;
using M = Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Catalog.Olm.Models.Identification;
using Ralsanex.Catalog.Optical.Model.AutoNaming;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Since the way the measurements are organized changed to support two way test, it became necessary to create a single interface to wrap measurement information from both one way and two way measurements.
    /// </summary>
    /// <remarks>This class is temporary and was only created to support the bidirectional integration.</remarks>
    public class OlmDataMeasurement : IIdentificationFacade
    {
        #region Inner Classes

        /// <summary>
        /// Allows to set the user's permissions regarding the edition of loss budget in this measurement.
        /// </summary>
        [Flags]
        public enum EditionPermission
        {
            /// <summary>
            /// Permissions are bit flags, so several can be combined and each one is tested
            /// separately.
            /// </summary>
            None = 0,
            Analyze = 1,
            AddElement = 2,
            ChangeElementType = 4,
            DeleteElement = 8,
            /// <summary>
            /// All combines the four individual permissions (1 + 2 + 4 + 8).
            /// </summary>
            All = 15,
        }

        /// <summary>
        /// Contains the icons that can be used when the measurement is part of a link configuration.
        /// </summary>
        public enum IconName
        {
            /// <summary>
            /// Values are paired, with each odd value being the laser-at-bottom variant of the
            /// value just before it.
            /// </summary>
            LinkRepresentationOriginalMeasurement = 0,
            LinkRepresentationOriginalMeasurementLaserBottom = 1,
            LinkRepresentationLink1 = 2,
            LinkRepresentationLink1LaserBottom = 3,
            LinkRepresentationLink2 = 4,
            LinkRepresentationLink2LaserBottom = 5,
            LinkRepresentationLink1Bidir = 6,
            LinkRepresentationLink2Bidir = 7,
            // The steps of a bidirectional loopback: each link in one direction, and the two loopback passes.
            Link1AB = 8,
            Link1BA = 9,
            Link2AB = 10,
            Link2BA = 11,
            LoopbackLink1ABLink2BA = 12,
            LoopbackLink2ABLink1BA = 13
        }

        #endregion

        private PassFailStatus? forcedGlobalStatus;
        private string filename;

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="OlmDataMeasurement"/> based on a new <see cref="OlmMeasurement"/> generated 
        /// with the <see cref="OlmMeasurement.OlmMeasurement"/> parameterless default constructor.
        /// </summary>
        public OlmDataMeasurement()
            : this(new OlmMeasurement(), EditionPermission.None)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="OlmDataMeasurement"/> based on an existing <see cref="Measure"/> implementation.
        /// </summary>
        /// <remarks>In this mode, <see cref="EditionPermission"/> is set to <see cref="EditionPermission.None"/>.</remarks>
        /// <param name="measure">The measure from which to build the usefull object.</param>
        public OlmDataMeasurement(Measure measure)
            : this(measure, EditionPermission.None)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="OlmDataMeasurement"/> based on an existing <see cref="OlmData"/> object.
        /// </summary>
        /// <param name="olmData">The OLM data top level object from which to build the measurement.</param>
        /// <param name="editionsPermissions">The permissions set for this measurement.</param>
        public OlmDataMeasurement(OlmData olmData, EditionPermission editionsPermissions)
        {
            this.OlmData = olmData;
            // Measure and FirstMeasure are derived from OlmData right away, so the proxy
            // properties are usable as soon as the constructor returns.
            this.UpdateFirstMeasure();
            this.EditionPermissions = editionsPermissions;
        }
        /// <summary>
        /// Creates a new instance of <see cref="OlmDataMeasurement"/> based on an existing <see cref="Measure"/> object.
        /// The <see cref="OlmData.Measures"/> collection will be initialized with an item containing the specified measure.
        /// </summary>
        /// <param name="measure">The measure from which to build the measurement.</param>
        /// <param name="editionsPermissions">The permissions set for this measurement.</param>
        public OlmDataMeasurement(Measure measure, EditionPermission editionsPermissions)
        {
            // The measure is wrapped in a new OlmData. UpdateFirstMeasure has to run after the add
            // so that it finds this measure.
            OlmData = new OlmData();
            OlmData.Measures.Add(measure);
            this.UpdateFirstMeasure();
            this.EditionPermissions = editionsPermissions;
        }



        #endregion



        #region Local States

        /// <summary>
        /// Occurs when the selected element or group changes.
        /// </summary>
        public event EventHandler SelectedElementChanged;

        /// <summary>
        /// Occurs when the filename is changed.
        /// </summary>
        public event EventHandler FilenameChanged;

        /// <summary>
        /// Gets the OLM data used to store source information.
        /// </summary>
        public OlmData OlmData { get; private set; }

        /// <summary>
        /// Gets the current measure used to store source information.
        /// </summary>
        public Measure Measure { get; private set; }

        /// <summary>
        /// Gets the first measure (in case of two-way measurements) used to store source information.
        /// </summary>
        /// <remarks>This may returns <see cref="OlmBidirectionalMeasurement.MeasurementAB"/>. To get the other measurement instance, refer to <see cref="OlmBidirectionalMeasurement.MeasurementBA"/></remarks>
        public OlmMeasurement FirstMeasure { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Loss Budget on the currently displayed unit have been modified since last time the file was saved.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Gets the collection of wavelengths for the first measurement used in this <see cref="OlmMeasurementLinkRepresentation"/>.
        /// </summary>
        public double[] WavelengthsUsed 
        { 
            get 
            {
                // This returns null rather than an empty array when there is no first measure.
                return FirstMeasure == null ? null : FirstMeasure.WavelengthsResults;
            }
        }

        /// <summary>
        /// Gets or sets the custom elements already associated to the current measurement for each defined wavelengths.
        /// </summary>
        /// <remarks>Since this is shared by all measurements inside a collection, setting the value affect all indirectly link measurements.</remarks>
        public CustomElementCollection CustomElements
        {
            get 
            {
                // Custom elements come from Measure, so a bidirectional measurement uses the
                // pair's own collection rather than its A to B half.
                OlmBidirectionalMeasurement bid = Measure as OlmBidirectionalMeasurement;
                if (bid != null)
                {
                    return bid.CustomElements;
                }
                else
                {
                    OlmMeasurement mono = Measure as OlmMeasurement;
                    return mono == null ? null : mono.CustomElements;
                }
            }
            set 
            {
                OlmBidirectionalMeasurement bid = Measure as OlmBidirectionalMeasurement;
                if (bid != null)
                {
                    // Assigning to the pair replaces the collection shared by the linked
                    // measurements. Nothing is stored when Measure is neither kind of measurement.
                    bid.CustomElements = value;
                }
                else if (Measure is OlmMeasurement)
                {
                    (Measure as OlmMeasurement).CustomElements = value;
                }
            }
        }

        /// <summary>
        /// Gets the thresholds configured for this measurement.
        /// </summary>
        public Thresholds Thresholds
        {
            get
            {
                // Thresholds are read from the pair for a bidirectional measurement and from the
                // measurement itself otherwise. The result is null for any other kind of measure.
                OlmBidirectionalMeasurement bid = Measure as OlmBidirectionalMeasurement;
                if (bid != null)
                {
                    return bid.Thresholds;
                }
                else
                {
                    OlmMeasurement mono = Measure as OlmMeasurement;
                    return mono == null ? null : mono.Thresholds;
                }
            }
        }

        /// <summary>
        /// Gets the link elements associated to this measure. It usually contains a representation of the reference jumpers expected same as the link passive element.
        /// </summary>
        public LinkElementCollection LinkElements
        {
            get 
            {
                // Link elements follow the same rule as the thresholds: the pair's own collection
                // for a bidirectional measurement.
                OlmBidirectionalMeasurement bid = Measure as OlmBidirectionalMeasurement;
                if (bid != null)
                {
                    return bid.LinkElements;
                }
                else
                {
                    OlmMeasurement mono = Measure as OlmMeasurement;
                    return mono == null ? null : mono.LinkElements;
                }
            }
        }

        /// <summary>
        /// Gets the link results for the first measure in this measurement.
        /// </summary>
        public LinkResultCollection LinkResults
        {
            get 
            {
                // Unlike link elements, link results come from FirstMeasure, which is the A to B
                // half for a bidirectional measurement.
                return FirstMeasure == null ? null : FirstMeasure.LinkResults;
            }
        }

        /// <summary>
        /// Gets the completion status of the first measurement in this measure.
        /// </summary>
        public CompletionStatus CompletionStatus
        {
            get 
            {
                // Without a first measure, the measurement is reported as incomplete.
                return FirstMeasure == null ? CompletionStatus.NotDone : FirstMeasure.CompletionStatus;
            }
        }

        /// <summary>
        /// Gets the root test name of the first measurement in this measure.
        /// </summary>
        public string RootTestName
        {
            get
            {
                if (FirstMeasure == null)
                    return null;
                return FirstMeasure.RootTestName;
            }
        }

        /// <summary>
        /// Gets the value indicating whether the iOLM was doing measurement with a loopback reflector or a link.
        /// </summary>
        public Boolean LoopbackExtract
        {
            get
            {
                return FirstMeasure == null ? false : FirstMeasure.LoopbackExtract;
            }
        }

        /// <summary>
        /// Gets or sets the product information of the unit hosting the first measurement.
        /// </summary>
        /// <remarks>For a bidirectional measurement, falls back to its A to B measurement when the bidirectional measurement doesn't hold the product information.</remarks>
        public AssemblyInformation ProductVersion
        {
            get
            {
                OlmBidirectionalMeasurement bidmeas = Measure as OlmBidirectionalMeasurement;
                if (bidmeas != null)
                {
                    // The pair's own product information is preferred. The A to B measurement is
                    // consulted only when the pair holds none.
                    return bidmeas.GetProductVersion() ?? bidmeas.MeasurementAB.GetProductVersion();
                }

                OlmMeasurement measure = Measure as OlmMeasurement;
                return measure != null ? measure.GetProductVersion() : null;
            }
            set 
            {
                // Only FirstMeasure is written. For a bidirectional measurement the getter reads
                // the pair first, so a value set here is read back only when the pair has no
                // product information of its own.
                if (FirstMeasure != null)
                    this.FirstMeasure.SetProductVersion(value);
            }
        }

        /// <summary>
        /// Gets the literal representation of the measurement type string based on known type implementation of <see cref="OlmBidirectionalMeasurement"/> or <see cref="OlmMeasurement"/>.
        /// </summary>
        public string MeasurementType
        {
            get
            {
                if (this.FirstMeasure != null)
                {
                    return this.FirstMeasure.MeasurementType;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current test considers a 2XN splitter.
        /// </summary>
        public Boolean IsTwoByNSplitter
        {
            get 
            {
                return this.FirstMeasure == null ? false : this.FirstMeasure.IsTwoByNSplitter;
            }
        }



        #endregion



        #region General Public Properties

        /// <summary>
        /// Gets the element currently selected within the loss budget tree.
        /// </summary>
        public object SelectedElement { get; private set; }


        /// <summary>
        /// Gets the fiber section currently selected within the loss budget tree.
        /// </summary>
        public object SelectedElementFiberSection { get; private set; }
        
        
        /// <summary>
        /// Gets the location within the loss budget tree where groups and elements can be added or removed.
        /// </summary>
        public object SelectedGroupElement { get; private set; }

        /// <summary>
        /// Gets or sets the icon of this measurement.
        /// </summary>
        public IconName Icon { get; set; }
        
        /// <summary>
        /// Gets or set the filename where this measurement is written.
        /// </summary>
        public string Filename
        {
            get { return filename; }
            set
            {
                // FilenameChanged fires on every assignment, even when the name is unchanged.
                filename = value;
                OnFilenameChanged();
            }
        }

        internal string ForcedFilename { get; set; }

        /// <summary>
        /// Gets or set the global status associated to this measurement.
        /// </summary>
        public PassFailStatus GlobalStatus
        {
            get
            {
                // A status forced through the internal setter overrides the status stored in
                // OlmData. The setter takes a non-nullable value, so once forced the status cannot
                // go back to the computed one through this property.
                if (forcedGlobalStatus != null)
                    return forcedGlobalStatus.Value;

                switch (OlmData.GlobalStatus)
                {
                    case MeasureState.Pass:
                        return PassFailStatus.Pass;
                    case MeasureState.Fail:
                        return PassFailStatus.Fail;
                    // Any state other than Pass or Fail, including an unset one, is reported as
                    // Error.
                    default:
                        return PassFailStatus.Error;
                }
            }
            internal set
            {
                forcedGlobalStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the edition permission level of this loss budget.
        /// </summary>
        public EditionPermission EditionPermissions { get; set; }

        /// <summary>
        /// Gets the test configuration extracted from the underlying data
        /// </summary>
        public Models.TestConfiguration.OlmTestConfiguration TestConfiguration
        {
            get 
            {
                // A new configuration object is built from OlmData on every read, so changes made
                // to a returned instance are not kept.
                return new Models.TestConfiguration.OlmTestConfiguration(OlmData);
            }
        }

        #endregion



        #region Proxy properties

        /// <summary>
        /// Gets or set the job identifier from the job information object of the current measurement.
        /// </summary>
        public string JobId
        {
            get
            {
                var job = FirstMeasure == null ? null : FirstMeasure.JobInformation;
                return job == null ? string.Empty : job.Id;
            }
            set
            {
                if (FirstMeasure == null)
                    return;

                // Job information is created on demand, so that setting a field on a measurement
                // without job information does not throw.
                if (FirstMeasure.JobInformation == null)
                    FirstMeasure.JobInformation = new JobInformation();
                // The value is compared before it is written, so IsDirty only turns true on a real
                // change. Assigning the same identifier twice leaves the measurement clean.
                if (value != FirstMeasure.JobInformation.Id)
                {
                    FirstMeasure.JobInformation.Id = value;
                    this.IsDirty = true;
                }
                // new dms madness
                // allow changing even unused memory of the other object so file saving works anywhere down the file saving lifetime
                if (OlmData.OlmBidirectionalMeasures.Count > 0)
                {
                    if (OlmData.OlmBidirectionalMeasures[0].JobInformation == null)
                        OlmData.OlmBidirectionalMeasures[0].JobInformation = new JobInformation();
                    if (value != OlmData.OlmBidirectionalMeasures[0].JobInformation.Id)
                    {
                        OlmData.OlmBidirectionalMeasures[0].JobInformation.Id = value;
                        this.IsDirty = true;
                    }
                }
                // dms end
            }
        }

        /// <summary>
        /// Gets or set the company name used to query or set the name in the job information object form this measurement.
        /// </summary>
        public string Company
        {
            get
            {
                var job = FirstMeasure == null ? null : FirstMeasure.JobInformation;
                return job == null ? string.Empty : job.CompanyName;
            }
            set
            {
                if (FirstMeasure == null)
                    return;

                if (FirstMeasure.JobInformation == null)
                    FirstMeasure.JobInformation = new JobInformation();
                if (value != FirstMeasure.JobInformation.CompanyName)
                {
                    FirstMeasure.JobInformation.CompanyName = value;
                    this.IsDirty = true;
                }
                // new dms madness
                // allow changing even unused memory of the other object so file saving works anywhere down the file saving lifetime
                if (OlmData.OlmBidirectionalMeasures.Count > 0)
                {
                    if (OlmData.OlmBidirectionalMeasures[0].JobInformation == null)
                        OlmData.OlmBidirectionalMeasures[0].JobInformation = new JobInformation();
                    if (value != OlmData.OlmBidirectionalMeasures[0].JobInformation.CompanyName)
                    {
                        OlmData.OlmBidirectionalMeasures[0].JobInformation.CompanyName = value;
                        this.IsDirty = true;
                    }
                }
                // dms end
            }
        }

        /// <summary>
        /// Gets or set the customer name used to query or set the name in the job information object form this measurement.
        /// </summary>
        public string Customer
        {
            get
            {
                var job = FirstMeasure == null ? null : FirstMeasure.JobInformation;
                return job == null ? string.Empty : job.CustomerName;
            }
            set
            {
                if (FirstMeasure == null)
                    return;

                if (FirstMeasure.JobInformation == null)
                    FirstMeasure.JobInformation = new JobInformation();
                if (value != FirstMeasure.JobInformation.CustomerName)
                {
                    FirstMeasure.JobInformation.CustomerName = value;
                    this.IsDirty = true;
                }
                // new dms madness
                // allow changing even unused memory of the other object so file saving works anywhere down the file saving lifetime
                if (OlmData.OlmBidirectionalMeasures.Count > 0)
                {
                    if (OlmData.OlmBidirectionalMeasures[0].JobInformation == null)
                        OlmData.OlmBidirectionalMeasures[0].JobInformation = new JobInformation();
                    if (value != OlmData.OlmBidirectionalMeasures[0].JobInformation.CustomerName)
                    {
                        OlmData.OlmBidirectionalMeasures[0].JobInformation.CustomerName = value;
                        this.IsDirty = true;
                    }
                }
                // dms end
            }
        }

        /// <summary>
        /// Gets or set the name of the person using this measurement unit during location A.
        /// </summary>
        public string OperatorA
        {
            get
            {
                return FirstMeasure == null ? string.Empty : FirstMeasure.OperatorA;
            }
            set
            {
                if (FirstMeasure == null)
                    return;

                if (value != FirstMeasure.OperatorA)
                {
                    FirstMeasure.OperatorA = value;
                    this.IsDirty = true;
                }

                // new dms madness
                // allow changing even unused memory of the other object so file saving works anywhere down the file saving lifetime
                if ((OlmData.OlmBidirectionalMeasures.Count > 0) && (value != OlmData.OlmBidirectionalMeasures[0].OperatorA))
                {
                    OlmData.OlmBidirectionalMeasures[0].OperatorA = value;
                    this.IsDirty = true;
                }
                // dms end
            }
        }

        /// <summary>
        /// Gets or set the name of the person using this measurement unit during location B.
        /// </summary>
        public string OperatorB
        {
            get
            {
                return FirstMeasure == null ? string.Empty : FirstMeasure.OperatorB;
            }
            set
            {
                if (FirstMeasure == null)
                    return;

                if (value != FirstMeasure.OperatorB)
                {
                    FirstMeasure.OperatorB = value;
                    this.IsDirty = true;
                }
                // new dms madness
                // allow changing even unused memory of the other object so file saving works anywhere down the file saving lifetime
                if ((OlmData.OlmBidirectionalMeasures.Count > 0) && (value != OlmData.OlmBidirectionalMeasures[0].OperatorB))
                {
                    OlmData.OlmBidirectionalMeasures[0].OperatorB = value;
                    this.IsDirty = true;
                }
                // dms end
            }
        }

        /// <summary>
        /// Get or sets the comment willed by the user so that he may add further information regarding that <see cref="Measure"/> usage.
        /// </summary>
        public string Comment
        {
            get 
            {
                var job = FirstMeasure == null ? null : FirstMeasure.JobInformation;
                return job == null ? string.Empty : job.Comment;  
            }
            set
            {
                if (FirstMeasure == null)
                    return;

                if (FirstMeasure.JobInformation == null)
                    FirstMeasure.JobInformation = new JobInformation();
                if (value != FirstMeasure.JobInformation.Comment)
                {
                    FirstMeasure.JobInformation.Comment = value;
                    this.IsDirty = true;
                }
                // new dms madness
                // allow changing even unused memory of the other object so file saving works anywhere down the file saving lifetime
                if (OlmData.OlmBidirectionalMeasures.Count > 0)
                {
                    if (OlmData.OlmBidirectionalMeasures[0].JobInformation == null)
                        OlmData.OlmBidirectionalMeasures[0].JobInformation = new JobInformation();
                    if (value != OlmData.OlmBidirectionalMeasures[0].JobInformation.Comment)
                    {
                        OlmData.OlmBidirectionalMeasures[0].JobInformation.Comment = value;
                        this.IsDirty = true;
                    }
                }
                // dms end
            }
        }

        /// <summary>
        /// Gets the a string representing the iolm analyis software version.
        /// </summary>
        public String AnalysisSoftwareVersion
        {
            get 
            {
                // With no product information at all, an empty string is returned rather than
                // null.
                var productInfo = this.ProductVersion;
                if (productInfo != null)
                {
                    var name = productInfo.AssemblyName;
                    if (productInfo.ProductVersion != null)
                        name += " " + productInfo.ProductVersion.Major + "." + productInfo.ProductVersion.Minor; // Do not use the Version.ToString otherwise it will returns 3 and 4 quad as well (eg 9.29.0.0)
                    if (productInfo.FileVersion != null)
                        name += " (" + productInfo.FileVersion.ToString() + ")";
                    return name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or set a string value identifying the measurement direction.
        /// </summary>
        public string Direction
        {
            get
            {
                // A bidirectional measurement always reports the localized bidirectional label,
                // even though the setter still stores a direction on its A to B half.
                if (this.Measure is OlmBidirectionalMeasurement)
                    return M.Resources.BIDIRECTIONAL;
                var fiber = FirstMeasure == null ? null : FirstMeasure.FiberInformation;
                return fiber == null ? string.Empty : fiber.LocationsDirection.AsString();
            }
            set
            {
                if (FirstMeasure == null)
                    return;

                if (FirstMeasure.FiberInformation == null)
                    FirstMeasure.FiberInformation = new FiberInformation();

                // The text is converted to a LocationsDirection once and then compared as an enum.
                // Two spellings that map to the same direction therefore do not mark the
                // measurement dirty.
                LocationsDirection newLocationDirection = value.AsDirection();
                if (newLocationDirection != FirstMeasure.FiberInformation.LocationsDirection)
                {
                    FirstMeasure.FiberInformation.LocationsDirection = newLocationDirection;
                    this.IsDirty = true;
                }
                // new dms madness
                // allow changing even unused memory of the other object so file saving works anywhere down the file saving lifetime
                if (OlmData.OlmBidirectionalMeasures.Count > 0)
                {
                    if (OlmData.OlmBidirectionalMeasures[0].FiberInformation == null)
                        OlmData.OlmBidirectionalMeasures[0].FiberInformation = new FiberInformation();
                    if (newLocationDirection != OlmData.OlmBidirectionalMeasures[0].FiberInformation.LocationsDirection)
                    {
                        OlmData.OlmBidirectionalMeasures[0].FiberInformation.LocationsDirection = newLocationDirection;
                        this.IsDirty = true;
                    }
                }
                // dms end
            }
        }

        /// <summary>
        /// Gets the string value representing a concatenation of all wavelengths used by the iOLM unit.
        /// </summary>
        public string Wavelengths
        {
            get
            {
                // The first list holds OTDR wavelengths, of which only the first is shown. The
                // second list holds light source and power meter wavelengths, which are all shown.
                var lWavelengths = new List<double>();
                var lTmpWavelengths = new List<double>();

                var lCurrentWavelengths = this.WavelengthsUsed;
                // Only the first one-way measure's trace type is checked. When it is OTDR plus
                // light source, the wavelength results stand for the OTDR trace wavelengths. Any
                // other case, including bidirectional-only data, takes the else branch.
                if (this.OlmData != null && this.OlmData.OlmMeasures != null && (this.OlmData.OlmMeasures.Count > 0)
                    && this.OlmData.OlmMeasures[0].OtdrTraceType == OtdrTraceType.Otdr_And_Ls && lCurrentWavelengths != null && lCurrentWavelengths.Length > 0)
                {
                    // WavelengthResult is equivalent to otdr traces wavelengths.. use it rather than  OlmData.ChannelList
                    lWavelengths = lCurrentWavelengths.ToList();
                }
                else
                {
                    // In OLTS, Wavelengths are not per trace... Only measurement based
                    if (lCurrentWavelengths != null)
                        lTmpWavelengths.AddRange(lCurrentWavelengths);
                }

                // In OLM, we should also refer to PM measures
                if (this.OlmData != null && this.OlmData.PMMeasures != null)
                {
                    // Power meter wavelengths are added on top of the measurement wavelengths in
                    // both branches. The same wavelength may therefore be passed more than once to
                    // the formatter.
                    foreach (var pmMeasurement in this.OlmData.PMMeasures)
                    {
                        if (pmMeasurement.Measures != null)
                        {
                            foreach (var pmData in pmMeasurement.Measures)
                            {
                                // Power meter readings with a NaN wavelength carry no wavelength
                                // and are left out of the list.
                                if (!double.IsNaN(pmData.Wavelength))
                                    lTmpWavelengths.Add(pmData.Wavelength);
                            }
                        }
                    }
                }

                var otdrWavelengths = String.Empty;
                if (lWavelengths.Count > 0)
                    otdrWavelengths = OtdrFormatter.CurrentFormatter.FormatExactWavelength(lWavelengths[0], true);

                var tmpWavelengths = String.Empty;
                if (lTmpWavelengths.Count > 0)
                    tmpWavelengths = OtdrFormatter.CurrentFormatter.FormatWavelengths(lTmpWavelengths.ToArray(), true, "; ");
                // The separator is only inserted when both parts are non-empty. An OTDR part
                // "1310" with a list part "1550; 1625" gives "1310; 1550; 1625", while an empty
                // OTDR part returns just the list.
                return otdrWavelengths + (String.IsNullOrEmpty(otdrWavelengths) || String.IsNullOrEmpty(tmpWavelengths) ? "" : "; ") + tmpWavelengths;
            }
        }

        /// <summary>
        /// Gets the unit's model name for the <see cref="FirstMeasure"/>.
        /// </summary>
        public string LocationAUnitModel
        {
            get
            {
                return this.FirstMeasure != null && this.FirstMeasure.UnitA != null ? FirstMeasure.UnitA.ModelName : string.Empty; 
            }
        }

        /// <summary>
        /// Gets the unit's serial number for the <see cref="FirstMeasure"/>.
        /// </summary>
        public string LocationAUnitSerialNumber
        {
            get
            {
                return this.FirstMeasure != null && this.FirstMeasure.UnitA != null ? FirstMeasure.UnitA.SerialNumber : string.Empty;
            }
        }

        /// <summary>
        /// Gets the unit's calibration date for the <see cref="FirstMeasure"/>.
        /// </summary>
        /// <remarks>Only <see cref="Module7000DInformation"/> contains these information.</remarks>
        public string LocationAUnitCalibrationDate
        {
            get 
            {
                if (this.FirstMeasure == null)
                    return string.Empty;

                // Only this module type carries a calibration date. Any other unit, or none,
                // yields an empty string.
                Module7000DInformation moduleInfo = FirstMeasure.UnitA as Module7000DInformation;
                return moduleInfo == null ? string.Empty : OtdrFormatter.CurrentFormatter.FormatDateToUtc(moduleInfo.LastCalibrationDate);
            }
        }

        /// <summary>
        /// Gets the unit's model name from the optional <see cref="OlmBidirectionalMeasurement.MeasurementBA"/>.
        /// </summary>
        /// <remarks>When <see cref="IsBidirectionnalMeasurement"/> is false, this always returns an empty string.</remarks>
        public string LocationBUnitModel
        {
            get
            {
                OlmBidirectionalMeasurement biDir = this.Measure as OlmBidirectionalMeasurement;
                // Values for location B come from the unit A of the B to A half, because that half
                // was measured from location B.
                if (biDir == null || biDir.MeasurementBA == null || biDir.MeasurementBA.UnitA == null)
                    return string.Empty;
                return biDir.MeasurementBA.UnitA.ModelName;
            }
        }

        /// <summary>
        /// Gets the unit's serial number from the optional <see cref="OlmBidirectionalMeasurement.MeasurementBA"/>.
        /// </summary>
        /// <remarks>When <see cref="IsBidirectionnalMeasurement"/> is false, this always returns an empty string.</remarks>
        public string LocationBUnitSerialNumber
        {
            get
            {
                OlmBidirectionalMeasurement biDir = this.Measure as OlmBidirectionalMeasurement;
                if (biDir == null || biDir.MeasurementBA == null || biDir.MeasurementBA.UnitA == null)
                    return string.Empty;
                return biDir.MeasurementBA.UnitA.SerialNumber;
            }
        }

        /// <summary>
        /// Gets the unit's calibration date from the optional <see cref="OlmBidirectionalMeasurement.MeasurementBA"/>.
        /// </summary>
        /// <remarks>When <see cref="IsBidirectionnalMeasurement"/> is false, this always returns an empty string.
        /// Only <see cref="Module7000DInformation"/> contains these information.</remarks>
        public string LocationBUnitCalibrationDate
        {
            get
            {
                OlmBidirectionalMeasurement biDir = this.Measure as OlmBidirectionalMeasurement;
                // A missing unit on the B to A half fails the cast below and yields an empty
                // string.
                if (biDir == null || biDir.MeasurementBA == null)
                    return string.Empty;

                Module7000DInformation moduleInfo = biDir.MeasurementBA.UnitA as Module7000DInformation;
                if (moduleInfo != null)
                {
                    return OtdrFormatter.CurrentFormatter.FormatDateToUtc(moduleInfo.LastCalibrationDate);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or set the list of <see cref="CustomID"/> configured in the OlmDataMeasurement.
        /// </summary>
        public CustomIDCollection CustomIDList
        {
            get
            {
                return this.FirstMeasure == null ? null : FirstMeasure.CustomIDList;
            }
            set
            {
                if (FirstMeasure == null)
                    return;

                // AreEquals compares the two collections, so assigning an equivalent list does not
                // flag a change.
                if (!FirstMeasure.CustomIDList.AreEquals(value))
                {
                    FirstMeasure.CustomIDList = value;
                    this.IsDirty = true;
                }
                // new dms madness
                // allow changing even unused memory of the other object so file saving works anywhere down the file saving lifetime
                if (OlmData.OlmBidirectionalMeasures.Count > 0)
                {
                    if (!OlmData.OlmBidirectionalMeasures[0].CustomIDList.AreEquals(value))
                    {
                        OlmData.OlmBidirectionalMeasures[0].CustomIDList = value;
                        this.IsDirty = true;
                    }
                }
                // dms end
            }
        }

        /// <summary>
        /// Gets or set custom IDs configuration
        /// </summary>
        public CustomIDConfigurationCollection CustomIDConfigurationList
        {
            get
            {
                return this.FirstMeasure == null ? null : FirstMeasure.CustomIDConfigurationList;
            }
            set
            {
                if (FirstMeasure == null)
                    return;

                // The configuration list is compared by reference here, so assigning a new but
                // identical collection still sets IsDirty.
                if (FirstMeasure.CustomIDConfigurationList != value)
                {
                    FirstMeasure.CustomIDConfigurationList = value;
                    this.IsDirty = true;
                }

                // new dms madness
                // allow changing even unused memory of the other object so file saving works anywhere down the file saving lifetime
                if (OlmData.OlmBidirectionalMeasures.Count > 0)
                {
                    if (OlmData.OlmBidirectionalMeasures[0].CustomIDConfigurationList != value)
                    {
                        OlmData.OlmBidirectionalMeasures[0].CustomIDConfigurationList = value;
                        this.IsDirty = true;
                    }
                }
                // dms end
            }
        }

        /// <summary>
        /// Query the custom ID name that has been setup through <see cref="FirstMeasure.CustomIDList"/> by its name.
        /// </summary>
        /// <param name="name">name of the ID being looked after.</param>
        /// <returns>The matching <see cref="CustomID"/> instance.</returns>
        public CustomID GetCustomID(string name)
        {
            // Names are matched exactly, with case sensitivity, and the first match wins. Null is
            // returned when nothing matches or no list exists.
            return this.FirstMeasure == null || this.FirstMeasure.CustomIDList == null ? null : this.FirstMeasure.CustomIDList.FirstOrDefault(c => string.Equals(c.Name, name));
        }

        /// <summary>
        /// Gets whether this OlmDataMeasurement contains a bidirectionnal measurement or not.
        /// </summary>
        public Boolean IsBidirectionnalMeasurement
        {
            get
            {
                // This reflects what Measure holds, not what OlmData contains. Bidirectional data
                // that sits behind a one-way measure reports false.
                return this.Measure is OlmBidirectionalMeasurement;
            }
        }

        /// <summary>
        /// Gets whether the OlmDataMeasurement contains a loopback measurement or not.
        /// </summary>
        public Boolean IsLoopbackMeasurement
        {
            get
            {
                var measure = this.FirstMeasure;
                // This reads the same flag as LoopbackExtract, with false when there is no first
                // measure.
                return measure != null && measure.LoopbackExtract;
            }
        }

        /// <summary>
        /// Gets whether the OlmDataMeasurement contains a MPO FOD measurement or not.
        /// </summary>
        public Boolean IsMpoFod
        {
            get
            {
                var measure = this.FirstMeasure;
                // An MPO fiber optic device measurement is detected from the first measure only.
                return measure != null ? measure.IsMPO : false;
            }
        }

        /// <summary>
        /// Gets whether the OlmDataMeasurement contains a MPO measurement or not.
        /// </summary>
        public Boolean IsMpoMeasurement
        {
            // This always reports false, whatever the measurement holds.
            get { return false; }
        }

        /// <summary>
        /// Gets whether the OlmDataMeasurement configuration contains unbalanced splitter support or not.
        /// </summary>
        public Boolean IsUnbalancedSplitterSupported
        {
            get
            {
                // Unbalanced splitters are reported as supported only for a distributed tap
                // topology on the first measure.
                return this.FirstMeasure != null && this.FirstMeasure.Topology is Ralsanex.Olm.Topology.DistributedTapTopology;
            }
        }

        public Boolean HasCustomUnbalancedSplitterSupported
        {
            get
            {
                if (this.FirstMeasure == null) 
                    return false;

                Boolean res = false;

                // The search stops at the first custom two-way element with a name and looks only
                // one level deep, covering direct elements and their sub-elements. Unnamed custom
                // two-way elements do not count.
                for (int i = 0; i < this.FirstMeasure.LinkElements.Count && !res; i++)
                {
                    var element = this.FirstMeasure.LinkElements[i];
                    if (!string.IsNullOrEmpty(element.CustomElementName) && element.Type == LinkElementType.Custom_2W)
                    {
                        res = true;
                    }
                    else if (element.SubLinkElements != null)
                    {
                        for (int j = 0; j < element.SubLinkElements.Count && !res; j++)
                        {
                            var subElement = element.SubLinkElements[j];
                            if (!string.IsNullOrEmpty(subElement.CustomElementName) && subElement.Type == LinkElementType.Custom_2W)
                            {
                                res = true;
                            }
                        }
                    }
                }
                return res;
            }
        }

        public AutoNamingCustomIDConfigurationList AutonamingCustomIDConfigurationList
        {
            get;
            set;
        }

        #endregion


        #region Local Public Methods
        /// <summary>
        /// Sets the property <see cref="SelectedElement"/> with a reference to an element in the loss budget tree.
        /// This is not intended to select groups which you must use the opverload taking a <see cref="Group"/> parameter instead.
        /// </summary>
        /// <param name="element">An instance of <see cref="FiberParametersTable"/>, SubLinkElement or not, DummyElement, OriginalMeasurement or not, or HeadTail.</param>
        /// <param name="silentSelection">Set true to avoid raising any event in response to this method call.</param>
        public void SelectElement(object element, Boolean silentSelection)
        {
            // The selection is stored before the event fires, so handlers read the new value from
            // SelectedElement.
            SelectedElement = element;
            
            // Selecting a real element drops the fiber section selection, whereas selecting null
            // keeps it.
            if (element != null)
                this.SelectedElementFiberSection = null;

            // do not notify explicitly when this method is called.
            // this prevent triggering unwanted infinite loop.
            if(!silentSelection)
                OnSelectedElementChanged();
        }

        /// <summary>
        /// Sets the <see cref="SelectedElementFiberSection"/> property.
        /// </summary>
        /// <param name="element">An instance of a  <see cref="FiberParametersTable"/> considered to be the section displayed in the loss budget table.</param>
        /// <param name="silentSelection">Set true to avoid raising any event in response to this method call.</param>
        public void SelectFiberSection(object element, Boolean silentSelection)
        {
            // Only the reference is stored, and no event is raised for a fiber section selection.
            SelectedElementFiberSection = element;
        }

        /// <summary>
        /// Sets the <see cref="SelectedGroupElement"/> property.
        /// </summary>
        /// <param name="element">An instance of a <see cref="Group"/> displayed into the loss budget tree.</param>
        /// <param name="silentSelection">Set true to avoid raising any event in response to this method call.</param>
        public void SelectGroup(object element, Boolean silentSelection)
        {
            // Only the reference is stored, and no event is raised for a group selection.
            SelectedGroupElement = element;
        }

        /// <summary>
        /// Attempts to apply to this object the information of the installed assembly.
        /// The assembly information combines the iOLM invariant name, the installed product version and the analysis assembly file version.
        /// </summary>
        public void SetProductVersion()
        {
            AssemblyInformation testProduct = new AssemblyInformation();
            testProduct.AssemblyName = M.Resources.INVARIANT_IOLM;
            // The product version comes from the registered software product service, looked up by
            // the same invariant name used as the assembly name.
            testProduct.ProductVersion = Context.Get<ISoftwareProductService>().GetProduct(M.Resources.INVARIANT_IOLM).Version;
            testProduct.FileVersion = AssemblyInformation.GetAssemblyInformation(typeof(OlmAnalysis).Assembly).FileVersion;


            // This goes through the ProductVersion setter, so nothing is stored when there is no
            // first measure.
            this.ProductVersion = testProduct;
        }

        #endregion





        #region Local Private Methods

        /// <summary>
        /// References the first measurement in the <see cref="OlmMeasurementLinkRepresentation"/> based on its content. 
        /// This can be set to <see cref="OlmMeasurement"/> which usually means the original measurement or to <see cref="OlmBidirectionalMeasurement.MeasurementAB"/> 
        /// whenever the original measurement is a bidirectional measurement but only when no original measurement are contained in this instance.
        /// </summary>
        /// <remarks>This is only meant to expose information from a masurement which doesn't really depends wheter it has been captured in one way or two way measurements, thus originally the first measurement holds the information.</remarks>
        private void UpdateFirstMeasure()
        {
            // Clearing both references here keeps the proxy properties on their null-tolerant
            // paths instead of reading a stale measurement.
            if (OlmData == null)
            {
                Measure = null;
                FirstMeasure = null;
                return;
            }

            // When OlmData holds neither one-way nor bidirectional measures, Measure and
            // FirstMeasure are left as they were. At construction that means both stay null, and
            // every proxy getter then falls back to its empty, false or null value.
            if (OlmData.OlmMeasures.Count > 0)
            {
                // One-way measures take precedence over bidirectional ones. Measure and
                // FirstMeasure both point to the same object, so every proxy setter below writes
                // straight into the stored measurement. If OlmData.FirstMeasure is not an
                // OlmMeasurement, the cast gives null for both.
                Measure = FirstMeasure = OlmData.FirstMeasure as OlmMeasurement;
            }
            else if (OlmData.OlmBidirectionalMeasures.Count > 0)
            {
                // Here Measure is the bidirectional pair itself, while FirstMeasure becomes its A
                // to B half. Proxy setters therefore write to the A to B half, and the pair object
                // is updated separately through OlmBidirectionalMeasures[0].
                Measure = OlmData.FirstMeasure;
                OlmBidirectionalMeasurement biDirMeasure = Measure as OlmBidirectionalMeasurement;

                if (biDirMeasure != null)
                {
                    FirstMeasure = biDirMeasure.MeasurementAB;
                }
                else
                    FirstMeasure = Measure as OlmMeasurement;
            }
        }

        /// <summary>
        /// Trigger the SelectedElementChanged event.
        /// </summary>
        private void OnSelectedElementChanged()
        {
            if (SelectedElementChanged != null)
            {
                SelectedElementChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Trigger the FilenameChanged event.
        /// </summary>
        private void OnFilenameChanged()
        {
            if (FilenameChanged != null)
            {
                FilenameChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}

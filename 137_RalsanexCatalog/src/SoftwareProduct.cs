using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MdefsTrial = Ralsanex.Kernos.Licensing.Trial;
using MmanageOptions = Ralsanex.Platform.SoftwareOptions;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// This class provides the information about the Application that is running.
    /// </summary>
    public class SoftwareProduct : IDisposable
    {
        /// <summary>
        /// Manufacturer info.
        /// </summary>
        private Manufacturer manufacturer;

        /// <summary>
        /// List of  options.
        /// </summary>
        private readonly List<SoftwareOption> listOfOptions;

        /// <summary>
        /// The version details.
        /// </summary>
        private List<string> versionDetails;

        /// <summary>
        /// The version details has changed.
        /// </summary>
        public event EventHandler<EventArgs> VersionDetailsChanged;

        /// <summary>
        /// The application name.
        /// </summary>
        private string appName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareProduct"/> class.
        /// </summary>
        protected internal SoftwareProduct()
        {
            // Setting VersionDetails through its property raises VersionDetailsChanged, though no
            // handler can be attached yet during construction.
            this.VersionDetails = new List<string>();
            this.listOfOptions = new List<SoftwareOption>();
            this.NSNumbers = new List<string>();
            this.CSNumbers = new List<string>();
            this.DemoNumbers = new List<string>();
        }

        /// <summary>
        /// Gets or sets the name of the application.
        /// </summary>
        /// <value>The name of the application.</value>
        public string ApplicationName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.appName))
                {
                    return this.appName;
                }
                else
                {
                    // An empty or null application name falls back to the official name.
                    return this.OfficialName;
                }
            }

            set
            {
                this.appName = value;
            }
        }

        /// <summary>
        /// Gets the name of the official.
        /// </summary>
        /// <value>The name of the official.</value>
        public string OfficialName { get; set; }

        /// <summary>
        /// Gets the name of the short.
        /// </summary>
        /// <value>The name of the short.</value>
        public string ShortName { get; set; }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>The icon.</value>
        public object Icon { get; set; }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        public Version Version { get; set; }

        /// <summary>
        /// Gets the version extension.
        /// </summary>
        /// <value>The version extension.</value>
        public string VersionExtension { get; set; }

        /// <summary>
        /// Gets the baseline.
        /// </summary>
        /// <value>The baseline.</value>
        public string Baseline { get; set; }

        /// <summary>
        /// Gets the full version (version + extension + baseline) for display.
        /// </summary>
        /// <value>The full version.</value>
        public string FullVersion
        {
            get
            {
                // For example, OfficialName "Tool", CS number "12", Version 3.4.1 and extension
                // "beta" give "Tool (CS-12) 3.4 beta"; only major and minor are shown.
                return string.Format(
                    "{0}{1}{2}{3}{4}",
                    this.OfficialName,
                    (this.NSNumbers.Count > 0 || this.CSNumbers.Count > 0 || DemoNumbers.Count > 0) ? string.Format(" ({0})", this.GetDemoCSandNSIdentifiersList()) : string.Empty,
                    this.Version != null ? string.Format(" {0}", this.Version.ToString(2)) : string.Empty,
                    !string.IsNullOrEmpty(this.VersionExtension) ? string.Format(" {0}", this.VersionExtension) : string.Empty,
                    !string.IsNullOrEmpty(this.Baseline) ? string.Format(Catalog.Properties.Resources.VersionBaselineFormat, this.Baseline) : string.Empty);
            }
        }

        /// <summary>
        /// Gets the full version (version + extension) for display.
        /// </summary>
        /// <value>The full version.</value>
        public string FullVersionNoBaseline
        {
            get
            {
                // Same layout as FullVersion, with the baseline slot left empty.
                return string.Format(
                    "{0}{1}{2}{3}{4}",
                    this.OfficialName,
                    (this.NSNumbers.Count > 0 || this.CSNumbers.Count > 0 || DemoNumbers.Count > 0) ? string.Format(" ({0})", this.GetDemoCSandNSIdentifiersList()) : string.Empty,
                    this.Version != null ? string.Format(" {0}", this.Version.ToString(2)) : string.Empty,
                    !string.IsNullOrEmpty(this.VersionExtension) ? string.Format(" {0}", this.VersionExtension) : string.Empty,
                    string.Empty);
            }
        }

        /// <summary>
        /// Gets the package version.
        /// </summary>
        /// <value>The package version.</value>
        public string PackageVersion
        {
            get
            {
                // The result begins with a space when a version or extension is present, and is
                // empty when both are missing.
                return string.Format(
                    "{0}{1}",
                    this.Version != null ? string.Format(" {0}", this.Version.ToString(2)) : string.Empty,
                    !string.IsNullOrEmpty(this.VersionExtension) ? string.Format(" {0}", this.VersionExtension) : string.Empty);
            }
        }

        /// <summary>
        /// Gets the copyright year from year.
        /// </summary>
        /// <value>The copyright year from year.</value>
        public string CopyrightYearFrom { get; set; }

        /// <summary>
        /// Gets the copyright year to year.
        /// </summary>
        /// <value>The copyright year to year.</value>
        public string CopyrightYearTo { get; set; }

        /// <summary>
        /// Gets the "[From Year]-[To Year], [Corporate Name]" for display.
        /// </summary>
        /// <value>The copyright years.</value>
        public string CopyrightYears
        {
            get
            {
                string years = string.Empty;
                string copyright = string.Empty;
                if (!string.IsNullOrEmpty(this.CopyrightYearFrom))
                {
                    // compute copyright years.
                    copyright = this.CopyrightYearFrom;
                    // The years are compared as text; for example from "2010" to "2015" gives
                    // "2010-2015", and equal years give only "2010".
                    if (!string.IsNullOrEmpty(this.CopyrightYearTo) && string.Compare(this.CopyrightYearFrom, this.CopyrightYearTo) != 0)
                    {
                        copyright += "-";
                        copyright += this.CopyrightYearTo;
                    }
                }
                else if (!string.IsNullOrEmpty(this.CopyrightYearTo))
                {
                    // With only an end year, that year is shown alone.
                    copyright = this.CopyrightYearTo;
                }

                if (!string.IsNullOrEmpty(copyright))
                {
                    // This needs a manufacturer to be set; the setter ignores null, so the field
                    // stays null until one is assigned.
                    years = string.Format("{0}, {1}", copyright, this.Manufacturer.CorporateName);
                }

                return years;
            }
        }

        /// <summary>
        /// Gets the version details.
        /// </summary>
        /// <value>The version details.</value>
        public List<string> VersionDetails
        {
            get
            {
                return this.versionDetails;
            }

            set
            {
                // The event fires on every assignment, even when the same list is assigned again;
                // changes made inside the list raise nothing.
                this.versionDetails = value;

                // Notify any subscribers.
                if (this.VersionDetailsChanged != null)
                {
                    this.VersionDetailsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of NS numbers.
        /// </summary>
        /// <value>The list of NS numbers.</value>
        public List<string> NSNumbers { get; private set; }

        /// <summary>
        /// Gets or sets the list of CS numbers.
        /// </summary>
        /// <value>The list of CS numbers.</value>
        public List<string> CSNumbers { get; private set; }

        /// <summary>
        /// Gets or sets the list of DEMO numbers.
        /// </summary>
        /// <value>The list of DEMO numbers.</value>
        public List<string> DemoNumbers { get; private set; }

        /// <summary>
        /// Gets the license agreement file path.
        /// </summary>
        /// <value>The license agreement file path.</value>
        public string LicenseAgreementFilePath { get; set; }

        /// <summary>
        /// Gets the open source license file path.
        /// </summary>
        /// <value>The open source license file path.</value>
        public string OpenSourceLicenseFilePath { get; set; }

        /// <summary>
        /// Gets Information about the default manufacturer of the software.
        /// </summary>
        /// <value>The maufacturer.</value>
        public Manufacturer Manufacturer
        {
            get
            {
                return this.manufacturer;
            }

            set
            {
                // A null value is ignored, so once set the manufacturer can be replaced but never
                // cleared.
                if (value != null)
                {
                    this.manufacturer = value;
                }
            }
        }

        /// <summary>
        /// Gets the trial information.
        /// </summary>
        /// <value>The trial information.</value>
        public SoftwareTrial Trial { get; private set; }

        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <value>The options.</value>
        public SoftwareOption[] Options
        {
            get
            {
                // A copy is returned, so callers cannot add or remove options through it.
                return this.listOfOptions.ToArray();
            }
        }

        /// <summary>
        /// Gets the trial aware options.
        /// </summary>
        /// <value>The options.</value>
        public SoftwareOption[] TrialAwareOptions
        {
            get
            {
                // Only options flagged as having a trial are returned, in the order they were
                // added.
                return this.listOfOptions.FindAll(o => o.HasTrial).ToArray();
            }
        }

        /// <summary>
        /// Defines the trial.
        /// </summary>
        /// <param name="trialEntry">The trial entry.</param>
        /// <param name="durationInDays">The duration in days.</param>
        /// <param name="canBeRenewed">if set to <c>true</c> can be renewed.</param>
        public void DefineTrial(ushort trialEntry, int durationInDays, bool canBeRenewed)
        {
            // Defining a trial again replaces the previous object without disposing it.
            this.Trial = new SoftwareTrial(this, trialEntry, durationInDays, canBeRenewed);
        }

        /// <summary>
        /// Adds the platform option.
        /// </summary>
        /// <param name="optionId">The option id.</param>
        /// <param name="optionIndex">The option index.</param>
        /// <param name="mandatory">if set to <c>true</c> the option is Mandatory.</param>
        /// <param name="hasTrial">if set to <c>true</c> the option has trial option.</param>
        public void AddPlatformOption(string optionId, int optionIndex, bool mandatory, bool hasTrial)
        {
            // The option Id is also used as its display name, and the description is empty.
            var option = new SoftwareOption(this, SoftwareOptionType.Platform, optionId, optionId, string.Empty, optionIndex, mandatory, hasTrial);
            this.listOfOptions.Add(option);
        }

        /// <summary>
        /// Adds the kernos option.
        /// </summary>
        /// <param name="optionType">The option type.</param>
        /// <param name="kernosOption">The kernos option.</param>
        /// <param name="mandatory">if set to <c>true</c> [mandatory].</param>
        /// <param name="hasTrial">if set to <c>true</c> the option has trial option.</param>
        /// <param name="serialNumber">The serial number.</param>
        public void AddKernosOption(SoftwareOptionType optionType, object kernosOption, bool mandatory, bool hasTrial, string serialNumber)
        {
            // The cast yields null for any other type, which makes the SoftwareOption constructor
            // throw when it reads the option's name.
            var option = kernosOption as MmanageOptions.OptionInformation;
            this.listOfOptions.Add(new SoftwareOption(this, optionType, option, mandatory, hasTrial, serialNumber));
        }

        /// <summary>
        /// Gets a pre-formated demo CS and NS node identifiers list.
        /// </summary>
        /// <returns>Resulting list.</returns>
        public string GetDemoCSandNSIdentifiersList()
        {
            StringBuilder list = new StringBuilder();
            foreach (var demoIdentifier in this.DemoNumbers)
            {
                if (list.Length > 0)
                {
                    // The separator is written as " ," before every item after the first.
                    list.Append(" ,");
                }

                // Order is always DEMO, then CS, then NS; for example DEMO "1" and NS "5" give
                // "DEMO-1 ,NS-5".
                list.Append("DEMO-").Append(demoIdentifier);
            }

            foreach (var csNumber in this.CSNumbers)
            {
                if (list.Length > 0)
                {
                    list.Append(" ,");
                }

                list.Append("CS-").Append(csNumber);
            }

            foreach (var nsNumber in this.NSNumbers)
            {
                if (list.Length > 0)
                {
                    list.Append(" ,");
                }

                list.Append("NS-").Append(nsNumber);
            }

            return list.ToString();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            // Disposing the product also disposes its trial and clears it, so a second Dispose
            // does nothing.
            if (this.Trial != null)
            {
                this.Trial.Dispose();
                this.Trial = null;
            }
        }
    }
}

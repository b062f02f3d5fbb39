using System;
using MataccessTrial = Ralsanex.Kernos.Licensing.Trial;
using MplatformClient = Ralsanex.Platform;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Software trial access class.
    /// </summary>
    public class SoftwareTrial : IDisposable
    {
        /// <summary>
        /// The trial unique name.
        /// </summary>
        private string uniqueName;

        /// <summary>
        /// The Kernos trial object.
        /// </summary>
        private MataccessTrial.ITrial trial;

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareTrial"/> class.
        /// </summary>
        /// <param name="product">Reference to the product.</param>
        /// <param name="trialEntry">Trial entry of the trial.</param>
        /// <param name="durationInDays">Duration of the trial period in days.</param>
        /// <param name="canBeRenewed">if set to <c>true</c> the trial can be renewed.</param>
        internal SoftwareTrial(SoftwareProduct product, ushort trialEntry, int durationInDays, bool canBeRenewed)
        {
            this.Product = product;
            this.UniqueEntry = trialEntry;
            this.DurationInDays = durationInDays;
            this.ExpiredOnStartup = false;
            this.CanBeRenewed = canBeRenewed;
            // The trial service client is created lazily on first use through the Trial property.
            this.trial = null;
        }

        /// <summary>
        /// Gets the trial unique name.
        /// </summary>
        /// <value>The trial unique name.</value>
        public string UniqueName
        {
            get
            {
                if (string.IsNullOrEmpty(this.uniqueName))
                {
                    // Built once and cached, for example ShortName "ABC", version 2.1 and entry 7
                    // give "ABC2.1:7"; the product's Version must be set before first read.
                    this.uniqueName = string.Format("{0}{1}.{2}:{3}", this.Product.ShortName, this.Product.Version.Major, this.Product.Version.Minor, this.UniqueEntry);
                }

                return this.uniqueName;
            }
        }

        /// <summary>
        /// Gets the unique entry.
        /// </summary>
        /// <value>The unique entry.</value>
        public ushort UniqueEntry { get; private set; }

        /// <summary>
        /// Gets the duration in days.
        /// </summary>
        /// <value>The duration in days.</value>
        public int DurationInDays { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the trial expired on startup.
        /// </summary>
        /// <value>If the trial expired on startup.</value>
        public bool ExpiredOnStartup
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the product.
        /// </summary>
        /// <value>The product.</value>
        public SoftwareProduct Product { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this trial has <c>Mandatory</c> options.
        /// </summary>
        /// <value><c>true</c> if mandatory; otherwise, <c>false</c>.</value>
        public bool Mandatory
        {
            get
            {
                if (this.Product != null)
                {
                    foreach (var option in this.Product.Options)
                    {
                        // The trial counts as mandatory only while some trial option is mandatory
                        // and not yet activated on its own.
                        if (option.HasTrial && option.Mandatory && !option.ActivatedNoTrial)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this trial can be renewed by this server.
        /// </summary>
        /// <value><c>true</c> if it can be renewed; otherwise, <c>false</c>.</value>
        public bool CanBeRenewed { get; private set; }

        /// <summary>
        /// Gets the trial API object.
        /// </summary>
        /// <value>The API object.</value>
        private MataccessTrial.ITrial Trial
        {
            get
            {
                if (this.trial == null)
                {
                    // The client is created once and reused until Dispose releases it.
                    this.trial = MplatformClient.ClientFactory.Create<MataccessTrial.ITrial>();
                }

                return this.trial;
            }
        }

        /// <summary>
        /// Gets the current trial state.
        /// </summary>
        /// <value>The state of the trial.</value>
        public SoftwareTrialState State
        {
            get
            {
                // Each read queries the trial service and refreshes the cached last known state
                // for this trial's unique name.
                var info = this.Trial.GetTrialInformation(this.UniqueEntry);
                SoftwareProductService productService = SoftwareProductService.Get();
                productService.SetTrialLastKnownState(this.UniqueName, info);
                return new SoftwareTrialState(info);
            }
        }

        /// <summary>
        /// Gets the last known state of the trial.
        /// </summary>
        /// <value>The last state of the known.</value>
        public SoftwareTrialState LastKnownState
        {
            get
            {
                SoftwareProductService productService = SoftwareProductService.Get();
                SoftwareTrialState trialState = productService.GetTrialLastKnownState(this.UniqueName);
                if (trialState != null)
                {
                    // The cached state is returned when one exists; otherwise the service is
                    // queried, which also fills the cache.
                    return trialState;
                }
                else
                {
                    return this.State;
                }
            }
        }

        /// <summary>
        /// Starts the trial.
        /// </summary>
        public void Start()
        {
            // The trial length is whole days; for example 30 gives a 30-day span.
            this.Trial.StartTrial(this.UniqueEntry, new TimeSpan(this.DurationInDays, 0, 0, 0));
        }

        /// <summary>
        /// Renews the trial.
        /// </summary>
        public void Renew()
        {
            // Renewal always throws, whatever CanBeRenewed says.
            throw new NotSupportedException("Trial renewal not supported.");
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            if (this.trial != null)
            {
                // The client is released only when it implements IDisposable; otherwise the field
                // keeps its reference.
                if (this.trial is IDisposable)
                {
                    ((IDisposable)this.trial).Dispose();
                    this.trial = null;
                }
            }
        }
    }
}

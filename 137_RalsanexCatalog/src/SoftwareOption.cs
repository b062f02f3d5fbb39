using System;
using Catalog = Ralsanex.Catalog;
using Kernos = Ralsanex.Kernos;
using MmanageOptions = Ralsanex.Platform.SoftwareOptions;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Software option class.
    /// </summary>
    public class SoftwareOption
    {
        /// <summary>
        /// The actual Kernos Option object.
        /// </summary>
        private MmanageOptions.OptionInformation option;

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareOption"/> class.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="type">The type.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="descr">The descr.</param>
        /// <param name="index">The index.</param>
        /// <param name="mandatory">if set to <c>true</c> the option is Mandatory.</param>
        /// <param name="hasTrial">The option has a trial period option.</param>
        public SoftwareOption(SoftwareProduct product, SoftwareOptionType type, string id, string name, string descr, int index, bool mandatory, bool hasTrial)
        {
            // The option information stays null for options built this way; their activation is
            // then fetched from the platform on first request.
            this.option = null;
            this.Product = product;
            this.OptionType = type;
            this.Id = id;
            this.Name = name;
            this.Description = descr;
            this.Index = index;
            this.Mandatory = mandatory;
            this.HasTrial = hasTrial;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareOption"/> class.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="type">The type.</param>
        /// <param name="option">The option.</param>
        /// <param name="mandatory">if set to <c>true</c> [mandatory].</param>
        /// <param name="hasTrial">if set to <c>true</c> [has trial].</param>
        /// <param name="serialNumber">The serial number.</param>
        public SoftwareOption(SoftwareProduct product, SoftwareOptionType type, MmanageOptions.OptionInformation option, bool mandatory, bool hasTrial, string serialNumber)
            : this(product, type, option.Name, option.DisplayName, option.Description, -1, mandatory, hasTrial)
        {
            // Keeping the option information lets ActivatedNoTrial use its Enabled flag instead of
            // asking the platform again.
            this.option = option;
            this.SerialNumber = serialNumber;
        }

        /// <summary>
        /// Gets the Id.
        /// </summary>
        /// <value>The Id.</value>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the Name.
        /// </summary>
        /// <value>The Name.</value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the Description.
        /// </summary>
        /// <value>The Description.</value>
        public string Description { get; private set; }

        /// <summary>
        /// Gets the Index.
        /// </summary>
        /// <value>The Index.</value>
        public int Index { get; private set; }

        /// <summary>
        /// Gets if the option is Activated.
        /// This is used for options that don't support a trial.
        /// </summary>
        /// <value>If activated.</value>
        public bool ActivatedNoTrial
        {
            get
            {
                // The cached state lives in the product service, so it is shared by every option
                // with the same Id.
                Catalog.SoftwareProductService productService = SoftwareProductService.Get();

                bool? state = productService.GetOptionLastKnownState(this.Id);
                if (state != null)
                {
                    // A cached value wins over a fresh query, so a later change on the platform is
                    // not seen through this property.
                    return state.Value;
                }
                else
                {
                    bool activated = false;
                    // Known option information is used before querying the platform.
                    if (this.option != null)
                    {
                        // Use the already known state.
                        activated = option.Enabled;
                    }
                    else
                    {
                        // Retrieve the state from the server.
                        IPlatformService platformService = Catalog.Context.Get<IPlatformService>();
                        // With no platform service the option is treated as not activated, and
                        // that false is then cached.
                        if (platformService != null)
                        {
                            // The two-argument overload is used, so an option the platform does
                            // not list counts as activated, and a failed query counts as not
                            // activated.
                            activated = platformService.Platform.IsOptionActivated(this.SerialNumber, this.Id);
                        }
                    }

                    // Store any state retrieved from the server so that it's not re-fetched again.
                    productService.SetOptionLastKnownState(this.Id, activated);

                    // The value returned is the one just cached, so the next read for this Id
                    // returns the same result.
                    return activated;
                }
            }
        }

        /// <summary>
        /// Gets either if activated regardless of the kind of option.
        /// </summary>
        /// <value>If the option is activated.</value>
        public bool Activated
        {
            get
            {
                // A started trial on the product makes every option of that product count as
                // activated; reading the trial state queries the trial service each time.
                return this.ActivatedNoTrial || ((this.Product != null) && (this.Product.Trial != null) && this.Product.Trial.State.Started);
            }
        }

        /// <summary>
        /// Gets a value indicating whether <c>Mandatory</c>.
        /// </summary>
        /// <value><c>true</c> if mandatory; otherwise, <c>false</c>.</value>
        public bool Mandatory { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the option has a trial.
        /// </summary>
        /// <value><c>true</c> if the option has a trial; otherwise, <c>false</c>.</value>
        public bool HasTrial { get; private set; }

        /// <summary>
        /// Gets the type of the option.
        /// </summary>
        /// <value>The type of the option.</value>
        public SoftwareOptionType OptionType { get; private set; }

        /// <summary>
        /// Gets the product.
        /// </summary>
        /// <value>The product.</value>
        public SoftwareProduct Product { get; private set; }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber { get; private set; }
    }
}

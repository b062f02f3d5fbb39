/*
 * Keeps the product and manufacturer registry and runs trial activation at startup.
 * ManageActivationAtStartup decides whether a product may run and may show the trial window
 * through the provider set beforehand. When a trial is accepted, a per-trial daily timer starts
 * and the service subscribes to power-resume events. Both of these call CheckTrialExpired, which
 * raises TrialExpired once, stops the timer and drops the subscriptions. Per-option and per-trial
 * state caches are filled through the internal setters and cleared after each startup check.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

using Ralsanex.Kernos.Licensing.Trial;
using Ralsanex.Kernos.Platform;
using Ralsanex.Catalog.Properties;

namespace Ralsanex.Catalog {

	internal class SoftwareProductService : ISoftwareProductService, ISoftwareProductActivationService {
        public event EventHandler BeforeShowTrialWindow;

        public event EventHandler AfterShowTrialWindow;

		/// <summary>
		/// Backing delegate for the explicit TrialExpired event; CheckTrialExpired invokes it.
		/// </summary>
		private Action<SoftwareTrial> trialExpired = null;
		private ITrialWindowProvider trialWindowProvider = null;
		private Manufacturer defaultManufacturer = null;
		/// <summary>
		/// Set to true here and never changed, so the trial checks below always run.
		/// </summary>
		private readonly bool supportsTrial = true;
		/// <summary>
		/// Guards TrialCheckExpiredTimerDictionary, which the caller's thread and timer callbacks
		/// may both touch.
		/// </summary>
		private readonly object syncRoot = new object();

		private SoftwareProductService() {
            this.ProductsDictionary = new Dictionary<string, SoftwareProduct>();
            this.ManufacturersDictionary = new Dictionary<object, Manufacturer>();
            this.OptionLastKnownStateDictionary = new Dictionary<string, bool>();
            this.TrialLastKnownStateDictionary = new Dictionary<string, SoftwareTrialState>();
            this.TrialCheckExpiredTimerDictionary = new Dictionary<string, Timer>();
            this.TrialKnownExpired = false;

            // The dictionary is empty at this point, so the default manufacturer always becomes
            // the only entry, keyed by its string Id.
            this.CreateDefaultManufacturer();
            if (0 == this.ManufacturersDictionary.Count) {
                this.ManufacturersDictionary.Add(this.defaultManufacturer.Id, defaultManufacturer);
            }
		}

		internal static SoftwareProductService Get() {
			ISoftwareProductService s = Context.Get<ISoftwareProductService>();
			// Returns the instance registered in Context if there is one, otherwise a new
			// unregistered one. A registered service of another class gives null through the as
			// cast.
			return (null == s) ? new SoftwareProductService() : s as SoftwareProductService;
		}

        #region ISoftwareProductService Membres

		SoftwareProduct ISoftwareProductService.CreateProduct() {
			return new SoftwareProduct();
		}

		void ISoftwareProductService.AddProduct(SoftwareProduct product) {
			// A product whose ShortName is already present is ignored: it is not stored and its
			// Manufacturer is not set.
			if (!this.ProductsDictionary.ContainsKey(product.ShortName)) {
				// Takes whichever manufacturer enumeration yields first; while only the default is
				// registered, that is the default.
				product.Manufacturer = GetFirstManufacturer();
				this.ProductsDictionary.Add(product.ShortName, product);
			}
		}

		private Manufacturer GetFirstManufacturer() {
			foreach (Manufacturer m in this.ManufacturersDictionary.Values) {
				return m;
			}

			return null;
		}

		void ISoftwareProductService.RemoveProduct(SoftwareProduct product) {
			if (this.ProductsDictionary.ContainsKey(product.ShortName)) {
				this.ProductsDictionary.Remove(product.ShortName);
				// Only a product that was registered is disposed; an unknown one is left
				// untouched.
				product.Dispose();
			}
		}

		Manufacturer ISoftwareProductService.CreateManufacturer() {
			return new Manufacturer();
		}

		Manufacturer ISoftwareProductService.GetDefaultManufacturer() {
			return defaultManufacturer;
		}

		Manufacturer ISoftwareProductService.GetManufacturer(object id) {
			Manufacturer m;
			// Returns null when the id is unknown.
			this.ManufacturersDictionary.TryGetValue(id, out m);
			return m;
		}

		SoftwareProduct ISoftwareProductService.GetProduct(string shortName) {
			SoftwareProduct p;
			this.ProductsDictionary.TryGetValue(shortName, out p);
			return p;
		}

		SoftwareProduct[] ISoftwareProductService.GetProducts() {
			// Returns a snapshot array, so callers may change it without touching the registry.
			SoftwareProduct[] products = new SoftwareProduct[this.ProductsDictionary.Values.Count];
            this.ProductsDictionary.Values.CopyTo(products, 0);
			return products;
		}

		SoftwareProduct ISoftwareProductService.GetFirstProduct() {
			foreach (SoftwareProduct p in this.ProductsDictionary.Values) {
				return p;
			}

			return null;
		}
        
        #endregion

        #region ISoftwareProductActivationService Membres

        bool ISoftwareProductActivationService.SupportsTrial {
			get { return this.supportsTrial; }
		}

		bool ISoftwareProductActivationService.SupportsTrialRenewal {
			get {
				return false;
			}
		}

		ITrialWindowProvider ISoftwareProductActivationService.TrialWindowProvider {
			get { return this.trialWindowProvider; }
			set { this.trialWindowProvider = value; }
		}

		string ISoftwareProductActivationService.OptionsActivationToolPath {
			get {
				IPlatformService pltSvc = Context.Get<IPlatformService>();
				return pltSvc == null ? null : pltSvc.Platform.OptionsActivationToolPath;
			}
		}

		bool ISoftwareProductActivationService.IsOptionActivatedNoTrial(SoftwareOption option) {
			return option.ActivatedNoTrial;
		}

		bool ISoftwareProductActivationService.AreAllTrialAwareOptionsActivatedNoTrial(SoftwareProduct product) {
			foreach (SoftwareOption o in product.TrialAwareOptions) {
				if (!o.ActivatedNoTrial) {
					return false;
				}
			}

			return true;
		}

		bool ISoftwareProductActivationService.ManageActivationAtStartup(SoftwareProduct product) {
			bool res = false;
			ISoftwareProductActivationService service = this;

			// Activation handling is skipped, and the result is true, when the product has no
			// trial, has no trial-aware options, or all of them are activated without trial.
			if (this.supportsTrial && (null != product.Trial) && (0 < product.TrialAwareOptions.Length) && (!service.AreAllTrialAwareOptionsActivatedNoTrial(product))) {
				SoftwareTrial trial = product.Trial;
				SoftwareTrialState trialState = trial.State;

				if (trialState.Undefined) {
					// Uses trialWindowProvider without a null check, so the provider must be
					// assigned before this method is called.
					trialWindowProvider.DontShowStartupTrialWindow = false;
				}

				// Initial answer: a non-mandatory or already started trial may run. Example:
				// mandatory and not started gives false, and if the trial is not Available,
				// ShowTrialNotAvailable is shown and false is returned.
				res = (!trial.Mandatory || trialState.Started);
				trial.ExpiredOnStartup = trialState.Expired;

				if (trialState.Available) {
					if (!res) {
						// A blocked product forces the startup window to be shown again, even if
						// the user had turned it off.
						trialWindowProvider.DontShowStartupTrialWindow = false;
					}

					// Decides only whether the Before and After events fire; ShowTrialWindow is
					// called whenever the trial is Available.
					bool fireEvent = NeedToShowTrialWindow(trialState);

					if (fireEvent) {
						this.FireBeforeShowTrialWindow();
					}

					// The window's answer replaces the earlier result.
					res = trialWindowProvider.ShowTrialWindow(product);

					if (fireEvent) {
						this.FireAfterShowTrialWindow();
					}

					if (res) {
						this.StartTrialExpiredCheckTimer(trial);
					}	
				}
				else if(!res) {
					trialWindowProvider.ShowTrialNotAvailable();
				}
			}
			else {
				res = true;
			}

			// The option cache and the trial state cache are both emptied after every startup
			// check, whatever the outcome.
			service.ClearLastKnownState(true);
			return res;
		}

        private bool NeedToShowTrialWindow(SoftwareTrialState trialState) {
            // A provider that suppresses the startup window also suppresses the Before and After
            // events.
            if (trialWindowProvider.DontShowStartupTrialWindow) {
                return false;
            }

            return trialState.Undefined || trialState.NotStarted || trialState.Started || trialState.Expired || trialState.AlteredSystemDateTime;
        }

        private void FireBeforeShowTrialWindow() {
            if (null != BeforeShowTrialWindow) {
                // Handlers receive null event args.
                BeforeShowTrialWindow(this, null);
            }
        }

        private void FireAfterShowTrialWindow() {
            if (null != AfterShowTrialWindow) {
                AfterShowTrialWindow(this, null);
            }
        }

        void ISoftwareProductActivationService.ClearLastKnownState(bool clearTrialStateToo) {
			this.OptionLastKnownStateDictionary.Clear();

			if (clearTrialStateToo) {
				this.TrialLastKnownStateDictionary.Clear();
			}
		}

		event Action<SoftwareTrial> ISoftwareProductActivationService.TrialExpired {
			// Handlers are kept in trialExpired and raised by CheckTrialExpired.
			add { this.trialExpired = (Action<SoftwareTrial>)Delegate.Combine(this.trialExpired, value); }
			remove { this.trialExpired = (Action<SoftwareTrial>)Delegate.Remove(this.trialExpired, value); }
		}

        #endregion

		private Dictionary<string, SoftwareProduct> ProductsDictionary { get; set; }
		internal Dictionary<object, Manufacturer> ManufacturersDictionary { get; private set; }
		internal Manufacturer DefaultManufacturer { get { return defaultManufacturer; } }
		internal Dictionary<string, bool> OptionLastKnownStateDictionary { get; private set; }
		internal Dictionary<string, SoftwareTrialState> TrialLastKnownStateDictionary { get; private set; }
		internal Dictionary<string, System.Threading.Timer> TrialCheckExpiredTimerDictionary { get; private set; }
		/// <summary>
		/// One flag for the whole service, so TrialExpired is raised at most once, even when
		/// several trials are being watched.
		/// </summary>
		internal bool TrialKnownExpired { get; set; }

		internal SoftwareTrialState GetTrialLastKnownState(string trialUniqueName) {
			SoftwareTrialState state = null;
			this.TrialLastKnownStateDictionary.TryGetValue(trialUniqueName, out state);
			return state;
		}

		internal void SetTrialLastKnownState(string trialUniqueName, TrialInformation trialInfo) {
			SoftwareTrialState state = null;
			if(this.TrialLastKnownStateDictionary.TryGetValue(trialUniqueName, out state)) {
				// The existing state object is updated in place, so anyone who holds it sees the
				// new information.
				state.Update(trialInfo);
			}
			else {
				this.TrialLastKnownStateDictionary.Add(trialUniqueName, new SoftwareTrialState(trialInfo));
			}
		}

		/// <summary>
		/// null means the option's state is unknown, which differs from a cached false.
		/// </summary>
		internal bool? GetOptionLastKnownState(string optionId) {
			bool state;
			if (this.OptionLastKnownStateDictionary.TryGetValue(optionId, out state)) {
				return state;
			}

			return null;
		}

		internal void SetOptionLastKnownState(string optionId, bool state) {
			this.OptionLastKnownStateDictionary[optionId] = state;
		}

		internal void ClearAllLastKnownStates() {
			this.TrialLastKnownStateDictionary.Clear();
			this.OptionLastKnownStateDictionary.Clear();
		}

		private void CheckTrialExpired(SoftwareTrial trial) {
			// A trial already expired at startup is handled by ManageActivationAtStartup and is
			// not checked again.
			if (this.supportsTrial && (null != trial) && !trial.ExpiredOnStartup) {
				SoftwareTrialState state = trial.State;

				if (state.Expired || state.AlteredSystemDateTime) {
					if (!this.TrialKnownExpired) {
						this.TrialKnownExpired = true;
						// The timer is stopped before handlers run. With System.Threading.Timer,
						// handlers may run on a thread-pool thread.
						this.StopTrialExpiredCheckTimer(trial);

						if (null != this.trialExpired) {
							this.trialExpired(trial);
						}
					}
				}
			}
		}

		private void StartTrialExpiredCheckTimer(SoftwareTrial trial) {
			if (!trial.ExpiredOnStartup) {
				lock (syncRoot) {
					System.Threading.Timer timer = null;

					// One timer per trial unique name; a second call for the same trial does
					// nothing, so the resume handlers are also added only once per timer.
					if (!this.TrialCheckExpiredTimerDictionary.TryGetValue(trial.UniqueName, out timer)) {
						TimeSpan timerIntervalWithinDay = new TimeSpan(1, 0, 0, 0); // 1 day
						// The first tick comes one day after start, then every day after that.
						this.TrialCheckExpiredTimerDictionary[trial.UniqueName] = new System.Threading.Timer(this.TrialExpiredCheckTimerCallback, trial, timerIntervalWithinDay, timerIntervalWithinDay);

						IPlatformService pltSrvc = Context.Get<IPlatformService>();
						if (pltSrvc != null) {
							PowerNotification powerNotif = pltSrvc.PowerNotification;
							if(powerNotif != null) {
								// A resume triggers an immediate check instead of waiting for the
								// next daily tick.
								powerNotif.ResumeAutomatic += OnPowerNotificationResume;
								powerNotif.ResumeSuspend += OnPowerNotificationResume;
								powerNotif.ResumeCriticial += OnPowerNotificationResume;
							}
						}
					}
				}
			}
		}

		private void StopTrialExpiredCheckTimer(SoftwareTrial trial) {
			lock (syncRoot) {
				if (this.TrialCheckExpiredTimerDictionary.ContainsKey(trial.UniqueName)) {
					Timer timer = this.TrialCheckExpiredTimerDictionary[trial.UniqueName];
					// The timer is disarmed before it is disposed, then its entry is removed and
					// the resume handlers added when it started are taken off again.
					timer.Change(Timeout.Infinite, Timeout.Infinite);
					timer.Dispose();
					this.TrialCheckExpiredTimerDictionary.Remove(trial.UniqueName);

					IPlatformService pltSrvc = Context.Get<IPlatformService>();
					if (pltSrvc != null) {
						PowerNotification powerNotif = pltSrvc.PowerNotification;
						if (powerNotif != null) {
							powerNotif.ResumeAutomatic -= OnPowerNotificationResume;
							powerNotif.ResumeSuspend -= OnPowerNotificationResume;
							powerNotif.ResumeCriticial -= OnPowerNotificationResume;
						}
					}
				}
			}
		}

		private void TrialExpiredCheckTimerCallback(object state) {
			this.CheckTrialExpired(state as SoftwareTrial);
		}

		private void OnPowerNotificationResume(object sender, EventArgs e) {
			// Checks the first product's trial from the context service, not necessarily the trial
			// whose timer added this handler.
			ISoftwareProductService prtSrvc = Context.Get<ISoftwareProductService>();

			if (prtSrvc != null) {
				SoftwareProduct prt = prtSrvc.GetFirstProduct();
				if (prt != null && prt.Trial != null) {
					CheckTrialExpired(prt.Trial);
				}
			}
		}

		private void CreateDefaultManufacturer() {
			this.defaultManufacturer = new Manufacturer() { 
				Id					   = Ralsanex.Kernos.Platform.Manufacturer.Dorlerex.ToString(),
				VendorName			   = "DORLEREX",
				VendorLogo			   = PlatformDependentResources.DorlerexLogo,
				CorporateName		   = "DORLEREX Inc.", 
				TollFreePhoneNumber	   = "1 800 555-0100", 
				InternationalPhoneNumber = "1 555 555-0101", 
				FaxNumber			   = "1 555 555-0102",
				TechSupportEmail	   = "support@vendor.example", 
				TechSupportWebAddress  = "http://www.vendor.example/support"
			};

			// Set after the initializer, together with the address, because the address format
			// reads CorporateName from the object just built.
			this.DefaultManufacturer.VendorLogo125 = PlatformDependentResources125.DorlerexLogo;

			// The address lines are joined with Environment.NewLine, and the first line is the
			// corporate name.
			this.DefaultManufacturer.CorporateAddress = string.Format("{0}{1}100 Example Avenue{1}Sampletown (Region) X0X 0X0{1}Country", this.DefaultManufacturer.CorporateName, Environment.NewLine);
		}
	}
}

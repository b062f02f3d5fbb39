/*
 * Loads the default identifiers from app settings into an editable IdentifiersViewModel and writes
 * them back to settings after every change. The constructor starts the asynchronous load and
 * exposes it as Initialization. Identifiers stays null until that task completes, so callers
 * should await it before binding.
 */
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Async;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Models.Settings;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class DefaultIdentifiersViewModel : ViewModelBase, IAsyncInitialization
    {
        private readonly IMessageHub _messageHub;
        private readonly IAppSettingsService _appSettingsService;
        
        public IdentifiersViewModel Identifiers
        {
            get => Get<IdentifiersViewModel>();
            set => Set(value); 
        }

        public Task Initialization { get; }

        public DefaultIdentifiersViewModel(IMessageHub hub, IAppSettingsService appSettingsService) : base(hub)
        {
            _messageHub = hub;
            _appSettingsService = appSettingsService;

            // The task is started here and not awaited; an exception thrown while loading is
            // captured in Initialization.
            Initialization = Initialize();
        }

        private async Task Initialize()
        {
            Identifiers = new IdentifiersViewModel(_messageHub, await _appSettingsService.GetIdentifiers());
            // The handler is attached only after the assignment, so loading the stored values does
            // not write them straight back.
            Identifiers.PropertyChanged += OnIdentifiersPropertyChanged;
        }

        private async void OnIdentifiersPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any change, including one to SelectedLocation, saves a fresh snapshot of all eight
            // fields rather than only the changed one.
            await _appSettingsService.SetIdentifiers(new Identification()
            {
                Job = Identifiers.JobId,
                Operator = Identifiers.Operator,
                Customer = Identifiers.Customer,
                Company = Identifiers.Company,
                Location = Identifiers.Location,
                Fiber = Identifiers.FiberId,
                Connector = Identifiers.ConnectorId,
                Comments = Identifiers.Comments,
            });
        }
    }
}

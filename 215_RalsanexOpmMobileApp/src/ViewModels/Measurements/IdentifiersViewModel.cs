/*
 * Holds editable copies of a measurement's identifier fields and keeps the free-text Location in
 * step with a SelectedLocation chosen from a fixed list of location names. The constructor fills
 * the list, copies the Identification values and sets the first selection before it hooks its own
 * change handler, so the copying does not start the sync. After that, a change to Location updates
 * the selection, and choosing an entry overwrites Location.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Resources;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class IdentifiersViewModel : ViewModelBase
    {
        #region Properties

        public string JobId
        {
            get => Get<string>();
            set => Set(value);
        }
        public string Operator
        {
            get => Get<string>();
            set => Set(value);
        }
        public string Customer
        {
            get => Get<string>();
            set => Set(value);
        }
        public string Company
        {
            get => Get<string>();
            set => Set(value);
        }
        public string Location
        {
            get => Get<string>();
            set => Set(value);
        }
        public string SelectedLocation
        {
            get => Get<string>();
            set => Set(value);
        }
        public List<string> Locations
        {
            get => Get<List<string>>();
            private set => Set(value);
        }
        public string FiberId
        {
            get => Get<string>();
            set => Set(value);
        }
        public string ConnectorId
        {
            get => Get<string>();
            set => Set(value);
        }
        public string Comments
        {
            get => Get<string>();
            set => Set(value);
        }

        #endregion

        public IdentifiersViewModel(IMessageHub hub, Identification identification) : base(hub)
        {
            // Locations must exist before UpdateSelectedLocation runs below, because the lookup
            // reads it.
            InitializeLocations();

            JobId = identification.Job;
            Operator = identification.Operator;
            Customer = identification.Customer;
            Company = identification.Company;
            Location = identification.Location;
            FiberId = identification.Fiber;
            ConnectorId = identification.Connector;
            Comments = identification.Comments;
            UpdateSelectedLocation();

            PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Location):
                    UpdateSelectedLocation();
                    break;
                case nameof(SelectedLocation):
                    UpdateLocation();
                    break;
            }
        }

        private void UpdateSelectedLocation()
        {
            // A Location that matches no entry exactly, such as "Cabinet 4", leaves
            // SelectedLocation null. The comparison is ordinal and case-sensitive.
            SelectedLocation = Locations.FirstOrDefault(location => location == Location);
        }

        private void UpdateLocation()
        {
            // A null selection never clears Location, so a custom typed value survives the null
            // selection that UpdateSelectedLocation gives it.
            if (SelectedLocation != null)
                Location = SelectedLocation;
        }

        private void InitializeLocations()
        {
            // The entries come from AppResources, so whether a stored Location matches one of them
            // depends on those resource values.
            Locations = new List<string>()
            {
                AppResources.OLT,
                AppResources.ONT,
                AppResources.Splitter,
                AppResources.Transceiver,
                AppResources.DropTerminal,
                AppResources.Other
            };
        }
    }
}

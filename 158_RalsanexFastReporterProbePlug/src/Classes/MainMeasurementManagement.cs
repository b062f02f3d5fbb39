namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    using OltsDiagnostics;
    using System.Collections.Generic;

    /// <summary>
    /// Provide Management for main measurement
    /// </summary>
    internal class MainMeasurementManagement
    {
        /// <summary>
        /// Static instance for the main measurement management
        /// </summary>
        private static MainMeasurementManagement instance;
        
        /// <summary>
        /// ContractLayer main measurement
        /// </summary>
        private ContractLayer.IMeasurement mainMeasurement;

        /// <summary>
        /// This Singleton constructor Initializes this singleton with the selected measurements
        /// </summary>
        private MainMeasurementManagement()
        {
            this.SelectedMeasurements = new List<ContractLayer.IMeasurement>();
        }
        
        /// <summary>
        /// Gets or sets  list of selected measurements
        /// </summary>
        public List<ContractLayer.IMeasurement> SelectedMeasurements { get; set; }

        /// <summary>
        /// Gets the main measurement management instance
        /// </summary>
        /// <returns>Current MainMeasurementManagement</returns>
        internal static MainMeasurementManagement GetInstance()
        {
            // Created on the first call; later calls return the same object, so every screen
            // shares one selection list.
            if (instance == null)
            {
                instance = new MainMeasurementManagement();
            }

            return instance;
        }

        /// <summary>
        /// Gets or sets the main measurement
        /// </summary>
        public ContractLayer.IMeasurement MainMeasurement
        {
            get
            {
                return this.mainMeasurement;
            }

            // The toolbar service is told first, so if the cast or that call throws, the stored
            // value stays as it was and no event is raised. The cast throws when the service does
            // not implement the toolbar interface.
            set
            {
                ((ContractLayer.IMeasurementToolbarService)ServiceRepository.HaViewControllerService).MainMeasurement = value;
                this.mainMeasurement = value;
                // The event is raised on every set, even when the value is unchanged or null.
                OnMainMeasurementChanged(new MainMeasurementChangedEventArgs(this.mainMeasurement));
            }
        }
        
        /// <summary>
        /// Main measurement changed event
        /// </summary>
        public virtual event System.EventHandler<MainMeasurementChangedEventArgs> MainMeasurementChanged;

        /// <summary>
        /// Main measurement changed event args
        /// </summary>
        /// <param name="mainMeasurementChanged">
        /// The args for the changed event
        /// </param>
        private void OnMainMeasurementChanged(MainMeasurementChangedEventArgs mainMeasurementChanged)
        {
            // event handling makes separation between model and view
            if (this.MainMeasurementChanged != null)
            {
                // Handlers run synchronously after the field is updated, so they read the new
                // MainMeasurement.
                this.MainMeasurementChanged(this, mainMeasurementChanged);
            }
        }

    }
}

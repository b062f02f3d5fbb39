using Ralsanex.Kernos.UI.Plugin;
using IWorkContext = Ralsanex.Kernos.Framework.Core.IWorkContext;
using Ralsanex.Kernos.Optical;
namespace Ralsanex.Otdr.PowerMeter.Cuif
{
	/// <summary>
	///This class holds all the services information and exposes the interface to get and set the services information
	/// </summary>
	internal static class ServiceRepository
	{

		/// <summary>
		/// This static variable holds IWorkContext
		/// </summary>
		private static IWorkContext workcontext = null;

		/// <summary>
		/// This static variable holds PowerMeterInstrumentManager
		/// </summary>
		private static IPowerMeterInstrumentManager powermeterInstrumentManager = null;

		/// <summary>
		/// This static variable holds PMMeasureModel
		/// </summary>
		private static Model.PMMeasureModel pmMeasureModel = null;

        /// <summary>
        /// This static variable holds InstrumentInfoService
        /// </summary>
        private static IInstrumentInfoService powermeterInstrumentInfo = null;

        /// <summary>
        /// This static variable holds PMFormatter
        /// </summary>
        private static PMFormatter pmFormatter = null;

        /// <summary>
        /// This static variable holds isPowerMeterErrorOccured
        /// </summary>
        private static bool isPowerMeterErrorOccured = false;

        /// <summary>
        /// This static variable holds PlugService
        /// </summary>
        private static PlugServices plugservice = null;

        /// <summary>
        ///This property gets and sets the workContext
        /// </summary>
		public static IWorkContext Workcontext
		{
			get 
			{
				// Every member here is static and shared across the plugin; each stays null until
				// someone assigns it.
				return ServiceRepository.workcontext;
			}
			set
			{
				workcontext = value;
			}
		}

		/// <summary>
		///This property gets and sets the powermeterInstrumentManager
		/// </summary>
		public static IPowerMeterInstrumentManager PowermeterInstrumentManager
		{
			get
			{
				// Set by the instrument manager constructor when it registers itself as a service.
				return ServiceRepository.powermeterInstrumentManager;
			}
			set
			{
				ServiceRepository.powermeterInstrumentManager = value;
			}
		}

		/// <summary>
		///This property gets and sets the pmMeasureModel
		/// </summary>
		public static Model.PMMeasureModel PmMeasureModel
		{
			get
			{
				return ServiceRepository.pmMeasureModel;
			}
			set
			{
				ServiceRepository.pmMeasureModel = value;
			}

		}

		/// <summary>
		///This property gets and sets the powermeterInstrumentInfo
		/// </summary>
		public static IInstrumentInfoService PowermeterInstrumentInfo
        {
            get
            {
                return ServiceRepository.powermeterInstrumentInfo;
            }
            set
            {
                ServiceRepository.powermeterInstrumentInfo = value;
            }
        }


		/// <summary>
		///This property gets and sets pmFormatter
		/// </summary>
        public static PMFormatter PMFormatter
        {
            get
            {
                // Must be set before the instrument manager is built, because wavelength
                // formatting calls it during construction.
                return ServiceRepository.pmFormatter;
            }
            set
            {
                ServiceRepository.pmFormatter = value;
            }
        }

		/// <summary>
		///This property gets and sets isPowerMeterErrorOccured
		/// </summary>
        public static bool PowerMeterErrorNotification
        {
            get
            {
                // A shared flag, so any part of the plugin can raise or clear it for the others.
                return ServiceRepository.isPowerMeterErrorOccured;
            }
            set
            {
                ServiceRepository.isPowerMeterErrorOccured = value;
            }
        }

		/// <summary>
		///This property gets and sets the plugservice
		/// </summary>
        public static PlugServices Plugservice
        {
            get
            {
                // Only a holder; nothing here assigns it, so it stays null until set elsewhere.
                return ServiceRepository.plugservice;
            }
            set
            {
                ServiceRepository.plugservice = value;
            }
        }
	}
}

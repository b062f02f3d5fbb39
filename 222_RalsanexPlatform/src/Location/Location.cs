/*
 * Implements IGeolocation by creating a GeolocationFactory in Initialize and asking it for the
 * location. GenericFault faults are converted to the exception that ExceptionManager builds.
 */
namespace Ralsanex.Platform.Location
{
    using System.ServiceModel;
    using Ralsanex.Platform.Client;
    using Ralsanex.Platform.Definitions.Location;
    using Ralsanex.Platform.Wcf;
    using Ralsanex.Platform.Wcf.Location;

    /// <summary>
    /// The Location class implements the common IGeolocation interface.
    /// </summary>
    internal class Location : ClientBase, IGeolocation
    {
        private GeolocationFactory geolocationFactory;

        public Location()
        {
        }

        /// <summary>
        /// Must run before GetGeolocation; until then the factory field is null.
        /// </summary>
        public override void Initialize()
        {
            this.geolocationFactory = new GeolocationFactory();
        }

        Geolocation IGeolocation.GetGeolocation(bool includeCivicAddress)
        {
            try
            {
                // The flag is passed through unchanged to the factory, which decides whether a
                // civic address is included.
                return this.geolocationFactory.GetGeolocation(includeCivicAddress);
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
        }
    }

}

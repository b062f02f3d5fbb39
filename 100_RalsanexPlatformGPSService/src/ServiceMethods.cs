/*
 * Service-side entry points for remote callers: ServiceMethods derives from MarshalByRefObject, so
 * its calls run in the service, and each IGps member reads or triggers static ServiceLogic state.
 */
using System;

namespace Ralsanex.Platform.GPS.Service
{
    public class DetectionAlreadyInProgressException : Exception
    {
        public DetectionAlreadyInProgressException(){}
        public DetectionAlreadyInProgressException(string message, Exception innerException) : base(message, innerException){}
    }

    public class ServiceMethods : MarshalByRefObject, IGps
    {
        public Geocoordinate GetLastKnowPosition()
        {
            return ServiceLogic.LastKnowPosition;
        }

        public GpsState GetGpsStatus()
        {
            return ServiceLogic.GpsStatus;
        }

        public Version GetVersion()
        {
            // The version comes from the file version resource of the running assembly, not from
            // its assembly version.
            return new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location.ToString()).FileVersion);
        }

        public void ForceGpsDetection()
        {
            ServiceLogic.ForceDetection();
        }
    }
}

/*
 * Presents a Service as a typed view of the automation service's TXT fields, so callers read and
 * write named properties instead of raw keys. Every property forwards to the wrapped Service:
 * strings pass through, TxtVer goes through the integer accessors, and the capability flags use
 * the boolean scheme where a flag is set by its key being present. The wrapper holds no state of
 * its own, so changes through it appear in the Service it wraps and in any TXT output later built
 * from that Service. TryGetAutomationService picks the wrapper out of a discovered Host.
 */
using System;
using System.Linq;

namespace Com.Dorlerex.Zeroconf
{
    public class AutomationServiceWrapper
    {
        /// <summary>
        /// Matched as a prefix in TryGetAutomationService, so a discovered type that carries a
        /// domain suffix, such as SERVICE_QUERY, still counts.
        /// </summary>
        public const string SERVICE_TYPE = "_dorlerex-automation._tcp";
        public const string SERVICE_QUERY = SERVICE_TYPE + ".local.";

        private Service _service;

        /// <summary>
        /// TXT record keys; each property below uses exactly one of them, and these strings are the
        /// keys written into the TXT records.
        /// </summary>
        public static class Fields
        {
            public const string TxtVersion = "txtvers";
            public const string DeviceInfo = "devinfo";
            public const string Results = "results";
            public const string Jobs = "jobs";
            public const string FirmwareUpdate = "update";
            public const string Standards = "stds";
            public const string TestConfigurations = "testcfg";
            public const string Location = "loc";
            public const string Notification = "notif";
            public const string DateTime = "datetime";
            public const string RemoteControl = "remctrl";
            public const string Instrument = "instr";
            public const string SerialNumber = "sn";
            public const string Model = "model";
        }

        public AutomationServiceWrapper(int port)
        {
            _service = new Service(SERVICE_TYPE, port);
        }

        /// <summary>
        /// Wraps an existing Service without copying it, so setters change that same instance.
        /// </summary>
        public AutomationServiceWrapper(Service service)
        {
            _service = service;
        }

        /// <summary>
        /// Returns false with a null wrapper when host or its Services list is null or no service
        /// type starts with SERVICE_TYPE; otherwise wraps the first matching service in list order.
        /// </summary>
        public static bool TryGetAutomationService(Host host, out AutomationServiceWrapper dorlerexAutomation)
        {
            dorlerexAutomation = null;

            if (host != null && host.Services != null)
            {
                Service service = host.Services.FirstOrDefault(
                    s => s.ServiceType.StartsWith(SERVICE_TYPE));

                if (service != null)
                {
                    dorlerexAutomation = new AutomationServiceWrapper(service);
                    return true;
                }
            }

            return false;
        }

        public Service Service { get { return _service; } }

        public string ServiceType { get { return _service.ServiceType; } }

        public int Port { get { return _service.Port; } }

        /// <summary>
        /// Reads 0 when the key is absent or its value does not parse as an integer.
        /// </summary>
        public int TxtVer
        {
            get { return _service.GetInt(Fields.TxtVersion); }
            set { _service.SetValue(Fields.TxtVersion, value); }
        }

        public string SerialNumber
        {
            get { return _service.GetValue(Fields.SerialNumber); }
            set { _service.SetValue(Fields.SerialNumber, value); }
        }

        public string Model
        {
            get { return _service.GetValue(Fields.Model); }
            set { _service.SetValue(Fields.Model, value); }
        }

        public string InstrumentFamily
        {
            get { return _service.GetValue(Fields.Instrument); }
            set { _service.SetValue(Fields.Instrument, value); }
        }

        /// <summary>
        /// Flag properties: setting true adds the key with no value, setting false removes it, and
        /// reading is true for a bare key or the value "T".
        /// </summary>
        public bool DeviceInfo
        {
            get { return _service.GetBool(Fields.DeviceInfo); }
            set { _service.SetValue(Fields.DeviceInfo, value); }
        }

        public bool Results
        {
            get { return _service.GetBool(Fields.Results); }
            set { _service.SetValue(Fields.Results, value); }
        }

        public bool Jobs
        {
            get { return _service.GetBool(Fields.Jobs); }
            set { _service.SetValue(Fields.Jobs, value); }
        }

        public bool FirmwareUpdate
        {
            get { return _service.GetBool(Fields.FirmwareUpdate); }
            set { _service.SetValue(Fields.FirmwareUpdate, value); }
        }

        public bool Standards
        {
            get { return _service.GetBool(Fields.Standards); }
            set { _service.SetValue(Fields.Standards, value); }
        }

        public bool TestConfigurations
        {
            get { return _service.GetBool(Fields.TestConfigurations); }
            set { _service.SetValue(Fields.TestConfigurations, value); }
        }

        public bool Location
        {
            get { return _service.GetBool(Fields.Location); }
            set { _service.SetValue(Fields.Location, value); }
        }

        public bool Notification
        {
            get { return _service.GetBool(Fields.Notification); }
            set { _service.SetValue(Fields.Notification, value); }
        }

        public bool DateTime
        {
            get { return _service.GetBool(Fields.DateTime); }
            set { _service.SetValue(Fields.DateTime, value); }
        }

        public bool RemoteControl
        {
            get { return _service.GetBool(Fields.RemoteControl); }
            set { _service.SetValue(Fields.RemoteControl, value); }
        }
    }
}

/*
 * Keeps a registry of service objects keyed by type, behind one shared static instance.
 * CreateInstance builds that instance lazily, LoadFastReporterServices fills it with matching,
 * configuration and Excel export services, and callers read them back with GetService. Each key
 * holds one service.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Collections.Generic;
using FastReporter.BL.Classes;
using Ralsanex.FastReporter.AsposeReports;

namespace FastReporter.BL
{
    /// <summary>
    /// Holds the registered services, keyed by type.
    /// </summary>
    public class FastReporterServicesBase : IFastReporterServicesProvider
    {
        /// <summary>
        /// Only CreateInstance assigns this, so LoadFastReporterServices must run after
        /// CreateInstance.
        /// </summary>
        protected static FastReporterServicesBase FastReporterServicesInstance;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        protected FastReporterServicesBase()
        {
        }

        /// <summary>
        /// Copies every key and service reference from baseInstance into this instance's own
        /// dictionary.
        /// </summary>
        protected FastReporterServicesBase(FastReporterServicesBase baseInstance)
        {
            foreach (Type key in baseInstance.services.Keys)
            {
                services.Add(key, baseInstance.services[key]);
            }
        }

        public T GetService<T>()
        {
            object o;
            // For an unregistered type, o stays null, so a reference-type T gets null back, while
            // a value-type T makes the cast throw.
            services.TryGetValue(typeof(T), out o);
            return (T)o;

        }

        public void AddService<T>(T service)
        {
            // The first registration wins, and a later add under the same type is silently
            // skipped.
            if (!services.ContainsKey(typeof(T)))
            {
                services.Add(typeof(T), service);
            }
        }

        public void AddService(object service, Type key)
        {
            if (!services.ContainsKey(key))
            {
                services.Add(key, service);
            }
        }


        public static FastReporterServicesBase CreateInstance()
        {
            if (FastReporterServicesInstance == null)
            {
                FastReporterServicesInstance = new FastReporterServicesBase();
            }
            return FastReporterServicesInstance;
        }

        public void RemoveService<T>()
        {
            if (services.ContainsKey(typeof(T)))
            {
                services.Remove(typeof(T));
            }
        }


        public static void LoadFastReporterServices()
        {
            FastReporterServicesInstance.AddService<IMatchingService>(new MatchingService());
            FastReporterServicesInstance.AddService<IReportConfigurations>(new ReportConfigurations());
            FastReporterServicesInstance.AddService<IExcelServices>(ExportExcelReports.GetInstance());
        }



    }
}

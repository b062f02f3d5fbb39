/*
 * Loads the power-meter plug-in from the application's startup folder and exposes it to the rest
 * of the application. Construction calls loadPlugs, which resets the plug list and the record of
 * loaded assemblies. It then loads the plug-in only when the instrument manager reports
 * power-meter support. A type implementing IPlugService is instantiated, registered in the work
 * context's services, and initialized for Windows Forms or Web Forms depending on the current
 * platform.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument.RalleLix.Drivers;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Kernos;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SupportedPlatform = Ralsanex.Olm.Cuif.ApplicationLayer.SupportedUIPlatform;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    public class PluginManager : IPlugManagerService
    {
        IWorkContext workContext;
        IPlugService[] plugs;
        IPlugService powerMeterPlug;
        /// <summary>
        /// Assemblies already taken in; isAssemblyLoaded compares manifest module scope names, so
        /// an assembly already listed is skipped.
        /// </summary>
        List<Assembly> loadedAssemblies = new List<Assembly>();
        Dictionary<String, List<IPlugService>> fileExtensionDictionary = new Dictionary<string, List<IPlugService>>();

        public PluginManager(IWorkContext workContext)
		{
            this.workContext = workContext;
            loadPlugs();
        }

        public IPlugService[] SupportedPlugs
        {
            get { return plugs; }
        }

        /// <summary>
        /// Checks power-meter support again on each read and returns null when it is absent, even
        /// if a plug was created earlier.
        /// </summary>
        public IPlugService PowerMeterPlug
        {
            get { return getPowerMeterPlug(); }
        }

        void loadPlugs()
        {
            
            if (plugs != null)
            {
                // Only clears the entries; the array keeps its length until loadPowerMeterPlug
                // replaces it.
                Array.Clear(plugs, 0, plugs.Length);
            }
            loadedAssemblies.Clear();


            if (workContext.Services.GetService<IInstrumentManager>().IsPowerMeterSupported)
            {
                loadPowerMeterPlug();
            }
        }

        /// <summary>
        /// Does nothing when the DLL file is missing or when its assembly is already recorded.
        /// </summary>
        void loadPowerMeterPlug()
        {
            string path = Path.Combine(Application.StartupPath, "Ralsanex.Otdr.PowerMeter.Cuif.dll");
            if (File.Exists(path))
            {
                Assembly pmPlug = Assembly.LoadFile(path);
                if (!isAssemblyLoaded(pmPlug))
                {
                    loadedAssemblies.Add(pmPlug);
                    foreach (Type type in pmPlug.GetTypes())
                    {
                        Type[] supportedInterfaces = type.GetInterfaces();
                        plugs = new IPlugService[supportedInterfaces.Length];
                        for (int i = 0; i < supportedInterfaces.Length; i++)
                        {
                            Type supportedInterface = supportedInterfaces[i];

                            if (supportedInterface == typeof(IPlugService))
                            {
                                powerMeterPlug = (IPlugService)Activator.CreateInstance(type);
                                // The plug is registered under the IPluginManagerService type with
                                // the name PowerMeterPlugInService, and is also set as that
                                // service's SupportedPlugService.
                                workContext.Services.RegisterService(powerMeterPlug, typeof(IPluginManagerService), "PowerMeterPlugInService");
                                workContext.Services.GetService<IPluginManagerService>().SupportedPlugService = powerMeterPlug;


                                // FTB1 platforms get the Windows Forms interface; every other
                                // platform gets Web Forms.
                                if (workContext.Services.GetService<ApplicationInfoServices>().CurrentSupportedPlatform == SupportedPlatform.FTB1)
                                {
                                    powerMeterPlug.InitPlug(workContext, OLMAppModel.InstrumentAddress, Ralsanex.Kernos.UI.Plugin.SupportedUIPlatform.WindowsForms);
                                }
                                else
                                {
                                    powerMeterPlug.InitPlug(workContext, OLMAppModel.InstrumentAddress, Ralsanex.Kernos.UI.Plugin.SupportedUIPlatform.WebForms);
                                }
                                plugs[i] = powerMeterPlug;
                                break;
                            }
                        }
                    }
                }
            }
           
        }

        IPlugService getPowerMeterPlug()
        {
            IPlugService result = null;

            if (workContext.Services.GetService<IInstrumentManager>().IsPowerMeterSupported)
            {
                result = powerMeterPlug;
            }

            return result;
        }


        bool isAssemblyLoaded(Assembly assembly)
        {
            bool result = false;
            foreach (Assembly loadedAssembly in loadedAssemblies)
            {
                if (assembly.ManifestModule.ScopeName == loadedAssembly.ManifestModule.ScopeName)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }
}

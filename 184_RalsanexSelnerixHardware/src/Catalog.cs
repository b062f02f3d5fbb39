/*
 * Builds a hardware catalog by walking each module the PLC platform reports and copying its
 * identity, dotted address, reservation state and installed component names into a ModuleManifest.
 * GetCatalog returns these manifests as an object array in collection order. Catalog derives from
 * MarshalByRefObject so callers in other application domains can use it through a reference.
 */
using System;

using Ralsanex.Selnerix.Plc.DefinitionModel.Interop;
using Ralsanex.Selnerix.Plc.Plc.Interop;
using Ralsanex.Selnerix.Plc.PlcModuleBroker.Interop;

using Ralsanex.Kernos.Hardware.NetworkModel.Interop;
using Ralsanex.Kernos.Hardware.TypeDef.Interop;

namespace Ralsanex.Selnerix.Hardware
{
	/// <summary>
	/// Summary description for Catalog.
	/// </summary>
	public class Catalog : MarshalByRefObject
	{
		public Catalog()
		{
		}

		/// <summary>
		/// An empty module collection yields an empty array, not null.
		/// </summary>
		public object[] GetCatalog()
		{
			PlcFactoryClass oFactory = new PlcFactoryClass();
			IBasicPlatform oPlatform = oFactory.PLC;
			IModules oModules = oPlatform.Modules;

			int iLen = oModules.Count;
			object[] oHardware = new object[iLen];
			for (int i = 0; i < iLen; i ++)
			{
				// The module collection is indexed from 1, so array slot i holds module i+1.
				IModuleEx2 oEntry = (IModuleEx2) oModules[i+1];
				ModuleManifest oManifest = new ModuleManifest();
				oManifest.SetId(oEntry.Id.ToString());
				oManifest.SetShortName(oEntry.ShortName);
				oManifest.SetLongName(oEntry.LongName);
				oManifest.SetSerialNumber(oEntry.SerialNo);

				IModuleBroker oModuleBroker = new ModuleBrokerClass();
				oModuleBroker.Handle = oEntry.Handle;
				oManifest.SetAddress(String.Format("{0}.{1}.{2}.{3}", oModuleBroker.Card, oModuleBroker.Chain, oModuleBroker.Unit, oModuleBroker.Slot));

				// +--------------------+
				// |   Network Model    |
				EReservationStatus eReservationStatus;
				IHaNetworkModel2 oNetworkModel = new HaNetworkModelClass();
				oNetworkModel.GetModuleReservationStatus(oEntry.Handle, out eReservationStatus);
				// Any reservation other than RES_None marks the module running; otherwise the flag
				// keeps its default of false.
				if (eReservationStatus != EReservationStatus.RES_None)
				{
					oManifest.SetIsCurrentlyRunning(true);
				}
				
				IERInstalledProductQuery oProductQuery = new InstalledProductCollectionClass();
				IERInstalledModule oInstalledModule = oProductQuery.InstalledModuleFromID(oEntry.Id, false);
				// If no installed module matches the Id, Components stays null.
				if (oInstalledModule != null)
				{
					IERComponentCollection oCollection = oInstalledModule.ComponentCollection;
					int iCount = oCollection.Count;
					string[] sComponents = new string[iCount];
					for (int j = 0; j < iCount; j ++)
					{
						// The component collection is also indexed from 1.
						IERComponent oComponent = oCollection[j+1];
						sComponents[j] = oComponent.Name;
					}

					oManifest.SetComponents(sComponents);
				}

				oHardware[i] = oManifest;
			}

			return oHardware;
		}
	}
}

/*
 * Fetches the module inventory object when the base loader asks for interfaces, and releases it
 * when the base loader asks for a release. The page model reads that object through
 * ModuleInventoryInstance, which is null before OnGetInterfaces runs and after a release.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.ModuleInventory.Instrument;

namespace Ralsanex.Protocol.ModuleInventory.Presentation
{
    public class ModuleInventoryInterfaceLoader : ProtocolInstrumentInterfaceLoader, IModuleInventoryInterfaceLoader
    {
        private Instrument.ModuleInventory m_moduleInventory;

		public IModuleInventory ModuleInventoryInstance
		{
			get { return m_moduleInventory; }
		}

		protected override void OnGetInterfaces()
		{
			m_moduleInventory = Ralsanex.Protocol.ModuleInventory.Instrument.ModuleInventory.GetInstance(Instrument);
		}

		protected override void OnReleaseInterfaces()
		{
			if (m_moduleInventory != null)
			{
				BaseObject.ReleaseInstance(m_moduleInventory);
				// Clearing the field makes a repeated release do nothing, and makes the page model
				// see null afterwards.
				m_moduleInventory = null;
			}
		}
    }
}

namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	/// <summary>
	/// The factory that hands out the platform controller. Its CLSID is not in the tree; PLC gives
	/// the platform controller object, PlcPlatformClass, which the runtime activates from its CLSID.
	/// </summary>
	public class PlcFactoryClass
	{
		public IBasicPlatform PLC
		{
			get
			{
				return new Ralsanex.Kernos.Plc.Plc.Interop.PlcPlatformClass();
			}
		}
	}
}

namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	/// <summary>
	/// The module broker's interface (ModuleBrokerClass implements it): set Handle, then read the
	/// module's physical address. Declared with the members the tree calls; its GUID is not in the
	/// tree.
	/// </summary>
	public interface IModuleBroker
	{
		int Handle
		{
			get;
			set;
		}

		int Card
		{
			get;
		}

		int Chain
		{
			get;
		}

		int Unit
		{
			get;
		}

		int Slot
		{
			get;
		}
	}
}

namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	// The platform type library's enums that the interfaces pass; their values are not in the tree.

	public enum EApplicationType
	{
	}

	public enum EUsageMode
	{
	}
}

namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// A module as the platform controller describes it; declared with the members the tree reads.
	/// Its GUID is not in the tree.
	/// </summary>
	public interface IModuleEx2
	{
		int Id
		{
			get;
		}

		string ShortName
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		string LongName
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		string SerialNo
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		int Handle
		{
			get;
		}
	}
}

using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Kernos;
using Interop = Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Base for configuration wrappers. It keeps its own typed reference to the COM object next to
	/// the one held by BaseObject, so configuration calls need no cast each time.
	/// </summary>
	public abstract class BaseConfiguration : BaseObject, IBaseConfiguration 
	{
		private readonly Interop.IBaseConfiguration comObject;

		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="comObject"></param>
		internal BaseConfiguration( object comObject )
			: base( (Interop.IBaseObject) (Interop.IBaseConfiguration) comObject )
		{
			// cast needed here to save prepending the parameter with the interop namespace
			this.comObject = (Interop.IBaseConfiguration)comObject;
		}
		
		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="comObject"></param>
		internal BaseConfiguration( Interop.IBaseConfiguration comObject )
			: base( (Interop.IBaseObject) comObject )
		{
			// The same COM object is stored here and passed to BaseObject, so both refer to one
			// instance.
			this.comObject = comObject;
		}
	}
}

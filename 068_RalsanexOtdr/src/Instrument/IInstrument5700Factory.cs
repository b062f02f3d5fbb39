using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Instrument
{
	/// <summary>
	/// COM interface of Instrument5700Factory, through which instrument manager DLLs create the
	/// instrument and its objects.
	/// </summary>
	[ComVisible(true)]
	[Guid("5A7D0B3E-2F4C-4C1B-9E0A-57005700F001")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IInstrument5700Factory
	{
		IntPtr CreateAggregatedFactoryObject( object outer );
		object GetInstrument( string address );
		object GetInstrument( string address, string parameter );
		object CreateObject( string assemblyName, string typeName );
		object CreateObject( string assemblyName, string typeName, params object[] parameters );
		void StartRemoting();
		double GetTimeSpanTotalSecondsProperty( object obj, string propertyName );
		void SetTimeSpanTotalSecondsProperty( object obj, string propertyName, double totalSeconds );
		object LoadObjectFromXml( object typeObject, string xmlFileName );
		void SaveObjectInXml( object objectToSave, string xmlFileName, bool overwrite );
	}
}

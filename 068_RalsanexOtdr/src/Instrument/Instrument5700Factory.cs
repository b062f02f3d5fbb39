extern alias OtdrDataInterop;
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Principal;
using System.Xml.Serialization;

using Ralsanex.Kernos.Instrument;
using Ralsanex.Otdr.Instrument;
using OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop;

namespace Ralsanex.Otdr.Instrument
{
	/// <summary>
	/// This interface is exposed to COM (see assembly registration done when publishing/building)
	///  It includes standard methods called from instrument manager DLLs
	/// </summary>
	[ComVisible(true)]
	[ComDefaultInterface(typeof(IInstrument5700Factory))]
	[Guid("203EFDFB-7265-4cc4-AB4D-B9C53A4289ED")]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class Instrument5700Factory : IInstrument5700Factory, IDisposable
	{
		/// <summary>
		/// Empty contructor required for COM registration
		/// </summary>
		public Instrument5700Factory()
		{
		}

		public void Dispose()
		{
			GC.Collect();
		}

		/// <summary>
		/// Call this when a ComAware object delegates its IUnknown implementation
		/// to an object exposing only IDispatch.
		/// </summary>
		/// <param name="outer">
		/// IUnknown object representing the outer object that wants to aggregate the factory via QueryInterface.
		/// </param>
		/// <returns>
		/// It returns the instance of the aggregated factory cast to IUnknown.
		/// This pointer should be assigned to the IUnknown property object referred
		/// to in the call to CreateAggregatedObject on the next call.
		/// </returns>
		public IntPtr CreateAggregatedFactoryObject( object outer )
		{
			//Get an unmanged IUnknwown pointer to the object passed as a parameter
			IntPtr unkOuter = Marshal.GetIUnknownForObject( outer );
			try
			{
				//When the outer-derived object is created by a COM call, RCW and CCW are created for that instance.
				//The IUnknwown get retrieves CCW's IUknown pointer and the AddRef increases CCW's and all embedded objects
				//reference count. When the new instance of the embedded factory is created this way all its internal reference
				//counting is relative to the instance associated with the COM caller. Since the object is apparently from a
				//try call Marshal.CreateAggregatedObject, the RCW's reference count shold be reset sooner than normal. It is
				//done in the code below.
				if ( Marshal.IsComObject( outer ) )
					Marshal.FinalReleaseComObject( outer );

				//Will return the IUnknown pointer corresponding to inner object (in general case).
				//This pointer will be assigned to the IUnknown property (m_Inner)
				IntPtr unkAggregated = Marshal.CreateAggregatedObject( unkOuter,
					new Instrument5700Factory() );

				//The reference count of outer-derived object should be equal to one at this point.
				int cRef = Marshal.AddRef( unkAggregated );
				//Alos reset inner's reference count
				cRef = Marshal.Release( unkAggregated );

				return unkAggregated;
			}
			finally
			{
				Marshal.Release( unkOuter );
			}
		}

		/// <summary>
		/// Standard method called by instrument server to instantiate an
		/// instrument (Instrument5700 object) given its type and string address identifier
		/// </summary>
		/// <param name="address">IP address or IP alias of the instrument as a string</param>
		/// <returns>Object instance of the instrument - actually an Isntrument5700 object</returns>
		public object GetInstrument(string address)
		{
			Factory fact = new Factory();
			return fact.GetInstrument( address, typeof( Instrument5700 ) );
		}

		/// <summary>
		/// Standard method called by instrument server to instantiate an
		/// instrument (Instrument5700 object) given its type, string address identifier and other parameter
		/// </summary>
		/// <param name="address">IP address or IP alias of the instrument as a string</param>
		/// <param name="parameter">Parameter as a string</param>
		/// <returns>Object instance of the instrument - actually an Isntrument5700 object</returns>
		public object GetInstrument( string address, string parameter )
		{
			Factory fact = new Factory();
			return fact.GetInstrument( address, typeof( Instrument5700 ), parameter );
		}

		/// <summary>
		/// Standard method to instantiate objects given an assembly name and type name.
		/// This function isolates all assembly-related weaknesses from client code (reflection mainly).
		/// It must be implemented as a C# function in case the client code impersonates another type
		/// over COM, which will prevent any reflection call from that method's code.
		/// </summary>
		/// -<param name="assemblyName">Name of the assmbly to load from. If everything is in 1 assembly, specify nothing here.</param>
		/// <param name="typeName">Name of the type to create (version 1.0, no constructor parameters supported in this method)</param>
		/// <returns></returns>
		public object CreateObject( string assemblyName, string typeName )
		{
			// Get assembly or current one if not specified
			Assembly assm;
			if ( string.IsNullOrEmpty( assemblyName ) )
				assm = Assembly.GetExecutingAssembly();
			else
				assm = Assembly.Load( assemblyName );

			// Get type from assembly
			Type type = assm.GetType( typeName );

			// Instantiate object
			return Activator.CreateInstance( type );
		}

		/// <summary>
		/// Standard method to instantiate objects given an assembly name and type name.
		/// This function isolates all assembly-related weaknesses from client code (reflection mainly).
		/// It must be implemented as a C# function in case the client code impersonates another type
		/// over COM, which will prevent any reflection call from that method's code.
		/// </summary>
		/// -<param name="assemblyName">Name of the assmbly to load from. If everything is in 1 assembly, specify nothing here.</param>
		/// <param name="typeName">Name of the type to create</param>
		/// <returns></returns>
		public object CreateObject( string assemblyName, string typeName, params object[] parameters )
		{
			// Get assembly or current one if not specified
			Assembly assm;
			if ( string.IsNullOrEmpty( assemblyName ) )
				assm = Assembly.GetExecutingAssembly();
			else
				assm = Assembly.Load( assemblyName );

			// Get type from assembly
			Type type = assm.GetType( typeName );

			//This is the array of parameter types
			Type[] paramTypes = new Type[parameters.Length];
			for ( int i = 0; i < parameters.Length; i++ )
			{
				if ( parameters[i] != null )
					paramTypes[i] = parameters[i].GetType();
				else
					paramTypes[i] = typeof( object );
			}

			//Instantiate the default constructor directly if the parameter type matches exactly
			ConstructorInfo cinfo = type.GetConstructor( paramTypes );
			if ( cinfo == null )
			{
				//Find the first constructor with compatible param types
				foreach ( ConstructorInfo ci in type.GetConstructors() )
				{
					ParameterInfo[] pinfo = ci.GetParameters();
					if ( pinfo.Length == paramTypes.Length )
					{
						bool matchingType = true;
						for ( int i = 0; i < pinfo.Length; i++ )
						{
							if ( pinfo[i].ParameterType.IsEnum )
							{
								if ( Enum.GetUnderlyingType( pinfo[i].ParameterType ) != paramTypes[i] )
								{
									matchingType = false;
									break;
								}
							}
							else if ( !pinfo[i].ParameterType.Equals( paramTypes[i] ) )
							{
								matchingType = false;
								break;
							}
						}

						if ( matchingType )
						{
							cinfo = ci;
							break;
						}
					}
				}
			}

			if ( cinfo != null )
				//Create object by invoking the matching constructor
				return cinfo.Invoke( parameters );
			else
				//Instantiate the object with automatic marshalling of parameters
				return Activator.CreateInstance( type, parameters );
		}

		/// <summary>
		/// Standard method called by instrument server to start instrument factory as server for a new process (host)
		/// </summary>
		public void StartRemoting()
		{
			// load configuration
			if ( File.Exists( AppDomain.CurrentDomain.SetupInformation.ConfigurationFile ) )
				RemotingConfiguration.Configure( AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, false );

			// publish the factory object
			Hashtable hash = new Hashtable();
			hash["name"] = "DORLEREX Instrument5700Host IPC Channel";
			hash["portName"] = "DorlerexInstrument5700HostIPC";
			// find world SID (our name is different depending on OS) so that we can give permission
			// to Everyone (and Instrument5700Host is the host mostly for OLD TSA components, since the new
			//  ones are calling from the primary app context, and since the primary app is launched by the app loader,
			//  if we were to use the default (Authenticated Users), we may wind up having access denied)
			SecurityIdentifier identifier = new SecurityIdentifier( WellKnownSidType.WorldSid, null );
			IdentityReference reference = identifier.Translate( typeof( NTAccount ) );
			hash["authorizedGroup"] = reference.ToString();
			BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
			provider.TypeFilterLevel = TypeFilterLevel.Low;
			IpcServerChannel serverChannel = new IpcServerChannel( hash, provider );
			serverChannel.IsSecured = false;
			ChannelServices.RegisterChannel( serverChannel, false );
			RemotingConfiguration.RegisterActivatedServiceType( typeof( Factory ) );
		}

		/// <summary>
		/// This method retrieves the totalseconds property of a timespan object
		///  the alternative in VBA was to get the ticks and convert them by hand,
		///  but that is not good because 29* variants have different ticksper second
		///  (most have 10,000,000)
		/// </summary>
		/// <param name="obj">obj must have a PropertyName properrty, that is a System.TimeSpan</param>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public double GetTimeSpanTotalSecondsProperty( object obj, string propertyName )
		{
			if ( obj == null )
				throw new ArgumentNullException( "obj" );

			return ( ( TimeSpan )( obj.GetType().InvokeMember( propertyName,
					BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance,
					null, obj, null, CultureInfo.CurrentCulture ) ) ).TotalSeconds;
		}

		/// <summary>
		/// This method sets the totalseconds property of a timespan object
		///  the alternative in VBA was to set the ticks by hand,
		///  but that is not good because 29* variants have different ticksper second
		///  (most have 10,000,000)
		/// </summary>
		/// <param name="obj">obj must have a PropertyName properrty, that is a System.TimeSpan</param>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public void SetTimeSpanTotalSecondsProperty( object obj, string propertyName, double totalSeconds )
		{
			if ( obj == null )
				throw new ArgumentNullException( "obj" );

			obj.GetType().InvokeMember( propertyName,
				BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance,
				null, obj, new object[] { TimeSpan.FromSeconds( totalSeconds ) }, CultureInfo.CurrentCulture );
		}

		/// <summary>
		/// Load an object of the specified type from a standard XML file
		/// </summary>
		/// <param name="typeName"></param>
		/// <param name="xmlFileName"></param>
		/// <returns></returns>
		public object LoadObjectFromXml( object typeObject, string xmlFileName )
		{
			// Sanity check
			if ( typeObject == null )
				throw new ArgumentNullException( "typeObject" );

			if ( xmlFileName == null )
				throw new ArgumentNullException( "xmlFileName" );

			// Get type
			Type type = typeObject as Type;
			if ( type == null )
				type = typeObject.GetType();

			XmlSerializer ser = new XmlSerializer( type );
			using ( FileStream fileStream = new FileStream( xmlFileName, FileMode.Open, FileAccess.Read, FileShare.Read ) )
			{
				return ser.Deserialize( fileStream );
			}
		}

		/// <summary>
		/// Save an object to a standard XML file
		/// </summary>
		/// <param name="objectToSave"></param>
		/// <param name="xmlFileName"></param>
		/// <param name="overwrite"></param>
		public void SaveObjectInXml( object objectToSave, string xmlFileName, bool overwrite )
		{
			// Sanity check
			if ( objectToSave == null )
				throw new ArgumentNullException( "objectToSave" );

			if ( xmlFileName == null )
				throw new ArgumentNullException( "xmlFileName" );

			XmlSerializer ser = new XmlSerializer( objectToSave.GetType() );
			using ( FileStream fileStream = new FileStream( xmlFileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None ) )
			{
				ser.Serialize( fileStream, objectToSave );
			}
		}
	}
}

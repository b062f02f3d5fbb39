#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Diagnostics;
using System.Net;
using Belikov.GenuineChannels;
using Belikov.GenuineChannels.GenuineTcp;
using Belikov.GenuineChannels.GenuineExceptions;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;

#endregion

namespace Ralsanex.Protocol.Design.Instrument
{
	// Summary:
	//     Provides helpers for connecting to the detection catalog of a remote platform.
	public class RemoteControlUtilities
	{

		#region Public member variables

		public static double DefaultLeaseTimeInMinutes = 2;

		#endregion

		#region Private member variables

		private static string remoteCatalogAddress = @"gtcp://{0}:{1}/Catalog.rem";

		/// <summary>
		/// Makes the look-up-then-register of the channel atomic, so two threads cannot both find
		/// no channel and both try to register one under the same name, which
		/// ChannelServices.RegisterChannel rejects.
		/// </summary>
		private static readonly object channelLock = new object();

		#endregion

		#region Public static methods

		/// <summary>
		/// Hands the proxy to GenuineUtility to get the GenuineChannels host information of its
		/// remote end.
		/// </summary>
		public static Belikov.GenuineChannels.TransportContext.HostInformation GetHostInformationFromMbr(MarshalByRefObject mbro)
		{
			return GenuineUtility.FetchHostInformationFromMbr(mbro);
		}

		/// <summary>
		/// Returns true when the address is the local host name, or when any of its DNS addresses
		/// is a loopback address or equals one of the local host's addresses; DNS failures from
		/// GetHostEntry are not caught here and reach the caller.
		/// </summary>
		public static bool IsAddressLocal(string address)
		{
			bool localhost = false;
			string localName = System.Net.Dns.GetHostName();
			// CompareTo is case- and culture-sensitive, so "MyHost" against "myhost" does not
			// match here and the DNS comparison below decides instead.
			localhost = (localName.CompareTo(address) == 0);
			if (!localhost)
			{
				System.Net.IPHostEntry localEntry = System.Net.Dns.GetHostEntry(localName);
				System.Net.IPHostEntry testEntry = System.Net.Dns.GetHostEntry(address);

				// Both loop conditions end the scan as soon as a match is found; because the
				// loopback test sits inside the outer loop, it runs only if the local host
				// resolves to at least one address.
				for (int i = 0; (i < localEntry.AddressList.Length) && !localhost; i++)
				{
					for (int j = 0; (j < testEntry.AddressList.Length) && !localhost; j++)
					{
						if (IPAddress.IsLoopback(testEntry.AddressList[j]) || testEntry.AddressList[j].Equals(localEntry.AddressList[i]))
						{
							localhost = true;
						}
					}
				}
			}

			return localhost;
		}

		/// <summary>
		/// Returns the target server's runtime version, or null when anything fails, because every
		/// exception inside is swallowed.
		/// </summary>
		public static System.Version GetServerRuntimeVersion(string serverAddress, int port)
		{
			System.Version ver = null;
			string catalogAddr = string.Format(remoteCatalogAddress, serverAddress, port);
			// E.g. process 1234 in AppDomain 1 gives
			// "Ralsanex.Kernos.Platform.Detection_Process1234_AppDomain1"; this must stay
			// identical to the name built in GetRemoteDetection so both methods find and share the
			// same channel.
			string channelName = string.Format(@"Ralsanex.Kernos.Platform.Detection_Process{0}_AppDomain{1}", Process.GetCurrentProcess().Id.ToString(), AppDomain.CurrentDomain.Id.ToString());
            try
            {
                lock (channelLock)
                {
                GenuineTcpChannel channel = System.Runtime.Remoting.Channels.ChannelServices.GetChannel(channelName) as GenuineTcpChannel;
                if (channel == null)
                {
                    IDictionary clientProperties = new Hashtable();
                    clientProperties[@"name"] = channelName;
                    // Client calls are serialized with the binary formatter; the server sink chain
                    // comes from GenuineUtility's default.
                    channel = new GenuineTcpChannel(clientProperties, new BinaryClientFormatterSinkProvider(), GenuineUtility.GetDefaultServerSinkChain());
                    // The second argument false registers the channel without requesting channel
                    // security.
                    ChannelServices.RegisterChannel(channel, false);
                }
                }

                // Activator.GetObject only builds a proxy from the URL, so connection problems
                // show up on the first call made through it, inside this try.
                Ralsanex.Kernos.Platform.Detection.Detection detection = (Ralsanex.Kernos.Platform.Detection.Detection)Activator.GetObject(typeof(Ralsanex.Kernos.Platform.Detection.Detection), catalogAddr);
                if (detection != null)
                {
                    // ImageRuntimeVersion has the form "v4.0.30319"; removing "v" leaves
                    // "4.0.30319", which parses to Version 4.0.30319.
                    string version = detection.GetType().Assembly.ImageRuntimeVersion.Replace("v", "");
                    ver = new System.Version(version);
                }
            }
            catch (Exception)
            {

            }

			return ver;
		}

		/// <summary>
		/// Fetches the catalog of every module type (null type filter) plus the platform manifest;
		/// platformManifest is reset to null first, so it stays null if the proxy is null or a call
		/// fails.
		/// </summary>
		public static ModuleManifestCollection InvokeGetCatalogForAnyModule(string serverAddress, int port, ref PlatformManifest platformManifest)
		{
            ModuleManifestCollection manifests = new ModuleManifestCollection();

			try
			{
                platformManifest = null;

				// Attempt to connect the the detection/catalog on the platform server
				Ralsanex.Kernos.Platform.Detection.Detection detection = GetRemoteDetection(serverAddress, port);

                if (detection != null)
                {
                    // Unlike the overload at the end of this region, a failure of GetPlatform here
                    // is not swallowed; it goes to the catch clauses below.
                    platformManifest = detection.GetPlatform();
                }
				// Called even when detection is null, in which case it yields an empty collection.
				manifests = GetModuleManifestCollection(detection, null);
			}
			catch (RemotingException re)
			{
				// Remoting failures map to RemoteServerUnreachable.
				throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.RemoteServerUnreachable, string.Format(@"Remote Server Unreachable (Server Address:port -> {0}:{1}", serverAddress, port), re);
			}
			catch (CanNotResolveHostName cnrhn)
			{
                // Only the server address, not the port, appears in this message.
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.CanNotResolveHostName, string.Format(@"Remote Control Failure: {0}  (Server Address:port -> {1})", cnrhn.Message, serverAddress), cnrhn);
			}
			catch (CanNotConnectToRemoteHost cnctrh)
			{
                // Connection refusal and IncorrectData both map to NoCatalog with the same
                // message.
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.NoCatalog, string.Format(@"Remote Control Failure: No catalog was found at address {0}:{1}", serverAddress, port), cnctrh);
			}
			catch (IncorrectData id)
			{
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.NoCatalog, string.Format(@"Remote Control Failure: No catalog was found at address {0}:{1}", serverAddress, port), id);
			}
			catch (System.Runtime.Serialization.SerializationException sere)
			{
				// A serialization failure is reported as FileNotFoundException wrapping the
				// original exception, not as RemoteControlException.
				string message = string.Format("File not found: {0}.", sere.Message);
				throw new System.IO.FileNotFoundException(message, sere);
			}

			return manifests;
		}

		/// <summary>
		/// Fetches only manifests of manifestType; connection failures become
		/// RemoteControlException, while a SerializationException yields an empty collection.
		/// </summary>
		public static ModuleManifestCollection InvokeGetCatalog(string serverAddress, int port, Type manifestType)
		{
			ModuleManifestCollection manifests = new ModuleManifestCollection();
			try
			{
				// Attempt to connect the the detection/catalog on the platform server
                Ralsanex.Kernos.Platform.Detection.Detection detection = GetRemoteDetection(serverAddress, port);
                manifests = GetModuleManifestCollection(detection, manifestType);
			}
			catch (RemotingException re)
			{
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.RemoteServerUnreachable, string.Format(@"Remote Server Unreachable (Server Address:port -> {0}:{1}", serverAddress, port), re);
			}
			catch (CanNotResolveHostName cnrhn)
			{
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.CanNotResolveHostName, string.Format(@"Remote Control Failure: {0}  (Server Address:port -> {1})", cnrhn.Message, serverAddress), cnrhn);
			}
			catch (CanNotConnectToRemoteHost cnctrh)
			{
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.NoCatalog, string.Format(@"Remote Control Failure: No catalog was found at address {0}:{1}", serverAddress, port), cnctrh);
			}
			catch (IncorrectData id)
			{
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.NoCatalog, string.Format(@"Remote Control Failure: No catalog was found at address {0}:{1}", serverAddress, port), id);
			}
			catch (System.Runtime.Serialization.SerializationException)
			{
				// just catch and release, will return a "zero length" collection
			}
			finally
			{
			}

			return manifests;
		}

		/// <summary>
		/// Same as the overload above, but also tries to fetch the platform manifest;
		/// platformManifest is null on return if the proxy was null or GetPlatform threw.
		/// </summary>
		public static ModuleManifestCollection InvokeGetCatalog(string serverAddress, int port, Type manifestType, ref PlatformManifest platformManifest)
		{
			ModuleManifestCollection manifests = new ModuleManifestCollection();

			try
			{
				platformManifest = null;

				// Attempt to connect the the detection/catalog on the platform server
                Ralsanex.Kernos.Platform.Detection.Detection detection = GetRemoteDetection(serverAddress, port);

				if (detection != null)
				{
					try
					{
						// Any failure here is swallowed so the module catalog is still requested
						// below.
						platformManifest = detection.GetPlatform();
					}
					catch {}
				}
				manifests = GetModuleManifestCollection(detection, manifestType);
			}
			catch (RemotingException re)
			{
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.RemoteServerUnreachable, string.Format(@"Remote Server Unreachable (Server Address:port -> {0}:{1}", serverAddress, port), re);
			}
			catch (CanNotResolveHostName cnrhn)
			{
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.CanNotResolveHostName, string.Format(@"Remote Control Failure: {0}  (Server Address:port -> {1})", cnrhn.Message, serverAddress), cnrhn);
			}
			catch (CanNotConnectToRemoteHost cnctrh)
			{
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.NoCatalog, string.Format(@"Remote Control Failure: No catalog was found at address {0}:{1}", serverAddress, port), cnctrh);
			}
			catch (IncorrectData id)
			{
                throw new Ralsanex.Protocol.Design.Instrument.RemoteControlException(serverAddress, port, Ralsanex.Protocol.Design.Instrument.RemoteControlException.RemoteControlExceptionCause.NoCatalog, string.Format(@"Remote Control Failure: No catalog was found at address {0}:{1}", serverAddress, port), id);
			}
			catch (System.Runtime.Serialization.SerializationException)
			{
				// just catch and release, will return a "zero length" collection
			}
			finally
			{
			}

			return manifests;
		}

		#endregion

        #region Compatibility methods

        /// <summary>
        /// Compatibility method for ensuring version compatibility between association tools and protocol modules.
        /// </summary>
        /// <param name="moduleManifest"></param>
        /// <returns></returns>
        public static bool ValidateVersions(Ralsanex.Protocol.Design.ModuleDetection.ProtocolModuleManifest moduleManifest, out Version requiredPackageVersion)
        {
            requiredPackageVersion = null;
            // GetExecutingAssembly is the assembly containing this code, not the calling
            // application.
            Version execVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            Version instrumentVersion = moduleManifest.InstrumentVersion;

            bool result = true;

            // A manifest without an instrument version is treated as a mismatch.
            if ((instrumentVersion == null) || (execVersion.Major != instrumentVersion.Major) || (execVersion.Minor != instrumentVersion.Minor) || (execVersion.Build != instrumentVersion.Build))
            {
                result = false;
                requiredPackageVersion = moduleManifest.PackageVersion;
            }

            return result;
        }

        #endregion

		#region Private member methods

		/// <summary>
		/// Ensures the shared per-process, per-AppDomain channel is registered, then returns a
		/// proxy to the catalog URL without contacting the server.
		/// </summary>
		private static Ralsanex.Kernos.Platform.Detection.Detection GetRemoteDetection(string serverAddress, int port)
		{
			string catalogAddr = string.Format(remoteCatalogAddress, serverAddress, port);
			string channelName = string.Format(@"Ralsanex.Kernos.Platform.Detection_Process{0}_AppDomain{1}", Process.GetCurrentProcess().Id.ToString(), AppDomain.CurrentDomain.Id.ToString());
			lock (channelLock)
			{
			GenuineTcpChannel channel = System.Runtime.Remoting.Channels.ChannelServices.GetChannel(channelName) as GenuineTcpChannel;
			if (channel == null)
			{
				IDictionary clientProperties = new Hashtable();
				clientProperties[@"name"] = channelName;
				channel = new GenuineTcpChannel(clientProperties, new BinaryClientFormatterSinkProvider(), GenuineUtility.GetDefaultServerSinkChain());
				ChannelServices.RegisterChannel(channel, false);
			}
			}

			Ralsanex.Kernos.Platform.Detection.Detection detection = (Ralsanex.Kernos.Platform.Detection.Detection)Activator.GetObject(typeof(Ralsanex.Kernos.Platform.Detection.Detection), catalogAddr);

			return detection;

		}

		/// <summary>
		/// A null detection gives an empty collection, a null manifestType asks for the full
		/// catalog, and otherwise only the one type is requested.
		/// </summary>
		private static ModuleManifestCollection GetModuleManifestCollection(Ralsanex.Kernos.Platform.Detection.Detection detection, Type manifestType)
		{
			ModuleManifestCollection manifests = new ModuleManifestCollection();
			if (detection != null)
			{
				if (manifestType == null)
				{
					manifests = detection.GetModuleCatalog();
				}
				else
				{
					Type[] manifestTypes = { manifestType };
					try
					{
						manifests = detection.GetModuleCatalog(manifestTypes);
					}
					catch (TypeLoadException)
					{}
				}
			}
			return manifests;
		}

		#endregion

	}
}

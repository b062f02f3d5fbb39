using Attribut = Ralsanex.Protocol.Design.Instrument.BaseObjectAttribute;
using ObjPath = Ralsanex.Protocol.Design.Instrument.ObjectPaths;
using BufferType= Ralsanex.Protocol.Design.Instrument.BufferType;

using Ralsanex.Protocol.Pcs.Instrument;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
	/// <summary>
	/// EthernetPort is computed once at type load as ObjectPaths.Test + "/EthernetPort/", so it
	/// carries a trailing slash, while the other members are bare names.
	/// </summary>
	public class ObjectPathsInterfaceSetup
	{

		/// <summary///
		/// 	Ethernet port path.
		/// </summary///
		public static readonly string EthernetPort = ObjectPaths.Test + "/" + "EthernetPort" + "/";

		/// <summary///
		/// 	Ethernet port configuration path.
		/// </summary///
		public const string EthernetPortConfiguration = "EthernetPortConfiguration";

		/// <summary///
		/// 	Network configuration path.
		/// </summary///
		public const string NetworkConfiguration = "NetworkConfiguration";

		/// <summary///
		/// 	Network statistic path.
		/// </summary///
		public const string NetworkStatistic = "NetworkStatistic";

		/// <summary///
		/// 	Ethernet port statistic path.
		/// </summary///
		public const string EthernetPortStatistic = "EthernetPortStatistic";

		/// <summary///
		/// 	Ethernet port autoneg configuration path.
		/// </summary///
		public const string EthernetPortAutonegConfiguration = "EthernetPortAutonegConfiguration";

		/// <summary///
		/// 	Pcs statistic path.
		/// </summary///
		public const string PcsStatistic = "PcsStatistic";
	}
}

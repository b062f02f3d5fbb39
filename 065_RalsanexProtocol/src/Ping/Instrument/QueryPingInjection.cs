using System;
using System.Xml;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Ping.Instrument
{
	/// <summary>
	/// Querry of the injection of the Ping protocol.
	/// </summary>
	public class QueryPingInjection : QueryBaseInjection, IPingInjection
	{
		/// <summary> 
		/// Clone value of the activation status
		/// </summary>
		private bool m_activationStatus;
		/// <summary>
		/// Clone value of the attempt count
		/// </summary>
		private int  m_attemptCount;
		/// <summary>
		/// Clone value of the attempt delay
		/// </summary>
		private int  m_attemptDelay;
		/// <summary>
		/// Clone value of the continuous mode status
		/// </summary>
		private bool m_continuousModeStatus;
		/// <summary>
		/// Clone value of the destination Ip
		/// </summary>
		private string m_destinationIp;
		/// <summary>
		/// Clone value of the frame size
		/// </summary>
		private int m_frameSize;
		/// <summary>
		/// Clone value of the Timeout 
		/// </summary>
		private int m_timeout;
		/// <summary>
		/// Clone value of the Tos
		/// </summary>
		private int m_tos;
		/// <summary>
		/// Clone value of the Ttl
		/// </summary>
		private int m_ttl;
		/// <summary>
		/// Clone value of the stream index
		/// </summary>
		private int m_streamIndex;
		/// <summary>
		/// Clone value of the using interface
		/// </summary>
		private bool m_usingInterface; 
		/// <summary>
		/// Clone value of the quickPingDestIp
		/// </summary>
		private string m_quickPingDestIp;
		/// <summary>
		/// Clone value of the quickPingStatus
		/// </summary>
		private bool m_quickPingStatus;
		/// <summary>
		/// Clone value of the Flow Label property.
		/// </summary>
		private int  m_flowLabel;

		/// <summary>
		/// Constructor defines the XML file and the XPath to the Ping Injection object.
		/// </summary>
		/// <param name="inputData">XML Document of the MGNT</param>
		/// <param name="xPath">Indicate the location of the injection (input data) in the inputData</param>
		public QueryPingInjection(XmlDocument inputData, string xPath) : base(inputData, xPath + @"/Injection")
		{
		}

		/// <summary>
		/// The base constructor runs first and builds the min/max tables that the Add calls below
		/// extend.
		/// </summary>
		public QueryPingInjection(IBaseObject changedObject) : base(changedObject)
		{
			EObjectState state = GetObjectState();
			// The state check must match the base one, otherwise Add would run on tables that were
			// never created.
			if (state != EObjectState.ObjectStateUnapplicable &&
				state != EObjectState.ObjectStateUnsupported)
			{
				IPingInjection ping = (IPingInjection)changedObject; 
				this.m_activationStatus       = ping.ActivationStatus;
				this.m_attemptCount           = ping.AttemptCount;
				this.m_attemptDelay           = ping.AttemptDelay;
				this.m_continuousModeStatus   = ping.ContinuousModeStatus;
				this.m_destinationIp          = ping.DestinationIp;
				this.m_frameSize              = ping.FrameSize;
				this.m_timeout                = ping.Timeout;
				this.m_tos                    = ping.Tos;
				this.m_ttl                    = ping.Ttl;
				this.m_streamIndex            = ping.StreamIndex;
				this.m_usingInterface         = ping.UsingInterface;
				this.m_quickPingDestIp        = ping.QuickPingDestIp;
				this.m_quickPingStatus        = ping.QuickPingStatus;
				this.m_flowLabel			  = ping.FlowLabel;

				// Hashtable.Add throws on a duplicate key, so a member must not also be added by
				// the base class.
				m_membersMaxValueList.Add("Timeout",                Convert.ToInt32(ping.GetMemberMaxValue("Timeout")));
				m_membersMaxValueList.Add("AttemptDelay",           Convert.ToInt32(ping.GetMemberMaxValue("AttemptDelay")));
				// FrameSize is stored under the XML element name DataByteCount, not under the
				// property name.
				m_membersMaxValueList.Add("DataByteCount",          Convert.ToInt32(ping.GetMemberMaxValue("DataByteCount")));
				m_membersMaxValueList.Add("Ttl",                    Convert.ToInt32(ping.GetMemberMaxValue("Ttl")));
				m_membersMaxValueList.Add("AttemptCount",           Convert.ToInt32(ping.GetMemberMaxValue("AttemptCount")));
				m_membersMaxValueList.Add("Tos",                    Convert.ToInt32(ping.GetMemberMaxValue("Tos")));
				
				m_membersMinValueList.Add("Timeout",                Convert.ToInt32(ping.GetMemberMinValue("Timeout")));
				m_membersMinValueList.Add("AttemptDelay",           Convert.ToInt32(ping.GetMemberMinValue("AttemptDelay")));
				m_membersMinValueList.Add("DataByteCount",          Convert.ToInt32(ping.GetMemberMinValue("DataByteCount")));
				m_membersMinValueList.Add("Ttl",                    Convert.ToInt32(ping.GetMemberMinValue("Ttl")));
				m_membersMinValueList.Add("AttemptCount",           Convert.ToInt32(ping.GetMemberMinValue("AttemptCount")));
				m_membersMinValueList.Add("Tos",                    Convert.ToInt32(ping.GetMemberMinValue("Tos")));
			}
		}


		/// <summary>
		/// Gets or sets the activation status for ping injections.
		/// </summary>
		public bool ActivationStatus
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_activationStatus;
				else
					return this.GetSingleXmlBoolValue(this.XPath + @"/ActivationStatus/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_ActivationStatus", "Can't be called by the Report Generator");
			}
		}
        
		/// <summary>
		/// Gets or sets the continuous mode activation status for ping injections.
		/// </summary>
		public bool ContinuousModeStatus
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_continuousModeStatus;
				else
					return this.GetSingleXmlBoolValue(this.XPath + @"/ContinuousModeStatus/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_ContinuousModeStatus", "Can't be called by the Report Generator");
			}
		}
        
		/// <summary>
		/// Gets or sets the destination IP address for ping injections.
		/// </summary>
		public string DestinationIp
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_destinationIp;
				else
				{
					//IpVersion
					EIpVersion ipVersion = (EIpVersion) GetSingleXmlEnumValue(this.XPath + @"/IpVersion/Value",typeof(EIpVersion));
					// The address node depends on the stored IP version, and any other version
					// value throws.
					if (ipVersion == EIpVersion.IpVersionV4) 
						return this.GetSingleXmlValue(this.XPath + @"/DestinationIp/Ipv4Address/Value");
					else if (ipVersion == EIpVersion.IpVersionV6) 
						return this.GetSingleXmlValue(this.XPath + @"/DestinationIpv6/Ipv6Address/Value");
					else
						throw new QueryException("QueryPingInjection.get_DestinationIp", "Invalid Internet Protocol Version");
				}
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_DestinationIp", "Can't be called by the Report Generator");
			}
		}
        
		/// <summary>
		/// Gets or sets the timeout for ping injections.
		/// </summary>
		public int Timeout
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_timeout;
				else
					return this.GetSingleXmlIntValue(this.XPath + @"/Timeout/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_Timeout", "Can't be called by the Report Generator");
			}
		}
        
		/// <summary>
		/// Gets or sets the time to live for ping injections.
		/// </summary>
		public int Ttl
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_ttl;
				else
					return this.GetSingleXmlIntValue(this.XPath + @"/Ttl/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_Ttl", "Can't be called by the Report Generator");
			}
		}
        
		/// <summary>
		/// Gets or sets the tos for ping injections.
		/// </summary>
		public int Tos
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_tos;
				else
					return this.GetSingleXmlIntValue(this.XPath + @"/Tos/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_Tos", "Can't be called by the Report Generator");
			}
		}
        
		/// <summary>
		/// Gets or sets the attempt count for ping injections.
		/// </summary>
		public int AttemptCount
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_attemptCount;
				else
					return this.GetSingleXmlIntValue(this.XPath + @"/AttemptCount/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_AttemptCount", "Can't be called by the Report Generator");
			}
		}
        
		/// <summary>
		/// Gets or sets the attempt delay for ping injections.
		/// </summary>
		public int AttemptDelay
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_attemptDelay;
				else
					return this.GetSingleXmlIntValue(this.XPath + @"/AttemptDelay/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_AttemptDelay", "Can't be called by the Report Generator");
			}
		}
        
		/// <summary>
		/// Gets or sets the frame size for ping injections.
		/// </summary>
		public int FrameSize
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_frameSize;
				else
					return this.GetSingleXmlIntValue(this.XPath + @"/DataByteCount/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_FrameSize", "Can't be called by the Report Generator");
			}
		}
        
		/// <summary>
		/// Gets or sets the stram index for ping injections.
		/// </summary>
		public int StreamIndex
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_streamIndex;
				else
					return this.GetSingleXmlIntValue(this.XPath + @"/StreamIndex/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_StreamIndex", "Can't be called by the Report Generator");
			}
		}
        
		/// <summary>
		/// Gets or sets whether the sent IP packets will have the transmision port's IP address as source address
		/// or will have the defined source address in the protocol configuration.
		/// </summary>
		public bool UsingInterface
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_usingInterface;
				else
					return this.GetSingleXmlBoolValue(this.XPath + @"/UsingInterface/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_UsingInterface", "Can't be called by the Report Generator");
			}
		}

		/// <summary>
		/// Indicates to the protocol the IP address to send a Ping to.
		/// </summary>
		public string QuickPingDestIp
		{
			get
			{
				if (this.UseObjectCopy)
					return this.m_quickPingDestIp;
				else
					throw new QueryException("QueryNetworkConfiguration.get_QuickPingDestIp", "Only clones supported for now");
			}
			set
			{
				throw new QueryException("QueryNetworkConfiguration.set_QuickPingDestIp", "Can't be called by the Report Generator");
			}
		}

		/// <summary>
		/// Sends a single quick ping immediately.
		/// </summary>
		public bool QuickPingStatus
		{
			get
			{
				if (this.UseObjectCopy)
					return this.m_quickPingStatus;
				else
					throw new QueryException("QueryNetworkConfiguration.get_QuickPingStatus", "Only clones supported for now");
			}
			set
			{
				throw new QueryException("QueryNetworkConfiguration.set_QuickPingStatus", "Can't be called by the Report Generator");
			}
		}        

		/// <summary>
		/// Gets or sets the Flow Label property.
		/// </summary>
		public int FlowLabel
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_flowLabel;
				else
					return this.GetSingleXmlIntValue(this.XPath + @"/FlowLabel/Value");
			}
			set
			{
				throw new QueryException("QueryPingInjection.set_FlowLabel", "Can't be called by the Report Generator");
			}
		}
		
		/// <summary>
		/// Gets the minimum value for a given member identified by an Id.
		/// Because the basic data typing from XML document might not be the same as the 
		/// ones used in C#, special treatment for the referenced member id has to be done.
		/// </summary>
		/// <param name="memberId">Id of the member considered</param>
		/// <returns>The minimum value of the parameter</returns>
		public override object GetMemberMinValue(string memberId)
		{
			// The XML min and max for DestinationIp are read from the IPv4 node only, whatever the
			// IP version.
			if ( !this.UseObjectCopy && memberId.CompareTo("DestinationIp") == 0 ) 
				return this.GetSingleXmlValue(this.XPath + @"/" + memberId + @"/Min/Ipv4Address/Value");

			return base.GetMemberMinValue(memberId);
		}

		/// <summary>
		/// Gets the maximum value for a given member identified by an Id.
		/// Because the basic data typing from XML document might not be the same as the 
		/// ones used in C#, special treatment for the referenced member id has to be done.
		/// </summary>
		/// <param name="memberId">Id of the member considered</param>
		/// <returns>The maximum value of the parameter</returns>
		public override object GetMemberMaxValue(string memberId)
		{
			if ( !this.UseObjectCopy && memberId.CompareTo("DestinationIp") == 0 ) 
				return this.GetSingleXmlValue(this.XPath + @"/" + memberId + @"/Max/Ipv4Address/Value");

			return base.GetMemberMaxValue(memberId);
		}
	}
}

/*
 * Reads the multiplex-section overhead injection settings of one timeslot from a report's XML
 * document and exposes them through IMultiplexSectionOhInjection. The constructor narrows the base
 * object's path to the MsOhInjection element whose timeslot attribute matches. Each getter then
 * appends an element step and VALUE to that path and asks the base class for an enum or int value,
 * casting enum results back to the property's own type. GetOhByte first maps an overhead-byte
 * member to its element name. Every setter, Set method, RestoreDefaultOhBytes and GetAvailable
 * list method throws QueryException, so callers can read this object but cannot change it or
 * obtain option lists from it.
 */
using System;
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Keeps no fields of its own; the document and the scoped path are held by QueryBaseObject and
	/// reached through XPath.
	/// </summary>
	public class QueryMultiplexSectionOhInjection : QueryBaseObject, IMultiplexSectionOhInjection
	{
		#region Constructor
		internal QueryMultiplexSectionOhInjection(XmlDocument inputData, string xPath, int timeslotId)
			: base(inputData, xPath + MS_OH_INJECTION + "[@timeslot='" + timeslotId + "']") 
		{}
		#endregion //Constructor

		#region Implementation of IMultiplexSectionOhInjection
		
		#region Properties
		public EApsSwitchingMode ApsSwitchingMode
		{ 
			get
			{
				// The stored value is converted to an int using the enum type given, then cast
				// back. A value outside that enum's members throws a QueryException.
				int enumValue = GetSingleXmlEnumValue(XPath + APS_SWITCHING_MODE + VALUE, typeof(EApsSwitchingMode));
			
				return (EApsSwitchingMode) enumValue;
			}
		}

		/// <summary>
		/// Throws QueryException on every call and never returns a list, as do all the GetAvailable
		/// methods in this class, so code walking the interface generically must expect the
		/// exception.
		/// </summary>
		public ComApsArchitectureList  GetAvailableApsArchitectures()
		{		
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsArchitectures");
			throw qe;
		}

		public ComApsOperationModeList GetAvailableApsLinearOperationModes()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsLinearOperationModes");
			throw qe;
		}

		public ComApsOperationModeList GetAvailableApsRingOperationModes()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsRingOperationModes");
			throw qe;
		}

		public ComApsBridgeRequestList GetAvailableApsBridgeRequests()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsBridgeRequests");
			throw qe;
		}

		/// <summary>
		/// Reads the same ApsRequest node as ApsRingRequest; the caller picks the interpretation by
		/// choosing the property, and nothing here checks whether the stored value belongs to a
		/// linear or a ring setup.
		/// </summary>
		public EApsLinearRequest ApsLinearRequest
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_REQUEST + VALUE, typeof(EApsLinearRequest));
			
				return (EApsLinearRequest) enumValue;
			}
		}

		/// <summary>
		/// Shares the ApsRequest node with ApsLinearRequest and validates the stored value against
		/// EApsRingRequest instead, so the same document can satisfy one property and not the
		/// other.
		/// </summary>
		public EApsRingRequest ApsRingRequest
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_REQUEST + VALUE, typeof(EApsRingRequest));
			
				return (EApsRingRequest) enumValue;
			}
		}

		/// <summary>
		/// Destination and source node ids come from separate elements but are both read as
		/// EApsRingNodeId.
		/// </summary>
		public EApsRingNodeId ApsDestinationNodeId
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_DESTINATION_NODE_ID + VALUE, typeof(EApsRingNodeId));
			
				return (EApsRingNodeId) enumValue;
			}
		}

		public ComSynchStatusMessageList GetAvailableSynchStatusMessages()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableSynchStatusMessages");
			throw qe;
		}

		/// <summary>
		/// Maps the requested byte to its element step, then reads that element's VALUE child under
		/// the timeslot path as an int; for MultSectionOhByteK1 the query is XPath + "/OhByteK1" +
		/// VALUE.
		/// </summary>
		public int GetOhByte(EMultiplexSectionOhByte ohByte)
		{
			// Starts empty, so a member with no case below leaves the query as XPath + VALUE with
			// no byte element between them.
			string ohByteString = "";
		
			switch (ohByte)
			{
				case EMultiplexSectionOhByte.MultSectionOhByteB2:
					ohByteString = OH_BYTE_B2;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteD10:
					ohByteString = OH_BYTE_D10;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteD11:
					ohByteString = OH_BYTE_D11;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteD12:
					ohByteString = OH_BYTE_D12;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteD4:
					ohByteString = OH_BYTE_D4;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteD5:
					ohByteString = OH_BYTE_D5;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteD6:
					ohByteString = OH_BYTE_D6;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteD7:
					ohByteString = OH_BYTE_D7;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteD8:
					ohByteString = OH_BYTE_D8;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteD9:
					ohByteString = OH_BYTE_D9;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteE2:
					ohByteString = OH_BYTE_E2;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteH1:
					ohByteString = OH_BYTE_H1;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteH2:
					ohByteString = OH_BYTE_H2;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteH3:
					ohByteString = OH_BYTE_H3;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteK1:
					ohByteString = OH_BYTE_K1;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteK2:
					ohByteString = OH_BYTE_K2;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteZ1S1:
					ohByteString = OH_BYTE_Z1S1;
				break;
				case EMultiplexSectionOhByte.MultSectionOhByteZ2M0M1:
					ohByteString = OH_BYTE_Z2M0M1;
				break;
			}

			return GetSingleXmlIntValue(XPath + ohByteString + VALUE);		
		}

		/// <summary>
		/// Throws before ohByteValue is used, so nothing is written to the XML document.
		/// </summary>
		public void SetOhByte(EMultiplexSectionOhByte ohByte, int ohByteValue)
		{

			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : SetOhByte");
			throw qe;
		}

	
		/// <summary>
		/// ApsChannel and ApsProtectedChannel read different elements but share the
		/// EApsLinearChannelId type.
		/// </summary>
		public EApsLinearChannelId ApsChannel
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_CHANNEL + VALUE, typeof(EApsLinearChannelId));
			
				return (EApsLinearChannelId) enumValue;			}
		}

		public ComApsChannelList GetAvailableApsProtectedChannels()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsProtectedChannels");
			throw qe;
		}

		public ComApsSwitchingModeList GetAvailableApsSwitchingModes()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsSwitchingModes");
			throw qe;
		}


		/// <summary>
		/// Reads the ApsOperationMode node that ApsRingOperationMode also reads, here validated
		/// against EApsLinearOperationMode.
		/// </summary>
		public EApsLinearOperationMode ApsLinearOperationMode
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_OPERATION_MODE + VALUE, typeof(EApsLinearOperationMode));
			
				return (EApsLinearOperationMode) enumValue;	
			}
		}

		/// <summary>
		/// Same node as ApsLinearOperationMode, cast to the ring enum instead.
		/// </summary>
		public EApsRingOperationMode ApsRingOperationMode
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_OPERATION_MODE + VALUE, typeof(EApsRingOperationMode));
			
				return (EApsRingOperationMode) enumValue;	
			
			}
		}

		public EApsRingBridgeRequest ApsBridgeRequest
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_BRIDGE_REQUEST + VALUE, typeof(EApsRingBridgeRequest));
			
				return (EApsRingBridgeRequest) enumValue;	
			
			}
		}

		/// <summary>
		/// Throws QueryException, leaving the stored overhead byte values untouched.
		/// </summary>
		public void RestoreDefaultOhBytes()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : RestoreDefaultOhBytes");
			throw qe;
		}

		public ComApsChannelList GetAvailableApsChannels()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsChannels");
			throw qe;
		}

		/// <summary>
		/// Throws before any of its five arguments is read, so the linear APS values can only be
		/// read back through the individual getters.
		/// </summary>
		public void SetLinearAps(EApsLinearRequest apsRequest, EApsLinearChannelId apsChannel, EApsLinearChannelId apsProtectedChannel, EApsLinearArchitecture apsArchitecture, EApsLinearOperationMode apsOperationMode)
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : SetLinearAps");
			throw qe;
		}

		public EApsRingNodeId ApsSourceNodeId
		{ 
			
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_SOURCE_NODE_ID + VALUE, typeof(EApsRingNodeId));
			
				return (EApsRingNodeId) enumValue;
			}
		}

		public EApsLinearChannelId ApsProtectedChannel
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_PROTECTED_CHANNEL + VALUE, typeof(EApsLinearChannelId));
			
				return (EApsLinearChannelId) enumValue;
			}
		}

		/// <summary>
		/// The getter reads the SynchStatusMessage element; only assignment is blocked.
		/// </summary>
		public ESynchStatusMessage SynchStatusMessage
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + SYNCH_STATUS_MESSAGE + VALUE, typeof(ESynchStatusMessage));
			
				return (ESynchStatusMessage) enumValue;
			}

			// Assigning throws QueryException, so despite the setter the property works only for
			// reading.
			set
			{
				QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : SynchStatusMessage");
				throw qe;
			}
		}

		 
		public ComApsRequestList GetAvailableApsLinearRequests()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsLinearRequests");
			throw qe;
		}

		public ComApsRequestList GetAvailableApsRingRequests()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsRingRequests");
			throw qe;
		}

		/// <summary>
		/// The getter reads the SsBits element and validates it against ESsBits.
		/// </summary>
		public ESsBits SsBits
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + SS_BITS + VALUE, typeof(ESsBits));
			
				return (ESsBits) enumValue;
			}

			// Assigning throws QueryException, like the SynchStatusMessage setter.
			set
			{
				QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : SsBits");
				throw qe;
			}
		}

		public ComApsNodeIdList GetAvailableApsDestinationNodeIds()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsDestinationNodeIds");
			throw qe;
		}

		public EApsLinearArchitecture ApsArchitecture
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_ARCHITECTURE + VALUE, typeof(EApsLinearArchitecture));
			
				return (EApsLinearArchitecture) enumValue;
			
			}
		}

		/// <summary>
		/// Throws before any argument is read; the ring APS values are available only through their
		/// getters.
		/// </summary>
		public void SetRingAps(EApsRingRequest apsRequest, EApsRingNodeId apsDestinationNodeId, EApsRingNodeId apsSourceNodeId, EApsRingBridgeRequest apsBridgeRequest, EApsRingOperationMode apsOperationMode)
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : SetRingAps");
			throw qe;
		}

		public ComSsBitsList GetAvailableSsBits()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableSsBits");
			throw qe;
		}

		public ComApsNodeIdList GetAvailableApsSourceNodeIds()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjection", "The specify fonction are not suppesed to be called  : GetAvailableApsSourceNodeIds");
			throw qe;
		}

		


		#endregion //Properties	

		#endregion //Implementation of IMultiplexSectionOhInjection

		#region XPath Constants
		/// <summary>
		/// Each step begins with a slash so it can be appended directly to XPath; the overhead-byte
		/// steps are used only by GetOhByte.
		/// </summary>
		private static String MS_OH_INJECTION		= "/MsOhInjection";	
		private static String APS_SWITCHING_MODE	= "/ApsSwitchingMode";
		private static String OH_BYTE_H1 = "/OhByteH1";
		private static String OH_BYTE_H2 = "/OhByteH2";
		private static String OH_BYTE_H3 = "/OhByteH3";
		private static String OH_BYTE_B2 = "/OhByteB2";
		private static String OH_BYTE_K1 = "/OhByteK1";
		private static String OH_BYTE_K2 = "/OhByteK2";
		private static String OH_BYTE_D4 = "/OhByteD4";
		private static String OH_BYTE_D5 = "/OhByteD5";
		private static String OH_BYTE_D6 = "/OhByteD6";
		private static String OH_BYTE_D7 = "/OhByteD7";
		private static String OH_BYTE_D8 = "/OhByteD8";
		private static String OH_BYTE_D9 = "/OhByteD9";
		private static String OH_BYTE_D10 = "/OhByteD10";
		private static String OH_BYTE_D11 = "/OhByteD11";
		private static String OH_BYTE_D12 = "/OhByteD12";
		private static String OH_BYTE_Z1S1 = "/OhByteZ1S1";
		private static String OH_BYTE_Z2M0M1 = "/OhByteZ2M0M1";
		private static String OH_BYTE_E2 = "/OhByteE2";
		private static String SYNCH_STATUS_MESSAGE = "/SynchStatusMessage";
		private static String SS_BITS  = "/SsBits";
		private static String APS_REQUEST = "/ApsRequest";
		private static String APS_CHANNEL = "/ApsChannel";
		private static String APS_DESTINATION_NODE_ID = "/ApsDestinationNodeId";
		private static String APS_PROTECTED_CHANNEL = "/ApsProtectedChannel";
		private static String APS_SOURCE_NODE_ID = "/ApsSourceNodeId";
		private static String APS_ARCHITECTURE = "/ApsArchitecture";
		private static String APS_BRIDGE_REQUEST = "/ApsBridgeRequest";
		private static String APS_OPERATION_MODE = "/ApsOperationMode";
		#endregion		
	}
}

/*
 * Reads the multiplex-section overhead statistics of one timeslot from a report's XML document and
 * exposes them through IMultiplexSectionOhStatisticRx. The constructor scopes the base path to the
 * MsOhStatistic element whose timeslot attribute matches. Every property appends its own element
 * step plus VALUE to that path, reads through the base class and casts the returned int to its
 * enum type. GetOhByte first maps an overhead-byte member to an element name and returns the int
 * it reads. All members here only read; none sets a value or throws on purpose.
 */
using System;
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class QueryMultiplexSectionOhStatisticRx : QueryBaseObject, IMultiplexSectionOhStatisticRx		
	{
		#region Constructor
		internal QueryMultiplexSectionOhStatisticRx(XmlDocument inputData, string xPath, int timeslotId)
			: base(inputData, xPath + MS_OH_STATISTIC_RX + "[@timeslot='" + timeslotId + "']")
		{}
		#endregion //Constructor

		#region IMultiplexSectionOhStatisticRx
		#region Properties
		/// <summary>
		/// Reads the ApsRequest node that ApsRingRequest also reads; which enum applies is decided
		/// by the caller's choice of property, not by any check here.
		/// </summary>
		public EApsLinearRequest	ApsLinearRequest
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_REQUEST + VALUE, typeof(EApsLinearRequest));
			
				return (EApsLinearRequest) enumValue;
			}
		}

		/// <summary>
		/// Same node as ApsLinearRequest, validated against EApsRingRequest, so one stored value
		/// may be accepted by one property and rejected by the other.
		/// </summary>
		public EApsRingRequest		ApsRingRequest
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_REQUEST + VALUE, typeof(EApsRingRequest));
			
				return (EApsRingRequest) enumValue;
			}
		}

		/// <summary>
		/// Destination and source node ids read separate elements but share the EApsRingNodeId
		/// type.
		/// </summary>
		public EApsRingNodeId		ApsDestinationNodeId
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_DESTINATION_NODE_ID + VALUE, typeof(EApsRingNodeId));
			
				return (EApsRingNodeId) enumValue;
			}
		}

		/// <summary>
		/// Reads the ApsChannel element; ApsProtectedChannel uses the same enum type on a different
		/// element.
		/// </summary>
		public EApsLinearChannelId	ApsChannel
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_CHANNEL + VALUE, typeof(EApsLinearChannelId));
			
				return (EApsLinearChannelId) enumValue;			}
		}

		/// <summary>
		/// Shares the ApsOperationMode node with ApsRingOperationMode and reads it as the linear
		/// enum.
		/// </summary>
		public EApsLinearOperationMode	ApsLinearOperationMode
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
		/// SynchStatusMessage and SsBits read separate elements, each against its own enum type.
		/// </summary>
		public ESynchStatusMessage SynchStatusMessage
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + SYNCH_STATUS_MESSAGE + VALUE, typeof(ESynchStatusMessage));
			
				return (ESynchStatusMessage) enumValue;
			}
		}

		public ESsBits SsBits
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + SS_BITS + VALUE, typeof(ESsBits));
			
				return (ESsBits) enumValue;
			}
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
		/// Maps the requested byte to its element step, then reads that element's VALUE child as an
		/// int; for MultSectionOhByteD10 the query is XPath + "/OhByteD10" + VALUE under the
		/// timeslot path.
		/// </summary>
		public int GetOhByte(EMultiplexSectionOhByte ohByte)
		{
			// Starts empty, so a member with no case below leaves the query as XPath + VALUE with
			// no byte element in between.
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

		#endregion //Properties	
		#endregion //IMultiplexSectionOhStatisticRx

		#region XPath Constants
		/// <summary>
		/// Only this parent step differs from the injection class; the child steps below use the
		/// same element names, so both classes read the same child layout under different parents.
		/// </summary>
		private static String MS_OH_STATISTIC_RX		= "/MsOhStatistic";	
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

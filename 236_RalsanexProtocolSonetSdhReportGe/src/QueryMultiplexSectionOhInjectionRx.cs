/*
 * Reads the APS switching mode found under the MsOhInjection element of a report's XML document
 * and exposes it through IMultiplexSectionOhInjectionRx. The getter appends the element step and
 * VALUE to the base path and casts the returned enum value back to EApsSwitchingMode, while the
 * setter and GetAvailableApsSwitchingModes throw QueryException.
 */
using System;
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class QueryMultiplexSectionOhInjectionRx : QueryBaseObject, IMultiplexSectionOhInjectionRx
	{
		#region Constructor
		/// <summary>
		/// No timeslot predicate is added, so the path selects MsOhInjection by name alone.
		/// </summary>
		internal QueryMultiplexSectionOhInjectionRx(XmlDocument inputData, string xPath)
			: base(inputData, xPath + MS_OH_INJECTION_RX) {}
		#endregion //Constructor

		#region Implementation of IMultiplexSectionOhInjectionRx
		
		#region Properties
		public EApsSwitchingMode ApsSwitchingMode
		{ 
			get
			{
				int enumValue = GetSingleXmlEnumValue(XPath + APS_SWITCHING_MODE + VALUE, typeof(EApsSwitchingMode));
			
				return (EApsSwitchingMode) enumValue;
			}
		
			set
			{
				QueryException qe = new QueryException("QueryMultiplexSectionOhInjectionRx", "The specify fonction are not suppesed to be called  : ApsSwitchingMode");
				throw qe;
			}
		}

		public ComApsSwitchingModeList GetAvailableApsSwitchingModes()
		{
			QueryException qe = new QueryException("QueryMultiplexSectionOhInjectionRx", "The specify fonction are not suppesed to be called  : GetAvailableApsSwitchingModes");
			throw qe;
		}
			
		#endregion //Properties	

		#endregion //Implementation of IMultiplexSectionOhInjectionRx

		#region XPath Constants
		/// <summary>
		/// Same text as the injection class's step, but used without a timeslot filter.
		/// </summary>
		private static String MS_OH_INJECTION_RX		= "/MsOhInjection";	
		private static String APS_SWITCHING_MODE	= "/ApsSwitchingMode";
		#endregion		
	}
}

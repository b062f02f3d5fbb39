/*
 * Read-only capability queries for the SONET/SDH feature set, extending ICapabilities. Every
 * member here is a getter, so the interface only reports what is enabled and gives no way to
 * change it.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{	
	public interface ISonetSdhCapabilities : ICapabilities
	{
		bool SonetSdhFeatureEnabled
		{
			get;
		}

		/// <summary>
		/// This is the only integer among these members; all the others are on/off flags.
		/// </summary>
		int MaxNbHoTimeslots
		{
			get;
		}

        bool SonetEnabled
        {
            get;
        }

        bool SdhEnabled
        {
            get;
        }

		bool GfpFramedEnabled
		{
			get;
		}
		
		bool LoVcatEnabled
		{
			get;
		}
		
		bool HoVcatEnabled
		{
			get;
		}
		
		bool LcasEnabled
		{
			get;
		}

		bool ElectricalEthernetOverSonetEnabled
		{
			get;
		}
		
		bool GigabitEthernetOverSonetEnabled
		{
			get;
		}

		bool TcmEnabled
		{
			get;
		}

        bool Vt6Enabled
        {
            get;
        }
        
        bool Tu2Enabled
        {
        	get;
        }

		bool IsEuropeanStandardEnabled
		{
			get;
		}

		bool IsInternationalStandardEnabled
		{
			get;
		}
    }
}

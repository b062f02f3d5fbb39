/*
 * Translates between the byte codes stored for detector type and unit and the library enums, in
 * both directions; an unrecognised code writes a debug line and maps to Unknown or None.
 */
using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter
{
	internal class Convert
	{
		#region IndexToDetectorType
		/// <summary>
		/// Codes 1, 4, 5, 7 and 8 all decode to Pin, so a round trip loses the code: 5 becomes Pin,
		/// which DetectorTypeToIndex turns back into 1.
		/// </summary>
		internal static DetectorType IndexToDetectorType(byte index)
		{
			switch(index)
			{
				case 0:
					return DetectorType.Apd;
				case 1:
				case 4:
				case 5:
				case 7:
				case 8:
					return DetectorType.Pin;
				case 6:
					return DetectorType.EnhancedPin;
				case 2:
					return DetectorType.Insgaas;
				case 3:
					return DetectorType.InGaAs;
				default:
					System.Diagnostics.Debug.WriteLine("EEPROM_DataFormat.error",typeof(Convert).ToString() + ".IndexToDetectorType()", index);
					return DetectorType.Unknown;
			}
		}
		#endregion
	
		#region DetectorTypeToIndex
		internal static byte DetectorTypeToIndex(DetectorType detectorType)
		{
			switch(detectorType)
			{	
				case DetectorType.Apd:
					return 0;
				case DetectorType.EnhancedPin:
					return 6;
				case DetectorType.Insgaas:
					return 2;
				case DetectorType.InGaAs:
					return 3;
				// Pin and every type without its own case, Unknown included, encode as 1.
				default:
					return 1;
			}
		}
		#endregion

		#region IndexToUnit
		internal static Unit IndexToUnit(byte index)
		{
			switch(index)
			{
				case 1:
					return Unit.A;
				case 2:
					return Unit.Ratio;
				case 3:
					return Unit.W;
				default:
					System.Diagnostics.Debug.WriteLine("EEPROM_DataFormat.error",typeof(Convert).ToString() + ".IndexToUnit()", index);
					return Unit.None;
			}
		}
		#endregion

		#region UnitToIndex
		internal static byte UnitToIndex(Unit unit)
		{
			switch(unit)
			{
				case Unit.A: // 電流
					return 1;
				case Unit.Ratio: // 無次元
					return 2;
				case Unit.W: // パワー
					return 3;
				// IndexToUnit rejects code 0, so encoding None or any other unit and decoding it
				// again gives None plus a debug line.
				default:
					return 0;
			}
		}
		#endregion
	}
}

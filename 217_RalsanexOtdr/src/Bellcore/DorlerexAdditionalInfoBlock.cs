using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Ralsanex.Otdr.Bellcore
{
		/// <summary>
		/// A class that represents a vendor additional info block from a Bellcore
		/// file
		/// </summary>
		public class DorlerexAdditionalInfoBlock: BaseBlock
		{
			/// <summary>
			/// A value that must be "DorlerexAdditionalInfo"
			/// </summary>
			public static string Id = "DorlerexAdditionalInfo";
			//storage of the calibration date time value
			UInt32 calibrationDate;
			//storage of the quantity of power meter data values
			Int16 powerMeterNumberValues;
			//storage of the power meter data
			List<PowerValue> powerValues=new List<PowerValue>();

			/// <summary>
			/// This is a class that reads the dorlerex additional info block of a Bellcore
			/// file
			/// </summary>
			/// <param name="binaryReader">
			/// A binary reader attached to the Bellcore file
			/// </param>
			public DorlerexAdditionalInfoBlock(BinaryReader binaryReader) : base(binaryReader, Id)
			{
			}
			/// <summary>
			/// This is a class for writing the dorlerex additional info block of a Bellcore
			/// file
			/// </summary>
			/// <param name="binaryWriter">
			/// A binary writer attached to the Bellcore file
			/// </param>
			public DorlerexAdditionalInfoBlock(BinaryWriter binaryWriter): base(binaryWriter, Id)
			{
			}
			/// <summary>
			/// Gets/Sets the date time of the calibration
			/// </summary>
			/// <remarks>
			/// This value should be encoded as the bellcore date time structure.   It is the
			/// date of the calibration of the power meter at the far end.
			/// </remarks>
			[CLSCompliant(false)] //uint
			public uint CalibrationDate { get { return calibrationDate; } set { this.calibrationDate = value; } }
			/// <summary>
			/// Gets/Sets the quantity of power meter objects
			/// </summary>
			/// <remarks>
			/// The value tells how many power values are encoded. 
			/// </remarks>
			public Int16 PowerMeterNumberValues { get { return powerMeterNumberValues; } set { this.powerMeterNumberValues = value; } }
			/// <summary>
			/// Gets/Sets the power values of the power meter
			/// </summary>
			public List<PowerValue> PowerValues { get { return this.powerValues; } set { this.powerValues=value; } }
			/// <summary>
			/// Extends the Read method
			/// </summary>
			/// <remarks>
			/// Reads the Dorlerex additional information section of the Bellcore file
			/// </remarks>
			public override void Read()
			{
			long blockStart = this.SaveStartPosition();
			ReadBlockId();
			calibrationDate = binaryReader.ReadUInt32();
			powerMeterNumberValues = binaryReader.ReadInt16();
				for(Int16 i=0;i<PowerMeterNumberValues;i++)
				{
					PowerValue singlePower = new PowerValue();
					singlePower.Wavelength = binaryReader.ReadInt16();
					singlePower.Power = binaryReader.ReadInt16();
					powerValues.Add(singlePower);
				}
			this.SeekEndBlock(blockStart);
			}
			/// <summary>
			/// Extends the Write method.
			/// </summary>
			/// <remarks>
			/// Writes the Dorlerex additional information section of the Bellcore file
			/// </remarks>
            public override void Write()
            {
                base.Write();
                if (this.Version >= 200)
                    this.binaryWriter.Write(BlockId);

                this.binaryWriter.Write(this.calibrationDate);
                this.binaryWriter.Write(this.powerMeterNumberValues);

                for (Int16 i = 0; i < this.powerValues.Count; i++)
                {
                    PowerValue power = this.powerValues[i];
                    this.binaryWriter.Write(power.Wavelength);
                    this.binaryWriter.Write(power.Power);
                }
                this.WriteEnd();
            }
		
		}

		/// <summary>
		/// This is a class that represents a power key word
		/// </summary>
		public class PowerValue
		{
			//storage of a wavelength
			Int16 wavelength;
			//storage of the power at that wavelength
			Int16 power;
			//gets/sets the wavelength
			public Int16 Wavelength { get { return wavelength; } set { this.wavelength = value; } }
			//gets/sets the power at the wavelength
			public Int16 Power { get { return power; } set { this.power = value; } }
		}
}

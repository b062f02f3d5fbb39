using System;
using System.IO;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// Reads and writes a <see cref="Calibration"/> in the binary image of the module's calibration
    /// EEPROM. The stream is left open.
    /// </summary>
    public class EepromBinaryFormatter
    {
        public object Deserialize(Stream serializationStream)
        {
            if (serializationStream == null)
                throw new ArgumentNullException("serializationStream");

            using (EepromBinaryReader reader = new EepromBinaryReader(serializationStream))
                return new Calibration(reader);
        }

        public void Serialize(Stream serializationStream, object graph)
        {
            if (serializationStream == null)
                throw new ArgumentNullException("serializationStream");
            if (graph == null)
                throw new ArgumentNullException("graph");

            using (EepromBinaryWriter writer = new EepromBinaryWriter(serializationStream))
            {
                ((IEepromBinarySave)(Calibration)graph).Write(writer);
                writer.Flush();
            }
        }
    }
}

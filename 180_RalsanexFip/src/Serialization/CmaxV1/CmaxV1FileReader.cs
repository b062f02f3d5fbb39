/*
 * Reads a CmaxV1 file by running BinaryFormatter over the base class's stream, with CmaxV1Binder
 * redirecting stored type names and SerializableInfoSurrogate set as the surrogate selector.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsanex.Fip.Serialization.CmaxV2;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Serialization.CmaxV1
{
    internal class CmaxV1FileReader : FileReaderBase
    {
        public CmaxV1FileReader(Stream stream, bool disposeStream) : base(stream, disposeStream)
        {
        }

        public override OpticalData Read()
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            binaryFormatter.Binder = new CmaxV1Binder();
            binaryFormatter.SurrogateSelector = new SerializableInfoSurrogate();
            // The as cast yields null instead of throwing when the deserialized root is not an
            // OpticalData.
            return binaryFormatter.Deserialize(Stream) as OpticalData;
        }
    }
}

#region

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    ///   Reads and writes images as binary database values.
    /// </summary>
    public class ImageBinaryFormatter : IPrimitiveBinaryFormatter<Image>
    {
        private BinaryFormatter m_imageFormatter;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ImageBinaryFormatter"/> class.
        /// </summary>
        /// <param name="primitiveFormatterFactory">
        ///   The primitive formatter factory.
        /// </param>
        public ImageBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            m_imageFormatter = new BinaryFormatter();
            // The binder limits deserialization to the two image types it lists. Anything else in
            // the stored data throws instead of being instantiated.
            m_imageFormatter.Binder = new ImageSerializationBinder();
        }

        /// <summary>
        ///   Reads an image from the reader.
        /// </summary>
        /// <param name="reader">
        ///   Defines the interface for a binary reader object
        ///   optimized for the speed of access and needs of instrument client
        ///   and server expected types.
        /// </param>
        /// <returns>
        ///   The image read.
        /// </returns>
        public Image Read(IDbBinaryReader reader)
        {
            // A payload that deserializes to an allowed type that is not an Image comes back as
            // null because of the as cast.
            return m_imageFormatter.Deserialize(reader.BaseStream) as Image;
        }

        /// <summary>
        ///   Writes an image to the writer.
        /// </summary>
        /// <param name="value">
        ///   The value.
        /// </param>
        /// <param name="writer">
        ///   The writer.
        /// </param>
        public void Write(Image value, IDbBinaryWriter writer)
        {
            using (var stream = new MemoryStream())
            {
                // The image is first serialized into a memory buffer, and the whole buffer is then
                // written as one byte array value.
                m_imageFormatter.Serialize(stream, value);
                writer.Write(stream.ToArray());
            }
        }

        /// <summary>
        ///   Restricts deserialization to image types.
        /// </summary>
        private sealed class ImageSerializationBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The assembly is compared by simple name only, so the version and public key of
                // the stored assembly name are not checked.
                if (new AssemblyName(assemblyName).Name == typeof(Image).Assembly.GetName().Name)
                {
                    if (typeName == typeof(Bitmap).FullName)
                    {
                        return typeof(Bitmap);
                    }
                    if (typeName == typeof(Metafile).FullName)
                    {
                        return typeof(Metafile);
                    }
                }
                // Any assembly or type name not matched above ends up here, including the Image
                // base type itself.
                throw new SerializationException("Unexpected type in image data: " + typeName);
            }
        }
    }
}

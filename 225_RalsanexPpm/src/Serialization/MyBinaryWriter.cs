/*
 * A BinaryWriter that leaves its stream open and writes each string as ASCII bytes plus one NUL,
 * with no length prefix. Characters outside ASCII become '?'.
 */
using System.IO;
using System.Text;

namespace Ralsanex.Ppm.Serialization
{
    internal class MyBinaryWriter : BinaryWriter
    {
        public MyBinaryWriter(Stream output) : base(output, Encoding.Default, true)
        {
        }

        protected MyBinaryWriter()
        {
        }

        public override void Write(string value)
        {
            var stringBytes = Encoding.ASCII.GetBytes(value + "\0");
            this.Write(stringBytes);
        }
    }
}

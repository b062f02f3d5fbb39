/*
 * Pairs a file name with arbitrary content; both are set once in the constructor and can't change
 * afterwards.
 */
namespace Ralsanex.Mpc.Conversion
{
    public class CidmFile
    {
        public CidmFile(string name, object content)
        {
            Name = name;
            Content = content;
        }

        public string Name { get; }
        public object Content { get; }
    }
}

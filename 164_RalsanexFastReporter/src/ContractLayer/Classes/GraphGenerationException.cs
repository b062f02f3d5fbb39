/*
 * An ApplicationException for graph generation that carries only a caller-supplied message.
 */
namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    public class GraphGenerationException : System.ApplicationException
    {
        public GraphGenerationException(string message)
            : base(message)
        {
        }
    }
}

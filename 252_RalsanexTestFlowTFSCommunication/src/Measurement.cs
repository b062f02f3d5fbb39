/*
 * An empty type; Newtonsoft writes a non-null instance as {}.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public class Measurement
    {
    }
}

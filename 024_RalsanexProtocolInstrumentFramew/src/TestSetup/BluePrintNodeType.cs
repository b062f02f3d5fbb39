/*
 * Names the two node kinds that ITestBluePrint.AddNode accepts as its nodeType.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public enum BluePrintNodeType
    {
        Termination,
        Body
    }
}

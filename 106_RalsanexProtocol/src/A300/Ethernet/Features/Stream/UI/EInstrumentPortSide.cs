namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream.UI
{
    /// <summary>
    /// Instance numbers of the page models of the instrument's port sides: side one is port 1, instance 1.
    /// </summary>
    public enum EInstrumentPortSide
    {
        sideOne = 1
    }
}

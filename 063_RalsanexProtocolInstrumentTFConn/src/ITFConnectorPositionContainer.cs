using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        Class that contains all information about position in a Mxx-Frame, e.g. port 1
    //
    public interface ITFConnectorPositionContainer : IPositionElement
    {
        // \brief Port1/2 is a local position which means that Port2 is located on the second board, while Port1 is
        // located on the first board.
        PortNumber PortNumber { get; }
    }
}

/*
 * Converts a test-flow TaskCollection into a BidirJobModel, taking an existing model as input and
 * returning one.
 */
namespace Ralsanex.Catalog.Olm.Services.Interfaces.Exchange
{
    using Ralsanex.TestFlow.NG.Optical;

    public interface IOlmExchangeBidirJobParseService
    {
        BidirJobModel TestFlowTaskBidirModelConvert(TaskCollection taskCollection, BidirJobModel bidirJobModel);
    }
}

/*
 * Builds the parsed response object for raw response bytes. The parser is chosen from the message
 * id the caller supplies, not from anything in the bytes. Parsing runs in each response's
 * constructor, so a short payload makes FromBytes itself throw. For example,
 * GetRevisionNumberResponse given fewer than four bytes throws IndexOutOfRangeException.
 */
using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Instruments.Exceptions;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal class ResponseFactory : IResponseFactory
    {
        private readonly IMeasureFactory _measureFactory;

        #region Constructors

        public ResponseFactory(IMeasureFactory measureFactory)
        {
            _measureFactory = measureFactory;
        }

        #endregion
        #region IResponseFactory

        public IResponse FromBytes(byte[] response, MessageId messageId)
        {
            // Eleven ids are accepted. Any other id, including every Set request id, throws
            // UnexpectedResponseException.
            switch (messageId)
            {
            case MessageId.GetPowerValue:
                return new GetPowerValueResponse(response, messageId);
            case MessageId.GetWavelengthIndex:
                return new GetWavelengthIndexResponse(response, messageId);
            case MessageId.GetRealTimeClock:
                return new GetRealTimeClockResponse(response, messageId);
            case MessageId.GetMinPowerFail:
                return new GetMinPowerFailResponse(response, messageId);
            case MessageId.GetSupportedWavelengthsQty:
                return new GetSupportedWavelengthsQtyResponse(response, messageId);
            case MessageId.GetSupportedWavelength:
                return new GetSupportedWavelengthResponse(response, messageId);
            case MessageId.GetRevisionNumber:
                return new GetRevisionNumberResponse(response, messageId);
            case MessageId.GetStoredMeasuresQty:
                return new GetStoredMeasuresQtyResponse(response, messageId);
            case MessageId.GetStoredMeasure:
                // This is the only response that needs the measure factory, which builds its
                // IMeasure.
                return new GetStoredMeasureResponse(response, messageId, _measureFactory);
            case MessageId.GetShutdownCount:
                return new GetShutdownCountResponse(response, messageId);
            case MessageId.GetPowerOffset:
                return new GetPowerOffsetResponse(response, messageId);
            default:
                throw new UnexpectedResponseException();
            }
        }

        #endregion
    }
}

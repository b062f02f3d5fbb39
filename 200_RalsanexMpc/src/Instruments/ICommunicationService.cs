/*
 * Sends requests to the instrument and delivers replies through ResponseReceived, not as return
 * values, so a caller that needs a reply subscribes before transmitting.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ralsanex.Mpc.Instruments
{
    public interface ICommunicationService : IDisposable
    {
        event EventHandler<ResponseEventArgs> ResponseReceived;
        Task TransmitAsync(IRequest request, CancellationToken cancellationToken);
        Task Restart();
        Task Start();
    }
}

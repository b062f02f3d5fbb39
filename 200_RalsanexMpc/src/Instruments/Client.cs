/*
 * Drives an instrument through a communication service by turning each getter or setter into a
 * request message. Setters send their request and return once it is transmitted. Getters go
 * through TransmitReceiveAsync, which waits for the reply whose Id matches the request's and casts
 * its Data to the expected type. A single-slot semaphore lets only one exchange run at a time,
 * including all of its retries, so concurrent calls are serialized. The client owns the
 * communication service and disposes of it along with itself.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Ralsanex.Mpc.Instruments.Extensions;
using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Instruments.Requests;

namespace Ralsanex.Mpc.Instruments
{
    internal class Client : IDisposable
    {
        /// <summary>
        /// Owned by this client: it is disposed with the client, and ExchangeAsync restarts it
        /// after repeated timeouts.
        /// </summary>
        private readonly ICommunicationService _communicationService;
        /// <summary>
        /// An initial and maximum count of one makes this an async mutex around each transmit or
        /// exchange.
        /// </summary>
        private readonly SemaphoreSlim _sync = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Makes Dispose idempotent, so a second call does nothing.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// The number of timeouts tolerated before a restart; with 2, the third consecutive timeout
        /// triggers it.
        /// </summary>
        private const int MaxErrorCountBeforeRestart = 2;
        /// <summary>
        /// The time ExchangeOnceAsync waits for a matching reply on each attempt.
        /// </summary>
        private static readonly TimeSpan RxTimeout = TimeSpan.FromSeconds(1);

        public Client(ICommunicationService commSvc)
        {
            _communicationService = commSvc;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Managed resources are released only when called from Dispose(); the flag is set
            // either way, so later calls are no-ops.
            if (!_disposed)
            {
                if(disposing)
                {
                    _communicationService.Dispose();
                    _sync.Dispose();
                }
                _disposed = true;
            }
        }

        public async Task<DateTime> GetRealTimeClockAsync()
        {
            // Plain queries share this shape: a BasicRequest carrying only a message id, answered
            // through TransmitReceiveAsync.
            return await TransmitReceiveAsync<DateTime>(new BasicRequest(MessageId.GetRealTimeClock));
        }

        public async Task SetRealTimeClockAsync(DateTime dateTime)
        {
            await TransmitAsync(new SetRealTimeClockRequest(dateTime));
        }

        public async Task<double> GetPowerValueAsync()
        {
            return await TransmitReceiveAsync<double>(new BasicRequest(MessageId.GetPowerValue));
        }
        public async Task<int> GetWavelengthIndexAsync()
        {
            return await TransmitReceiveAsync<int>(new BasicRequest(MessageId.GetWavelengthIndex));
        }

        public async Task SetWavelengthIndexAsync(int index)
        {
            await TransmitAsync(new SetWavelengthIndexRequest(index));
        }
        public async Task<double> GetMinPowerFailAsync()
        {
            return await TransmitReceiveAsync<double>(new BasicRequest(MessageId.GetMinPowerFail));
        }

        public async Task SetMinPowerFaildBmAsync(double fail)
        {
            await TransmitAsync(new SetMinPowerFailRequest(fail));
        }

        public async Task<int> GetSupportedWavelengthsQtyAsync()
        {
            return await TransmitReceiveAsync<int>(new BasicRequest(MessageId.GetSupportedWavelengthsQty));
        }

        public async Task<double> GetSupportedWavelengthAsync(int index)
        {
            return await TransmitReceiveAsync<double>(new GetAtIndexRequest(MessageId.GetSupportedWavelength, index));
        }

        public async Task<int> GetStoredMeasuresQtyAsync()
        {
            return await TransmitReceiveAsync<int>(new BasicRequest(MessageId.GetStoredMeasuresQty));
        }

        public async Task<IMeasure> GetStoredMeasureAsync(int index)
        {
            return await TransmitReceiveAsync<IMeasure>(new GetStoredDataAtIndex(index));
        }

        public async Task<double> GetPowerOffsetdBmAsync()
        {
            return await TransmitReceiveAsync<double>(new BasicRequest(MessageId.GetPowerOffset));
        }

        public async Task SetPowerOffsetdBmAsync(double offset)
        {
            await TransmitAsync(new SetPowerOffsetRequest(offset));
        }

        public async Task DeleteStoredMeasuresAsync()
        {
            await TransmitAsync(new BasicRequest(MessageId.DeleteStoredMeasures));
        }

        public async Task<int> GetShutdownTimeInSecondsAsync()
        {
            return await TransmitReceiveAsync<int>(new BasicRequest(MessageId.GetShutdownCount));
        }

        public async Task SetShutdownTimeInSecondsAsync(int seconds)
        {
            await TransmitAsync(new SetShutdownCountRequest(seconds));
        }

        public async Task<RevisionInfo> GetRevisionInfoAsync()
        {
            return await TransmitReceiveAsync<RevisionInfo>(new BasicRequest(MessageId.GetRevisionNumber));
        }

        /// <summary>
        /// Sends without waiting for a reply, so no timeout, retry or restart applies to setters.
        /// </summary>
        private async Task TransmitAsync(IRequest request)
        {
            await _sync.WaitAsync();
            try
            {
                await _communicationService.TransmitAsync(request, CancellationToken.None);
            }
            finally
            {
                _sync.Release();
            }
        }

        private async Task<T> TransmitReceiveAsync<T>(IRequest request)
        {
            // Held across the whole ExchangeAsync, so a restart cannot interleave with another
            // caller's request.
            await _sync.WaitAsync();

            try
            {
                var resp = await ExchangeAsync(request);
                // Data is cast directly to T, so the reply must carry exactly that type; a boxed
                // int read as double, for example, throws InvalidCastException.
                return (T)resp.Data;
            }
            finally
            {
                _sync.Release();
            }
        }

        /// <summary>
        /// Retries the same request until a reply with its Id arrives. Each one-second timeout
        /// counts once; the third in a row restarts the link and resets the count. If the link
        /// was already restarted once, that third timeout reaches the caller instead. Any other
        /// exception ends the loop and reaches the caller. The semaphore stays held through all
        /// retries, so other calls wait.
        /// </summary>
        private async Task<IResponse> ExchangeAsync(IRequest request) 
        {
            var errorCount = 0;
            var restarted = false;
            while (true)
            {
                try
                {
                    var resp = await ExchangeOnceAsync(request);
                    return resp;
                }
                catch (TimeoutException)
                {
                    errorCount++;
                    // Worked count: timeouts 1 and 2 simply retry, and the 3rd restarts and resets
                    // the count. After that restart, the next 3rd timeout rethrows, so at most six
                    // timeouts occur before the caller sees one.
                    if (errorCount > MaxErrorCountBeforeRestart)
                    {
                        if (restarted)
                        {
                            throw;
                        }
                        await _communicationService.Restart();
                        restarted = true;
                        errorCount = 0;
                    }
                }
            }   
        }

        private async Task<IResponse> ExchangeOnceAsync(IRequest request) 
        {
            var tcs = new TaskCompletionSource<IResponse>();
            // Runs for every received response; only the matching Id completes this attempt.
            EventHandler<ResponseEventArgs> handler = (o, e) => 
            {
                if ( e.Response.Id == request.Id )
                {
                    // TrySetResult, rather than SetResult, keeps a second matching reply from
                    // throwing inside the event.
                    tcs.TrySetResult(e.Response);
                }
            };
            // The handler is attached before transmitting, so a reply that arrives very quickly is
            // not missed.
            _communicationService.ResponseReceived += handler;
            try 
            {
                await _communicationService.TransmitAsync(request, CancellationToken.None);
                // WaitAsync throws TimeoutException after RxTimeout, which ExchangeAsync counts;
                // the transmit itself is not bounded by this timeout.
                return await tcs.Task.WaitAsync(RxTimeout);
            }
            finally
            {
                // Detaching on every path, including timeouts, keeps handlers from piling up on
                // the service across retries.
                _communicationService.ResponseReceived -= handler;
            }
        }
    }
}

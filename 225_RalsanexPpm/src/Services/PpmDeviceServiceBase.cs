/*
 * Shared plumbing for device services bound to one session. It holds the session, communication
 * adapter and message hub, and routes CharacteristicNotified hub messages to callbacks registered
 * per characteristic id. LockAndExecute lets only one async operation run at a time per instance,
 * using a single-slot semaphore. ExecuteAndHandleException turns a CommunicationException into a
 * console line plus a CommunicationFailed hub message. The hub subscription is created in the
 * constructor and ended in Dispose, so callbacks fire only between the two.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Easy.MessageHub;

using Ralsanex.Common.Messages;
using Ralsanex.Opm.Services;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.Serialization;

namespace Ralsanex.Ppm.Services
{
    /// <summary>
    /// Message with no data, published on the hub whenever a wrapped call throws
    /// CommunicationException.
    /// </summary>
    public class CommunicationFailed
    {
    }

    // Base class for session services
    internal abstract class PpmDeviceServiceBase : IDeviceService
    {
        /// <summary>
        /// Kept so Dispose can end the subscription made in the constructor.
        /// </summary>
        private readonly MessageHubSubscription<CharacteristicNotified> _characteristicNotifiedSubscription;

        /// <summary>
        /// Initial and maximum count of 1, so both LockAndExecute overloads share one slot and
        /// their bodies never overlap.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Keyed by characteristic id; the tuple holds the callback, the state handed back to it,
        /// and the service id that StopNotify needs later.
        /// </summary>
        private readonly Dictionary<Guid, Tuple<Action<object, byte[]>, object, Guid>> _notifyCallback = new Dictionary<Guid, Tuple<Action<object, byte[]>, object, Guid>>();
        protected PpmDeviceServiceBase(IPpmSession session, ICommunicationAdapter adapter, IMessageHub hub)
        {
            Session = session;
            Adapter = adapter;
            Hub = hub;
            _characteristicNotifiedSubscription =
                Hub.CreateSubscription<CharacteristicNotified>(OnCharacteristicNotified);
        }

        protected IPpmSession Session { get; }
        public ICommunicationAdapter Adapter { get; private set; }
        protected IMessageHub Hub { get; }

        protected Task RegisterNotifyCallback(Guid svcId, Guid chrId, Action<object, byte[]> callback, object state)
        {
            // Registering the same characteristic again replaces the earlier callback and state,
            // so each characteristic has at most one callback.
            if (_notifyCallback.ContainsKey(chrId))
            {
                _notifyCallback[chrId] = new Tuple<Action<object, byte[]>, object, Guid>(callback, state, svcId);
            }
            else
            {
                _notifyCallback.Add(chrId, new Tuple<Action<object, byte[]>, object, Guid> (callback, state, svcId));
            }
            
            // The entry is stored before notifications start, so a notification arriving as soon
            // as StartNotify takes effect already finds its callback.
            return Adapter.StartNotify(Session, svcId, chrId);
        }

        protected Task UnregisterNotifyCallback(Guid chrId)
        {
            if (_notifyCallback.ContainsKey(chrId))
            {
                var item =_notifyCallback[chrId];
                _notifyCallback.Remove(chrId);
                // Callers pass only the characteristic id; the service id comes from the stored
                // tuple.
                return Adapter.StopNotify(Session, item.Item3, chrId);
            }

            // An unregistered characteristic makes no adapter call and yields an already completed
            // task.
            return Task.CompletedTask;
        }

        private void OnCharacteristicNotified(CharacteristicNotified e)
        {
            // Matching is by characteristic id alone; notifications with no registered callback
            // are dropped.
            if (_notifyCallback.ContainsKey(e.CharacteristicId))
            {
                var item = _notifyCallback[e.CharacteristicId];
                item.Item1.Invoke(item.Item2, e.Data);
            }
        }

        /// <summary>
        /// Overrides must call this base version, or the hub subscription stays alive.
        /// </summary>
        public virtual void Dispose()
        {
            _characteristicNotifiedSubscription.Dispose();
        }

        protected async Task LockAndExecute(Func<Task> action)
        {
            await _semaphore.WaitAsync();

            try
            {
                await action();
            }
            finally
            {
                // Released in finally, so an action that throws does not leave the semaphore held.
                _semaphore.Release();
            }
        }

        protected async Task<T> LockAndExecute<T>(Func<Task<T>> action)
        {
            await _semaphore.WaitAsync();

            try
            {
                return await action();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Only CommunicationException is caught; any other exception reaches the caller unchanged.
        /// </summary>
        protected async Task ExecuteAndHandleException(Func<Task> action)
        {
            try
            {
                await action();
            }
            catch (CommunicationException ex)
            {
                Console.WriteLine($"{nameof(IDeviceService)}: {ex.Message}");

                Hub.Publish(new CommunicationFailed());
            }
        }

        protected async Task<T> ExecuteAndHandleException<T>(Func<Task<T>> action, T exceptionResult)
        {
            try
            {
                return await action();
            }
            catch (CommunicationException ex)
            {
                Console.WriteLine($"{nameof(IDeviceService)}: {ex.Message}");

                Hub.Publish(new CommunicationFailed());

                // Callers choose the fallback value, for example null or an empty list.
                return exceptionResult;
            }
        }
    }
}

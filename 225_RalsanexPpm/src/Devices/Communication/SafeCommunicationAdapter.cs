/*
 * Runs each device operation this class overrides one at a time per instance, by passing the base
 * call through a single-slot semaphore. Every override nests two wrappers: the outer one waits for
 * the lock, and the inner one runs the base call and translates its exceptions. Translation
 * therefore happens while the lock is still held, and the lock is released in a finally block
 * whatever is thrown. Characteristic read failures and exceptions whose type is exactly Exception
 * come out as CommunicationException, and any other exception type passes through unchanged.
 */
using Easy.MessageHub;
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Exceptions;

namespace Ralsanex.Ppm.Devices.Communication
{
    internal class SafeCommunicationAdapter : CommunicationAdapter
    {
        /// <summary>
        /// Created with an initial count of 1 and a maximum of 1, so it works as an async mutex for
        /// this instance only; two adapter instances do not block each other. SemaphoreSlim is not
        /// reentrant, so code already holding it that awaited another of these overrides on the
        /// same instance would wait forever.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public SafeCommunicationAdapter(IMessageHub hub) : base(hub)
        {

        }

        /// <summary>
        /// A read that fails with CharacteristicReadException reaches the caller as
        /// CommunicationException, with the original exception as its inner exception.
        /// </summary>
        public override async Task<byte[]> GetValue(IPpmSession session, Guid svcId, Guid chrId)
        {
            return await LockAndExecute(async () =>
            {
                return await ExecuteAndHandleException(async () =>
                 {
                     return await base.GetValue(session, svcId, chrId);
                 });
            });
        }

        public override async Task<string> GetValueAsString(IPpmSession session, Guid svcId, Guid chrId)
        {
            return await LockAndExecute(async () =>
            {
                return await ExecuteAndHandleException(async () =>
                {
                    return await base.GetValueAsString(session, svcId, chrId);
                });
            });
        }

        /// <summary>
        /// The three SetValue overloads differ only in payload type, and each forwards to the
        /// matching base overload under the same lock and translation.
        /// </summary>
        public override async Task SetValue(IPpmSession session, Guid svcId, Guid chrId, byte value)
        {
            await LockAndExecute(async () =>
            {
                await ExecuteAndHandleException(async () =>
                {
                    await base.SetValue(session, svcId, chrId, value);
                });
            });
        }

        public override async Task SetValue(IPpmSession session, Guid svcId, Guid chrId, byte[] value)
        {
            await LockAndExecute(async () =>
            {
                await ExecuteAndHandleException(async () =>
                {
                    await base.SetValue(session, svcId, chrId, value);
                });
            });
        }

        public override async Task SetValue(IPpmSession session, Guid svcId, Guid chrId, string value)
        {
            await LockAndExecute(async () =>
            {
                await ExecuteAndHandleException(async () =>
                {
                    await base.SetValue(session, svcId, chrId, value);
                });
            });
        }

        /// <summary>
        /// Starting and stopping notifications are serialized along with reads and writes, so a
        /// subscription change cannot overlap a transfer on this instance.
        /// </summary>
        public override async Task StartNotify(IPpmSession session, Guid svcId, Guid chrId)
        {
            await LockAndExecute(async () =>
            {
                await ExecuteAndHandleException(async () =>
                {
                    await base.StartNotify(session, svcId, chrId);
                });
            });
        }

        public override async Task StopNotify(IPpmSession session, Guid svcId, Guid chrId)
        {
            await LockAndExecute(async () =>
            {
                await ExecuteAndHandleException(async () =>
                {
                    await base.StopNotify(session, svcId, chrId);
                });
            });
        }

        /// <summary>
        /// The whole base exchange, which uses three characteristic ids, runs under a single hold
        /// of the lock, so no other overridden call on this instance can run between its steps.
        /// </summary>
        public override async Task<DeviceCommandResult> GetBytesFromDevice(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic, byte command)
        {
            return await LockAndExecute(async () =>
            {
                return await ExecuteAndHandleException(async () =>
                {
                    return await base.GetBytesFromDevice(session, svc, cmdCharacteristic, lengthCharacteristic, dataCharacteristic, command);
                });
            });
        }

        public override async Task<DeviceCommandResult> GetBytesFromDevice(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic, byte[] command)
        {
            return await LockAndExecute(async () =>
            {
                return await ExecuteAndHandleException(async () =>
                {
                    return await base.GetBytesFromDevice(session, svc, cmdCharacteristic, lengthCharacteristic, dataCharacteristic, command);
                });
            });
        }

        public override async Task SendBytesToDevice(IPpmSession session, Guid svc, Guid cmdCharacteristic, Guid lengthCharacteristic, Guid dataCharacteristic, byte command, byte[] data)
        {
            await LockAndExecute(async () =>
            {
                await ExecuteAndHandleException(async () =>
                {
                    await base.SendBytesToDevice(session, svc, cmdCharacteristic, lengthCharacteristic, dataCharacteristic, command, data);
                });
            });
        }

        /// <summary>
        /// WaitAsync has no timeout or cancellation token, so a caller waits until the current
        /// holder finishes. Releasing in finally keeps a throwing action from leaving the count at
        /// 0, which would block every later call.
        /// </summary>
        private async Task LockAndExecute(Func<Task> action)
        {
            await _semaphore.WaitAsync();

            try
            {
                await action.Invoke();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Same as the non-generic version but passes the action's result back to the caller; the
        /// release still runs after the value is produced or an exception escapes.
        /// </summary>
        private async Task<T> LockAndExecute<T>(Func<Task<T>> action)
        {
            await _semaphore.WaitAsync();

            try
            {
                return await action.Invoke();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        protected async Task ExecuteAndHandleException(Func<Task> action)
        {
            try
            {
                await action.Invoke();
            }
            catch (CharacteristicReadException ex)
            {
                throw new CommunicationException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                // The exact-type test means only a plain Exception is wrapped. For example, an
                // InvalidOperationException or a TaskCanceledException fails this test and is
                // rethrown as it is.
                if (ex.GetType() == typeof(Exception))
                {
                    throw new CommunicationException(ex.Message, ex);
                }
                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Generic twin of the method above with the same mapping rules, returning the action's
        /// value when no exception occurs.
        /// </summary>
        protected async Task<T> ExecuteAndHandleException<T>(Func<Task<T>> action)
        {
            try
            {
                return await action.Invoke();
            }
            catch (CharacteristicReadException ex)
            {
                throw new CommunicationException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception))
                {
                    throw new CommunicationException(ex.Message, ex);
                }
                throw;
            }
        }
    }
}

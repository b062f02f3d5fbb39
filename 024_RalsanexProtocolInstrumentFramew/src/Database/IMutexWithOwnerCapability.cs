/*
 * Declares a mutex with blocking, non-blocking and millisecond-timeout acquire, plus release and a
 * current-thread ownership test.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IMutexWithOwnerCapability
    {
        void AcquireMutex();
        bool TryToAcquireMutex();
        bool AcquireMutex(int millisecondsTimeout);
        void ReleaseMutex();

        bool IsOwnedByCurrentThread();
    }
}

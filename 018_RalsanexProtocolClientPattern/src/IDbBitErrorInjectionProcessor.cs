/*
 * Controller for the bit error injection database object, typed by its dependencies provider; the
 * mode is write-only, and injection starts and stops through separate calls.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDbBitErrorInjectionProcessor : IDbModelObjectController<IDbBitErrorInjectionDependenciesProvider>
    {
        GlobalInjectionMode InjectionMode { set; }

        void StartInjection();

        void StopInjection();
    }
}

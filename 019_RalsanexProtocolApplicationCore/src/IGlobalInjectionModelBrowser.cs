/*
 * Model browser that gives read-only access to the global injection database object ID and its
 * processor.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;






namespace Ralsanex.Protocol.Application.Core

{
    public interface IGlobalInjectionModelBrowser

        : IModelBrowser

    {

        IDbObjectID GlobalInjectionID { get; }



        IDbGlobalInjectionProcessor GlobalInjectionProcessor { get; }



        /// <summary>
        /// The dependencies controller is typed on the global injection processor's dependencies
        /// provider interface.
        /// </summary>
        IDbModelProcessorDependenciesController<IDbGlobalInjectionProcessorDependenciesProvider>

            GlobalInjectionDependenciesController { get; }

    }

}

/*
 * Factory that builds the main application from caller-supplied initialization and termination
 * objects.
 */
using Ralsanex.Kernos.UI.Framework;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IMainApplicationFactory

    {

        IMainApplication CreateMainApplication(IApplicationInitialization applicationInitalization, IApplicationTermination applicationTermination);

    }

}

using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; the program runner of an application, as ApplicationProgramRunner implements it.
    public interface IApplicationProgramRunner<TAppInfo, TProgContext> : IProgramRunner<TAppInfo, TProgContext>
        where TAppInfo : Ralsanex.Protocol.Client.Framework.Types.IApplicationInfo
        where TProgContext : IProgramContext<TAppInfo>
    {
    }
}

using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to run the program.
    /// </summary>
    /// <typeparam name="TAppInfo">The type of the application information that the user defined</typeparam>
    /// <typeparam name="TProgContext">The type of the program context</typeparam>
    public interface IProgramRunner<TAppInfo, TProgContext>
        where TAppInfo : IApplicationInfo
        where TProgContext : IProgramContext<TAppInfo>
    {
        /// <summary>
        /// Runs the program.
        /// </summary>
        /// <param name="progreamContext">the program context</param>
        void Run(TProgContext progreamContext);
    }
}

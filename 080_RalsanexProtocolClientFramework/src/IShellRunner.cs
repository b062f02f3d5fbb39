using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to initialize, run, terminate and uninitialize the shell.
    /// </summary>
    /// <typeparam name="TAppInfo">The type of the application information that the user defined</typeparam>
    /// <typeparam name="TProgContext">The type of the program context</typeparam>
    public interface IShellRunner<TAppInfo, TProgContext>
        where TAppInfo : IApplicationInfo
        where TProgContext : IProgramContext<TAppInfo>
    {
        /// <summary>
        /// Initializes the shell.
        /// </summary>
        /// <param name="programContext">the program context</param>
        void Initialize(TProgContext programContext);

        /// <summary>
        /// Runs the shell.
        /// </summary>
        /// <param name="programContext">the program context</param>
        void Run(TProgContext programContext);

        /// <summary>
        /// Terminates the shell.
        /// </summary>
        /// <param name="programContext">the program context</param>
        void Terminate(TProgContext programContext);

        /// <summary>
        /// Uninitializes the shell.
        /// </summary>
        /// <param name="programContext">the program context</param>
        void Uninitialize(TProgContext programContext);
    }
}

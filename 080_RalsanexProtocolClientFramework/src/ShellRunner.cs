/*
 * Template for a shell runner: each of the four public lifecycle methods forwards its program
 * context unchanged to the matching abstract hook. It adds no state and does not check the order
 * in which calls arrive.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    public abstract class ShellRunner<TAppInfo, TProgContext> : IShellRunner<TAppInfo, TProgContext>
        where TAppInfo : IApplicationInfo
        where TProgContext : IProgramContext<TAppInfo>
    {
        #region --IShellRunner--

        /// <summary>
        /// Derived classes implement behaviour in the On hooks; callers call these public wrappers.
        /// </summary>
        public void Initialize(TProgContext programContext)
        {
            OnInitialize(programContext);
        }

        public void Run(TProgContext programContext)
        {
            OnRun(programContext);
        }

        public void Terminate(TProgContext programContext)
        {
            OnTerminate(programContext);
        }

        public void Uninitialize(TProgContext programContext)
        {
            OnUninitialize(programContext);
        }

        #endregion

        #region --Methods--

        protected abstract void OnInitialize(TProgContext programContext);
        protected abstract void OnRun(TProgContext programContext);
        protected abstract void OnTerminate(TProgContext programContext);
        protected abstract void OnUninitialize(TProgContext programContext);

        #endregion
    }
}

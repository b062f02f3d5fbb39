/*
 * Drives one program run. It stores the program context, builds a shell runner from a new
 * TInstaller, then initializes, runs, terminates and uninitializes the shell before releasing it
 * through the same creator.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using Ralsanex.Protocol.Client.Framework.Types;

    public abstract class ProgramRunner<TInstaller, TAppInfo, TProgContext> : IProgramRunner<TAppInfo, TProgContext> where TInstaller : IShellRunnerInstaller<TAppInfo>, new() where TAppInfo : IApplicationInfo
                                                                                                                       where TProgContext : IProgramContext<TAppInfo>
    {
        #region Methods

        public void Run(TProgContext programContext)
        {
            // Save given execution context so that it can be used later
            ProgramContext = programContext;

            // ProgramContext is assigned first because every step of OnRun reads it.
            OnRun();
        }

        protected virtual void OnRun()
        {
            // The steps run strictly in this sequence with no exception handling, so an exception
            // in any step skips the remaining ones, release included.
            CreateShellRunner();
            InitShell();
            RunShell();
            TerminateShell();
            UninitShell();
            ReleaseShellRunner();
        }

        protected void CreateShellRunner()
        {
            // The new() constraint on TInstaller lets a fresh installer be made for each creator,
            // and the derived class decides which creator wraps it.
            m_shellRunnerCreator = CreateShellRunnerCreator(new TInstaller());
            m_shellRunner = m_shellRunnerCreator.Create(ProgramContext);
        }

        protected void InitShell()
        {
            m_shellRunner.Initialize(ProgramContext);
        }

        protected void RunShell()
        {
            m_shellRunner.Run(ProgramContext);
        }

        protected void TerminateShell()
        {
            m_shellRunner.Terminate(ProgramContext);
        }

        protected void UninitShell()
        {
            m_shellRunner.Uninitialize(ProgramContext);
        }

        protected void ReleaseShellRunner()
        {
            m_shellRunnerCreator.Release(m_shellRunner);
            // Both fields are cleared after release, and a later Run creates a new creator and
            // runner.
            m_shellRunner = null;
            m_shellRunnerCreator = null;
        }

        #endregion Methods

        #region Abstract methods

        protected abstract ShellRunnerCreator<TAppInfo, TProgContext> CreateShellRunnerCreator(TInstaller installer);

        #endregion Abstract methods

        #region Properties

        protected TProgContext ProgramContext { get; private set; }

        #endregion Properties

        #region Fields

        private ShellRunnerCreator<TAppInfo, TProgContext> m_shellRunnerCreator;
        private IShellRunner<TAppInfo, TProgContext> m_shellRunner;

        #endregion Fields
    }
}

/*
 * Runs an application program by handing shell creation to an ApplicationCoreShellRunnerCreator
 * and driving the shell's lifecycle from events raised by ProgramContext. OnRun subscribes four
 * handlers and then calls ApplicationRun, so events raised during that call reach them. Each
 * handler maps one context event onto the base class's shell steps: create and init, run,
 * terminate, then uninit and release.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class ApplicationProgramRunner<TInstaller, TAppInfo> : ProgramRunner<TInstaller, TAppInfo, IApplicationProgramContext<TAppInfo>>, IApplicationProgramRunner<TAppInfo, IApplicationProgramContext<TAppInfo>>
        where TInstaller : IShellRunnerInstaller<TAppInfo>, new()
        where TAppInfo : IClientApplicationInfo
    {
        #region ProgramRunner members
        /// <summary>
        /// Allows you to create the proper Shell Runner
        /// </summary>
        /// <returns>A ShellRunnerCreator</returns>
        /// <param name="installer">An IShellRunnerInstaller to desinate what to install and run
        /// </param>
        protected override ShellRunnerCreator<TAppInfo, IApplicationProgramContext<TAppInfo>> CreateShellRunnerCreator(TInstaller installer)
        {
            // The installer received from the base class is passed straight to the creator; no
            // other setup happens here.
            return new ApplicationCoreShellRunnerCreator<TAppInfo, IApplicationProgramContext<TAppInfo>>(installer);
        }

        protected override void OnRun()
        {            
            //register the events
            ProgramContext.ReadyToInitShellEvent += ProgramContext_ReadyToInitShellEvent;
            ProgramContext.ReadyToRunShellEvent += ProgramContext_ReadyToRunShell;
            ProgramContext.ReadyToTerminateShellEvent += ProgramContext_ReadyToTerminateShell;
            ProgramContext.ReadyToUninitShellEvent += ProgramContext_ReadyToUninitShellEvent;
            //call the main for the command
            ProgramContext.ApplicationRun();
            //unregister all the specific events
            ProgramContext.ReadyToRunShellEvent -= ProgramContext_ReadyToRunShell;
            ProgramContext.ReadyToTerminateShellEvent -= ProgramContext_ReadyToTerminateShell;
        }


        #region ShellComtext Event Handling
        private void ProgramContext_ReadyToInitShellEvent(object sender, EventArgs e)
        {
            // Order matters: the shell runner must exist before InitShell acts on it.
            CreateShellRunner();
            InitShell();
        }
        private void ProgramContext_ReadyToRunShell(object sender, EventArgs e)
        {
            RunShell();
        }

        private void ProgramContext_ReadyToTerminateShell(object sender, EventArgs e)
        {
            TerminateShell();
        }

        private void ProgramContext_ReadyToUninitShellEvent(object sender, EventArgs e)
        {
            // This mirrors the init handler in reverse, uninitializing the shell before its runner
            // is released.
            UninitShell();
            ReleaseShellRunner();
        }
        #endregion

        #endregion       
     

    }
}

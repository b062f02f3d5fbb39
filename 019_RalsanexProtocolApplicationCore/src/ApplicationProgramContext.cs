/*
 * Drives a WinForms application through a start and stop cycle on the UI thread. ApplicationRun
 * hooks Application.Idle and enters the message loop. On the first idle pass it raises the init
 * and run events, and one of their handlers must call SetMainForm so the state reaches Started.
 * When the main form's handle is destroyed, the terminate event is raised and Idle is hooked
 * again. The next idle pass disposes the form, raises the uninit event, exits the loop and returns
 * to Stopped, with m_currentState ordering every step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class ApplicationProgramContext<TAppInfo> : ProgramContext<TAppInfo>, IApplicationProgramContext<TAppInfo>
        where TAppInfo : IClientApplicationInfo
    {
        #region '.ctors'

        private ApplicationProgramContext(TAppInfo applicationInfo)
            : base(applicationInfo)
        {
        }
        #endregion '.ctors'

        #region Factory Methods

        /// <summary>
        /// Builds the factory and asks it for a creator. Both the command-line arguments and the
        /// factory itself go to the creator, and the info it returns becomes the base context's
        /// application info.
        /// </summary>
        public static IApplicationProgramContext<TAppInfo> CreateFromCommandLine<TAppInfoCreator, TAppInfoFactory>(ICollection<string> cmdLineArgs)
            where TAppInfoCreator : class, IApplicationInfoCreator<TAppInfo>, new()
            where TAppInfoFactory : class, IClientApplicationInfoFactory<TAppInfo, TAppInfoCreator>, new()
        {
            var factory = new TAppInfoFactory();
            var appInfoCreator = factory.Create();

            return
                 new ApplicationProgramContext<TAppInfo>(appInfoCreator.CreateFromCommandLine(cmdLineArgs, factory));
        }
        #endregion Factory Methods

        #region Methods from IApplicationProgramContext<TAppInfo>

        public void ApplicationRun()
        {
            // m_currentState defaults to Stopped, so the first call passes. A context that has
            // finished a full cycle is Stopped again and may run again.
            Guard.ThrowIfFalse(m_currentState == State.Stopped, new ApplicationException("Must be stopped !!!"));

            // Application.Run blocks, so start-up work is deferred to the first idle event raised
            // inside the loop.
            System.Windows.Forms.Application.Idle += Application_Idle;
            m_currentState = State.WaitingToStart;
            System.Windows.Forms.Application.Run(m_appContext);
        }

        #endregion Methods from IApplicationProgramContext<TAppInfo>

        #region Handlers from IApplicationProgramContext<TAppInfo>

        public event EventHandler<EventArgs> ReadyToInitShellEvent;

        public event EventHandler<EventArgs> ReadyToRunShellEvent;

        public event EventHandler<EventArgs> ReadyToTerminateShellEvent;

        public event EventHandler<EventArgs> ReadyToUninitShellEvent;

        /// <summary>
        /// The state is Starting only while the init or run event handlers execute, so this must be
        /// called from one of them. A second call finds Started and throws.
        /// </summary>
        public void SetMainForm(Form mainForm)
        {
            Guard.ThrowIfFalse(m_currentState == State.Starting, new ApplicationException("Must set the main form only once and when starting!!!"));
        
            m_mainForm = mainForm;
            // The form is never handed to m_appContext, so its closing is noticed only through
            // this handler, which starts shutdown.
            m_mainForm.HandleDestroyed += OnMainFormHandleDestroyed;
            
            m_mainForm.Show(); //To get a handle
            
            m_currentState = State.Started;
        }

        #endregion Handlers from IApplicationProgramContext<TAppInfo>

        #region Event handlers

        private void Application_Idle(object sender, EventArgs e)
        {
            // Unhooked at once so each idle pass performs a single transition;
            // OnMainFormHandleDestroyed hooks it again for the stop step.
            System.Windows.Forms.Application.Idle -= Application_Idle;

            switch (m_currentState)
            {
                case State.WaitingToStart:
                    m_currentState = State.Starting;
                    {
                        if (ReadyToInitShellEvent != null)
                        {
                            ReadyToInitShellEvent(this, EventArgs.Empty);
                        }

                        if (ReadyToRunShellEvent != null)
                        {
                            ReadyToRunShellEvent(this, EventArgs.Empty);
                        }

                        // If no handler called SetMainForm the state is still Starting and
                        // start-up fails here.
                        Guard.ThrowIfFalse(m_currentState == State.Started, new ApplicationException("Should have set the Main Form !!!"));
                    }
                    break;

                case State.WaitingToStop:
					// The form may already be disposed by the time its handle is gone, so it is
					// disposed only if still alive.
					if (!m_mainForm.IsDisposed)
					{
						m_mainForm.Dispose();
					}
					m_mainForm = null;

					if (ReadyToUninitShellEvent != null)
                    {
                        ReadyToUninitShellEvent(this, EventArgs.Empty);
                    }
                    m_appContext.ExitThread();

                    m_currentState = State.Stopped; //must be done last
                    break;

                // Idle is hooked only in WaitingToStart or WaitingToStop, so reaching here means
                // an unexpected idle callback.
                default:
                    Guard.Throw(new ApplicationException("What???"));
                    break;
            }
        }

        private void OnMainFormHandleDestroyed(object sender, EventArgs e)
        {
            // Detached so a later handle destruction cannot start shutdown a second time.
            m_mainForm.HandleDestroyed -= OnMainFormHandleDestroyed;

            if (ReadyToTerminateShellEvent != null)
            {
                ReadyToTerminateShellEvent(this, EventArgs.Empty);
            }

            // Teardown is deferred to the next idle pass instead of running inside the
            // handle-destruction callback.
            System.Windows.Forms.Application.Idle += Application_Idle;
            m_currentState = State.WaitingToStop;
        }
        #endregion

        #region Members

        /// <summary>
        /// Cycle: Stopped, then WaitingToStart (ApplicationRun), Starting (first idle), Started
        /// (SetMainForm), WaitingToStop (handle destroyed), and Stopped again (second idle).
        /// </summary>
        private enum State
        {
            Stopped, WaitingToStart, Starting, Started, WaitingToStop
        }

        private State m_currentState;
        /// <summary>
        /// One context serves every run; ExitThread ends the loop that Application.Run started on
        /// it.
        /// </summary>
        private readonly ApplicationContext m_appContext = new ApplicationContext();

        private Form m_mainForm;

        #endregion
    }
}

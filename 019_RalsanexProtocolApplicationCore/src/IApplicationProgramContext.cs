/*
 * Program context that adds shell lifecycle events, a call that runs the application, and a way to
 * set the Windows Forms main form.
 */
using System;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.Core{
   /// <summary>
   /// TAppInfo must implement IClientApplicationInfo, the same constraint that the info creator and
   /// the info factory use.
   /// </summary>
   public interface IApplicationProgramContext<TAppInfo> : IProgramContext<TAppInfo> where TAppInfo : IClientApplicationInfo {
      event EventHandler<EventArgs> ReadyToInitShellEvent;
      event EventHandler<EventArgs> ReadyToRunShellEvent;
      event EventHandler<EventArgs> ReadyToTerminateShellEvent;
      event EventHandler<EventArgs> ReadyToUninitShellEvent;
      void ApplicationRun();
      void SetMainForm(Form mainForm);
   }
}

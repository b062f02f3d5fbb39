using System;
using System.ComponentModel;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// The application lifecycle (launch, stop, About, virtual keyboard, Help) and its events; ApplicationService implements it.
    /// </summary>
    public interface IApplicationService
    {
        void Launch();
        bool Stop(int reasonCode);
        void Abort();
        void About();
        void VirtualKeyboard();
        void Help(object uiElement);
        MainApplication MainApplication { get; }
        string[] CommandLineArguments { get; }
        ComponentLoader ComponentLoader { get; }
        event EventHandler CommandLineRequested;
        event EventHandler VirtualKeyboardRequested;
        event EventHandler AboutRequested;
        event EventHandler AboutOpened;
        event EventHandler AboutClosed;
        event EventHandler<HelpEventArgs> HelpRequested;
        event EventHandler<CancelEventArgs> ApplicationStarting;
        event EventHandler ApplicationStarted;
        event EventHandler<CancelEventArgs> ApplicationValidating;
        event EventHandler<ApplicationClosingEventArgs> ApplicationClosing;
        event EventHandler ApplicationClosed;
    }
}

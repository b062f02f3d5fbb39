/*
 * Contract for a disposable splash screen. Callers set its name, product image and progress
 * message, show it with DisplaySplashScreen, report percent done through UpdateProgress, and hide
 * or show its progress bar and title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Platform.UpdateManager
{
    public interface ISplashInformation : IDisposable
    {
        string Name { get; set; }

        string ProductNameDisplay { get; set; }

        string ProgressMessage { set; }

        Image ImageProduct { set; }

        bool TopMost { get; set; }

        bool ProductStatusRunning { get; set; }

        void DisplaySplashScreen();

        void UpdateProgress(int percentComplete);

        Control GetControl();
        void HideProgressBar();

        void ShowProgressBar();

        void HideProductTitle();

        void ShowProductTitle();
    }
}

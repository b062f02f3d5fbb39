using System;

namespace Ralsanex.BatteryCalibration.Application
{
  static class Program
  {
    /// <summary>
    /// The main entry point of the battery calibration application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      System.Windows.Forms.Application.EnableVisualStyles();
      System.Windows.Forms.Application.Run(new MainForm());
    }
  }
}

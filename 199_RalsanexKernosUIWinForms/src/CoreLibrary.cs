/*
 * Declares byte-sized power status enums and a struct whose fields are laid out in declared order
 * for native interop. It also holds a public enum that names which side or corner of a rectangle
 * is rounded.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Media;


namespace Ralsanex.Kernos.UI.WinForms
{
  /// <summary>
  /// The values are separate bits, so they combine; for example, High | Charging is 9. Unknown is
  /// 255 and holds every bit, so test for it by equality.
  /// </summary>
  [Flags]
  internal enum BatteryChargeStatus : byte
  {
    High = 1,
    Low = 2,
    Critical = 4,
    Charging = 8,
    NoSystemBattery = 128,
    Unknown = 255
  }

  [Flags]
  internal enum ACPowerStatus : byte
  {
    Offline = 0,
    Online = 1,
    Unknown = 255
  }

  /// <summary>
  /// Sequential layout keeps the declared field order in memory. The byte-backed enum fields are
  /// one byte wide, and the reserved bytes hold each uint at its position.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal struct SYSTEM_POWER_STATUS_EX
  {
    public ACPowerStatus ACLineStatus;
    public BatteryChargeStatus BatteryFlag;
    public byte BatteryLifePercent;
    public byte Reserved1;
    public uint BatteryLifeTime;
    public uint BatteryFullLifeTime;
    public byte Reserved2;
    public byte BackupBatteryFlag;
    public byte BackupBatteryLifePercent;
    public byte Reserved3;
    public uint BackupBatteryLifeTime;
    public uint BackupBatteryFullLifeTime;
  }

  /// <summary>
  /// RoundedEdgePosition defines the placement of the rounded corners.
  /// ...............Top
  /// ..TL---------------------TR..
  /// .. |                     |  ..
  /// .. |                     |  ..
  /// Left         None        Right
  /// .. |                     |  ..
  /// .. |                     |  ..
  /// ..BL---------------------BR..
  /// ................Bottom......
  /// 
  /// </summary>
  public enum RoundedEdgePosition
  {
    Top = 0,
    Bottom = 1,
    Left = 2,
    Right = 3,
    TopLeft = 4,
    TopRight = 5,
    BottomLeft = 6,
    /// <summary>
    /// None comes after the eight sides and corners.
    /// </summary>
    BottomRight = 7,
    None = 8
  }
}

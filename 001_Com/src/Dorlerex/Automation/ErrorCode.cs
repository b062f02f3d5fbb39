#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dorlerex.Automation {

  #region Enums
  /// <summary>
  /// Error codes reported by test units and controllers
  /// </summary>
  public enum ErrorCode {
    /// <summary>
    /// No error
    /// </summary>
    [pbr::OriginalName("NO_ERROR")] NoError = 0,
    /// <summary>
    /// Generic failure, see message for details
    /// </summary>
    [pbr::OriginalName("FAILURE")] Failure = 1,
    /// <summary>
    /// Device must be connected to a WiFi network (Px50)
    /// </summary>
    [pbr::OriginalName("UNIT_NO_WIFI_CONNECTION")] UnitNoWifiConnection = 2,
    /// <summary>
    /// Battery level of the device is too low
    /// </summary>
    [pbr::OriginalName("UNIT_BATTERY_LEVEL_TOO_LOW")] UnitBatteryLevelTooLow = 3,
    /// <summary>
    /// Server with update files was not found on the unit (Fantasio, Mobile)
    /// </summary>
    [pbr::OriginalName("UNIT_UPDATE_SERVER_NOT_FOUND")] UnitUpdateServerNotFound = 4,
    /// <summary>
    /// Device is busy with another update process (CX, Fantasios)
    /// </summary>
    [pbr::OriginalName("UNIT_DEVICE_BUSY")] UnitDeviceBusy = 5,
    /// <summary>
    /// Communication error between controller and test unit
    /// </summary>
    [pbr::OriginalName("CLIENT_NETWORK_ERROR")] ClientNetworkError = 100,
    /// <summary>
    /// Checksums do not match
    /// </summary>
    [pbr::OriginalName("CLIENT_BAD_CHECKSUM")] ClientBadChecksum = 101,
    /// <summary>
    /// Server with update files not found
    /// </summary>
    [pbr::OriginalName("CLIENT_UPDATE_SERVER_NOT_FOUND")] ClientUpdateServerNotFound = 102,
    /// <summary>
    /// Unspecified test unit error, see message for details
    /// </summary>
    [pbr::OriginalName("UNIT_OTHER_ERROR")] UnitOtherError = 254,
    /// <summary>
    /// Unspecified controller error, see message for details
    /// </summary>
    [pbr::OriginalName("CLIENT_OTHER_ERROR")] ClientOtherError = 255,
  }

  #endregion

  #region Messages
  #endregion

}

#endregion Designer generated code

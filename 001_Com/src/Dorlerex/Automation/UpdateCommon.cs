#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dorlerex.Automation {

  #region Enums
  /// <summary>
  /// Values run in the order of a normal update, from 0 to 8, with Error at 9 outside that
  /// sequence; code that compares states numerically depends on this order.
  /// </summary>
  public enum UpdateState {
    [pbr::OriginalName("IDLE")] Idle = 0,
    [pbr::OriginalName("RESERVING_SPACE")] ReservingSpace = 1,
    [pbr::OriginalName("SPACE_RESERVED")] SpaceReserved = 2,
    [pbr::OriginalName("RECEIVING_FIRMWARE_DATA")] ReceivingFirmwareData = 3,
    [pbr::OriginalName("FIRMWARE_DATA_TRANSFER_COMPLETED")] FirmwareDataTransferCompleted = 4,
    [pbr::OriginalName("VALIDATING")] Validating = 5,
    [pbr::OriginalName("VALIDATION_COMPLETED")] ValidationCompleted = 6,
    [pbr::OriginalName("UPDATING_FIRMWARE")] UpdatingFirmware = 7,
    [pbr::OriginalName("FIRMWARE_UPDATE_COMPLETED")] FirmwareUpdateCompleted = 8,
    [pbr::OriginalName("ERROR")] Error = 9,
  }

  /// <summary>
  /// Unspecified is the proto default, so a missing field cannot be told apart from one explicitly
  /// left unset.
  /// </summary>
  public enum UpdateTechnique {
    [pbr::OriginalName("UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("FILE_TRANSFER")] FileTransfer = 1,
    [pbr::OriginalName("HTTP_SERVER")] HttpServer = 2,
  }

  /// <summary>
  /// Describes the type of the firmware actually being used for the update.
  /// </summary>
  public enum UpdateType {
    /// <summary>
    /// No update type set
    /// </summary>
    [pbr::OriginalName("NONE")] None = 0,
    /// <summary>
    /// File image for the firmware that contains files to be copied over existing files
    /// </summary>
    [pbr::OriginalName("IMAGE")] Image = 1,
    /// <summary>
    /// Ostree for the firmware
    /// </summary>
    [pbr::OriginalName("OSTREE_ALL")] OstreeAll = 2,
    /// <summary>
    /// Ostree using http server only
    /// </summary>
    [pbr::OriginalName("OSTREE_HTTP_ONLY")] OstreeHttpOnly = 3,
    /// <summary>
    /// Ostree using file exchange service only
    /// </summary>
    [pbr::OriginalName("OSTREE_FILE_EXCHANGE_ONLY")] OstreeFileExchangeOnly = 4,
  }

  #endregion

  #region Messages
  #endregion

}

#endregion Designer generated code

/*
 * Declares two Protobuf enums: where a file comes from and whether it has been sent; the wire
 * carries their numbers, not names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dorlerex.Automation {

  #region Enums
  public enum FileOrigin {
    [pbr::OriginalName("LOCAL")] Local = 0,
    [pbr::OriginalName("UPDATE_SERVER")] UpdateServer = 1,
  }

  /// <summary>
  /// An unset field reads as NotTransferred (0); Transferred is 255.
  /// </summary>
  public enum TransferState {
    [pbr::OriginalName("NOT_TRANSFERRED")] NotTransferred = 0,
    [pbr::OriginalName("TRANSFERRED")] Transferred = 255,
  }

  #endregion

  #region Messages

  #endregion

}

#endregion Designer generated code

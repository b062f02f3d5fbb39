/*
 * Declares two Protobuf enums, one for a compression kind and one for a data format; each member's
 * OriginalName attribute keeps its schema name, which Protobuf reflection and JSON formatting use
 * in place of the C# name.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dorlerex.Automation {

  #region Enums
  /// <summary>
  /// Zero (None) is the value an unset field reads as.
  /// </summary>
  public enum CompressionType {
    [pbr::OriginalName("NONE")] None = 0,
    [pbr::OriginalName("DEFLATE")] Deflate = 1,
    [pbr::OriginalName("ZLIB")] Zlib = 2,
    [pbr::OriginalName("GZIP")] Gzip = 3,
    [pbr::OriginalName("ZIP_ARCHIVE")] ZipArchive = 4,
    [pbr::OriginalName("BROTLI")] Brotli = 5,
    [pbr::OriginalName("TAR_GZ")] TarGz = 6,
  }

  public enum DataFormat {
    [pbr::OriginalName("NATIVE")] Native = 0,
    [pbr::OriginalName("JSON")] Json = 1,
    [pbr::OriginalName("XML")] Xml = 2,
  }

  #endregion

  #region Messages

  #endregion

}

#endregion Designer generated code

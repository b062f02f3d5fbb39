#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dorlerex.Automation {

  #region Enums
  /// <summary>
  /// System is 0, so an unset source reads as System.
  /// </summary>
  public enum JobSource {
    [pbr::OriginalName("JOB_SOURCE_SYSTEM")] System = 0,
    [pbr::OriginalName("JOB_SOURCE_TESTUNIT")] Testunit = 1,
    [pbr::OriginalName("JOB_SOURCE_MOBILE")] Mobile = 2,
  }

  /// <summary>
  /// Verdict taken from: https://app.golden.com/public/vocabularies/testlab
  /// </summary>
  public enum Verdict {
    /// <summary>
    /// The verdict has not been set yet
    /// </summary>
    [pbr::OriginalName("VERDICT_NONE")] None = 0,
    /// <summary>
    /// The test met its success criteria.
    /// </summary>
    [pbr::OriginalName("VERDICT_PASS")] Pass = 1,
    /// <summary>
    /// The test did not meet its success criteria.
    /// </summary>
    [pbr::OriginalName("VERDICT_FAIL")] Fail = 2,
    /// <summary>
    /// The results of the test do not make sense and the result is inconclusive
    /// </summary>
    [pbr::OriginalName("VERDICT_UNKNOWN")] Unknown = 3,
    /// <summary>
    /// The conditions of the verdict have not been determined
    /// </summary>
    [pbr::OriginalName("VERDICT_UNDETERMINED")] Undetermined = 4,
  }

  #endregion

  #region Messages
  #endregion

}

#endregion Designer generated code

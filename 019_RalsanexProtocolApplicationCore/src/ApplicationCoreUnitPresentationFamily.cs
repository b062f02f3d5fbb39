namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// ApplicationCore unit presentation family enum
  /// </summary>
  public enum ApplicationCoreUnitPresentationFamily
  {
    /// <summary>
    /// UI presentation family
    /// </summary>
    UI = 1,   

    /// <summary>
    /// Report presentation family
    /// </summary>
    Report = 2,

    /// <summary>
    /// Other names the publishers give the UI family: control screens, scenario manager screens,
    /// application presentation management.
    /// </summary>
    Control = UI,
    ScenarioManager = UI,
    ApplicationPresentationManagement = UI,

    /// <summary>
    /// Other names the publishers give the report family.
    /// </summary>
    ShellAndReport = Report,
    ApplicationPresentationGeneration = Report,

    /// <summary>
    /// The name 112's datacom director UI installer gives the UI family.
    /// </summary>
    Application = UI,
    // 018's pattern installers: the UI installer's and the report installer's families.
    Unit1 = UI,
    Protocol = Report,
    // 107's SONET/SDH feature UI installer.
    Sdh = UI,
    // 052's SONET/DSn decoupled scenario presentations (FTB-1 UI and FTB-1 report).
    Ftb1UI = UI,
    Ftb1Report = Report
  }
}

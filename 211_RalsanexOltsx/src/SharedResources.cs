/*
 * Exposes strings from the Resources class as public static read-only properties, each named after
 * the resource it returns. Each getter reads Resources again on every call, so nothing is cached
 * here.
 */
namespace Ralsanex.Oltsx {
  using Ralsanex.Oltsx.Properties;

  /// <summary>
  /// Has no declared constructor, so a public parameterless one exists; instances can be created
  /// but carry no state.
  /// </summary>
  public sealed class SharedResources {

    /// <summary>
    /// Each property is a plain pass-through, so a missing or renamed Resources entry shows up as a
    /// build error in this class rather than in its callers.
    /// </summary>
    public static string Pass { get { return Resources.Pass; } }
    public static string Fail { get { return Resources.Fail; } }
    public static string AvgLoss { get { return Resources.AvgLoss; } }
    public static string WorstLoss { get { return Resources.WorstLoss; } }    
    public static string DorlerexOneCord { get { return Resources.DorlerexOneCord; } }
    public static string Length { get { return Resources.Length; } }
    public static string Loopback { get { return Resources.Loopback; } }
    public static string OrlLoopback { get { return Resources.OrlLoopback; } }
    public static string Loss { get { return Resources.Loss; } }
    public static string Main { get { return Resources.Main; } }
    public static string NoReference { get { return Resources.NoReference; } }
    public static string OneCord { get { return Resources.OneCord; } }
    public static string ReferenceLoss { get { return Resources.ReferenceLoss; } }
    public static string RefGrade { get { return Resources.RefGrade; } }
    public static string Remote { get { return Resources.Remote; } }
    public static string StdGrade { get { return Resources.StdGrade; } }
    public static string SummaryListSepar { get { return Resources.SummaryListSepar; } }
    public static string CustomPassFailThresh { get { return Resources.CustomPassFailThresh; } }
    public static string CustomPassFailThreshAbrev { get { return Resources.CustomPassFailThreshAbrev; } }
    public static string CteeExampleFmt { get { return Resources.CteeExampleFmt; } }
    public static string TcVerif { get { return Resources.TcVerif; } }
    public static string ORLReference { get { return Resources.ORLReference; } }
    public static string ThreeCords { get { return Resources.ThreeCords; } }
    public static string TwoCords { get { return Resources.TwoCords; } }
    public static string Unspecified { get { return Resources.Unspecified; } }
    public static string Reference { get { return Resources.Reference; } }
    public static string ListBullet { get { return Resources.ListBullet; } }
    public static string Others { get { return Resources.Others; } }
    public static string Custom { get { return Resources.Custom; } }
    public static string DefaultTestCfgName { get { return Resources.DefaultTestCfgName; } }
    public static string NegativeValue { get { return Resources.NegativeValue; } }
    public static string InsertionLoss { get { return Resources.InsertionLoss; } }
    public static string Power { get { return Resources.Power; } }
    public static string DynLossBudget { get { return Resources.DynLossBudget; } }
    public static string FixedLinkLossThresh { get { return Resources.FixedLinkLossThresh; } }    
    public static string NbConnections { get { return Resources.NbConnections; } }
    public static string NbSplices { get { return Resources.NbSplices; } }
    public static string OM1Desc { get { return Resources.OM1Desc; } }
    public static string OM2Desc { get { return Resources.OM2Desc; } }
    public static string OM3Desc { get { return Resources.OM3Desc; } }
    public static string OM4Desc { get { return Resources.OM4Desc; } }
    public static string OneSplice { get { return Resources.OneSplice; } }
    public static string OS1Desc { get { return Resources.OS1Desc; } }
    public static string OS2Desc { get { return Resources.OS2Desc; } }
    public static string MeterHdr { get { return Resources.MeterHdr; } }
  }
}

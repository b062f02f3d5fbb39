/*
 * Defines exactly two unit presentation group ids, one in the UI family and one in the Report
 * family, each exposed through a static property.
 */
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Application.Framework
{
  /// <summary>
  /// A Ftb1 application specific unit presentation group id.
  /// </summary>
  public sealed class Ftb1UnitPresentationGroupID : ApplicationCoreUnitPresentationGroupID
  {
        /// <summary>
        /// Private, so the sealed class has no instances other than the two static ones below.
        /// </summary>
        private Ftb1UnitPresentationGroupID(string id, ApplicationCoreUnitPresentationFamily family) :
            base(id, family)
        {
        }

        public static Ftb1UnitPresentationGroupID UI
    {
        get { return m_ui; }
    }
    
    public static Ftb1UnitPresentationGroupID Report
    {
        get { return m_report; }
    }

    /// <summary>
    /// Static initializers run before the type is first used, so UI and Report never return null.
    /// </summary>
    private static Ftb1UnitPresentationGroupID m_ui = new Ftb1UnitPresentationGroupID("Ftb1UIUnitPresentation", ApplicationCoreUnitPresentationFamily.UI);
    private static Ftb1UnitPresentationGroupID m_report = new Ftb1UnitPresentationGroupID("Ftb1ReportUnitPresentation", ApplicationCoreUnitPresentationFamily.Report);
    }
}

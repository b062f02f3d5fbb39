/*
 * Builds the fractional configuration report presenters for Ds0 and E0. Unlike the other factories
 * here, each method takes a model provider and layout parameters as well as the view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFractionalReportPresenterFactory : ITypedFactory
  {
    /// <summary>
    /// Both methods use the same layout parameter type, so one object can serve either presenter;
    /// only the view and model provider types differ. The names say AppControl but the methods
    /// return report presenters, so callers must use the names as written.
    /// </summary>
    Ds0FractionalConfigurationReportPresenter        CreateDs0FractionalConfigAppControlPresenter       ( IDs0FractionalConfigurationReportView  view,
                                                                                                         IDs0FractionalConfigurationReportModelProvider modelProvider, 
                                                                                                         IFractionalConfigurationLayoutParam      layoutParam  );
    E0FractionalConfigurationReportPresenter         CreateE0FractionalConfigAppControlPresenter        ( IE0FractionalConfigurationReportView   view,
                                                                                                         IE0FractionalConfigurationReportModelProvider  modelProvider,
                                                                                                         IFractionalConfigurationLayoutParam      layoutParam  );
  }
}

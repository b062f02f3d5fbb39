/*
 * Fills the header, title and date fields of the report-details section from a report-details
 * model. Registration creates one item presenter for each view item: text fields use a string
 * translator and the date uses a date-time translator. Connecting subscribes the handler, and each
 * delivery pushes the three model fields into those presenters. The handler dereferences the
 * presenter fields, so it relies on registration having run before any delivery, and on no
 * delivery arriving after disconnect has cleared them.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.Application.Framework
{
  [SuppressMessage("Microsoft.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Name convention.")]
  public class ReportDetailsReportPresenter : DbModelApplicationViewPresenter
  {
    private IDbDataValueTextViewItemPresenter m_headerPresenter;
    private IDbDataValueTextViewItemPresenter m_titlePresenter;
    private IDbDataDateTimeViewItemPresenter m_reportDateTimePresenter;

    private IReportDetailsReportView View { get; set; }
    private IReportDetailsReportModelProvider ModelProvider { get; set; }

    public ReportDetailsReportPresenter(IReportDetailsReportView view,
                                        IReportDetailsReportModelProvider modelProvider,
                                        IModelDistributionManagerFactory modelDistributionManagerFactory,
                                        IViewItemPresenterFactory viewItemPresenterFactory)
      : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
    {
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");

      View = view;
      ModelProvider = modelProvider;
    }

    protected sealed override void OnRegisterViewItemPresenter()
    {
      // One string translator instance is shared by the header and title presenters.
      ValueTranslatorString valueTranslatorString = new ValueTranslatorString();

      // View.Header, Title and Date are read here; in ReportDetailsReportSection they stay null
      // until OnWrapControlsInViewItems has run.
      m_headerPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.Header, valueTranslatorString);
      m_titlePresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.Title, valueTranslatorString);
      m_reportDateTimePresenter = ViewItemPresenterFactory.CreateDbDataDateTimeViewItemPresenter(View.Date, new ValueTranslatorDateTime());

      RegisterViewItemPresenter(m_headerPresenter);
      RegisterViewItemPresenter(m_titlePresenter);
      RegisterViewItemPresenter(m_reportDateTimePresenter);
    }

    protected sealed override void OnApplicationConnectModels()
    {
      // Instant delivery means every change to the report-details model is pushed straight into
      // the three fields.
      ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ReportDetailsModelID).
                                              To(ReportDetailsModelReceivedHandler).
                                              At(DeliveryRate.Instant));
    }

    protected sealed override void OnApplicationDisconnectModels()
    {
      // Dropping the references releases the item presenters; a later registration creates fresh
      // ones.
      m_headerPresenter = null;
      m_titlePresenter = null;
      m_reportDateTimePresenter = null;
    }

    private void ReportDetailsModelReceivedHandler(IModelID modelID, IDbObject dataModel)
    {
      IDbReportDetailsModel model = (IDbReportDetailsModel)dataModel;

      m_headerPresenter.SetDbData(model.ReportHeader);
      m_titlePresenter.SetDbData(model.ReportTitle);
      // Passes the raw UTC-seconds value; turning it into displayed text is left to the date-time
      // presenter and its ValueTranslatorDateTime.
      m_reportDateTimePresenter.SetDbData(model.ReportDateTimeInUTCSeconds);
    }
  }
}

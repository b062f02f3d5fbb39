/*
 * Decides whether the report shows a logo, and which image it shows, from a report-generation-info
 * model delivered by model distribution. When models connect, the presenter subscribes to that
 * model's ID. Each delivery runs the handler, which sets the view's image first and then shows or
 * hides the logo row. A configured file path takes priority. With no path, the manufacturer logo
 * from the product manifest is used when OemId is not -1, falling back to the embedded dorlerex
 * resource.
 */
using System.IO;
using System.Diagnostics.CodeAnalysis;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Framework
{

  [SuppressMessage("Microsoft.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Name convention.")]
  public class LogoReportPresenter : DbModelApplicationViewPresenter
  {
    private ILogoReportView View { get; set; }
    private ILogoReportModelProvider ModelProvider { get; set; }
    private IClientApplicationInfo ApplicationInfo { get; set; }

    public LogoReportPresenter(ILogoReportView view,
                               ILogoReportModelProvider modelProvider,
                               IModelDistributionManagerFactory modelDistributionManagerFactory,
                               IViewItemPresenterFactory viewItemPresenterFactory,
                               IClientApplicationInfo applicationInfo)
      : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
    {
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(applicationInfo, "applicationInfo");

      View = view;
      ModelProvider = modelProvider;
      ApplicationInfo = applicationInfo;
    }

    protected sealed override void OnApplicationConnectModels()
    {
      // Instant delivery makes each update to the report-generation-info model re-run the handler,
      // so the logo follows later changes too.
      ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ReportGenerationInfoModelID).At(DeliveryRate.Instant).To(OnReportGenerationInfoModelHandler));
    }

    private void OnReportGenerationInfoModelHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
    {
      // The cast assumes this model ID only ever delivers an IDbReportGenerationInfoModel; any
      // other object throws InvalidCastException.
      IDbReportGenerationInfoModel model = (IDbReportGenerationInfoModel) data;

      if(model.LogoEnable.Value)
      {
        if(string.IsNullOrEmpty(model.ReportLogoPath.Value) == false)
        {
          // A path that is set but points to no existing file hides the logo; it does not fall
          // back to the manufacturer logo.
          if(File.Exists(model.ReportLogoPath.Value))
          {
            // Image.FromFile keeps the file locked until the image is disposed, so the image is
            // copied into a new Bitmap and the loaded one is released at the end of the using
            // block.
            using(System.Drawing.Image image = System.Drawing.Image.FromFile(model.ReportLogoPath.Value))
            {
              View.Logo = new System.Drawing.Bitmap(image);
            }
            View.ShowLogo(true);
          }
          else
          {
            View.ShowLogo(false);
          }
        }
        else
        {
          // With no path configured, an OemId of -1 hides the logo.
          if(ApplicationInfo.ProductManifest.ManufacturerInformation.OemId != -1)
          {
            View.Logo = ApplicationInfo.ProductManifest.ManufacturerInformation.Logo ?? Properties.Resources.dorlerex;
            View.ShowLogo(true);
          }
          else
          {
            View.ShowLogo(false);
          }
        }
      }
      else
      {
        View.ShowLogo(false);
      }
    }
  }
}

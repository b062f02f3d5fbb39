/*
 * Connects a report-generation screen to several database models in both directions. User edits
 * arrive through view item presenters, or through raw selection events for the drive and logo
 * lists, and are written into the model controllers that the model provider exposes. Model updates
 * come back through the distribution handlers registered in OnApplicationConnectModels, which push
 * values into the view item presenters and lists. Those handlers write through the presenter
 * fields, so they depend on OnRegisterViewItemPresenter having run and on no deliveries after
 * OnApplicationDisconnectView clears the fields. A one-shot chain through the active unit monitor
 * and the selection unit info model captures the unit name, which seeds a timestamped default file
 * name that is renewed after every save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Framework
{

  /// <summary>
  /// presenter implementation for the ReportGenerationViewPresenter view.
  /// </summary>
  public class ReportGenerationViewPresenter : DbModelApplicationViewPresenter
  {
    /// <summary>
    /// The presenter ftb:m_jobIDViewItemPresenter
    /// </summary>
    private IDbDataValueTextViewItemPresenter m_jobIDViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_circuitIDViewItemPresenter
    /// </summary>
    private IDbDataValueTextViewItemPresenter m_circuitIDViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_contractorNameViewItemPresenter
    /// </summary>
    private IDbDataValueTextViewItemPresenter m_contractorNameViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_customerNameViewItemPresenter
    /// </summary>
    private IDbDataValueTextViewItemPresenter m_customerNameViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_operatorNameViewItemPresenter
    /// </summary>
    private IDbDataValueTextViewItemPresenter m_operatorNameViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_commentViewItemPresenter
    /// </summary>
    private IDbDataValueTextViewItemPresenter m_commentViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_restoreDefaultButtonViewItemPresenter
    /// </summary>
    private IDbDataButtonViewItemPresenter m_restoreDefaultButtonViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_reportHeaderViewItemPresenter
    /// </summary>
    private IDbDataValueTextViewItemPresenter m_reportHeaderViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_reportTitleViewItemPresenter
    /// </summary>
    private IDbDataValueTextViewItemPresenter m_reportTitleViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_loggerInReportViewItemPresenter
    /// </summary>
    private IDbDataBoolBooleanViewItemPresenter m_loggerInReportViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_fileNameViewItemPresenter
    /// </summary>
    private IDbDataValueTextViewItemPresenter m_fileNameViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_saveReportButtonViewItemPresenter
    /// </summary>
    private IDbDataButtonViewItemPresenter m_saveReportButtonViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_viewReportViewItemPresenter
    /// </summary>
    private IDbDataBoolBooleanViewItemPresenter m_viewReportViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_reportPromptViewItemPresenter
    /// </summary>
    private IDbDataBoolBooleanViewItemPresenter m_reportPromptViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_fileFormatSelectorViewItemPresenter
    /// </summary>
    private IDbDataValidListViewItemPresenter<ReportFileFormat> m_fileFormatSelectorViewItemPresenter;
    /// <summary>
    /// The presenter fti:m_logoEnableViewItemPresenter
    /// </summary>
    private IDbDataBoolBooleanViewItemPresenter m_logoEnableViewItemPresenter;

    /// <summary>
    /// The property [view:View].
    /// Gets or sets the value of the view implementation to which the presenter ReportGenerationViewPresenter communicates.
    /// </summary>
    private IReportGenerationView View { get; set; }

    /// <summary>
    /// The property [modelv:ModelProvider].
    /// Gets or sets the value of the model view set provider.
    /// </summary>
    private IReportGenerationViewModelProvider ModelProvider { get; set; }

    /// <summary>
    /// Model ID of the selection unit info model for the active scenario. It is set in
    /// OnActiveUnitMonitorReceivedHandler and used later in OnSelectionUnitInfoReceivedHandler to
    /// remove that same subscription.
    /// </summary>
    private IModelID m_dbSelectionUnitInfoId;
    /// <summary>
    /// Unit name taken from the selection unit info model and used as the base of
    /// BuildDefaultFileName. It stays null until that model arrives, and a StringBuilder built from
    /// null starts empty, so the default name is then just the underscore-prefixed timestamp.
    /// </summary>
    private string m_testApplicationName;


    /// <summary>
    /// The constructor fnp:ReportGenerationViewPresenter(view) that assigns
    /// to parameter view to property view.
    /// </summary>
    public ReportGenerationViewPresenter(IReportGenerationView view, IReportGenerationViewModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
      : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
    {
      // The base constructor has already received view by this point, so these checks run after
      // it. They still make sure neither value is stored as null.
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");

      // View is kept here with its specific interface so the presenter can reach report items such
      // as JobID and SaveToDrives. The base class only receives the general view.
      View = view;
      ModelProvider = modelProvider;
    }

    //---------------------------------------------------------------------
    // overrides of Application Presenter
    //---------------------------------------------------------------------

    /// <summary>
    /// This methods is used to connect the application negotiator to the view.
    /// </summary>
    protected override sealed void OnApplicationConnectView()
    {
      // register event handlers 
      View.SaveToDrives.SelectionChanged += SaveToDrivesSelectionChanged;
      // The drive and logo selectors are not wrapped in view item presenters, so their changes
      // come in as plain events. OnApplicationDisconnectView unsubscribes both handlers.
      View.AvailableLogos.SelectionChanged += AvailableLogosSelectionChanged;
    }

    /// <summary>
    /// This methods is used to register view items to the view
    /// with the application.
    /// </summary>
    protected override sealed void OnRegisterViewItemPresenter()
    {
      // create new view item presenters
      m_jobIDViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
        this.View.JobID,
        new ValueTranslatorString(),
        new PresenterOpHandler<string>(this.OnJobIDHandler),
        30,
        Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.EnterJobIdMsg,
        InputManagerCreatorHelper.CreateStringTextInputManager);

      // Every job information text field follows the same pattern: view item, string translator,
      // handler that writes to the job information controller, a numeric argument, a prompt
      // message and the string input manager creator.
      m_circuitIDViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
        this.View.CircuitID,
        new ValueTranslatorString(),
        new PresenterOpHandler<string>(this.OnCircuitIDHandler),
        30,
        Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.EnterCircuitIdMsg,
        InputManagerCreatorHelper.CreateStringTextInputManager);

      m_contractorNameViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
        this.View.ContractorName,
        new ValueTranslatorString(),
        new PresenterOpHandler<string>(this.OnContractorNameHandler),
        30,
        Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.EnterContractorNameMsg,
        InputManagerCreatorHelper.CreateStringTextInputManager);

      m_customerNameViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
        this.View.CustomerName,
        new ValueTranslatorString(),
        new PresenterOpHandler<string>(this.OnCustomerNameHandler),
        30,
        Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.EnterCustomerNameMsg,
        InputManagerCreatorHelper.CreateStringTextInputManager);    
      
      m_operatorNameViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
        this.View.OperatorName,
        new ValueTranslatorString(),
        new PresenterOpHandler<string>(this.OnOperatorNameHandler),
        30,
        Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.EnterOperatorNameMsg,
        InputManagerCreatorHelper.CreateStringTextInputManager);

      // The comment field passes 256 where the other job text fields pass 30.
      m_commentViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
        this.View.Comment,
        new ValueTranslatorString(),
        new PresenterOpHandler<string>(this.OnCommentHandler),
        256,
        Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.EnterCommentMsg,
        InputManagerCreatorHelper.CreateStringTextInputManager);

      // The button handler takes no value. Pressing it calls RestoreToDefault on the job
      // information controller.
      m_restoreDefaultButtonViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(
        this.View.RestoreDefaultButton,
        new PresenterOpHandler(this.OnRestoreDefaultButtonPressed));

      // register view item presenter with base
      this.RegisterViewItemPresenter(m_jobIDViewItemPresenter);
      // The six job information items and the restore button are registered as one group, before
      // the report details items are created.
      this.RegisterViewItemPresenter(m_circuitIDViewItemPresenter);
      this.RegisterViewItemPresenter(m_contractorNameViewItemPresenter);
      this.RegisterViewItemPresenter(m_customerNameViewItemPresenter);
      this.RegisterViewItemPresenter(m_operatorNameViewItemPresenter);
      this.RegisterViewItemPresenter(m_commentViewItemPresenter);
      this.RegisterViewItemPresenter(m_restoreDefaultButtonViewItemPresenter);
      
      
      // Header, title and logger toggle belong to the report details model and are filled by
      // OnReportDetailsModelHandler.
      m_reportHeaderViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
        this.View.ReportHeader,
        new ValueTranslatorString(),
        new PresenterOpHandler<string>(this.OnReportHeaderHandler),
        30,
        Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.EnterReportHeaderMsg,
        InputManagerCreatorHelper.CreateStringTextInputManager);

      m_reportTitleViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
        this.View.ReportTitle,
        new ValueTranslatorString(),
        new PresenterOpHandler<string>(this.OnReportTitleHandler),
        30,
        Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.EnterReportTitleMsg,
        InputManagerCreatorHelper.CreateStringTextInputManager);

      // The logger toggle uses the boolean presenter, so its handler receives a bool and not a
      // string.
      m_loggerInReportViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
        View.LoggerInReport,
        new PresenterOpHandler<bool>(this.OnLoggerInReportSelectionChanged));

      // register view item presenter with base
      this.RegisterViewItemPresenter(m_reportHeaderViewItemPresenter);
      this.RegisterViewItemPresenter(m_reportTitleViewItemPresenter);
      this.RegisterViewItemPresenter(m_loggerInReportViewItemPresenter);
      

      // The file name belongs to the report generation info model. Apart from user input,
      // OnFileNameHandler is also called directly with a generated default name after unit info
      // arrives and after each save.
      m_fileNameViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(
        View.FileName,
        new ValueTranslatorString(),
        new PresenterOpHandler<string>(this.OnFileNameHandler),
        128,
        Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.EnterFileNameMsg,
        InputManagerCreatorHelper.CreateStringTextInputManager);

      // The save button is bound to the GenerateReport data of the report generation model in
      // OnReportGenerationModelHandler. Its handler runs the whole save sequence.
      m_saveReportButtonViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(
        View.SaveReportButton,
        new PresenterOpHandler(this.OnSaveReportButtonPressed));

      m_viewReportViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
        View.ViewReport,
        new PresenterOpHandler<bool>(OnViewReportSelectionChanged));

      m_reportPromptViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
        View.ReportPrompt,
        new PresenterOpHandler<bool>(OnReportPromptSelectionChanged));

      m_logoEnableViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
        View.LogoEnable,
        new PresenterOpHandler<bool>(OnLogoEnableSelectionChanged));

      // The reference object supplies the list of allowed ReportFileFormat values that the
      // selector offers.
      ReportFileFormatValidListReference validListRef = new ReportFileFormatValidListReference();
      m_fileFormatSelectorViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ReportFileFormat>(
        this.View.FileFormat,
        validListRef.ReferenceList,
        new PresenterOpHandler<ReportFileFormat>(this.OnReportFileFormatSelectionChanged),
        true);

      // register view item presenter with base
      RegisterViewItemPresenter(m_fileNameViewItemPresenter);
      RegisterViewItemPresenter(m_saveReportButtonViewItemPresenter);
      RegisterViewItemPresenter(m_viewReportViewItemPresenter);
      RegisterViewItemPresenter(m_reportPromptViewItemPresenter);
      RegisterViewItemPresenter(m_logoEnableViewItemPresenter);        
      // The file format selector is registered last. All of its siblings are created before any
      // registration in this group.
      RegisterViewItemPresenter(m_fileFormatSelectorViewItemPresenter);
    }

    /// <summary>
    /// Registers six model subscriptions at instant delivery rate, each pairing a model ID with its
    /// handler. Five of them last for the presenter's lifetime. The active unit monitor
    /// subscription removes itself after its first delivery.
    /// </summary>
    protected override sealed void OnApplicationConnectModels()
    {
      // assign model IDs
      this.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ReportGenerationModelID).At(DeliveryRate.Instant).To(OnReportGenerationModelHandler));
      this.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ReportJobInformationModelID).At(DeliveryRate.Instant).To(OnReportJobInformationModelHandler));
      this.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ReportGenerationInfoModelID).At(DeliveryRate.Instant).To(OnReportGenerationInfoModelHandler));
      this.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ReportDetailsModelID).At(DeliveryRate.Instant).To(OnReportDetailsModelHandler));

      this.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DriveDetectionModelID).At(DeliveryRate.Instant).To(OnDriveDetectionModelHandler));
      // This entry calls To before At. The fluent order does not change what is registered, which
      // is the monitor ID, its handler and instant delivery.
      this.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DbActiveUnitMonitorID).To(OnActiveUnitMonitorReceivedHandler).At(DeliveryRate.Instant));
    }

    /// <summary>
    /// Rebuilds the drive selector from the drive detection model. Every available drive name goes
    /// into the entry list, and the model's current drive is then selected.
    /// </summary>
    void OnDriveDetectionModelHandler(IModelID modelID, IDbObject dataModel)
    {
      IDbDriveDetectionModel model = (IDbDriveDetectionModel)dataModel;

      IList<string> removableDrives = new List<string>();

      // Each entry of AvailableList contributes its DriveName value in list order. For example,
      // two drives named E: and F: give the entry list E:, F:.
      foreach (IDbDriveDetailsModel driveDetails in model.AvailableDrivesDetails.AvailableList)
      {
        removableDrives.Add(driveDetails.DriveName.Value);
      }
      View.SaveToDrives.SetEntryList(removableDrives);
      // The selected entry comes from the model's current value and not from the user's previous
      // choice. This differs from the logo list, which keeps an existing choice.
      View.SaveToDrives.SelectedEntryText = model.AvailableDrivesDetails.Value.DriveName.Value;
    }


    /// <summary>
    /// This methods is used to disconnect the application negotiator 
    /// from the view.
    /// </summary>
    protected override sealed void OnApplicationDisconnectView()
    {
      // Clearing the fields releases the view item presenters. The model handlers write through
      // these fields, so they depend on deliveries stopping once the view is disconnected.
      m_jobIDViewItemPresenter = null;
      m_circuitIDViewItemPresenter = null;
      m_contractorNameViewItemPresenter = null;
      m_customerNameViewItemPresenter = null;
      m_operatorNameViewItemPresenter = null;
      m_commentViewItemPresenter = null;
      m_restoreDefaultButtonViewItemPresenter = null;
      m_reportHeaderViewItemPresenter = null;
      m_reportTitleViewItemPresenter = null;
      m_loggerInReportViewItemPresenter = null;
      m_fileNameViewItemPresenter = null;
      m_saveReportButtonViewItemPresenter = null;
      m_viewReportViewItemPresenter = null;
      m_reportPromptViewItemPresenter = null;
      m_logoEnableViewItemPresenter = null;
      m_fileFormatSelectorViewItemPresenter = null;

      // deregister event handlers 
      View.SaveToDrives.SelectionChanged -= SaveToDrivesSelectionChanged;
      // This matches the subscription made in OnApplicationConnectView, so the view no longer
      // calls into this presenter.
      View.AvailableLogos.SelectionChanged -= AvailableLogosSelectionChanged;
    }

    /// <summary>
    /// Pushes all six job information values into their text presenters. The controller written by
    /// the job handlers below is the source of these updates.
    /// </summary>
    void OnReportJobInformationModelHandler(IModelID modelID, IDbObject dataModel)
    {
      IDbReportJobInformationModel model = (IDbReportJobInformationModel)dataModel;

      m_jobIDViewItemPresenter.SetDbData(model.JobId);
      m_circuitIDViewItemPresenter.SetDbData(model.CircuitId);
      m_contractorNameViewItemPresenter.SetDbData(model.ContractorName);
      m_customerNameViewItemPresenter.SetDbData(model.CustomerName);
      m_operatorNameViewItemPresenter.SetDbData(model.OperatorName);
      m_commentViewItemPresenter.SetDbData(model.Comment);
    }

    void OnReportGenerationModelHandler(IModelID modelID, IDbObject dataModel)
    {
      IDbReportGenerationModel model = (IDbReportGenerationModel)dataModel;
      // Binding the button to GenerateReport lets the model's data drive the button's presenter.
      m_saveReportButtonViewItemPresenter.SetDbData(model.GenerateReport);
    }

    void OnReportGenerationInfoModelHandler(IModelID modelID, IDbObject dataModel)
    {
      IDbReportGenerationInfoModel model = (IDbReportGenerationInfoModel)dataModel;
      // File format, file name and the three toggles each take their values from the report
      // generation info model.
      m_fileFormatSelectorViewItemPresenter.SetDbData(model.FileFormat);
      m_fileNameViewItemPresenter.SetDbData(model.FileName);
      m_logoEnableViewItemPresenter.SetDbData(model.LogoEnable);
      m_reportPromptViewItemPresenter.SetDbData(model.ReportPrompt);
      m_viewReportViewItemPresenter.SetDbData(model.ViewReport);

      // The current logo selection is read before the entry list is replaced, so a user's choice
      // can survive a model refresh.
      string availableSelectedLogo = View.AvailableLogos.SelectedEntryText;

      View.AvailableLogos.SetEntryList(model.AvailableLogos.AvailableList);
      // If the earlier selection is still in the new list, it is kept. Otherwise the model's value
      // is used. For example, with the earlier selection B and a new list of A and C, IndexOf
      // returns -1 and the model's value is selected. A null earlier selection also falls through
      // to the model's value unless the list contains null.
      View.AvailableLogos.SelectedEntryText = model.AvailableLogos.AvailableList.IndexOf(availableSelectedLogo) != -1 ? availableSelectedLogo : model.AvailableLogos.Value;
      // The logo list can only be changed when the model marks AvailableLogos as Editable. Any
      // other state disables it.
      View.AvailableLogos.Enabled = model.AvailableLogos.State == DataState.Editable;
    }

    void OnReportDetailsModelHandler(IModelID modelID, IDbObject dataModel)
    {
      IDbReportDetailsModel model = (IDbReportDetailsModel)dataModel;
      // These are the report details values that OnLoggerInReportSelectionChanged,
      // OnReportTitleHandler and OnReportHeaderHandler write back.
      m_loggerInReportViewItemPresenter.SetDbData(model.LoggerInReport);
      m_reportHeaderViewItemPresenter.SetDbData(model.ReportHeader);
      m_reportTitleViewItemPresenter.SetDbData(model.ReportTitle);
    }

    /// <summary>
    /// Uses the active unit monitor once to find which selection unit info model to follow. The
    /// currently activated scenario manager's ID is turned into a model ID by the provider's
    /// operation.
    /// </summary>
    void OnActiveUnitMonitorReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      // Get the currently selected unit scenario...
      IDbActiveUnitMonitor model = (IDbActiveUnitMonitor)dataModel;
      // Only the Value of this data is used, to look up the selection unit info model ID.
      IDbData<OrganizationID> currentlyActivatedData = model.CurrentlyActivatedScenarioManager;
      // Get the Db Selection Unit Info ID to hook on to
      m_dbSelectionUnitInfoId = ModelProvider.SelectionUnitInfoProviderOperation.GetSelectionUnitInfoModelID(currentlyActivatedData.Value);
      // Relay the call to get the specific unit information model (i.e. file name formatting from unit name)
      ModelDistributionOrder.Add(Distribution.Of(m_dbSelectionUnitInfoId).To(OnSelectionUnitInfoReceivedHandler).At(DeliveryRate.Instant));
      // Removing the monitor subscription makes this handler run once. Later changes of the active
      // scenario do not resubscribe.
      ModelDistributionOrder.Remove(ModelProvider.DbActiveUnitMonitorID);
      // The Add and Remove above are only queued. This call applies both changes together.
      ModelDistributionOrder.ApplyOrderModifications();
    }

    /// <summary>
    /// Stores the unit name, sets a default file name built from it, and then drops its own
    /// subscription.
    /// </summary>
    void OnSelectionUnitInfoReceivedHandler(IModelID modelId, IDbObject dataModel)
    {
      IDbSelectionUnitInfo model = (IDbSelectionUnitInfo)dataModel;
      // The name is kept for every later BuildDefaultFileName call, including the one after each
      // save.
      m_testApplicationName = model.Name.Value;
      // Get a new file name based on the new unit name
      OnFileNameHandler(BuildDefaultFileName());
      // The ID stored by OnActiveUnitMonitorReceivedHandler identifies the subscription to remove,
      // which makes this handler one-shot as well.
      ModelDistributionOrder.Remove(m_dbSelectionUnitInfoId);
      ModelDistributionOrder.ApplyOrderModifications();
    }

    /// <summary>
    /// Based on the test application name retrieved, build a default file name
    /// </summary>
    /// <returns></returns>
    private string BuildDefaultFileName()
    {
      // Remove unacceptable characters
      StringBuilder fileName = new StringBuilder(m_testApplicationName);
      // Only backslash, slash and space become underscores, and any other character is kept. For
      // example, the unit name Unit A/B becomes Unit_A_B. Replace returns the same builder, so the
      // reassignment changes nothing.
      fileName = fileName.Replace('\\', '_');
      fileName = fileName.Replace('/', '_');
      fileName = fileName.Replace(' ', '_');
      // Appends an underscore and the local date and time, from year down to seconds, with dots
      // inside the date and time parts. Two names built within the same second are therefore
      // equal.
      fileName.Append(DateTime.Now.ToString("_yyyy.MM.dd_HH.mm.ss"));

      return fileName.ToString();
    }

    // Event Handlers
    void OnReportFileFormatSelectionChanged(ReportFileFormat args)
    {
      // Each handler below forwards its view item presenter's value to the matching controller
      // property. Format, logo toggle, prompt, view toggle and file name go to the report
      // generation info controller.
      ModelProvider.ReportGenerationInfoModelCtrl.FileFormat = args;
    }
    void OnLogoEnableSelectionChanged(bool args)
    {
      ModelProvider.ReportGenerationInfoModelCtrl.LogoEnable = args;
    }
    void OnReportPromptSelectionChanged(bool args)
    {
      ModelProvider.ReportGenerationInfoModelCtrl.ReportPrompt = args;
    }
    void OnViewReportSelectionChanged(bool args)
    {
      ModelProvider.ReportGenerationInfoModelCtrl.ViewReport = args;
    }
    void OnFileNameHandler(string args)
    {
      ModelProvider.ReportGenerationInfoModelCtrl.FileName = args;
    }
    void OnLoggerInReportSelectionChanged(bool args)
    {
      // Logger toggle, title and header go to the report details controller.
      ModelProvider.ReportDetailsModelCtrl.LoggerInReport = args;
    }
    void OnReportTitleHandler(string args)
    {
      ModelProvider.ReportDetailsModelCtrl.ReportTitle = args;
    }
    void OnReportHeaderHandler(string args)
    {
      ModelProvider.ReportDetailsModelCtrl.ReportHeader = args;
    }
    void OnRestoreDefaultButtonPressed()
    {
      // This is the only job information action that is not a plain property write.
      ModelProvider.ReportJobInformationModelCtrl.RestoreToDefault();
    }
    void OnCommentHandler(string args)
    {
      // Comment, operator, customer, contractor, circuit and job ID go to the job information
      // controller.
      ModelProvider.ReportJobInformationModelCtrl.Comment = args;
    }
    void OnOperatorNameHandler(string args)
    {
      ModelProvider.ReportJobInformationModelCtrl.OperatorName = args;
    }
    void OnCustomerNameHandler(string args)
    {
      ModelProvider.ReportJobInformationModelCtrl.CustomerName = args;
    }
    void OnContractorNameHandler(string args)
    {
      ModelProvider.ReportJobInformationModelCtrl.ContractorName = args;
    }
    void OnCircuitIDHandler(string args)
    {
      ModelProvider.ReportJobInformationModelCtrl.CircuitId = args;
    }
    void OnJobIDHandler(string args)
    {
      ModelProvider.ReportJobInformationModelCtrl.JobId = args;
    }
    void OnSaveReportButtonPressed()
    {
      // Update report gen date value...
      TimeSpan reportTime = DateTime.UtcNow - new DateTime(1970, 1, 1);
      // Whole seconds since the Unix epoch in UTC. The cast drops the fraction, so an elapsed time
      // of 90.7 seconds is stored as 90. The date is set before GenerateReport so that the report
      // carries the time of this press.
      ModelProvider.ReportDetailsModelCtrl.ReportDate = (long)reportTime.TotalSeconds;
      // Generate the report
      ModelProvider.ReportGenerationModelCtrl.GenerateReport();
      // Set a new default file name so that user does not inadvertently save the report to the
      // same file name.
      OnFileNameHandler(BuildDefaultFileName());
    }

    // Locally Defined Event Methods
    void SaveToDrivesSelectionChanged(object sender, EventArgs e)
    {
      // Passes the newly selected drive text to the drive detection controller.
      ModelProvider.DriveDetectionModelCtrl.SetCurrentSelectedDrive(View.SaveToDrives.SelectedEntryText);
    }
    void AvailableLogosSelectionChanged(object sender, EventArgs e)
    {
      // Passes the newly selected logo text to the report generation info controller.
      ModelProvider.ReportGenerationInfoModelCtrl.SetCurrenctSelectedLogo(View.AvailableLogos.SelectedEntryText);
    }
    
  }
}

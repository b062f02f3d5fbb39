using System;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager.Services
{
    /// <summary>
    /// State and button control shared between the product wizard pages and its back end.
    /// </summary>
    public interface IProductWizardService
    {
        /// <summary>
        /// To Reset the product Selected
        /// </summary>
        void ResetProductSelectStatus();

        /// <summary>
        /// Index refers to a position in AvailableProductList.
        /// </summary>
        void SetProductSelection(int index, bool isSelected);

        string BaselineName { get; set; }

        /// <summary>
        /// True when at least one product is selected.
        /// </summary>
        bool IsProductSelected();

        void ResetProductSelection();

        /// <summary>
        /// CancelRequested records that the user asked to cancel; CancelConfirmed records that the
        /// cancel was confirmed.
        /// </summary>
        bool CancelRequested { get; set; }

        bool CancelConfirmed { get; set; }


        /// <summary>
        /// Read-only results of starting and stopping the services for this wizard run.
        /// </summary>
        WindowsServiceResult StartDorlerexServices { get; }
        WindowsServiceResult StopDorlerexServices { get; }

        /// <summary>
        /// Records a status line for the finish page, which GetProductFinishStatus returns as an
        /// array.
        /// </summary>
        void SetProductFinishStatus(string OperationStatus);

        string[] GetProductFinishStatus();

        ActionStatus InstallationStatus { get; set; }

        IProductInformation[] AvailableProductList { get; set; }
        /// <summary>
        /// Holds the setup actions chosen from AvailableProductList.
        /// </summary>
        IProductSetupAction[] SelectedProductList { get; set; }

        /// <summary>
        /// The list of dependendancy products in the current selection.
        /// This property is valid only at the backend
        /// It is not valid at the ucXXXX Classes (NOT AT ALL!!!)
        /// </summary>
        IProductInformation[] DependencyProductList { get; set; }

        bool AllProductsSelected { get; set; }

        /// <summary>
        /// These update methods raise the matching ButtonStatus events, so the hosting form can
        /// enable or disable its buttons.
        /// </summary>
        void UpdateBackButton(bool enable);

        void UpdateNextButton(bool enable);

        void UpdateFinishButton(bool enable);

        event System.EventHandler ClickNext;
        event EnableButtonDelegate BackButtonStatus;
        event EnableButtonDelegate NextButtonStatus;
        event EnableButtonDelegate FinishButtonStatus;

        /// <summary>
        /// Raises UpdateCompletion with the header text and cancel caption to show once the update
        /// is done.
        /// </summary>
        void FireUpdateCompletion(string headerText, string cancelCaption);

        /// <summary>
        /// Raises ClickNext so the host advances the wizard as if the user had clicked Next.
        /// </summary>
        void FireClickNext();

        event EventHandler<UpdateCompletionStatuseventArg> UpdateCompletion;

        void EnableAllWorkspaceButtons();

        /// <summary>
        /// Fully qualified to avoid a clash with the BaseLineInformation namespace inside this
        /// assembly.
        /// </summary>
        global::UpdateManager.Definitions.BaseLineInformation SelectedBaseLineInfo { get; set; }

    }



}

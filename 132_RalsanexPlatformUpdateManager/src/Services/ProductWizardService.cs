using System;
using System.Collections.Generic;
using UpdateManager.Definitions;
using UpdateManager.Automation;

namespace Ralsanex.Platform.UpdateManager.Services
{
    /// <summary>
    /// Holds the wizard's shared state across pages: the chosen baseline, the available, selected
    /// and dependent product lists, the cancel flags and the finish status messages. It also raises
    /// the events that pages use to switch the Back, Next and Finish buttons.
    /// </summary>
    class ProductWizardService : IProductWizardService
    {
        private readonly WindowsServiceResult startServices;
        private readonly WindowsServiceResult stopServices;
        private bool isAllSelected = false;
        /// <summary>
        /// These lists are exposed through array properties. The getters return copies, so a caller
        /// that changes a returned array does not change these lists.
        /// </summary>
        protected List<IProductSetupAction> selectedProducts;
        protected List<IProductInformation> availableProducts;
        protected List<IProductInformation> dependencyProducts;
        private readonly List<string> productFinishStatus;
        ActionStatus installationStatus;
        int selectedToolBoxVersion=0;
        string baseLineName=null;
        private BaseLineInformation m_selectedBaseLineInfo=null; 

        private bool cancelRequested = false;

        /// <summary>
        /// Does nothing if availableProducts is null, as it is after ResetProductSelection or after
        /// AvailableProductList is set to null. Like SetProductSelection and IsProductSelected,
        /// it checks for that.
        /// </summary>
        public void ResetProductSelectStatus()
        {
            if (availableProducts == null)
            {
                return;
            }
            foreach (IProductInformation product in availableProducts)
            {
                product.isProductMarked = false;
            }
        }

        //Used for to set the product combobox initial selection
        public void SetProductSelection(int index, bool isSelected)
        {
            if (availableProducts != null)
            {
                // An index out of range is ignored silently. For example, index 3 with only 3
                // products does nothing.
                if (availableProducts.Count > index)
                {
                    availableProducts[index].isProductMarked = isSelected;
                }
            }
        }

        public String BaselineName
        {
            set 
            {
                baseLineName = value;
            }
            get
            {
                return baseLineName;
            }           
        }

        /// <summary>
        /// Returns false when the list is null or empty, or when no entry is marked. Null entries
        /// are skipped.
        /// </summary>
        public bool IsProductSelected()
        {
            bool isSelected = false;
            if (availableProducts != null)
            {
                foreach (IProductInformation product in availableProducts)
                {
                    if ((product != null) && (product.isProductMarked))
                    {
                        isSelected = true;
                        break;
                    }
                }
            }
            return isSelected;
        }

        /// <summary>
        /// Clears the selected, available and dependency lists to null, not to empty lists. Callers
        /// of the array getters then get null rather than an empty array.
        /// </summary>
        public void ResetProductSelection()
        {
            selectedProducts = null;
            availableProducts = null;
            dependencyProducts = null;
            isAllSelected = false;
            baseLineName = null;
            // This only clears the SPON on the existing baseline object. It throws if
            // SelectedBaseLineInfo has been set to null.
            this.SelectedBaseLineInfo.BaseLineSPON = null;
        }
        //Flag to check if there is any cancellation request from the user.
        public bool CancelRequested
        {
            set { this.cancelRequested = value; }
            get { return this.cancelRequested; }
        }

        bool cancelConfirmed = false;

        public bool CancelConfirmed
        {
            get { return this.cancelConfirmed; }
            set { this.cancelConfirmed = value; }
        }

        //Method to set the product operation status
        public void SetProductFinishStatus(String OperationStatus)
        {
            // Messages are only appended, never removed. The list keeps growing for the lifetime
            // of the service, and ResetProductSelection does not clear it.
            this.productFinishStatus.Add(OperationStatus);
        }

        //Method to get the product operation status
        public String[] GetProductFinishStatus()
        {
            // Returns a copy in the order the messages were added.
            return this.productFinishStatus.ToArray();
        }

        public ProductWizardService()
        {
            this.selectedProducts = new List<IProductSetupAction>();
            this.productFinishStatus = new List<string>();
            this.startServices = new WindowsServiceResult();
            this.stopServices = new WindowsServiceResult();
            this.baseLineName = null;
            // Starts with a non-null baseline object, so ResetProductSelection can write its SPON
            // before any baseline has been chosen.
            this.m_selectedBaseLineInfo = new BaseLineInformation();
        }
        /// <summary>
        /// Gets or sets toolbox version selected.
        /// </summary>
        public int SelectedBaseLineVersion
        {
            get { return this.selectedToolBoxVersion; }
            set { this.selectedToolBoxVersion = value; }
        }

        public BaseLineInformation SelectedBaseLineInfo
        {
            get { return this.m_selectedBaseLineInfo; }
            set { this.m_selectedBaseLineInfo = value; }
        }

        public ActionStatus InstallationStatus
        {
            get { return this.installationStatus; }
            set { this.installationStatus = value; }
        }

        public IProductInformation[] AvailableProductList
        {
            get
            {
                return (this.availableProducts != null) ? this.availableProducts.ToArray() : null;
            }
            // A null value leaves availableProducts null rather than empty. ResetProductSelectStatus
            // then does nothing until a non-null list is assigned again.
            set
            {
                this.availableProducts = new List<IProductInformation>();
                if (value != null)
                {
                    this.availableProducts.AddRange(value);
                }
                else
                {
                    this.availableProducts = null;
                }
            }
        }

        public IProductSetupAction[] SelectedProductList
        {
            get
            {
                return (this.selectedProducts != null) ? this.selectedProducts.ToArray() : null;
            }
            // Unlike AvailableProductList, a null value is not handled here. AddRange throws
            // ArgumentNullException, and the field is left as a new empty list.
            set
            {
                this.selectedProducts = new List<IProductSetupAction>();
                this.selectedProducts.AddRange(value);
            }
        }

        public IProductInformation[] DependencyProductList
        {
            get
            {
                return (this.dependencyProducts != null) ? this.dependencyProducts.ToArray() : null;
            }
            // As with SelectedProductList, assigning null throws from AddRange and leaves the
            // field as an empty list.
            set
            {
                this.dependencyProducts = new List<IProductInformation>();
                this.dependencyProducts.AddRange(value);
            }
        }

        /// <summary>
        /// Starts the services.
        /// </summary>
        public WindowsServiceResult StartDorlerexServices
        {
            // The same instance is returned on every get. Callers record their outcome by setting
            // properties on it.
            get { return this.startServices; }
        }

        /// <summary>
        /// Stops the services.
        /// </summary>
        public WindowsServiceResult StopDorlerexServices
        {
            get { return this.stopServices; }
        }

        /// <summary>
        /// True if all products are selected
        /// </summary>
        public bool AllProductsSelected
        {
            get { return this.isAllSelected; }
            set { this.isAllSelected = value; }
        }

        /// <summary>
        /// Handles clicking on the "next" button.
        /// </summary>
        public event EventHandler ClickNext;

        /// <summary>
        /// Handles change in the back button status from enabled to disabled and vice versa.
        /// </summary>
        public event EnableButtonDelegate BackButtonStatus;

        /// <summary>
        /// Handles change in the next button status from enabled to disabled and vice versa.
        /// </summary>
        public event EnableButtonDelegate NextButtonStatus;

        /// <summary>
        /// Handles change in the finish button status from enabled to disabled and vice versa.
        /// </summary>
        public event EnableButtonDelegate FinishButtonStatus;

        /// <summary>
        /// Delegates to refresh the update completion view once a download complete / update completes .
        /// </summary>
        public event EventHandler<UpdateCompletionStatuseventArg> UpdateCompletion;

        //methods to indicate that the back button status has to be changed.
        public void UpdateBackButton(bool enable)
        {
            // Each raiser checks for subscribers first, so calling it before any page has
            // subscribed does nothing.
            if (this.BackButtonStatus != null)
            {
                this.BackButtonStatus(new EnableButtonEventArg(enable));
            }
        }

        //methods to indicate that the next button status has to be changed.
        public void UpdateNextButton(bool enable)
        {
            if (this.NextButtonStatus != null)
            {
                this.NextButtonStatus(new EnableButtonEventArg(enable));
            }
        }

        //methods to indicate that the finish button status has to be changed.
        //This will be set enable / disable while downloading the product update
        public void UpdateFinishButton(bool enable)
        {
            if (this.FinishButtonStatus != null)
            {
                this.FinishButtonStatus(new EnableButtonEventArg(enable));
            }
        }

        /// <summary>
        /// To refresh the update completion view once a download complete/update complete.
        /// </summary>
        /// <param name="headerText">Header Text to be displayed in the update completion view.</param>
        public void FireUpdateCompletion(string headerText, string cancelCaption)
        {
            if (this.UpdateCompletion != null)
            {
                // The sender is a new object, not this service, so handlers cannot use the sender
                // to identify the source.
                this.UpdateCompletion(new object(), new UpdateCompletionStatuseventArg(headerText, cancelCaption));
            }
        }

        public void FireClickNext()
        {
            if (this.ClickNext != null)
            {
                this.ClickNext(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises Back, Next and Finish in that order, each with enable set to true.
        /// </summary>
        public void EnableAllWorkspaceButtons()
        {
           this.UpdateBackButton(true);
           this.UpdateNextButton(true);
           this.UpdateFinishButton(true);
        }
    }

    public class WindowsServiceResult
    {
        private bool isSuccess = false;
        private string operationMessage;

        /// <summary>
        /// Identifier for success or failure.
        /// </summary>
        public bool ServiceResultFail
        {
            // ServiceResultFail reads and writes the field named isSuccess. Its default is false.
            get { return this.isSuccess; }
            set { this.isSuccess = value; }
        }

        /// <summary>
        /// Failure / success message.
        /// </summary>
        public string OperationMessage
        {
            get { return this.operationMessage; }
            set { this.operationMessage = value; }
        }

    }
 

    public class EnableButtonEventArg : EventArgs
    {
        /// <summary>
        /// The initializer is always overwritten by the constructor, the only one, so the value
        /// always comes from the caller.
        /// </summary>
        private readonly bool enableStatus = true;

        public EnableButtonEventArg(bool enableStatus)
        {
            this.enableStatus = enableStatus;
        }

        public bool EnableStatus
        {
            get { return enableStatus; }
        }
    }

    public class UpdateCompletionStatuseventArg : EventArgs
    {
        private string m_headingStatus = null;
        private string m_cancelCaption = null;

        /// <summary>
        /// Intialize the status when the views needs to be updated.
        /// </summary>
        /// <param name="mainStatus">Heading text.</param>
        /// <param name="CancelCaption">Text to be displayed on the left nav label.</param>
        public UpdateCompletionStatuseventArg(string mainStatus, string CancelCaption)
        {
            this.m_headingStatus = mainStatus;
            this.m_cancelCaption = CancelCaption;
        }

        /// <summary>
        /// Headline text
        /// </summary>
        public string HeadingStatus
        {
            get { return this.m_headingStatus; }
            set { this.m_headingStatus = value; }
        }

        public string CancelCaption
        {
            get { return this.m_cancelCaption; }
            set { this.m_cancelCaption = value; }
        }

    }

}

/*
 * Connects a preference model to the identification view: job id, company, customer, operator,
 * comments and a list of preference identifiers. SetWorkContext must run first to fetch the model
 * for the work context, and MvpView must hold the view before ViewLoaded, which pushes every value
 * into the view and then attaches handlers. Proposed edits reach the per-field validators through
 * the model elements. Each validator checks the text, stores it and raises IsDirty when it differs
 * from the old value, and IsDirty changes switch the view's Apply control. ViewUnloaded detaches
 * the update handlers, and ValidateIdentifier checks single identifier entries for the view with
 * character or numeric range rules.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    /// <summary>
    /// Presenter for the identification preference page; all state lives in the view reference and
    /// the model fetched in SetWorkContext.
    /// </summary>
    public class PreferenceIdentificationMvpPresenter:IMvpPresenterPreferenceIdentification
    {

        /// <summary>
        /// Set through MvpView; the as cast leaves it null when the assigned view does not
        /// implement the identification view interface.
        /// </summary>
        private IMvpViewPreferenceIdentification viewpreferenceidentification;
        /// <summary>
        /// Null until SetWorkContext runs, so every member that reads the model needs that call
        /// first.
        /// </summary>
        private PreferenceModel  preferenceModel;

        /// <summary>
        /// A match needs every character to be outside the set | * ? : / " &lt; &gt; (the doubled
        /// quote is one quote in a verbatim string); backslash is rejected separately in
        /// validateSpecialCharacters.
        /// </summary>
        private const string SPECIAL_CHARACTERS = @"^(a-z|A-Z|0-9)*[^|*?://""<>]*$";
        private const string CARRAIGE_RETURN = "\\s*";
        /// <summary>
        /// One or more ASCII digits and nothing else, so "007" matches while "-3", "1.5" and " 4"
        /// do not.
        /// </summary>
        private const string NUMERICS = "^[0-9]+[0-9]*$";


        /// <summary>
        /// Registers envents
        /// </summary>
        private void registerEvents()
        {
            // Each string element gets two hooks: an update handler that re-sends it to the view,
            // and a validator assigned with = so it replaces any validator already on the element.
            preferenceModel.JobId.DataElementUpdated +=new EventHandler(JobId_DataElementUpdated);
            preferenceModel.JobId.ValidateAndSaveData = new ValidateAndSaveData<string>(validateJobId);

            preferenceModel.Company.DataElementUpdated += new EventHandler(Company_DataElementUpdated);
            preferenceModel.Company.ValidateAndSaveData = new ValidateAndSaveData<string>(validateCompany);

            preferenceModel.Customer.DataElementUpdated += new EventHandler(Customer_DataElementUpdated);
            preferenceModel.Customer.ValidateAndSaveData = new ValidateAndSaveData<string>(validateCustomer);

            preferenceModel.Operator.DataElementUpdated += new EventHandler(Operator_DataElementUpdated);
            preferenceModel.Operator.ValidateAndSaveData = new ValidateAndSaveData<string>(validateOperator);
            
            preferenceModel.Comments.DataElementUpdated += new EventHandler(Comments_DataElementUpdated);
            preferenceModel.Comments.ValidateAndSaveData = new ValidateAndSaveData<string>(validateIdentificationComments);
 
            preferenceModel.PreferenceIdentifiers.DataElementUpdated += new EventHandler(PreferenceIdentifiers_DataElementUpdated);
            // The identifier list is typed as List<PreferenceIdentifiers>, so it needs the generic
            // delegate for that type rather than for string.
            preferenceModel.PreferenceIdentifiers.ValidateAndSaveData = new ValidateAndSaveData<List<PreferenceIdentifiers>>(validatePreferenceIdentifiers);
            
            // IsDirty gets only an update handler, which drives the Apply control; it has no
            // validator.
            preferenceModel.IsDirty.DataElementUpdated += new EventHandler(IsDirty_DataElementUpdated);
        }

        /// <summary>
        /// Event for is dirty data element updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsDirty_DataElementUpdated(object sender, EventArgs e)
        {
            // Apply is enabled exactly when the model reports unsaved changes.
            viewpreferenceidentification.SetEnableStateOfApply(preferenceModel.IsDirty.Value);
        }
        /// <summary>
        /// Loads preferences identification
        /// </summary>
        private void loadPreferenceIdentification()
        {
            // Pushes the whole element rather than its value, so the view receives the element
            // itself.
            viewpreferenceidentification.SetJobID(preferenceModel.JobId);
            viewpreferenceidentification.SetCompany(preferenceModel.Company);
            viewpreferenceidentification.SetCustomer(preferenceModel.Customer);
            viewpreferenceidentification.SetOperator(preferenceModel.Operator);
            viewpreferenceidentification.SetComments(preferenceModel.Comments);
            viewpreferenceidentification.SetPreferenceIdentifiers(preferenceModel.PreferenceIdentifiers);
            viewpreferenceidentification.SetRestoreDefaultVisibilty(true);
            // Both view flags are set to true on every load.
            viewpreferenceidentification.SetReadOnly(true);
        }
        /// <summary>
        /// Unregister events
        /// </summary>
        private void unregisterEvents()
        {
            // Removing a freshly created delegate works because delegates compare equal when
            // target and method match.
            preferenceModel.JobId.DataElementUpdated -= new EventHandler(JobId_DataElementUpdated);
            preferenceModel.Company.DataElementUpdated -= new EventHandler(Company_DataElementUpdated);
            preferenceModel.Customer.DataElementUpdated -= new EventHandler(Customer_DataElementUpdated);
            preferenceModel.Operator.DataElementUpdated -= new EventHandler(Operator_DataElementUpdated);
            preferenceModel.Comments.DataElementUpdated -= new EventHandler(Comments_DataElementUpdated);
            preferenceModel.PreferenceIdentifiers.DataElementUpdated -= new EventHandler(PreferenceIdentifiers_DataElementUpdated);
            preferenceModel.IsDirty.DataElementUpdated -= new EventHandler(IsDirty_DataElementUpdated);
        }
        /// <summary>
        /// Event for Job id
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JobId_DataElementUpdated(object sender, EventArgs e)
        {
            // Each update handler re-sends the complete element, not only the changed value.
            viewpreferenceidentification.SetJobID(preferenceModel.JobId);
        }

        /// <summary>
        /// Event for Company
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Company_DataElementUpdated(object sender, EventArgs e)
        {
            viewpreferenceidentification.SetCompany(preferenceModel.Company);
        }

        /// <summary>
        /// Event for Customer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Customer_DataElementUpdated(object sender, EventArgs e)
        {
            viewpreferenceidentification.SetCustomer(preferenceModel.Customer);
        }

        /// <summary>
        /// Event for opearator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Operator_DataElementUpdated(object sender, EventArgs e)
        {
            viewpreferenceidentification.SetOperator(preferenceModel.Operator);
        }

        /// <summary>
        /// Event for Comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Comments_DataElementUpdated(object sender, EventArgs e)
        {
           viewpreferenceidentification.SetComments(preferenceModel.Comments);
        }

        /// <summary>
        /// Event for preference identifiers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreferenceIdentifiers_DataElementUpdated(object sender, EventArgs e)
        {
           viewpreferenceidentification.SetPreferenceIdentifiers(preferenceModel.PreferenceIdentifiers);
        }

        /// <summary>
        /// Validation for job id/file id
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool validateJobId(object sender, object  data, out string message)
        {
            // Starts as success with an empty message; only a non-empty value that fails the
            // character check returns false.
            bool returnValue = true;
            message = string.Empty;
            // The old value is read before anything is written so the change test below can
            // compare old with new.
            string jobId = preferenceModel.JobId.Value;
            VariableDataElement<string> dataElement = sender as VariableDataElement<string>;

            string dataString = data as string;
            // A value that is not a string, or a sender that is not a string element, is ignored
            // and still returns true.
            if ((dataString != null) && (dataElement != null))
            {
                // An empty string is stored without the character check; a null or non-string
                // value is ignored and still reports success.
                if (!string.IsNullOrEmpty(dataString))
                {
                    // The trimmed text is checked but the untrimmed text is stored, so " AB12 "
                    // passes as "AB12" and is saved with its spaces.
                    if (validateSpecialCharacters(dataString.Trim()))
                    {
                        returnValue = true;
                        dataElement.Value = dataString;
                        // IsDirty is only ever raised here, never cleared, so re-entering the old
                        // value leaves an earlier true in place.
                        if (jobId != dataElement.Value)
                        {
                            preferenceModel.IsDirty.Value = true;
                        }
                    }
                    else
                    {
                        returnValue = false;
                        // On failure the element keeps its old value and the message names the job
                        // id label.
                        message = string.Format(Properties.Resources.MSG_INVALID_PREFERENCE_DATA, Properties.Resources.SC_LBLJOBID);
                    }
                }
                else
                {
                    // Clearing the field counts as a change only when the old value was not
                    // already empty.
                    if (jobId != dataString)
                    {
                        preferenceModel.IsDirty.Value = true;
                    }
                    dataElement.Value = dataString;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Validation for Company
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool validateCompany(object sender, object data, out string message)
        {
            // Same rules as validateJobId, applied to the company element and its label.
            bool returnValue = true;
            message = string.Empty;
            VariableDataElement<string> dataElement = sender as VariableDataElement<string>;

            string dataString = data as string;
            // Captured before any write so the stored company can be compared with the new text.
            string company = preferenceModel.Company.Value;
            if ((dataString != null) && (dataElement != null))
            {
                if (!string.IsNullOrEmpty(dataString))
                {
                    if (validateSpecialCharacters(dataString.Trim()))
                    {
                        returnValue = true;
                        dataElement.Value = dataString;
                        if (company != dataElement.Value)
                        {
                            preferenceModel.IsDirty.Value = true;
                        }
                    }
                    else
                    {
                        returnValue = false;
                        message = string.Format(Properties.Resources.MSG_INVALID_PREFERENCE_DATA, Properties.Resources.SC_LBLCOMPANY);
                    }
                }
                else
                {
                    // An empty company bypasses the character check and is stored directly.
                    if (company != dataString)
                    {
                        preferenceModel.IsDirty.Value = true;
                    }
                    dataElement.Value = dataString;                  
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Validation for customer 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool validateCustomer(object sender, object data, out string message)
        {
            // Same rules as validateJobId, applied to the customer element and its label.
            bool returnValue = true;
            message = string.Empty;
            VariableDataElement<string> dataElement = sender as VariableDataElement<string>;
            string dataString = data as string;
            string customer = preferenceModel.Customer.Value;
            if ((dataString != null) && (dataElement != null))
            {
                if (!string.IsNullOrEmpty(dataString))
                {
                    // For example "ACME/EU" fails on the slash, so the element keeps its old value
                    // and false is returned.
                    if (validateSpecialCharacters(dataString.Trim()))
                    {
                        returnValue = true;
                        dataElement.Value = dataString;
                        if (customer != dataElement.Value)
                        {
                            preferenceModel.IsDirty.Value = true;
                        }
                     }
                    else
                    {
                        returnValue = false;
                        message = string.Format(Properties.Resources.MSG_INVALID_PREFERENCE_DATA, Properties.Resources.SC_LBLCUSTOMER);
                    }
                }
                else
                {
                    if (customer != dataString)
                    {
                        preferenceModel.IsDirty.Value = true;
                    }
                    dataElement.Value = dataString;                  
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Validation for operator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool validateOperator(object sender, object data, out string message)
        {
            // Same rules as validateJobId, applied to the operator element and its label.
            bool returnValue = true;
            message = string.Empty;
            string dataString = data as string;
            string opertor = preferenceModel.Operator.Value;
            VariableDataElement<string> dataElement = sender as VariableDataElement<string>;

            if ((dataString != null) && (dataElement != null))
            {
                if (!string.IsNullOrEmpty(dataString))
                {
                    // Only the trimmed text is checked, so surrounding whitespace never causes a
                    // failure.
                    if (validateSpecialCharacters(dataString.Trim()))
                    {
                        returnValue = true;
                        dataElement.Value = dataString;
                        if (opertor != dataElement.Value)
                        {
                            preferenceModel.IsDirty.Value = true;
                        }
                    }
                    else
                    {
                        returnValue = false;
                        message = string.Format(Properties.Resources.MSG_INVALID_PREFERENCE_DATA, Properties.Resources.SC_LBLOPERATOR);
                    }
                }
                else
                {
                    if (opertor != dataString)
                    {
                        preferenceModel.IsDirty.Value = true;
                    }
                    dataElement.Value = dataString;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Validation for identification__comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool validateIdentificationComments(object sender, object  data, out string message)
        {
            // Comments have no character check: any string, including | or backslash, is stored
            // and the method always returns true.
            bool returnValue = true;
            message = string.Empty;
            string dataString = data as string;
            string comments = preferenceModel.Comments.Value;
            VariableDataElement<string> dataElement = sender as VariableDataElement<string>;
            if ((dataString != null) && (dataElement != null))
            {
                // Stored first and compared afterwards against the value captured on the line
                // above, so IsDirty rises only on a real change.
                dataElement.Value = dataString;                
                if (comments != dataElement.Value)
                {
                    preferenceModel.IsDirty.Value = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Special character validation
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool validateSpecialCharacters(string data)
        {
            // Starts as failure; a string must pass the pattern and contain no backslash to return
            // true.
            bool returnValue = false;
            // A new Regex is built on each call.
            Regex regEx = new Regex(SPECIAL_CHARACTERS);
            // Trims again, so callers that already trimmed get the same result.
            returnValue = regEx.IsMatch(Convert.ToString(data).Trim());
            if (returnValue == true)
            {
                // "C:\x" already fails the pattern on the colon; "AB\12" passes the pattern and is
                // rejected here because of the backslash.
                if (data.Contains("\\"))
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Validation for preference identifiers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool validatePreferenceIdentifiers(object sender, object  data, out string message)
        {
            // Checks only that both casts succeed; the list contents, the element value and
            // IsDirty are left untouched.
            bool returnValue = false;
            message = string.Empty;
            
            List<PreferenceIdentifiers> perfId = data as List<PreferenceIdentifiers>;
            VariableDataElement<List<PreferenceIdentifiers>> dataElement = sender as VariableDataElement<List<PreferenceIdentifiers>>;
            if ((perfId != null) && (dataElement != null))
            {
                returnValue = true;
            }
            else
            {
                // A non-list value or a mismatched sender returns false with the generic
                // invalid-data message.
                message = string.Format(Properties.Resources.MSG_INVALID_DATA);
            }
            return returnValue;
        }

        /// <summary>
        /// Validation of numeric
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool validateNumerics(string data)
        {
            // Returns true only when the trimmed text is all digits per NUMERICS.
            bool returnValue = true;
            try
            {
                Regex regEx = new Regex(NUMERICS);
                // A null argument throws on Trim, and the catch turns that into false.
                if (regEx.IsMatch(data.Trim()))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = false;
                }
            }
            catch
            {               
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Validates the numeric range
        /// </summary>
        /// <param name="data"></param>
        /// <param name="minimumValue"></param>
        /// <param name="maximumValue"></param>
        /// <returns></returns>
        private static bool validateNumericRange(int data, int minimumValue, int maximumValue)
        {
            // Both bounds are inclusive: with 1..10, both 1 and 10 pass and 11 fails.
            if ((data >= minimumValue) && (data <= maximumValue))
            {
                return true;
            }
            return false;
        }
        #region IMvpPresenter Interface Implementation



        /// <summary>
        /// View Data Loaded
        /// </summary>
        public void ViewLoaded()
        {
            // Registers with the model again after SetWorkContext did so, then fills the view
            // before attaching handlers.
            preferenceModel.RegisterMvpPresenter(this);
            // The view must already be set through MvpView, since loading calls it directly.
            loadPreferenceIdentification();
            // Handlers come after loading, so only model changes from now on refresh the view.
            registerEvents();
        }

        /// <summary>
        /// Views Data Unloaded
        /// </summary>
        public void ViewUnloaded()
        {
            // Detaches handlers before leaving the model so no update reaches a view that is going
            // away.
            unregisterEvents();
            preferenceModel.UnRegisterMvpPresenter(this);

        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="message"></param>
        /// <param name="dialogResult"></param>
        /// <returns></returns>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            // The dialog result is always OK, whatever the outcome.
            message = string.Empty;
            dialogResult = DialogResult.OK; 
            bool returnValue = false;
            try
            {
                // The bool returned by SaveModel is not read: only an exception counts as failure
                // here.
                preferenceModel.SaveModel(this);
                returnValue = true; 
            }
            catch
            {
                // Any exception becomes a false return with the generic saving error message.
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING; 
            }
            return returnValue;
        }

        /// <summary>
        /// Set work context
        /// </summary>
        /// <param name="workContext"></param>
        public void SetWorkContext(IWorkContext workContext)
        {
            // The model comes from GetInstance for the given work context and is registered with
            // this presenter right away.
            preferenceModel = PreferenceModel.GetInstance(workContext);
            preferenceModel.RegisterMvpPresenter(this);
        }

        /// <summary>
        /// Mvp view information
        /// </summary>
        public IMvpView MvpView
        {
            get { return viewpreferenceidentification; }
            // Set before ViewLoaded, since loading and every update handler call the view without
            // a null check.
            set { viewpreferenceidentification = value as IMvpViewPreferenceIdentification; }
        }

        /// <summary>
        /// Set Focus
        /// </summary>
        public void SetFocus()
        {
        }

        /// <summary>
        /// Validate Preference identification
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Whole-page validation always passes; field checks run in the per-element validators
            // when values are proposed.
            return true;
        }

        /// <summary>
        /// Restore default
        /// </summary>
        public void RestoreDefaults()
        {
            // Resets the five string fields to their defaults; the identifier list is not reset
            // here.
            preferenceModel.JobId.Value = preferenceModel.JobId.DefaultValue;
            preferenceModel.Company.Value = preferenceModel.Company.DefaultValue;
            preferenceModel.Customer.Value = preferenceModel.Customer.DefaultValue;
            preferenceModel.Operator.Value = preferenceModel.Operator.DefaultValue;
            preferenceModel.Comments.Value = preferenceModel.Comments.DefaultValue;
            // Marked dirty even when every field already held its default, so Apply becomes
            // available.
            preferenceModel.IsDirty.Value = true;
        }

        /// <summary>
        /// Validate Identifier
        /// </summary>
        /// <param name="data"></param>
        /// <param name="preferenceIdentifier"></param>
        /// <param name="validationParameter"></param>
        /// <param name="message"></param>
        /// <param name="validValue"></param>
        /// <returns></returns>
        public bool ValidateIdentifier(object data, PreferenceIdentifiers  preferenceIdentifier, string validationParameter, out string message, out int validValue)
        {
            // validationParameter selects the rule: "SPECIAL_CHARACTERS", "NUMERICS", or any other
            // text, which always returns true.
            string dataString = data as string;
            bool returnValue = true;
            message = string.Empty;
            validValue = 0;
            // Non-empty text is checked by the selected rule; null or empty text is handled by the
            // branches further down.
            if ((dataString != null) && (!string.IsNullOrEmpty(dataString)))
            {
                if (validationParameter == "SPECIAL_CHARACTERS")
                {
                    returnValue = validateSpecialCharacters(dataString.Trim());
                    // The message is filled whether or not the check passed, so callers must go by
                    // the return value.
                    message = string.Format(Properties.Resources.MSG_INVALID_PREFERENCE_DATA, preferenceIdentifier.IdentifierName);
                }
                else if (validationParameter == "NUMERICS")
                {
                    // Non-digit input such as "abc" returns false here and leaves validValue at 0.
                    returnValue = validateNumerics(dataString.Trim());
                    if (returnValue == true)
                    {
                        // Range 10..1 becomes 1..10; "0" gives false with validValue 1, "25" gives
                        // false with 10, and "5" gives true but validValue is still 10.
                        int iStart = -1, iStop = -1;
                        // Start and Stop may be given in either order and are swapped into
                        // ascending order.
                        if (Convert.ToInt32(preferenceIdentifier.Start) > Convert.ToInt32(preferenceIdentifier.Stop))
                        {
                            iStart = preferenceIdentifier.Stop;
                            iStop = preferenceIdentifier.Start;
                        }
                        else
                        {
                            iStart = preferenceIdentifier.Start;
                            iStop = preferenceIdentifier.Stop;
                        }
                        // Digit strings beyond Int32 range are treated as above the upper bound.
                        int iData;
                        if (int.TryParse(dataString, out iData))
                        {
                            returnValue = validateNumericRange(iData, iStart, iStop);
                        }
                        else
                        {
                            returnValue = false;
                            iData = int.MaxValue;
                        }
                        // Input below the lower bound maps to that bound, while any other input,
                        // including values in range and ones too large to parse, maps to the upper
                        // bound.
                        if (iData < iStart)
                        {
                            validValue = iStart;
                        }
                        else
                        {
                            validValue = iStop;
                        }
                    }
                    // Also reached when the text is not all digits, so that case gets the range
                    // message too.
                    if (returnValue == false)
                    {
                        // The message shows Start and Stop in their stored order, not the swapped
                        // order.
                        message = string.Format(Properties.Resources.MSG_INVALID_PREFERENCE_IDENTIFIER, preferenceIdentifier.IdentifierName, preferenceIdentifier.Start, preferenceIdentifier.Stop);
                    }
                }
            }
            else if (validationParameter == "NUMERICS")
            {
                // Empty numeric input is always invalid, and validValue is set to the lower bound
                // so the caller has a value to fall back on.
                returnValue = false;
                message = string.Format(Properties.Resources.MSG_IDENTIFIER_RANGE_VALUE_BLANK, preferenceIdentifier.IdentifierName, preferenceIdentifier.Start, preferenceIdentifier.Stop);
                // Swaps Start and Stop in the same way as the branch above, so range 10..1 gives
                // validValue 1.
                int iStart = -1, iStop = -1;
                if(Convert.ToInt32(preferenceIdentifier.Start) > Convert.ToInt32(preferenceIdentifier.Stop))
                {
                    iStart = preferenceIdentifier.Stop; 
                    iStop = preferenceIdentifier.Start;
                }
                else
                {
                    iStart = preferenceIdentifier.Start; 
                    iStop = preferenceIdentifier.Stop;
                }
                validValue = iStart;
            }
            else
            {
                // Empty input under any rule other than NUMERICS is accepted.
                returnValue = true;
            }
            return returnValue;
        }


        public void IsDirty(bool isDirty)
        {
            // Setting the flag fires the IsDirty handler, which updates the Apply control.
            preferenceModel.IsDirty.Value = isDirty;
        }
        #endregion
    }
}

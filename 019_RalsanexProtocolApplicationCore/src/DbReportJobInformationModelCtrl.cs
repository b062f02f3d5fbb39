/*
 * Controller that edits a report job information model made of six string fields. Each setter
 * requires the model to be in the Editable state, writes only when the new value differs from the
 * stored one, and raises an object-changed notification only after a real change. RestoreToDefault
 * resets every field's state and value and then raises one notification. Construction, persistence
 * and the Model and RaiseObjectChanged members come from the DbObjectController base.
 */
namespace Ralsanex.Protocol.Application.Core {
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Framework.Diagnostics;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public sealed class DbReportJobInformationModelCtrl : DbObjectController<IDbReportJobInformationModel, DbReportJobInformationModel>, IDbReportJobInformationModelCtrl {

        #region Constructors
        /// <summary>
        /// Every argument goes straight to the base controller; this class adds no state of its
        /// own.
        /// </summary>
        public DbReportJobInformationModelCtrl ( IDbObjectID dbObjectID, IDbObjectBinaryFormatter< DbReportJobInformationModel> 
                                                 binaryFormatter, IDbObjectTextFormatter< DbReportJobInformationModel> textFormatter, 
                                                 IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, IDbPersistableModelManager persistableModelManager ) 
            : base(dbObjectID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager) {
        }
        #endregion

        #region IDbReportJobInformationModelCtrl Members
        public String JobId {
            set {
                // Throws an ApplicationException when the model is not Editable; no value is
                // written and no event is raised.
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));
                // String != compares contents, so assigning the same text, such as "A" over "A",
                // leaves the model as it was and raises nothing.
                if (Model.JobId.Value != value) {
                    Model.JobId.Value = value;
                    // Raised only after the value has been stored, so listeners see the new value.
                    RaiseObjectChanged();
                }
            }
        }

        public String CircuitId {
            set {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));
                if (Model.CircuitId.Value != value) {
                    Model.CircuitId.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        public String ContractorName {
            set {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));
                if (Model.ContractorName.Value != value) {
                    Model.ContractorName.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        public String CustomerName {
            set {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));
                if (Model.CustomerName.Value != value) {
                    Model.CustomerName.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        public String OperatorName {
            set {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));
                if (Model.OperatorName.Value != value) {
                    Model.OperatorName.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        public String Comment {
            set {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));
                if (Model.Comment.Value != value) {
                    Model.Comment.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        /// <summary>
        /// Unlike the setters, no editable check is made here, because the reset itself makes the
        /// model Editable; a single notification follows the whole reset.
        /// </summary>
        public void  RestoreToDefault ( ) {
            InitializeModelToDefault();
            RaiseObjectChanged();
        }
        #endregion

        #region Overridden Methods
        protected override void InitializeModelToDefault ( ) {
           // Field and object states are set to Editable before any value is written, so the model
           // is editable whenever its values are being reset.
           Model.JobId.State = DataState.Editable;
           Model.CircuitId.State = DataState.Editable;
           Model.ContractorName.State = DataState.Editable;
           Model.CustomerName.State = DataState.Editable;
           Model.OperatorName.State = DataState.Editable;
           Model.Comment.State = DataState.Editable;
           Model.State = ObjectState.Editable;
           // Values are assigned directly, bypassing the setters, so the reset raises no per-field
           // notifications; each of the six fields ends as an empty string.
           Model.JobId.Value = String.Empty;
           Model.CircuitId.Value = String.Empty;
           Model.ContractorName.Value = String.Empty;
           Model.CustomerName.Value = String.Empty;
           Model.OperatorName.Value = String.Empty;
           Model.Comment.Value = String.Empty;
        }
        #endregion
    } // class DbReportJobInformationModelCtrl
} // namespace Ralsanex.Protocol.Application.Core

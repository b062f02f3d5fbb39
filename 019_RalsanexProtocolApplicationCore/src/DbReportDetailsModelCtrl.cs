/*
 * Edits a persistable report details model through write-only properties. Each property writes one
 * model field and raises an object-changed notification. InitializeModelToDefault makes every
 * field and the model editable and fills in defaults. Those defaults set the report date as whole
 * seconds since the Unix epoch.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Edits the report details model; every setter requires the Editable state and raises a
    /// change only when the value differs.
    /// </summary>
    public sealed class DbReportDetailsModelCtrl : DbObjectController<IDbReportDetailsModel, DbReportDetailsModel>, IDbReportDetailsModelCtrl
    {
        #region Constructor
        public DbReportDetailsModelCtrl(IDbObjectID dbObjectID,
                                        IDbObjectBinaryFormatter<DbReportDetailsModel> binaryFormatter,
                                        IDbObjectTextFormatter<DbReportDetailsModel> textFormatter,
                                        IDbObjectPersistencyDescription persistencyDescription,
                                        IClientDbManager clientDbManager,
                                        IDbPersistableModelManager persistableModelManager)
            : base(dbObjectID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager) { }
        #endregion



        #region IDbReportDetailsModelCtrl Members

        /// <summary>
        /// Write-only property; an equal value skips RaiseObjectChanged, so listeners hear only
        /// about real changes.
        /// </summary>
        public bool LoggerInReport
        {
            set
            {
                // Throws ApplicationException if the model is not Editable, so writes before
                // initialisation or while locked fail.
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                if (Model.LoggerInReport.Value != value)
                {
                    Model.LoggerInReport.Value = value;
                    RaiseObjectChanged();
                }
            }

        }

        public string ReportHeader
        {
            set
            {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                // String != compares contents, so assigning an equal but separate string raises no
                // change, while null and empty count as different values.
                if (Model.ReportHeader.Value != value)
                {
                    Model.ReportHeader.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        public string ReportTitle
        {
            set
            {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                if (Model.ReportTitle.Value != value)
                {
                    Model.ReportTitle.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        /// <summary>
        /// Value is seconds since the Unix epoch, the same encoding InitializeModelToDefault uses
        /// for the default.
        /// </summary>
        public long ReportDate
        {
            set
            {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                if (Model.ReportDateTimeInUTCSeconds.Value != value)
                {
                    Model.ReportDateTimeInUTCSeconds.Value = value;
                    RaiseObjectChanged();
                }
            }
        }
        #endregion
        #region Protected



        /// <summary>
        /// Data states are set to Editable (the user edits the header, title and logger inclusion) and the model
        /// to Editable before assigning values.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            Model.ReportHeader.State = DataState.Editable;
            Model.ReportTitle.State = DataState.Editable;
            Model.ReportDateTimeInUTCSeconds.State = DataState.Editable;
            Model.LoggerInReport.State = DataState.Editable;
            Model.State = ObjectState.Editable;

            // These default assignments write the model directly and raise no change
            // notifications.
            Model.LoggerInReport.Value = true;
            Model.ReportHeader.Value = LanguageResources.DorlerexCompany;
            Model.ReportTitle.Value = "";

            // The epoch DateTime has Unspecified kind, but subtraction ignores Kind, so the span
            // is the UTC time elapsed since the Unix epoch. The cast truncates, e.g. 90.7 seconds
            // becomes 90.
            TimeSpan span = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
            Model.ReportDateTimeInUTCSeconds.Value = (long) span.TotalSeconds;

        }
        #endregion
    }
}

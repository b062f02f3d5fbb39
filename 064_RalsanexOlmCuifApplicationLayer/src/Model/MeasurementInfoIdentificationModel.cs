/*
 * Builds and maintains a three-column DataTable of identification details for the current
 * measurement: file name, acquisition date and status, and module model, serial number and
 * calibration date. It publishes the table through a data element, together with flags that say
 * whether the OLM view, the power-meter view and a button should be enabled. The constructor
 * creates the table and fills it once when showMeasurementInfo allows. It then subscribes to
 * MeasureModel measurement updates and clears and to FileManager file changes. Updates refill the
 * existing rows in place by their Key column; a clear empties the table, and the next update
 * rebuilds the rows and republishes the table. One static instance is shared through GetInstance
 * and dropped when the last presenter unregisters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Cuif.ApplicationLayer.Util;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Otdr;
using DisplayResource = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    public class MeasurementInfoIdentificationModel : IMvpModel
    {
        #region Constants
        //it is required to have the position of 1st column as 0 and 2nd as 1
        private const string TABLE_COLUMN_FIRST = "Name";
        private const string TABLE_COLUMN_SECOND = "Value";
        /// <summary>
        /// Holds a fixed identifier per row, such as FILENAME or ACQ_DATE; updateDataRows and
        /// updateFileName find rows by it, while the Name column carries only localized display
        /// text.
        /// </summary>
        private const string COLUMN_KEY = "Key";
        /// <summary>
        /// Appended to every row label except the file name's.
        /// </summary>
        private string COLON = DisplayResource.SYMBOL_COLON;
        /// <summary>
        /// Shown in the Value column when a file name, model, serial number or calibration date is
        /// unavailable, and in every row but the file name when there is no OLM measurement.
        /// </summary>
        private const string DEFAULT_MEASURE_VALUE = "---";

        private MeasureModel measureModel;
        #endregion

        #region Member Variables
        private DataTable measurementInfoTable;
        private readonly IWorkContext workContext;
        private OtdrFormatter formatter;
 
        private static MeasurementInfoIdentificationModel instance;
        private readonly List<IMvpPresenter> registeredMvpPresenters;
        private VariableDataElement<DataTable> variableMeasurementInfoTable;
        private VariableDataElement<bool> clearOlmMeasure;
        /// <summary>
        /// Set only by setEnableDisable, which resets both to false at the start of each run before
        /// deciding which view is available.
        /// </summary>
        bool isOLMMeasurementViewActivate;
        bool isPMMeasuremementViewActivate;
        VariableDataElement<bool> buttonState;
        
        #endregion

        #region Constructor
        public MeasurementInfoIdentificationModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            registeredMvpPresenters = new List<IMvpPresenter>();


            formatter = new OtdrFormatter();
            measureModel = workContext.Services.GetService<MeasureModel>();
  
           
            // createDataElements runs before createMeasurementInfoTable, so the published table
            // element starts with a null value. The table is assigned to it here only when
            // showMeasurementInfo is true; otherwise the assignment happens on the first update
            // that finds the table empty.
            createDataElements();
            createMeasurementInfoTable();
            
            if (showMeasurementInfo())
            {
                createDataRows(measureModel.OLMMeasurement);
                // The FILENAME row, which fillData filled from FileManager, is overwritten here
                // with MeasureModel's FileName, or with the default marker if that is empty.
                string value = workContext.Services.GetService<MeasureModel>().FileName;
                updateFileName(value);
                variableMeasurementInfoTable.Value = measurementInfoTable;
            }
            
            measureModel.OlmMeasureUpdated += new EventHandler(measureModel_OlmMeasureUpdated);
            FileManager fm = workContext.Services.GetService<FileManager>();
            fm.FileChanged += new FileManager.FileChangedEventHandler(MeasurementInfoIdentificationModel_FileChanged);
            measureModel.OlmMeasureCleared += new EventHandler(measureModel_OlmMeasureCleared);


            
            // Runs after the table is filled and the events are subscribed, so the flags and the
            // button reflect the state at construction.
            setEnableDisable();
        }


        #endregion

        #region public variables
        public VariableDataElement<bool> ClearOlmMeasure
        {
            get { return clearOlmMeasure; }
           
        }
        #endregion
        #region Public Properties
        public VariableDataElement<DataTable> MeasurementInfo
        {
            get { return variableMeasurementInfoTable; }
        }

        public bool IsOLMMeasurementViewActivate
        {
            get { return isOLMMeasurementViewActivate; }
          
            
        }

        public bool IsPMMeasuremementViewActivate
        {
            get { return isPMMeasuremementViewActivate; }
        }

        public VariableDataElement<bool> ButtonState
        {
            get { return buttonState; }
        }


        #endregion
        #region Private Methods
        private void createDataElements()
        {
           
                variableMeasurementInfoTable = new VariableDataElement<DataTable>(measurementInfoTable, null);
                clearOlmMeasure = new VariableDataElement<bool>(false, false);
                
            buttonState = new VariableDataElement<bool>(false, false);
              
        }
        
        
        private void createMeasurementInfoTable()
        {
            // A new table replaces any earlier one; addColumns then defines three string-typed
            // columns.
            measurementInfoTable = new DataTable();
            addColumns();
        }

        //it is required to have the 1st column position as 0 and 2nd as 1
        private void addColumns()
        {
            // remove every column so that the DataTable is empty.
            measurementInfoTable.Columns.Clear();
            
            addColumn(TABLE_COLUMN_FIRST, TABLE_COLUMN_FIRST);
            addColumn(TABLE_COLUMN_SECOND, TABLE_COLUMN_SECOND);
            addColumn(COLUMN_KEY, COLUMN_KEY);
        }

        private void addColumn(string columnName, string captionText)
        {
            DataColumn column = new DataColumn(columnName, typeof(string));
            column.Caption = captionText;
            measurementInfoTable.Columns.Add(column);
        }

        private bool showMeasurementInfo()
        {
            bool showMeasurementInfo = false;

            // In acquisition trace mode the decision rests only on OLMData: true when it exists
            // and holds a CWDM, OLM or PON result, otherwise false.
            if (workContext.Services.GetService<MeasureModel>().TraceMode == ETraceMode.EAcquisitionModeTrace)
            {
                OlmData olmData = workContext.Services.GetService<MeasureModel>().OLMData;
                if (olmData != null)
                {
                    if(olmData.HasCwdmResult || olmData.HasOlmResult || olmData.HasPonResult)
                    {
                        showMeasurementInfo = true;
                    }
                }
            }
            else if ((workContext.Services.GetService<IInstrumentManager>().MeasurementCompletionStatus == CompletionStatus.LiveFiber)
                && (measureModel.OLMMeasurement.IsEmpty))
            {
                // Outside acquisition trace mode, a live-fiber completion with an empty OLM
                // measurement hides the information even though the measurement object exists.
                showMeasurementInfo = false;
            }
            else if (measureModel.OLMMeasurement != null || measureModel.IsPMMeasurementFromQuickSave)
            {
                // Otherwise any OLM measurement, or a quick-saved power-meter measurement, shows
                // it. For example, a non-acquisition trace mode, a Completed status, a null
                // OLMMeasurement and IsPMMeasurementFromQuickSave true give true.
                showMeasurementInfo = true;
            }
            return showMeasurementInfo;
        }

        private void createDataRows(OlmMeasurement olmMeasurement)
        {

            // Six rows are added in a fixed order, each with its display label, its Key and a
            // value from fillData; the Key values are what later updates match on.
            DataRow dataRow = measurementInfoTable.NewRow();
            dataRow[TABLE_COLUMN_FIRST] = DisplayResource.MEASURE_INFO_FILE_NAME;
            dataRow[COLUMN_KEY] = "FILENAME";
            fillData(dataRow, "FILENAME", olmMeasurement);
            measurementInfoTable.Rows.Add(dataRow);

            dataRow = measurementInfoTable.NewRow();
            dataRow[TABLE_COLUMN_FIRST] = DisplayResource.ACQUISTION_DATE + COLON;
            dataRow[COLUMN_KEY] = "ACQ_DATE";
            fillData(dataRow, "ACQ_DATE", olmMeasurement);
            measurementInfoTable.Rows.Add(dataRow);

            dataRow = measurementInfoTable.NewRow();
            dataRow[TABLE_COLUMN_FIRST] = DisplayResource.ACQUISTION_STATUS + COLON;
            dataRow[COLUMN_KEY] = "ACQ_STATUS";
            fillData(dataRow, "ACQ_STATUS", olmMeasurement);
            measurementInfoTable.Rows.Add(dataRow);

            dataRow = measurementInfoTable.NewRow();
            dataRow[TABLE_COLUMN_FIRST] = DisplayResource.MODULE_MODEL + COLON;
            dataRow[COLUMN_KEY] = "MODULE_MODEL";
            fillData(dataRow, "MODULE_MODEL", olmMeasurement);
            measurementInfoTable.Rows.Add(dataRow);

            dataRow = measurementInfoTable.NewRow();
            dataRow[TABLE_COLUMN_FIRST] = DisplayResource.MODULE_SERIAL_NUMBER + COLON;
            dataRow[COLUMN_KEY] = "MODULE_SRNO";
            fillData(dataRow, "MODULE_SRNO", olmMeasurement);
            measurementInfoTable.Rows.Add(dataRow);

            dataRow = measurementInfoTable.NewRow();
            dataRow[TABLE_COLUMN_FIRST] = DisplayResource.MODULE_CALIBRATION_DATE + COLON;
            dataRow[COLUMN_KEY] = "MODULE_CALIBRATION_DATE";
            fillData(dataRow, "MODULE_CALIBRATION_DATE", olmMeasurement);
            measurementInfoTable.Rows.Add(dataRow);
              
        }

        private void updateDataRows(OlmMeasurement olmMeasurement)
        {
            // Existing rows are refilled in place and each row's changes are accepted, so the row
            // set stays the same and the data element is not reassigned.
            if (measurementInfoTable.Rows.Count > 0)
            {
                DataRow dataRow;
                for (int i = 0; i < measurementInfoTable.Rows.Count; i++)
                {
                    dataRow = measurementInfoTable.Rows[i];
                    fillData(dataRow, dataRow[COLUMN_KEY].ToString(), olmMeasurement);
                    measurementInfoTable.Rows[i].AcceptChanges(); 
                }
            }
            else
            {
                // An empty table, as measureModel_OlmMeasureCleared leaves it, is rebuilt with all
                // six rows and republished through the data element.
                createDataRows(olmMeasurement);
                variableMeasurementInfoTable.Value = measurementInfoTable;
            }
              
           
        }

        private void fillData(DataRow row, String parameter, OlmMeasurement olmMeasurement)
        {
            // A quick-saved power-meter measurement can come without an OLM measurement: its
            // acquisition and module rows then have nothing to show.
            if (olmMeasurement == null && parameter != "FILENAME")
            {
                row[TABLE_COLUMN_SECOND] = DEFAULT_MEASURE_VALUE;
                return;
            }

            // A key not listed here leaves the row's value untouched.
            switch (parameter)
            {
                case "FILENAME":
                    string filename = string.Empty;
                    // The file name comes from FileManager regardless of olmMeasurement; a null or
                    // empty name gives the default marker.
                    filename = workContext.Services.GetService<FileManager>().GetFileName();
                    if (!string.IsNullOrEmpty(filename))
                    {
                        row[TABLE_COLUMN_SECOND] = filename;
                    }
                    else
                    {
                        row[TABLE_COLUMN_SECOND] = DEFAULT_MEASURE_VALUE;
                    }
                    break;
                case "ACQ_DATE":
                    // The formatted date and time are joined with a single space.
                    row[TABLE_COLUMN_SECOND] = formatter.FormatDate((olmMeasurement).DateTime) + " "
                                             + formatter.FormatTime((olmMeasurement).DateTime, false);
                    break;
                case "ACQ_STATUS":
                    String acqStatus = string.Empty;
                    // A CompletionStatus not matched below leaves the row with an empty string
                    // rather than the default marker.
                    if (olmMeasurement.CompletionStatus == CompletionStatus.NotDone)
                    {
                        acqStatus = DisplayResource.ACQUISITION_STATUS_NOTCOMPLETED;
                    }
                    else if (olmMeasurement.CompletionStatus == CompletionStatus.Aborted)
                    {
                        acqStatus = DisplayResource.ACQUISITION_STATUS_ABORTED;
                    }
                    else if (olmMeasurement.CompletionStatus == CompletionStatus.Completed)
                    {
                        acqStatus = DisplayResource.ACQUISITION_STATUS_COMPLETED;
                       
                    }
                    else if (olmMeasurement.CompletionStatus == CompletionStatus.LiveFiber)
                    {
                        acqStatus = DisplayResource.ACQUISITION_STATUS_LIVE_FIBER_DETECTED;
                    }
                    else if (olmMeasurement.CompletionStatus == CompletionStatus.HardwareError)
                    {
                        acqStatus = DisplayResource.ACQUISITION_STATUS_HARDWARE_ERROR;
                    }
                    row[TABLE_COLUMN_SECOND] = acqStatus;
                    break;
                case "MODULE_MODEL":

                    // The default marker is shown when either UnitA or its ModelName is null; the
                    // serial-number case below follows the same rule.
                    if ((olmMeasurement.UnitA != null) && (olmMeasurement.UnitA.ModelName != null))
                    {
                        row[TABLE_COLUMN_SECOND] = Convert.ToString(olmMeasurement.UnitA.ModelName);
                    }
                    else
                    {
                        row[TABLE_COLUMN_SECOND] = DEFAULT_MEASURE_VALUE;
                    }
                    break;
                case "MODULE_SRNO":
                    if ((olmMeasurement.UnitA != null) && (olmMeasurement.UnitA.SerialNumber != null))
                    {
                        row[TABLE_COLUMN_SECOND] = Convert.ToString(olmMeasurement.UnitA.SerialNumber);
                    }
                    else
                    {
                        row[TABLE_COLUMN_SECOND] = DEFAULT_MEASURE_VALUE;
                    }
                    break;
                case "MODULE_CALIBRATION_DATE":
                    // The calibration date is shown only when UnitA is a Module7000DInformation;
                    // any other unit type, or a null UnitA, gives the default marker.
                    Module7000DInformation otdrUnit = olmMeasurement.UnitA as Module7000DInformation;
                    if (otdrUnit != null)
                    {
                        row[TABLE_COLUMN_SECOND] = formatter.FormatDate(otdrUnit.LastCalibrationDate);
                    }
                    else
                    {
                        row[TABLE_COLUMN_SECOND] = DEFAULT_MEASURE_VALUE;
                    }
                    break;
            }
            
        }

        void measureModel_OlmMeasureUpdated(object sender, EventArgs e)
        {

            // Updates with no OLM measurement are ignored: the rows keep their earlier values and
            // the enable flags are not recomputed.
            if (measureModel.OLMMeasurement != null)
            {
                updateDataRows(measureModel.OLMMeasurement);
                setEnableDisable();
            }
        }



        private void MeasurementInfoIdentificationModel_FileChanged(String fileName)
        {
            if (measureModel.OLMMeasurement != null)
            {
                // Pending edits on the whole table are accepted before the FILENAME row is
                // rewritten; a file change while there is no OLM measurement leaves the table as
                // it is.
                measurementInfoTable.AcceptChanges();
                updateFileName(fileName);
            }
        }

        private void updateFileName(String fileName)
        {
            String key;
            // Stops at the first row whose trimmed Key is FILENAME; with an empty table, as after
            // a clear, nothing is written.
            foreach (DataRow dr in measurementInfoTable.Rows)
            {
                key = Convert.ToString(dr[COLUMN_KEY]).Trim();
                if (!string.IsNullOrEmpty(key))
                {
                    if (key == "FILENAME")
                    {
                        dr.BeginEdit();
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            dr[TABLE_COLUMN_SECOND] = fileName ;
                        }
                        else
                        {
                            dr[TABLE_COLUMN_SECOND] = DEFAULT_MEASURE_VALUE;
                        }
                        
                        dr.EndEdit();
                        break;
                    }
                }
            }
        }

        void measureModel_OlmMeasureCleared(object sender, EventArgs e)
       {
            // Rows are removed but the columns stay, so the next updateDataRows sees a count of
            // zero and rebuilds all six rows.
            measurementInfoTable.Rows.Clear();
            
            clearOlmMeasure.Value = true;
        }

        private void setEnableDisable()
        {
            bool enable = false;
            isOLMMeasurementViewActivate = false;
            isPMMeasuremementViewActivate = false;

            MeasureModel msrModel = workContext.Services.GetService<MeasureModel>();
            // The button is forced off only when all three hold: a live-fiber status, an empty OLM
            // measurement and acquisition trace mode.
            if ((workContext.Services.GetService<IInstrumentManager>().MeasurementCompletionStatus == CompletionStatus.LiveFiber) && (msrModel.OLMMeasurement.IsEmpty)
                && (workContext.Services.GetService<MeasureModel>().TraceMode == ETraceMode.EAcquisitionModeTrace))
            {
                enable = false;
            }
            else
            {
                // The OLM view needs a measurement, no acquisition running and at least one
                // wavelength used. For example, two wavelengths and no acquisition set enable and
                // the OLM flag to true.
                if (msrModel.OLMMeasurement != null && !workContext.Services.GetService<IInstrumentManager>().IsAcquisitionInProgress
                    && msrModel.OLMMeasurement.WavelengthsUsed != null
                    && msrModel.OLMMeasurement.WavelengthsUsed.Length > 0)
                {
                    enable = true;
                    isOLMMeasurementViewActivate = true;
                }


                // A power-meter measurement turns on enable and the PM flag by itself, so both
                // flags can be true at once.
                if (msrModel.PMMeasurement != null)
                {
                    enable = true;
                    isPMMeasuremementViewActivate = true;
                }
            }

            // While an acquisition runs, the button value is stored through SilentValueSet; it is
            // assigned through Value only when no acquisition is in progress.
            if (workContext.Services.GetService<IInstrumentManager>().IsAcquisitionInProgress)
            {
                buttonState.SilentValueSet(enable);
            }
            else
            {
                buttonState.Value = enable;
            }
        }

        /// <summary>
        /// This would return the instance of the Model Object. If instance doesn't exist this will create one and return.
        /// </summary>
        /// <param wrkCntxt="wrkCntxt">IWorkContext wrkCntxt</param>
        public static MeasurementInfoIdentificationModel GetInstance(IWorkContext workContext)
        {
            // workContext is used only when the instance is created; later calls ignore it.
            if (instance == null)
            {
                instance = new MeasurementInfoIdentificationModel(workContext);
            }
            return instance;
        }

       
        #endregion
        #region IMVPModel Methods
        public bool SaveModel()
        {
            return true;
        }

        /// <summary>
        /// This is an Interface Implementation of SaveModel Abstract Method,
        /// With this method presenter save their own dataset with the model.
        /// </summary>
        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            return true;
        }
        /// <summary>
        /// This is an Interface Implementation of RegisterMvpPresenter Abstract Method,
        /// Each MVPPresenter will register itself with the Model using this method.
        /// </summary>
        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            if (!registeredMvpPresenters.Contains(mvpPresenter))
            {
                registeredMvpPresenters.Add(mvpPresenter);
            }
        }


        /// <summary>
        /// This is an Interface Implementation of UnRegisterMvpPresenter,
        /// Each MVPPresenter will unregister itself with Model using this method.
        /// </summary>
        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
          

            // Removing a presenter that was never registered still drops the shared instance if
            // the list is then empty; the next GetInstance builds a new model that subscribes to
            // the events again.
            registeredMvpPresenters.Remove(mvpPresenter);
            if (registeredMvpPresenters.Count == 0)
            {
                instance = null;
            }
        }

        #endregion IMVPModel Methods

    }
}

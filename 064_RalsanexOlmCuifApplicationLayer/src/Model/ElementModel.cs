/*
 * Keeps the data behind an element detail grid for the link element selected in the shared
 * MeasureModel. The grid has one row per wavelength with position, type, loss, reflectance, their
 * group values and threshold statuses. Alongside it sit a list of element types the element may be
 * changed to and a bullet list of diagnostic texts. GetInstance hands out one instance, which
 * subscribes to the MeasureModel's measurement, selection and preference events; the handlers
 * rebuild the type list through updateTypeElementTable, then fill rows through updateDataRows from
 * static formatting and threshold helpers. When the last registered presenter leaves, the
 * subscriptions are dropped and the next GetInstance call builds a fresh instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Olm.SignalProcessing;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    /// <summary>
    /// Implements IMvpModel, but SaveModel persists nothing, so all state lives in the data tables
    /// and data elements below.
    /// </summary>
    public class ElementModel : IMvpModel
    {
        /// <summary>
        /// Source of the three subscribed events and of the current measurement and selected
        /// element; resolved from the work context's services in the constructor.
        /// </summary>
        private MeasureModel measureModel;
        /// <summary>
        /// One row per wavelength of the selected element; hidden columns carry the statuses, the
        /// sub-element flag and the changed marker beside the visible values.
        /// </summary>
        private DataTable elementDataTable;
        /// <summary>
        /// Shared instance returned by GetInstance; set back to null when the last presenter
        /// unregisters.
        /// </summary>
        private static ElementModel instance;
        /// <summary>
        /// Single-column table of type names offered for the selected element; a trailing * marks
        /// the type the element was changed to.
        /// </summary>
        private DataTable typeElementDataTable;
        private readonly IWorkContext workContext;
        /// <summary>
        /// Holds the bullet list built by getDiagnostics, or empty text when no element is
        /// selected.
        /// </summary>
        private VariableDataElement<string> autoDiagnostics;
        /// <summary>
        /// Null until a selection exists; set by the constructor, the measurement and selection
        /// handlers and UpdateLossReflectanceStatus.
        /// </summary>
        private FastReporter.LinkViewData.Interfaces.IElement currentElement;
        /// <summary>
        /// This and the two neighbouring data elements are created with empty or false values in
        /// createDataElements and change only through their public setters.
        /// </summary>
        private VariableDataElement<string> currentElementType;
        private VariableDataElement<bool> currentElementChanged;
        private VariableDataElement<string> currentSplitterRatio;
        /// <summary>
        /// Presenters added through RegisterMvpPresenter, without duplicates; the measurement
        /// handler casts each one to IMvpPresenterElement.
        /// </summary>
        private readonly List<IMvpPresenter> registeredMvpPresenters;
        /// <summary>
        /// Publishes elementDataTable; reassigned after rebuilds so the data element holds the
        /// filled table.
        /// </summary>
        private VariableDataElement<DataTable> selectedLinkElementResultTable;

        public FastReporter.LinkViewData.Interfaces.IElement CurrentElement
        {
            get { return currentElement; }
        }

        public VariableDataElement<string> CurrentSplitterRatio
        {
            get { return currentSplitterRatio; }
            set { currentSplitterRatio = value; }
        }

        public VariableDataElement<string> CurrentElementType
        {
            get { return currentElementType; }
            set { currentElementType = value; }
        }

        public VariableDataElement<bool> CurrentElementChanged
        {
            get { return currentElementChanged; }
            set { currentElementChanged = value; }
        }

        /// <summary>
        /// The same table object for the life of the instance; its rows are replaced in place
        /// rather than the table being swapped.
        /// </summary>
        public DataTable TypeElementDataTable
        {
            get { return typeElementDataTable; }
        }

        public VariableDataElement<DataTable> SelectedLinkElementResultTable
        {
            get { return selectedLinkElementResultTable; }
        }

        public VariableDataElement<string> AutoDiagnostics
        {
            get { return autoDiagnostics; }
        }

        /// <summary>
        /// Order matters: the MeasureModel is resolved before subscribing, the data elements exist
        /// before updateDataRows writes autoDiagnostics, and both tables exist before the first
        /// fill. The service lookup has to yield a MeasureModel, since its members are used at
        /// once.
        /// </summary>
        public ElementModel(IWorkContext workContext)
        {
            this.workContext = workContext;

            this.registeredMvpPresenters = new List<IMvpPresenter>();
            this.measureModel = workContext.Services.GetService<MeasureModel>();

            this.measureModel.OlmMeasureUpdated += this.measureModel_OlmMeasureUpdated;
            this.measureModel.SelectedElementUpdated += this.measureModel_SelectedElementUpdated;
            this.measureModel.Preference.DataElementUpdated += this.Preference_DataElementUpdated;

            this.createDataElements();
            this.createElementDataTable();

            // Fills the grid right away when a selection already exists, so the new instance
            // starts with current data instead of waiting for the next event.
            if (this.measureModel.CurrentSelectedElement != null)
            {
                this.currentElement = this.measureModel.CurrentSelectedElement;
                this.updateTypeElementTable(this.measureModel.OLMMeasurement, this.measureModel.CurrentSelectedElement);
                this.updateDataRows(this.measureModel.CurrentSelectedElement);
            }

            // createDataElements ran while elementDataTable was still null, so the built table is
            // assigned here.
            this.selectedLinkElementResultTable.Value = this.elementDataTable;
        }

        /// <summary>
        /// Runs before createElementDataTable, so the result table's data element starts with a
        /// null value.
        /// </summary>
        private void createDataElements()
        {
            this.selectedLinkElementResultTable =
                new VariableDataElement<DataTable>(this.elementDataTable, null, EDataElementState.EDataElementStateEditable, null, null);

            this.currentSplitterRatio = new VariableDataElement<string>(String.Empty, String.Empty, EDataElementState.EDataElementStateEditable, String.Empty, String.Empty);
            this.currentElementType = new VariableDataElement<string>(String.Empty, String.Empty, EDataElementState.EDataElementStateEditable, String.Empty, String.Empty);
            this.currentElementChanged = new VariableDataElement<bool>(false, false, EDataElementState.EDataElementStateEditable, false, false);

            this.autoDiagnostics = new VariableDataElement<string>("Auto_Diagnostics", String.Empty, String.Empty, EDataElementState.EDataElementStateEditable, String.Empty, String.Empty);
        }

        /// <summary>
        /// Builds both tables: the type table with its fixed starting list, and the empty grid
        /// table with its column set.
        /// </summary>
        private void createElementDataTable()
        {
            this.typeElementDataTable = new DataTable();
            this.addTypeColumn("Type", Properties.Resources.TC_ELEMENT_TYPE);

            // This fixed list of twelve names stands until updateTypeElementTable replaces it for
            // a selected element.
            this.addRowsToTypeColumn();

            this.elementDataTable = new DataTable();
            this.addColumns();
        }

        /// <summary>
        /// Every grid column is a string column, so values are stored as formatted text.
        /// </summary>
        private void addColumn(string columnName, string captionText)
        {
            DataColumn column = new DataColumn(columnName, typeof(System.String));
            column.Caption = captionText;
            this.elementDataTable.Columns.Add(column);
        }

        /// <summary>
        /// Defines the grid columns in order. addColumns is called only from
        /// createElementDataTable, so the Position header shows the unit read at construction,
        /// while position values use the unit read on each fill.
        /// </summary>
        private void addColumns()
        {
            string title = String.Empty;
            string unit = getDistanceUnit().ToString();

            this.elementDataTable.Columns.Clear();

            title = String.Format("{0} ({1})", Properties.Resources.TC_ELEMENT_POSITION, unit);
            this.addColumn("Position", title);

            // Type is kept as a hidden column and is filled only on the first row of an element.
            this.addHiddenColumn("Type", Properties.Resources.TC_ELEMENT_TYPE);

            title = String.Format("{0} ({1})", Properties.Resources.TC_ELEMENT_WAVELENGTH, Properties.Resources.UNIT_NM);
            this.addColumn("Wavelength", title);

            title = String.Format("{0} ({1})", Properties.Resources.TC_ELEMENT_LOSS, Properties.Resources.UNIT_DB);
            this.addColumn("Loss", title);

            title = String.Format("{0} ({1})", Properties.Resources.TC_ELEMENT_REFLECTANCE, Properties.Resources.UNIT_DB);
            this.addColumn("Reflectance", title);

            title = String.Format("{0} ({1})", Properties.Resources.TC_GROUP_LOSS, Properties.Resources.UNIT_DB);
            this.addColumn("GroupLoss", title);

            title = String.Format("{0} ({1})", Properties.Resources.TC_GROUP_REFLECTANCE, Properties.Resources.UNIT_DB);
            this.addColumn("GroupReflectance", title);


            // The status columns take the threshold check results; SubElement takes true's text
            // for sub-elements, and ChangedElement takes the changed type name with a trailing *.
            this.addHiddenColumn("LossStatus", "LossStatus");
            this.addHiddenColumn("ReflectanceStatus", "ReflectanceStatus");
            this.addHiddenColumn("GroupLossStatus", "GroupLossStatus");
            this.addHiddenColumn("GroupReflectanceStatus", "GroupReflectanceStatus");
            this.addHiddenColumn("SubElement", "SubElement");
            this.addHiddenColumn("ChangedElement", "ChangedElement");
        }

        /// <summary>
        /// Like addColumn, but sets the column mapping to Hidden; updateDataRows sets the two group
        /// value columns to Element mapping for sub-elements.
        /// </summary>
        private void addHiddenColumn(string columnName, string captionText)
        {
            DataColumn column = new DataColumn(columnName, typeof(System.String));
            column.ColumnMapping = MappingType.Hidden;
            column.Caption = captionText;
            this.elementDataTable.Columns.Add(column);
        }

        /// <summary>
        /// Seeds the starting list: connector, end of fiber, out of range, splice, a splitter entry
        /// for each ratio resource from TWO to ONE_TWENTY_EIGHT, then unknown. Splitter entries
        /// join the splitter name and the ratio text with a space, the same shape getElementName
        /// and createNewElementList build.
        /// </summary>
        private void addRowsToTypeColumn()
        {
            DataRow row = typeElementDataTable.NewRow();

            row["Type"] = Properties.Resources.SC_CONNECTOR; ;
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = Properties.Resources.SC_END_OF_FIBER;
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = Properties.Resources.SC_OUT_OF_RANGE;
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = Properties.Resources.SC_SPLICE;
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = String.Format("{0} {1}", Properties.Resources.SC_SPLITTER, Properties.Resources.CMB_ITEM_SR_TWO);
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = String.Format("{0} {1}", Properties.Resources.SC_SPLITTER, Properties.Resources.CMB_ITEM_SR_FOUR);
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = String.Format("{0} {1}", Properties.Resources.SC_SPLITTER, Properties.Resources.CMB_ITEM_SR_EIGHT);
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = String.Format("{0} {1}", Properties.Resources.SC_SPLITTER, Properties.Resources.CMB_ITEM_SR_SIXTEEN);
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = String.Format("{0} {1}", Properties.Resources.SC_SPLITTER, Properties.Resources.CMB_ITEM_SR_THIRTY_TWO);
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = String.Format("{0} {1}", Properties.Resources.SC_SPLITTER, Properties.Resources.CMB_ITEM_SR_SIXTY_FOUR);
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = String.Format("{0} {1}", Properties.Resources.SC_SPLITTER, Properties.Resources.CMB_ITEM_SR_ONE_TWENTY_EIGHT);
            typeElementDataTable.Rows.Add(row);

            row = typeElementDataTable.NewRow();
            row["Type"] = Properties.Resources.SC_UNKNOWN;
            typeElementDataTable.Rows.Add(row);
        }

        /// <summary>
        /// Adds the one string column of the type table; the rest of the class looks it up by the
        /// name Type.
        /// </summary>
        private void addTypeColumn(string columnName, string captionText)
        {
            DataColumn column = new DataColumn(columnName, typeof(System.String));
            column.Caption = captionText;
            typeElementDataTable.Columns.Add(column);
        }

        /// <summary>
        /// Marks the element's current type as changed. The display name, with the ratio appended
        /// for splitters, goes into the row's ChangedElement cell followed by *. In the type table,
        /// each row whose text contains that name gets one *, and every other row loses its *. For
        /// a splitter with ratio 8 the name is the splitter text plus 1:8, so only rows containing
        /// that text are starred. Matching is by substring.
        /// </summary>
        private void createNewElementList(FastReporter.LinkViewData.Interfaces.IElement linkElement, DataRow row)
        {
            string elementType = ElementModel.getElementType(linkElement.Type);

            if (elementType.Contains(Properties.Resources.SC_SPLITTER))
            {
                elementType = String.Format("{0} {1}", elementType, ElementModel.getSplitterRatio(linkElement.SplitterRatio));
            }

            row["ChangedElement"] = String.Format("{0}{1}", elementType, "*");

            foreach (DataRow currentRow in this.typeElementDataTable.Rows)
            {
                if (currentRow["Type"].ToString().Contains(elementType))
                {
                    // The check keeps a second * from being appended when the same element is
                    // marked again on a later row or call.
                    if (!currentRow["Type"].ToString().Contains("*"))
                    {
                        currentRow["Type"] = String.Format("{0}{1}", elementType, "*");
                    }
                }
                else
                {
                    if (currentRow["Type"].ToString().Contains("*"))
                    {
                        currentRow["Type"] = currentRow["Type"].ToString().Replace("*", "");
                    }
                }
            }
        }

        /// <summary>
        /// Builds the diagnostics text from the threshold reports of the element, taken in its
        /// group context for a sub-element. Each non-empty description is trimmed and added once:
        /// the first with a bullet, later ones after a line break and a bullet, with the Hashtable
        /// tracking texts already added. Descriptions " A ", "A" and "B" give "• A" and "• B" on
        /// two lines. The result is empty when no report has a description.
        /// </summary>
        private static string getDiagnostics(FastReporter.LinkViewData.Interfaces.IElement linkElement, OlmMeasurement olmMeasurement)
        {
            string diagnostics = string.Empty;
            Hashtable thresholdDescriptions = new Hashtable();
            // Built with NaN as the wavelength, unlike the status helpers, which pass the event's
            // own wavelength.
            ThresholdsValidator thresholdValidator =
                new ThresholdsValidator(olmMeasurement.Thresholds, Double.NaN, olmMeasurement);

            LinkReportCollection reportCollection;

            // A sub-element is reported through its group and the sub link element at its index in
            // the group; any other element through its original link element.
            if (linkElement.IsSubElement)
            {
                reportCollection = thresholdValidator.GetLinkReports(linkElement.GroupElement,
                                                                     linkElement.GroupElement.SubLinkElements[
                                                                         linkElement.SubElementIndexInGroup]);
            }
            else
            {
                reportCollection = thresholdValidator.GetLinkReports(linkElement.OriginalLinkElement);
            }

            foreach (LinkReport linkReport in reportCollection)
            {
                if (!string.IsNullOrEmpty(linkReport.Description))
                {
                    if (string.IsNullOrEmpty(diagnostics))
                    {
                        diagnostics = "• " + linkReport.Description.Trim();
                        thresholdDescriptions.Add(linkReport.Description.Trim(), linkReport.Description.Trim());
                    }
                    else if (!thresholdDescriptions.ContainsKey(linkReport.Description.Trim()))
                    {
                        diagnostics += "\r\n• " + linkReport.Description.Trim();
                        thresholdDescriptions.Add(linkReport.Description.Trim(), linkReport.Description.Trim());
                    }
                }
            }

            return diagnostics;
        }

        /// <summary>
        /// Read from application settings on each call, so a changed setting is used at the next
        /// fill.
        /// </summary>
        private static Unit getDistanceUnit()
        {
            return Properties.Settings.Default.DistanceUnit;
        }

        /// <summary>
        /// Maps an element from the allowed-change list to the name used in the type table.
        /// Splitters get the ratio appended, matching the seeded list and createNewElementList; any
        /// type without its own case falls to the unknown name.
        /// </summary>
        private static string getElementName(LinkElement linkElement)
        {
            string elementName = string.Empty;

            switch (linkElement.Type)
            {
                case LinkElementType.Connector:
                    elementName = Properties.Resources.SC_CONNECTOR;
                    break;
                
                case LinkElementType.Macrobend:
                    elementName = Properties.Resources.SC_MACROBEND;
                    break;

				case LinkElementType.OutOfRange:
					elementName = Properties.Resources.SC_OUT_OF_RANGE;
					break;

                case LinkElementType.Splice:
                    elementName = Properties.Resources.SC_SPLICE;
                    break;

                case LinkElementType.Splitter:
                    elementName = String.Format("{0} {1}", Properties.Resources.SC_SPLITTER, ElementModel.getSplitterRatio(linkElement.SplitterRatio));
                    break;

                case LinkElementType.Unknown:
                    elementName = Properties.Resources.SC_UNKNOWN;
                    break;

                default:
                    elementName = Properties.Resources.SC_UNKNOWN;
                    break;
            }

            return elementName;
        }

        /// <summary>
        /// Returns None when the element has no event at this wavelength. Otherwise the loss is
        /// checked against thresholds for the event's own wavelength, in the group context for a
        /// sub-element.
        /// </summary>
        private static MeasureState getElementLossStatus(OlmMeasurement olmMeasurement, FastReporter.LinkViewData.Interfaces.IElement linkElement,
                                                         OlmPhysicalEvent physicalEvent)
        {
            MeasureState status = MeasureState.None;

            if (physicalEvent != null)
            {
                ThresholdsValidator thresholdValidator =
                    new ThresholdsValidator(olmMeasurement.Thresholds, physicalEvent.Wavelength, olmMeasurement);

                if (linkElement.IsSubElement)
                {
                    status = thresholdValidator.ValidateLoss(linkElement.GroupElement,
                                                             linkElement.GroupElement.SubLinkElements[
                                                                 linkElement.SubElementIndexInGroup],
                                                             physicalEvent.PhysicalEvent.Loss);
                }
                else
                {
                    status = thresholdValidator.ValidateLoss(linkElement.OriginalLinkElement,
                                                             physicalEvent.PhysicalEvent.Loss);
                }
            }

            return status;
        }

        /// <summary>
        /// Mirrors getElementLossStatus, but the validator takes reflectance as text, so the raw
        /// value and the event status are first formatted. Returns None when there is no event at
        /// this wavelength.
        /// </summary>
        private static MeasureState getElementReflectanceStatus(OlmMeasurement olmMeasurement,
                                                                FastReporter.LinkViewData.Interfaces.IElement linkElement,
                                                                OlmPhysicalEvent physicalEvent)
        {
            MeasureState status = MeasureState.None;

            if (physicalEvent != null)
            {
                ThresholdsValidator thresholdValidator =
                    new ThresholdsValidator(olmMeasurement.Thresholds, physicalEvent.Wavelength, olmMeasurement);

                if (linkElement.IsSubElement)
                {
                    string reflectanceValue = OtdrFormatter.CurrentFormatter.FormatReflectance(physicalEvent.PhysicalEvent.Reflectance, physicalEvent.PhysicalEvent.Status);
                    status = thresholdValidator.ValidateReflectance(linkElement.GroupElement,
                                                                    linkElement.GroupElement.SubLinkElements[
                                                                        linkElement.SubElementIndexInGroup],
                                                                    reflectanceValue);
                }
                else
                {
                    string reflectanceValue = OtdrFormatter.CurrentFormatter.FormatReflectance(physicalEvent.PhysicalEvent.Reflectance, physicalEvent.PhysicalEvent.Status);
                    status =
                        thresholdValidator.ValidateReflectance(linkElement.OriginalLinkElement,
                                                               reflectanceValue);
                }
            }

            return status;
        }

        /// <summary>
        /// Shows --- when there is no event at the wavelength; otherwise the formatter's text for
        /// the value and event status.
        /// </summary>
        private static string getReflectanceValue(OlmPhysicalEvent physicalEvent)
        {
            string reflectanceValue = "---";

            if (physicalEvent != null)
            {
                reflectanceValue = OtdrFormatter.CurrentFormatter.FormatReflectance(physicalEvent.PhysicalEvent.Reflectance, physicalEvent.PhysicalEvent.Status);
            }

            return reflectanceValue;
        }

        /// <summary>
        /// Maps the link-view element type to its display name without a ratio; a value with no
        /// case returns an empty string.
        /// </summary>
        private static string getElementType(FastReporter.LinkViewData.LinkViewData.ElementType elementType)
        {
            string type = string.Empty;

            switch (elementType)
            {
                case FastReporter.LinkViewData.LinkViewData.ElementType.Connector:
                    type = Properties.Resources.SC_CONNECTOR;
                    break;

                case FastReporter.LinkViewData.LinkViewData.ElementType.OutOfRange:
                    type = Properties.Resources.SC_OUT_OF_RANGE;
                    break;

                case FastReporter.LinkViewData.LinkViewData.ElementType.Splice:
                    type = Properties.Resources.SC_SPLICE;
                    break;

                case FastReporter.LinkViewData.LinkViewData.ElementType.Splitter:
                    type = Properties.Resources.SC_SPLITTER;
                    break;

                case FastReporter.LinkViewData.LinkViewData.ElementType.Unknown:
                    type = Properties.Resources.SC_UNKNOWN;
                    break;

                case FastReporter.LinkViewData.LinkViewData.ElementType.Macrobend:
                    type = Properties.Resources.SC_MACROBEND;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Checks the loss of the whole group at the given wavelength. Returns None when the element
        /// has no group or the group has no event there.
        /// </summary>
        private static MeasureState getGroupLossStatus(OlmMeasurement olmMeasurement, FastReporter.LinkViewData.Interfaces.IElement linkElement,
                                                       double wavelength)
        {
            LinkElement groupElement = linkElement.GroupElement;
            MeasureState status = MeasureState.None;

            if (groupElement != null)
            {
                OlmPhysicalEvent physicalEvent =
                    groupElement.PhysicalEvents.FindByWavelength(wavelength);

                if (physicalEvent != null)
                {
                    ThresholdsValidator thresholdValidator =
                        new ThresholdsValidator(olmMeasurement.Thresholds, physicalEvent.Wavelength, olmMeasurement);

                    status = thresholdValidator.ValidateLoss(groupElement, physicalEvent.PhysicalEvent.Loss);
                }
            }

            return status;
        }

        /// <summary>
        /// Group counterpart of the reflectance check, with the same None cases as the group loss
        /// check.
        /// </summary>
        private static MeasureState getGroupReflectanceStatus(OlmMeasurement olmMeasurement,
                                                              FastReporter.LinkViewData.Interfaces.IElement linkElement, double wavelength)
        {
            LinkElement groupElement = linkElement.GroupElement;
            MeasureState status = MeasureState.None;

            if (groupElement != null)
            {
                OlmPhysicalEvent physicalEvent =
                    groupElement.PhysicalEvents.FindByWavelength(wavelength);

                if (physicalEvent != null)
                {
                    ThresholdsValidator thresholdValidator =
                        new ThresholdsValidator(olmMeasurement.Thresholds, physicalEvent.Wavelength, olmMeasurement);

                    string reflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(physicalEvent.PhysicalEvent.Reflectance, physicalEvent.PhysicalEvent.Status);
                    status = thresholdValidator.ValidateReflectance(groupElement, reflectance);
                }
            }

            return status;
        }

        /// <summary>
        /// Same --- rule as getReflectanceValue, applied to loss.
        /// </summary>
        private static string getLossValue(OlmPhysicalEvent physicalEvent)
        {
            string lossValue = "---";

            if (physicalEvent != null)
            {
                lossValue = OtdrFormatter.CurrentFormatter.FormatLoss(physicalEvent.PhysicalEvent.Loss, physicalEvent.PhysicalEvent.Status);
            }

            return lossValue;
        }

        /// <summary>
        /// The unit and auto-formatting are written on the formatter returned by CurrentFormatter
        /// before formatting, not passed to the call, and they stay set afterwards.
        /// </summary>
        private static string getPositionValue(double positionValue)
        {
            OtdrFormatter.CurrentFormatter.DistanceUnit = getDistanceUnit();
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;

            return OtdrFormatter.CurrentFormatter.FormatDistance(positionValue);
        }

        /// <summary>
        /// Builds the ratio text: 8 gives 1:8, and 0 gives 1:?, whose ? makes updateDataRows add an
        /// unknown-ratio splitter entry to the type list.
        /// </summary>
        private static string getSplitterRatio(int splitterRatio)
        {
            string ratioString = "1:";

            if (splitterRatio != 0)
            {
                ratioString += splitterRatio;
            }
            else
            {
                ratioString += "?";
            }

            return ratioString;
        }

        /// <summary>
        /// Type name without a ratio; updateDataRows appends the ratio for splitters.
        /// </summary>
        private static string getType(FastReporter.LinkViewData.Interfaces.IElement element)
        {
            return ElementModel.getElementType(element.Type);
        }

        /// <summary>
        /// Refreshes after a new measurement. With link elements and a selection, rows are
        /// overwritten by index without clearing first, and presenters are told the instrument
        /// manager's acquisition-in-progress flag. With link elements but no selection nothing
        /// changes. With no link elements the rows and diagnostics are cleared.
        /// </summary>
        private void measureModel_OlmMeasureUpdated(object sender, EventArgs e)
        {
            if (this.measureModel.OLMMeasurement.LinkElements.Count > 0)
            {
                if (this.measureModel.CurrentSelectedElement != null)
                {
                    this.currentElement = this.measureModel.CurrentSelectedElement;
                    this.updateTypeElementTable(this.measureModel.OLMMeasurement, this.measureModel.CurrentSelectedElement);
                    this.updateDataRows(this.measureModel.CurrentSelectedElement);

                    // Every registered presenter has to implement IMvpPresenterElement, because
                    // foreach casts each one and throws InvalidCastException otherwise.
                    foreach (IMvpPresenterElement presenter in registeredMvpPresenters)
                    {
                        presenter.EnableElementGrid(
                            this.workContext.Services.GetService<IInstrumentManager>().IsAcquisitionInProgress);
                    }
                }
            }
            else
            {
                this.updateDataRows(null);
            }
        }

        /// <summary>
        /// Rebuilds for a new selection. The sender has to be an OLMMeasureModel, and the selection
        /// is read from it rather than from the field. Rows are cleared first, so updateDataRows
        /// creates a fresh row per wavelength instead of overwriting the previous element's rows.
        /// </summary>
        private void measureModel_SelectedElementUpdated(object sender, EventArgs e)
        {
            MeasureModel measureModel = (OLMMeasureModel)sender;
            this.currentElement = measureModel.CurrentSelectedElement;
            this.elementDataTable.Rows.Clear();
            this.updateTypeElementTable(measureModel.OLMMeasurement, measureModel.CurrentSelectedElement);
            this.updateDataRows(measureModel.CurrentSelectedElement);
            // Reassigns the rebuilt table to the published data element.
            this.selectedLinkElementResultTable.Value = this.elementDataTable;
        }

        /// <summary>
        /// Same clear-and-refill as a selection change, using the stored MeasureModel; the table is
        /// republished even when nothing is selected.
        /// </summary>
        private void Preference_DataElementUpdated(object sender, EventArgs e)
        {
            if (this.measureModel.CurrentSelectedElement != null)
            {
                this.elementDataTable.Rows.Clear();
                this.updateTypeElementTable(this.measureModel.OLMMeasurement, this.measureModel.CurrentSelectedElement);
                this.updateDataRows(this.measureModel.CurrentSelectedElement);
            }

            this.selectedLinkElementResultTable.Value = this.elementDataTable;
        }

        /// <summary>
        /// Fills the grid with one row per wavelength, or clears it and the diagnostics for null.
        /// Existing rows are overwritten by index and new ones appended, so rows past the
        /// wavelength count stay unless the caller cleared the table. Wavelengths come from the
        /// measurement's WavelengthsUsed; when that is null they come from the element's own
        /// events. Events at 1310 and 1550 give two rows.
        /// </summary>
        private void updateDataRows(FastReporter.LinkViewData.Interfaces.IElement linkElement)
        {
            bool newRow = false;

            if (linkElement != null)
            {
                // as yields null if the primary measurement is not an OlmMeasurement; the next
                // line reads from it directly.
                OlmMeasurement linkMeasurement = linkElement.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                double[] wavelengthsUsed = linkMeasurement.WavelengthsUsed;

                if (wavelengthsUsed == null)
                {
                    wavelengthsUsed = new double[linkElement.OriginalLinkElement.PhysicalEvents.Count];

                    for (int i = 0; i < wavelengthsUsed.Length; i++)
                    {
                        wavelengthsUsed[i] = linkElement.OriginalLinkElement.PhysicalEvents[i].Wavelength;
                    }
                }

                for (int i = 0; i < wavelengthsUsed.Length; i++)
                {
                    double wavelength = wavelengthsUsed[i];
                    DataRow dataRow;

                    // An index past the existing rows means a new row, added only after all its
                    // cells are set.
                    if (elementDataTable.Rows.Count <= i)
                    {
                        dataRow = elementDataTable.NewRow();
                        newRow = true;
                    }
                    else
                    {
                        dataRow = elementDataTable.Rows[i];
                        newRow = false;
                    }

                    // Position and Type describe the element, not a wavelength, so only the first
                    // row carries them.
                    if (i == 0)
                    {
                        dataRow["Position"] = getPositionValue(linkElement.Position.Value);
                        
                        dataRow["Type"] = getType(linkElement);

                        if (dataRow["Type"].ToString().Contains(Properties.Resources.SC_SPLITTER))
                        {
                            dataRow["Type"] = string.Format("{0} {1}", dataRow["Type"], getSplitterRatio(linkElement.SplitterRatio));

                            // A ratio of 0 produced 1:?, so an unknown-ratio splitter entry is
                            // added to the type list. Every caller rebuilt the type list just
                            // before this call, so it is added once per rebuild.
                            if (dataRow["Type"].ToString().Contains("?"))
                            {
                                string splitterType = string.Format("{0} {1}", Properties.Resources.SC_SPLITTER,
                                    Properties.Resources.CMB_ITEM_SR_UNKNOWN);
                                typeElementDataTable.Rows.Add(new object[] { splitterType });
                            }
                        }
                    }

                    dataRow["Wavelength"] = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength);

                    // Element values come from the original link element's event at this
                    // wavelength; a missing event gives --- values and None statuses.
                    OlmPhysicalEvent physicalEvent = linkElement.OriginalLinkElement.PhysicalEvents.FindByWavelength(wavelength);
                    dataRow["Loss"] = getLossValue(physicalEvent);
                    dataRow["Reflectance"] = getReflectanceValue(physicalEvent);
                    dataRow["LossStatus"] = getElementLossStatus(linkMeasurement, linkElement, physicalEvent);
                    dataRow["ReflectanceStatus"] = getElementReflectanceStatus(linkMeasurement, linkElement,
                                                                               physicalEvent);

                    // Group cells show --- when the element has no group or the group has no event
                    // at this wavelength.
                    OlmPhysicalEvent physicalEventGroup = null;

                    if (linkElement.GroupElement != null)
                    {
                        physicalEventGroup = linkElement.GroupElement.PhysicalEvents.FindByWavelength(wavelength);
                    }

                    dataRow["GroupLoss"] = getLossValue(physicalEventGroup);
                    dataRow["GroupReflectance"] = getReflectanceValue(physicalEventGroup);
                    dataRow["GroupLossStatus"] = getGroupLossStatus(linkMeasurement, linkElement, wavelength);
                    dataRow["GroupReflectanceStatus"] = getGroupReflectanceStatus(linkMeasurement, linkElement,
                                                                                  wavelength);

                    // A sub-element counts as changed through its own entry in the group; any
                    // element also counts as changed through its original link element.
                    if ((linkElement.IsSubElement &&
                         linkElement.GroupElement.SubLinkElements[linkElement.SubElementIndexInGroup].Changed) ||
                        linkElement.OriginalLinkElement.Changed)
                    {
                        createNewElementList(linkElement, dataRow);
                    }
                    else
                    {
                        // Unchanged elements get an empty marker, which clears one left on a
                        // reused row.
                        dataRow["ChangedElement"] = string.Empty;
                    }

                    // For a sub-element the row is flagged and both group value columns get
                    // Element mapping.
                    if (linkElement.IsSubElement)
                    {
                        dataRow["SubElement"] = true.ToString();

                        elementDataTable.Columns["GroupLoss"].ColumnMapping = MappingType.Element;
                        elementDataTable.Columns["GroupReflectance"].ColumnMapping = MappingType.Element;
                    }

                    if (newRow)
                    {
                        this.elementDataTable.Rows.Add(dataRow);
                    }
                }

                // Diagnostics are recomputed only when at least one wavelength was processed; with
                // none, the previous text stays.
                if (wavelengthsUsed.Length != 0)
                {
                    this.autoDiagnostics.SilentValueSet(string.Empty);
                    this.autoDiagnostics.Value = ElementModel.getDiagnostics(linkElement, linkMeasurement);
                }
            }
            else
            {
                this.elementDataTable.Rows.Clear();
                this.autoDiagnostics.Value = string.Empty;
            }
        }

        /// <summary>
        /// Replaces the type list with the names of the changes LinkAnalysis allows for the
        /// element's original link element. Allowed elements that have sub link elements are
        /// skipped, and a temporary primary key on Type lets Rows.Find drop repeated names. For a
        /// null element the list stays as it was.
        /// </summary>
        private void updateTypeElementTable(OlmMeasurement olmMeasurement, FastReporter.LinkViewData.Interfaces.IElement element)
        {
            if (element != null)
            {
                typeElementDataTable.Rows.Clear();
                typeElementDataTable.PrimaryKey = new DataColumn[] {typeElementDataTable.Columns["Type"]};
                DataRow dataRow;
                LinkAnalysis analysis=new LinkAnalysis(olmMeasurement);
                LinkElementCollection allowElements = analysis.GetAllowedLinkElementChanges(element.OriginalLinkElement);

                foreach (LinkElement linkElement in allowElements)
                {
                    if (linkElement.SubLinkElements.Count==0 && this.typeElementDataTable.Rows.Find(getElementName(linkElement)) == null)
                    {
                        dataRow = typeElementDataTable.NewRow();
                        dataRow["Type"] = getElementName(linkElement);
                        typeElementDataTable.Rows.Add(dataRow);
                    }
                }

                // With the key dropped, later Rows.Add calls, such as the unknown-ratio splitter
                // entry, are not checked for uniqueness.
                typeElementDataTable.PrimaryKey = null;
            }
        }

        /// <summary>
        /// Creates the shared instance on the first call or after the last presenter unregistered,
        /// and only then registers it with the LinkViewModel. Other calls return the existing
        /// instance and ignore the work context passed in.
        /// </summary>
        public static ElementModel GetInstance(IWorkContext workContext)
        {
            if (ElementModel.instance == null)
            {
                ElementModel.instance = new ElementModel(workContext);

                LinkViewModel.GetInstance(workContext).RegisterEvents(ElementModel.instance);
            }

            return ElementModel.instance;
        }

        /// <summary>
        /// Nothing is persisted; both overloads only return true.
        /// </summary>
        public bool SaveModel()
        {
            return true;
        }

        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            return true;
        }

        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // A presenter already in the list is not added again, so each presenter appears once.
            if (!this.registeredMvpPresenters.Contains(mvpPresenter))
            {
                this.registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Removing a presenter that is not registered changes nothing, but the count check
            // below still runs.
            this.registeredMvpPresenters.Remove(mvpPresenter);

            //Remove all events an set the instance to null if no mvpPresenters are registered anymore.
            //This results in creating a new instance next time this ElementModel is requested.
            if (this.registeredMvpPresenters.Count == 0)
            {
                this.measureModel.OlmMeasureUpdated -= this.measureModel_OlmMeasureUpdated;
                this.measureModel.SelectedElementUpdated -= this.measureModel_SelectedElementUpdated;
                this.measureModel.Preference.DataElementUpdated -= this.Preference_DataElementUpdated;
                
                ElementModel.instance = null;
            }
        }

        /// <summary>
        /// Recomputes only the statuses, the changed marker and the diagnostics for the rows
        /// already in the grid. Positions and values are not rewritten. Each row's wavelength is
        /// recovered by parsing its Wavelength text and converting it from Unit.m to Unit.nm, so
        /// that text must stay parseable by Double.Parse.
        /// </summary>
        public void UpdateLossReflectanceStatus(FastReporter.LinkViewData.Interfaces.IElement linkElement)
        {
            this.currentElement = linkElement;
            // as yields null if the primary measurement is not an OlmMeasurement; linkElement
            // itself has to be non-null here.
            OlmMeasurement linkMeasurement = linkElement.MeasurementPair.PrimaryMeasurement as OlmMeasurement;

            foreach (DataRow dataRow in this.elementDataTable.Rows)
            {
                // Double.Parse follows the current culture and throws on text it cannot read.
                double wavelength = Ralsanex.Kernos.Convert.ToUnit(Double.Parse(dataRow["Wavelength"].ToString()), Unit.m, Unit.nm);
                OlmPhysicalEvent physicalEvent = linkElement.OriginalLinkElement.PhysicalEvents.FindByWavelength(wavelength);

                // Cells hold --- rather than empty text when there is no event, so the status is
                // still recomputed and comes back None.
                if (!string.IsNullOrEmpty(dataRow["Loss"].ToString()))
                {
                    dataRow["LossStatus"] = getElementLossStatus(linkMeasurement, linkElement, physicalEvent);
                }

                // An unset cell reads as DBNull.Value, not null, and its text is empty, so such a
                // row is skipped.
                if (dataRow["GroupLoss"] != null && !string.IsNullOrEmpty(dataRow["GroupLoss"].ToString()))
                {
                    dataRow["GroupLossStatus"] = getGroupLossStatus(linkMeasurement, linkElement, wavelength);
                }

                if (!string.IsNullOrEmpty(dataRow["Reflectance"].ToString()))
                {
                    dataRow["ReflectanceStatus"] = getElementReflectanceStatus(linkMeasurement, linkElement, physicalEvent);
                }

                if (dataRow["GroupReflectance"] != null && !string.IsNullOrEmpty(dataRow["GroupReflectance"].ToString()))
                {
                    dataRow["GroupReflectanceStatus"] = getGroupReflectanceStatus(linkMeasurement, linkElement, wavelength);
                }

                // Changed elements are starred again; unlike updateDataRows, a row of an unchanged
                // element keeps the marker it already has.
                if ((linkElement.IsSubElement &&
                        linkElement.GroupElement.SubLinkElements[linkElement.SubElementIndexInGroup].Changed) ||
                        linkElement.OriginalLinkElement.Changed)
                {
                    createNewElementList(linkElement, dataRow);
                }
            }

            // Diagnostics are always recomputed here, and the table is republished with its
            // updated statuses.
            this.autoDiagnostics.SilentValueSet(string.Empty);
            this.autoDiagnostics.Value = ElementModel.getDiagnostics(linkElement, linkMeasurement);
            this.selectedLinkElementResultTable.Value = this.elementDataTable;
        }
    }
}

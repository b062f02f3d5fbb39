/*
 * Runs a dialog that lists custom link elements in a grid and lets the user add, rename, retype,
 * re-icon and delete them, in one of two modes chosen by the constructor. Given measurements, it
 * merges their CustomElements into olmCustomElements and, on OK, writes each Added, Modified or
 * Deleted entry back into the measurements holding it and flags dependent result tabs. Given an
 * element list with isJobValidatorOperation set, it edits copies in listCustomElement and, on OK,
 * hands them over through GetCustomElement. StartEdit records oldValue, BeforeEdit prepares the
 * cell, and ValidateEdit checks the edit and marks the entry's state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes;
using IResources = Ralsanex.FastReporter.iOLM.Properties.Resources;
using Ralsanex.Olm;
using System.Collections.Generic;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using System.Data;
using C1;
using C1.Win.C1FlexGrid;
using System.ComponentModel;
using System.Drawing;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using System.IO;
using Ralsanex.FastReporter.OLMPlug.UI;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    /// <summary>
    /// The form to add, edit and delete custom elements.
    /// </summary>
    internal class CustomElements : BaseForm
    {
        #region Fields

        /// <summary>
        /// Names of the hidden grid columns that hold each row's name and type as first loaded, its
        /// icon data and its icon location. Several methods redeclare the same strings as locals,
        /// so those values must stay in step with these.
        /// </summary>
        private const string ORIGINAL_NAME = "OriginalName";
        private const string ORIGINAL_TYPE = "OriginalType";
        private const string ICON_LOCATION = "IconLocation";
        private const string ICON_DATA = "IconData";

        /// <summary>
        /// Cell text captured in StartEdit before an edit begins. ValidateEdit compares the new
        /// text against it, ignoring case, and writes it back into the cell whenever an edit is
        /// rejected.
        /// </summary>
        private string oldValue;
        /// <summary>
        /// Set only by the list-based constructor. When true, lookups, duplicate checks and add use
        /// listCustomElement instead of olmCustomElements, and the check for whether a measurement
        /// file uses an element is skipped.
        /// </summary>
        private readonly bool isJobValidatorOperation;
        /// <summary>
        /// Working list in measurement mode, rebuilt by FillStandardElements from the measurements.
        /// In job-validator mode it is filled only by btnOK_Click, and it is what GetCustomElement
        /// returns.
        /// </summary>
        private List<OlmCustomElement> olmCustomElements;
        /// <summary>
        /// Copies of the caller's elements in job-validator mode; it stays null in measurement
        /// mode.
        /// </summary>
        private List<OlmCustomElement> listCustomElement;
        /// <summary>
        /// Entry whose name is in the row being edited, captured by BeforeEdit in job-validator
        /// mode. The "new mode" branches of ValidateEdit and CellButtonClick change it when no
        /// entry matches the row's original name and type.
        /// </summary>
        private OlmCustomElement jobValidatorCustomElement;

        private IContainer components;
        private Button btnOK;
        private Button btnDelete;
        private Button btnAdd;
        private Button buttonCancel;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// Grid with header row 0 and one data row per element below it: column 0 is the name, 1
        /// the basic type, 2 the icon, followed by four hidden helper columns.
        /// </summary>
        private ExtendedGrid c1FlexGrid1;

        #endregion

        #region Methods

        /// <summary>
        /// Sets the selected rows.
        /// </summary>
        /// <param name="setRowSelection">If true sets the selected rows
        /// else sets the current row as selected.</param>
        private void SetSelectedRows(bool setRowSelection)
        {
            // Row 0 is the fixed header row, so only data rows from index 1 change. Passing true
            // selects every data row (used by Ctrl+A); passing false clears the selection on all
            // of them.
            foreach (Row row in c1FlexGrid1.Rows)
            {
                if (row.Index > 0)
                {
                    row.Selected = setRowSelection;
                }
            }
        }

        /// <summary>
        /// saves the dialog size and location in application settings.
        /// </summary>
        private void SaveDialogSizeAndLocation()
        {
            // Only the location is restored on open, by LoadSizeAndLocation. The sort column index
            // and direction name saved below are read back by ApplySort.
            Settings.Default.CustomElementDialogLocation = Location;

            Settings.Default.CustomElementNameColWidth = Convert.ToInt32(c1FlexGrid1.Cols[IResources.Element_Name].Width);

            Settings.Default.CustomElementBasicTypeColWidth = Convert.ToInt32(c1FlexGrid1.Cols[IResources.Basic_Type].Width);

            Settings.Default.CustomElementSortColumIndex = (int)c1FlexGrid1.SortColumn.Index;

            // Stored as the enum name, for example "Ascending", which ApplySort compares with
            // SortFlags.Ascending.ToString().
            Settings.Default.CustomElementSortType = c1FlexGrid1.SortColumn.Sort.ToString();

            // Persists the settings so they are available the next time the dialog opens; this
            // runs on every close through FormClosing.
            Settings.Default.Save();
        }

        /// <summary>
        /// Loads the size and location from application settings.
        /// </summary>
        private void LoadSizeAndLocation()
        {
            Location = Settings.Default.CustomElementDialogLocation;
        }

        private void c1FlexGrid1_AfterEdit(object sender, RowColEventArgs e)
        {
        }

        /// <summary>
        /// To check the validation before edit.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">row, column</param>
        private void c1FlexGrid1_BeforeEdit(object sender, RowColEventArgs e)
        {
            // In job-validator mode the element is looked up by the name in column 0, whichever of
            // the two text columns is being edited, so a type edit in column 1 still finds its
            // element. The name comparison here is exact and case-sensitive, and FirstOrDefault
            // leaves null when no copy matches.
            if (isJobValidatorOperation)
            {
                if (e.Col == 0)
                {
                    jobValidatorCustomElement = listCustomElement.FirstOrDefault(x => x.Name == c1FlexGrid1[e.Row, e.Col].ToString());
                }
                else if (e.Col == 1)
                {
                    jobValidatorCustomElement = listCustomElement.FirstOrDefault(x => x.Name == c1FlexGrid1[e.Row, e.Col - 1].ToString());
                }
            }
            switch (e.Col)
            {
                // The "|..." list gives the icon cell a button. Clicking it raises
                // CellButtonClick, and C1FlexGrid1_CellButtonClick1 then loads a new icon.
                case 2:
                    c1FlexGrid1.Rows[e.Row].ComboList = "|...";
                    break;
                // An empty list lets the name be typed freely.
                case 0:
                    c1FlexGrid1.Rows[e.Row].ComboList = string.Empty;
                    break;
                case 1:
                    {
                        c1FlexGrid1.Rows[e.Row].ComboList = string.Empty;
                        // The basic-type choices are the display strings for connector, splice,
                        // coupler and splitter. GetLinkElementType maps them back to
                        // LinkElementType values.
                        string linkElementTypes = IResources.ElementType_Connector + "|" + IResources.ElementType_Splice + "|" + IResources.Coupler + "|" + IResources.ElementType_Splitter;

                        // Unbalanced splitter is offered when the add form reports it as
                        // supported, or when this row already has that type, so an existing value
                        // stays selectable. For example, a row holding UnbalancedSplitter on an
                        // edition without support still lists it.
                        if (AddCustomElementForm.SupportCustomUnbalancedSplitter() || c1FlexGrid1.GetData(e.Row, e.Col).ToString().Equals(IResources.UnbalancedSplitter))
                        {
                            linkElementTypes = linkElementTypes + "|" + IResources.UnbalancedSplitter;
                        }

                        // The row-level list is cleared and the list is set on the whole
                        // Basic_Type column, so every row's type cell uses the list built most
                        // recently here.
                        c1FlexGrid1.Cols[IResources.Basic_Type].ComboList = linkElementTypes;
                        break;
                    }
            }
        }

        /// <summary>
        /// gets link element type.
        /// </summary>
        /// <param name="type">element type</param>
        /// <returns>LinkElementType</returns>
        private LinkElementType GetLinkElementType(string type)
        {
            // Any text that matches none of the four other display strings yields Connector. That
            // includes the connector text itself, an empty string and any unknown value. For
            // example, the Coupler text maps to TwoWayConnector.
            LinkElementType linkElementType = LinkElementType.Connector;
            if (type == IResources.ElementType_Splice)
            {
                linkElementType = LinkElementType.Splice;
            }
            else if (type == IResources.Coupler)
            {
                linkElementType = LinkElementType.TwoWayConnector;
            }
            else if (type == IResources.ElementType_Splitter)
            {
                linkElementType = LinkElementType.Splitter;
            }
            else if (type == IResources.UnbalancedSplitter)
            {
                linkElementType = LinkElementType.UnbalancedSplitter;
            }

            return linkElementType;
        }

        /// <summary>
        /// Used when column 1 changes. Returns true when a non-deleted entry in the active list has
        /// the same name (ignoring case and outer spaces) and its Type, converted to text, equals
        /// the type string passed in.
        /// </summary>
        private bool CheckAlreadyExists(string elementName, string type)
        {
            bool found = false;
            if (isJobValidatorOperation)
            {
                foreach (OlmCustomElement element in listCustomElement)
                {
                    if (element.CustomElementState != CustomElementState.Deleted && element.Name.ToLower().Trim().Equals(elementName.ToLower().Trim()))
                    {
                        if (element.Type.ToString().Equals(type))
                        {
                            found = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (OlmCustomElement element in olmCustomElements)
                {
                    if (element.CustomElementState != CustomElementState.Deleted && element.Name.ToLower().Trim().Equals(elementName.ToLower().Trim()))
                    {
                        if (element.Type.ToString().Equals(type))
                        {
                            found = true;
                            break;
                        }
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Name-only duplicate test used by add and rename. Type is ignored, so a Splice and a
        /// Connector cannot share a name. Entries marked Deleted don't count, so a deleted name can
        /// be reused. Example: with "Patch" marked Deleted and " patch " marked Added, adding
        /// "PATCH" is found through the second entry.
        /// </summary>
        private bool CheckAlreadyExistsDuringAdd(OlmCustomElement element, List<OlmCustomElement> collection)
        {
            bool found = false;
            foreach (OlmCustomElement measurement in collection)
            {
                if (measurement.CustomElementState != CustomElementState.Deleted && measurement.Name.ToLower().Trim().Equals(element.Name.ToLower().Trim()))
                {
                    found = true;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// Matches name (ignoring case and outer spaces) and type among non-deleted entries. On a
        /// match it also assigns the matching entry's SupportedMeasurements to element;
        /// FillStandardElements relies on this to record the current measurement.
        /// </summary>
        private bool CheckAlreadyExists(OlmCustomElement element, List<OlmCustomElement> collection)
        {
            bool found = false;
            foreach (OlmCustomElement measurement in collection)
            {
                if (measurement.Name.ToLower().Trim().Equals(element.Name.ToLower().Trim()))
                {
                    if (measurement.Type.Equals(element.Type) && measurement.CustomElementState != CustomElementState.Deleted)
                    {
                        element.SupportedMeasurements = measurement.SupportedMeasurements;
                        found = true;
                        break;
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Finds a measurement's own CustomElement by name (ignoring case and outer spaces) and
        /// exact type. Returns the first match, or null when none matches. Callers pass either the
        /// old or the current name, depending on the change being applied.
        /// </summary>
        private CustomElement GetCustomElementOfMeasurement(string elementName, LinkElementType type, CustomElementCollection col)
        {
            CustomElement customElement = null;
            foreach (CustomElement measurement in col)
            {
                if (measurement.Name.ToLower().Trim().Equals(elementName.ToLower().Trim()))
                {
                    if (measurement.Type.Equals(type))
                    {
                        customElement = measurement;
                        break;
                    }
                }
            }

            return customElement;
        }

        /// <summary>
        /// Rebuilds olmCustomElements from scratch so that each distinct name and type pair appears
        /// once, carrying every measurement that contains it. Example: measurements M1 and M2 both
        /// hold a Splice named "Patch". The first pass adds an entry with SupportedMeasurements
        /// [M1]; the second pass finds that entry and adds M2, giving [M1, M2].
        /// </summary>
        private void FillStandardElements(List<IMeasurement> measurements)
        {
            olmCustomElements = new List<OlmCustomElement>();
            foreach (IMeasurement measurement in measurements)
            {
                CustomElementCollection customElements;
                // Measurements that are OlmMeasurment read the single-direction reader's
                // collection. Any other measurement's reader is cast to
                // OlmBidirectionalMeasurement, and a reader of a different type would make that
                // cast throw InvalidCastException.
                if (measurement is OlmMeasurment)
                {
                    customElements = ((OlmMeasurement)measurement.MeasurementReaderObject).CustomElements;
                }
                else
                {
                    customElements = ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).CustomElements;
                }

                // A measurement whose reader has a null collection contributes nothing.
                if (customElements != null)
                {
                    foreach (CustomElement customElement in customElements)
                    {
                        OlmCustomElement tempCustomElement = new OlmCustomElement(customElement.Name, customElement.Type, customElement.Datas, string.Empty);
                        // On a match, this Add goes through the list that CheckAlreadyExists just
                        // assigned from the stored entry, and tempCustomElement itself is not
                        // added to olmCustomElements.
                        if (CheckAlreadyExists(tempCustomElement, olmCustomElements))
                        {
                            tempCustomElement.SupportedMeasurements.Add(measurement);
                        }
                        else
                        {
                            List<IMeasurement> supportedMeasurements = new List<IMeasurement>();
                            supportedMeasurements.Add(measurement);
                            tempCustomElement.SupportedMeasurements = supportedMeasurements;
                            olmCustomElements.Add(tempCustomElement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart for job-validator mode. The constructor creates listCustomElement only
        /// inside its loop, so an empty input list leaves it null until this method creates an
        /// empty list.
        /// </summary>
        private void FillStandardElements()
        {
            if (listCustomElement == null)
            {
                listCustomElement = new List<OlmCustomElement>();
            }
        }

        /// <summary>
        /// Fill the grid
        /// </summary>
        private void FillGrid(List<IMeasurement> measurements)
        {
            // Must run first, because UpdateElementGrid binds the list that FillStandardElements
            // has just built.
            FillStandardElements(measurements);
            UpdateElementGrid(olmCustomElements);
        }

        /// <summary>
        /// Builds a DataTable whose column order matches the indexes the edit handlers use (0 name,
        /// 1 type, 2 icon) and binds it to the grid, replacing any earlier rows. The original name
        /// and type columns start equal to the visible ones and edits do not change them, so
        /// handlers can find an entry by the values it had at load time.
        /// </summary>
        private void UpdateElementGrid(List<OlmCustomElement> customElements)
        {
            const string ORIGINAL_NAME = "OriginalName";
            const string ORIGINAL_TYPE = "OriginalType";
            const string ICON_LOCATION = "IconLocation";
            const string ICON_DATA = "IconData";

            DataTable dtGridColumns = new DataTable();
            dtGridColumns.Columns.Add(IResources.Element_Name);         // 0 index
            dtGridColumns.Columns.Add(IResources.Basic_Type);           // 1 index
            dtGridColumns.Columns.Add(IResources.Icon);                 // 2 index
            dtGridColumns.Columns.Add(ORIGINAL_NAME);                   // 3 index
            dtGridColumns.Columns.Add(ORIGINAL_TYPE);                   // 4 index
            dtGridColumns.Columns.Add(ICON_DATA, typeof(CustomElementDataCollection));       // 5 index
            dtGridColumns.Columns.Add(ICON_LOCATION);                 // 6 index
            foreach (OlmCustomElement element in customElements)
            {
                DataRow row = dtGridColumns.NewRow();
                row[IResources.Element_Name] = row[ORIGINAL_NAME] = element.Name;
                row[IResources.Basic_Type] = row[ORIGINAL_TYPE] = GetElementType(element.Type);
                // An element without icon data gets the default icon file for its type. The
                // resulting data is stored on the element itself as well as in the row.
                if (element.CustomElementDataCollection.Count == 0)
                {
                    string path = CustomElementDataUtility.GetElementIcon(element.Type.ToString());
                    // The using block releases the image file as soon as its data has been
                    // extracted.
                    using (Image defaultIcon = Image.FromFile(path))
                    {
                        CustomElementDataCollection data = CustomElementDataUtility.CustomElementsDataFromImage(defaultIcon);
                        element.CustomElementDataCollection = data;
                    }
                }

                row[ICON_DATA] = element.CustomElementDataCollection;

                dtGridColumns.Rows.Add(row);
            }

            // The settings below come after binding because they address columns by the names the
            // table has just defined.
            c1FlexGrid1.DataSource = dtGridColumns;

            // Show only element name, basic type and element icon
            c1FlexGrid1.Cols[ORIGINAL_NAME].Visible = false;
            c1FlexGrid1.Cols[ORIGINAL_TYPE].Visible = false;
            c1FlexGrid1.Cols[ICON_DATA].Visible = false;
            c1FlexGrid1.Cols[ICON_LOCATION].Visible = false;

            // The name width is fixed at 140, and the type width is read from a resource value.
            c1FlexGrid1.Cols[IResources.Element_Name].Width = 140;

            c1FlexGrid1.Cols[IResources.Basic_Type].Width = OlmPlug.Properties.Resource.BasicTypeColWidth;

            // The icon column holds only images, so sorting on it is disabled.
            c1FlexGrid1.Cols[IResources.Icon].AllowSorting = false;
            c1FlexGrid1.Cols[IResources.Element_Name].StyleDisplay.TextAlign = TextAlignEnum.LeftCenter;
        }

        /// <summary>
        /// Fill the grid
        /// </summary>
        private void FillGrid()
        {
            FillStandardElements();
            UpdateElementGrid(this.listCustomElement);
        }
        /// <summary>
        /// Gets the image from data.
        /// </summary>
        /// <param name="data">byte code of the image.</param>
        /// <returns>image.</returns>
        private static Image GetImageFromData(byte[] data)
        {
            // Null data returns null without creating a stream.
            if (data == null)
            {
                return null;
            }

            Image image = null;
            try
            {
                // A GDI+ bitmap made from a stream needs that stream open for its whole lifetime,
                // so a copy is made with new Bitmap(source) and both the stream and the source are
                // disposed. Data that is not a valid image is caught by the empty catch and yields
                // null.
                using (MemoryStream memstream = new MemoryStream(data))
                using (Bitmap source = new Bitmap(memstream))
                {
                    image = new Bitmap(source);
                }
            }
            catch
            {
            }
            return image;
        }
        /// <summary>
        /// To Add custom element
        /// Dispaly the custom elements with new name and icon
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Adding is allowed only in the full edition. Any other mode shows the activation
            // message, passing whether the trial has expired.
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full)
            {
                AddCustomElementForm addElement = new AddCustomElementForm(isJobValidatorOperation);
                // The add form is shown modally over the main window, and nothing is added unless
                // it returns OK.
                if (addElement.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
                {
                    AddNewElement(addElement);
                    // The grid now holds at least one data row, so Delete is enabled.
                    UpdateDeleteButtonViewState(btnDelete, true);
                }
            }
            else
            {
                // If the trial is expired opens the ActivateFeaturesMessageDialog
                ActivateFeaturesMessageDialog activateFeatureDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateFeatureDialog.ShowMessage();
            }
        }

        /// <summary>
        /// Reverse of GetLinkElementType: gives the display string shown in the type column. A
        /// value outside the five cases gives an empty string.
        /// </summary>
        private string GetElementType(LinkElementType element)
        {
            string type = string.Empty;
            switch (element)
            {
                case LinkElementType.Connector:
                    type = IResources.ElementType_Connector;
                    break;
                case LinkElementType.Splice:
                    type = IResources.ElementType_Splice;
                    break;
                case LinkElementType.TwoWayConnector:
                    type = IResources.Coupler;
                    break;
                case LinkElementType.Splitter:
                    type = IResources.ElementType_Splitter;
                    break;
                case LinkElementType.UnbalancedSplitter:
                    type = IResources.UnbalancedSplitter;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Checks existance of elements
        /// Add the custom element to the grid
        /// </summary>
        /// <param name="addElement">add element form instance</param>
        private void AddNewElement(AddCustomElementForm addElement)
        {
            // The supported measurements are those passed to the measurement constructor. In
            // job-validator mode, selectedMeasurements keeps its empty initial list.
            OlmCustomElement element = new OlmCustomElement(addElement.ElementName, GetLinkElementType(addElement.BasicType), addElement.CustomElementData, addElement.ElementIconLocation);
            element.SupportedMeasurements = this.selectedMeasurements;
            if (isJobValidatorOperation)
            {
                // On a name clash the warning is shown and btnAdd_Click runs again, reopening the
                // add form so the user can choose another name. Each retry nests one more call,
                // and nothing from the rejected attempt is stored.
                if (CheckAlreadyExistsDuringAdd(element, listCustomElement))
                {
                    MessageBox.Show(ServiceRepository.MainformService, IResources.ElementExists_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnAdd_Click(this, null);
                    return;
                }

                // Marked Added so that, on OK in measurement mode, UpdateCustomElements inserts a
                // new CustomElement into each supported measurement rather than searching for an
                // existing one.
                element.CustomElementState = CustomElementState.Added;
                listCustomElement.Add(element);
                AddElementRow(addElement);
            }
            else
            {
                if (CheckAlreadyExistsDuringAdd(element, olmCustomElements))
                {
                    MessageBox.Show(ServiceRepository.MainformService, IResources.ElementExists_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnAdd_Click(this, null);
                    return;
                }

                element.CustomElementState = CustomElementState.Added;
                olmCustomElements.Add(element);
                AddElementRow(addElement);
            }
        }

        /// <summary>
        /// Appends a grid row for a newly added element. The visible and original cells get the
        /// same name and type text, and the icon data goes into the hidden column so
        /// AfterDataRefresh and later edits can read it. The new row is selected at column 1, and
        /// the helper columns are hidden again.
        /// </summary>
        private void AddElementRow(AddCustomElementForm addElement)
        {
            const string ORIGINAL_NAME = "OriginalName";
            const string ORIGINAL_TYPE = "OriginalType";
            const string ICON_LOCATION = "IconLocation";


            Row row = c1FlexGrid1.Rows.Add();
            row[IResources.Element_Name] = row[ORIGINAL_NAME] = addElement.ElementName;
            row[IResources.Basic_Type] = row[ORIGINAL_TYPE] = addElement.BasicType;
            c1FlexGrid1.SetData(row.Index, ICON_DATA, addElement.CustomElementData);
            c1FlexGrid1.Focus();
            c1FlexGrid1.Select(row.Index, 1);
            c1FlexGrid1.Cols[ORIGINAL_NAME].Visible = false;
            c1FlexGrid1.Cols[ICON_LOCATION].Visible = false;
            c1FlexGrid1.Cols[ICON_DATA].Visible = false;
            c1FlexGrid1.Cols[ORIGINAL_TYPE].Visible = false;
            c1FlexGrid1.Refresh();

        }

        /// <summary>
        /// Finds the entry whose OldName and OldType match the row's hidden original cells,
        /// ignoring case and outer spaces in the name. Returns null when none matches; the edit
        /// handlers treat that as the "new mode" case.
        /// </summary>
        private OlmCustomElement GetOlmCustomElementUsingOriginal(string name, LinkElementType type)
        {
            OlmCustomElement customElement;
            if (isJobValidatorOperation)
            {
                customElement = this.listCustomElement.Find(item => item.OldName.ToLower().Trim() == name.ToLower().Trim() && item.OldType == type);
            }
            else
            {
                customElement = this.olmCustomElements.Find(item => item.OldName.ToLower().Trim() == name.ToLower().Trim() && item.OldType == type);
            }
            return customElement;
        }

        /// <summary>
        /// Finds an entry by its current Name and Type instead. Used by delete, where the grid's
        /// visible cells reflect the latest edits.
        /// </summary>
        private OlmCustomElement GetOlmCustomElement(string name, LinkElementType type)
        {
            OlmCustomElement customElement = null;
            if (!isJobValidatorOperation)
            {
                customElement = this.olmCustomElements.Find(item => item.Name.ToLower().Trim() == name.ToLower().Trim() && item.Type == type);
            }
            else
            {
                customElement = this.listCustomElement.Find(item => item.Name.ToLower().Trim() == name.ToLower().Trim() && item.Type == type);
            }

            return customElement;
        }

        /// <summary>
        /// To delete one or more custom element
        /// Get the selected row values , match the custom element fo the list and delete it from the grid
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteCustomElements();
        }

        /// <summary>
        /// Requires the full edition and a current data row (RowSel of 1 or more, since row 0 is
        /// the header). Asks once for confirmation, naming the element when a single row is
        /// selected, then removes each selected row whose element is not in use by a measurement
        /// file.
        /// </summary>
        private void DeleteCustomElements()
        {
            bool fixedElementSelected = false;
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full)
            {
                string deleteMessage = IResources.OLMDelCustomElement_Message;
                if (c1FlexGrid1.RowSel >= 1)
                {
                    if (c1FlexGrid1.Rows.Selected.Count == 1)
                    {
                        deleteMessage += " \"" + c1FlexGrid1.Rows[c1FlexGrid1.RowSel][0] + "\"?";
                    }
                    else
                    {
                        deleteMessage = IResources.OLMDelMultipleCustomElement_Message;
                    }

                    if (MessageBox.Show(ServiceRepository.MainformService, deleteMessage, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // The selection index and count are read before any row is removed,
                        // because removal shifts indexes and changes the selected set.
                        int selIndex = c1FlexGrid1.RowSel;
                        int selectedCount = c1FlexGrid1.Rows.Selected.Count;
                        List<Row> rowsToRemove = new List<Row>();
                        foreach (Row row in c1FlexGrid1.Rows)
                        {
                            if (row.Selected)
                            {
                                // Cells 0 and 1 hold the current name and type text; the type is
                                // converted back to a LinkElementType for the lookup.
                                OlmCustomElement element = GetOlmCustomElement(row[0].ToString(), GetLinkElementType(row[1].ToString()));
                                if (element != null)
                                {
                                    bool found = false;
                                    // Only measurement mode asks OlmFileProcessing whether the
                                    // element is in use. In job-validator mode, found stays false,
                                    // so every matched element can be deleted.
                                    if (!isJobValidatorOperation)
                                    {
                                        found = OlmFileProcessing.CheckIfElementExist(element);
                                    }
                                    if (found)
                                    {
                                        // With one row selected, a blocked element only gets a
                                        // warning. With several rows selected, each blocked
                                        // element shows a dialog until the user picks OkToAll,
                                        // which sets fixedElementSelected so later blocked
                                        // elements are skipped silently. Cancel and Ok only close
                                        // that dialog; the other rows are still deleted.
                                        if (selectedCount == 1)
                                        {
                                            // if one element is selected
                                            MessageBox.Show(ServiceRepository.MainformService, string.Format(IResources.ElementCannotDelete_Message, row[0]), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            fixedElementSelected = true;
                                        }
                                        else if (!fixedElementSelected)
                                        {
                                            // if mutliple elements with fixed element is selected
                                            string message = string.Format(IResources.ElementCannotDelete_Message, row[0]);
                                            MessageDialog dialog = new MessageDialog(SystemIcons.Question, Application.ProductName, message, IResources.Cancel, IResources.Ok, IResources.OkToAll);

                                            dialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                            if (dialog.SelectedButtonText == IResources.OkToAll)
                                            {
                                                fixedElementSelected = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The entry stays in its list marked Deleted, so
                                        // SetCustomElementData can remove it from the measurements
                                        // on OK. Duplicate checks skip entries marked Deleted.
                                        element.CustomElementState = CustomElementState.Deleted;
                                        // Rows are collected here and removed after the loop,
                                        // because removing them while enumerating c1FlexGrid1.Rows
                                        // would change the collection being walked.
                                        rowsToRemove.Add(row);
                                    }
                                }
                            }
                        }

                        foreach (Row row in rowsToRemove)
                        {
                            c1FlexGrid1.Rows.Remove(row);
                        }

                        // If any data row remains, one is reselected. After a multi-row delete it
                        // is the first data row; otherwise it is the same index, or the row above
                        // if the deleted row was last. Example: a header plus three rows, row 3
                        // deleted; Count becomes 3, index 3 is out of range, so row 2 is selected.
                        if (c1FlexGrid1.Rows.Count > 1)
                        {
                            if (selectedCount > 1)
                            {
                                c1FlexGrid1.Rows[1].Selected = true;
                            }
                            else
                            {
                                int rowToSelect = (selIndex < c1FlexGrid1.Rows.Count) ? selIndex : (selIndex - 1);
                                c1FlexGrid1.Rows[rowToSelect].Selected = true;
                            }
                        }

                        // With no selection left, Delete is disabled. EnableDeleteButton then sets
                        // it from the row count alone, so it ends up enabled whenever a data row
                        // remains.
                        if (c1FlexGrid1.Rows.Selected.Count < 1)
                        {
                            UpdateDeleteButtonViewState(btnDelete, false);
                        }
                        EnableDeleteButton();
                    }
                }
            }
            else
            {
                // If the trial is expired opens the ActivateFeaturesMessageDialog
                ActivateFeaturesMessageDialog activateFeatureDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateFeatureDialog.ShowMessage();
            }
        }

        /// <summary>
        /// To enable / disable the delete button
        /// </summary>
        private void EnableDeleteButton()
        {
            // A count of 1 means only the header row is left, so there is nothing to delete.
            btnDelete.Enabled = (c1FlexGrid1.Rows.Count == 1) ? false : true;
        }

        private void UpdateDeleteButtonViewState(Button deleteButton, bool isEnabled)
        {
            deleteButton.Enabled = isEnabled;
        }

        /// <summary>
        /// To update the custom elements
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // In job-validator mode, OK copies every entry of listCustomElement, including those
            // marked Deleted, into olmCustomElements for the caller to read through
            // GetCustomElement. Setting OK here replaces the Cancel already applied by btnOK's
            // designer DialogResult, because a button sets its form's DialogResult before raising
            // Click.
            if (isJobValidatorOperation)
            {
                if (this.olmCustomElements == null)
                {
                    this.olmCustomElements = new List<OlmCustomElement>();
                }

                this.olmCustomElements.Clear();
                foreach (OlmCustomElement element in this.listCustomElement)
                {
                    this.olmCustomElements.Add(element);
                }
                DialogResult = DialogResult.OK;
            }
            else
            {
                // In measurement mode the changes are first written into the measurements, and
                // then the dependent tabs are updated. No DialogResult is set on this path, so the
                // button's designer value applies.
                SetCustomElementData();

                // Set IsUpdateRequired Flag for the Link tab Mapping
                ThresholdsTabPage mappingTabPage = (ThresholdsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OLM ThresholdTabPage");
                // The thresholds tab is fetched by the key "OLM ThresholdTabPage" and only flagged
                // through IsUpdateRequired; a null result means the lookup found no such tab.
                if (mappingTabPage != null)
                {
                    mappingTabPage.IsUpdateRequired = true;
                }
                // Update summary tab page if it exists
                OlmSummaryTabPage summary = (OlmSummaryTabPage)ServiceRepository.ResultWindowServices.GetTabPage("Summary");
                // If the summary tab is found, each selected measurement first rebuilds its data,
                // and then the tab is refreshed immediately so it reflects the changed elements.
                if (summary != null)
                {
                    foreach (IMeasurement measurementElement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                    {
                        measurementElement.BuildMeasurementData();
                    }
                    summary.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                }
                // Set IsUpdateRequired flag of element and section tab
                ElementAndSectionTabPage tabPage = ElementAndSectionTabManager.GetInstance().CreateTabPage();
                // The tab page obtained from ElementAndSectionTabManager is only flagged for
                // update, not rebuilt here.
                if (tabPage != null)
                {
                    tabPage.IsUpdateRequired = true;
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the working list itself, not a copy. In job-validator mode it is null until OK
        /// has been pressed.
        /// </summary>
        internal List<OlmCustomElement> GetCustomElement()
        {
            return this.olmCustomElements;
        }

        /// <summary>
        /// For every entry and every measurement it belongs to, marks the test file modified when
        /// the entry's state is Added, Modified or Deleted, then applies the change to that
        /// measurement's CustomElements. Finally, each selected measurement is told through
        /// UpdateMeasurements that the Custom Element field changed.
        /// </summary>
        private void SetCustomElementData()
        {
            // Custom Element Changes.
            foreach (OlmCustomElement custom in this.olmCustomElements)
            {
                foreach (IMeasurement measurement in custom.SupportedMeasurements)
                {

                    if (custom.CustomElementState == CustomElementState.Added || custom.CustomElementState == CustomElementState.Modified || custom.CustomElementState == CustomElementState.Deleted)
                    {
                        measurement.TestFile.IsModified = true;
                    }
                    // Single-direction files are recognised by the literal "iOLM" or the config
                    // type string, and bidirectional files by "iOLM BDR". A reader of an
                    // unexpected class is skipped by the as-casts.
                    if (measurement.MeasurementType == "iOLM" || measurement.MeasurementType == IResources.MeasurementTypeIOLM_Config)
                    {
                        OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                        if (olmMeasurement != null)
                        {
                            UpdateCustomElements(custom, olmMeasurement.CustomElements);
                        }
                    }
                    else if (measurement.MeasurementType == "iOLM BDR")
                    {
                        OlmBidirectionalMeasurement biMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                        if (biMeasurement != null)
                        {
                            UpdateCustomElements(custom, biMeasurement.CustomElements);
                            // A bidirectional measurement keeps separate A-B and B-A measurements,
                            // so the updated collection is given to both, and each then runs
                            // PerformDataSync.
                            biMeasurement.MeasurementAB.CustomElements = biMeasurement.CustomElements;
                            biMeasurement.MeasurementAB.PerformDataSync();
                            biMeasurement.MeasurementBA.CustomElements = biMeasurement.CustomElements;
                            biMeasurement.MeasurementBA.PerformDataSync();
                        }
                    }
                }
            }

            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                measurement.UpdateMeasurements(new Field("Custom Element", "Custom Element"));
            }
        }

        private void UpdateCustomElements(OlmCustomElement custom, CustomElementCollection customElements)
        {
            // The switch maps custom.Type onto itself for the four listed types and keeps
            // Connector for any other, so linkElementType ends up as the entry's current type.
            LinkElementType linkElementType = LinkElementType.Connector;
            switch (custom.Type)
            {
                case LinkElementType.Splice:
                    linkElementType = LinkElementType.Splice;
                    break;
                case LinkElementType.TwoWayConnector:
                    linkElementType = LinkElementType.TwoWayConnector;
                    break;
                case LinkElementType.Splitter:
                    linkElementType = LinkElementType.Splitter;
                    break;
                case LinkElementType.UnbalancedSplitter:
                    linkElementType = LinkElementType.UnbalancedSplitter;
                    break;
            }

            // found means a measurement file uses the element. Removal and modification are
            // skipped in that case, while Added is applied regardless.
            bool found = OlmFileProcessing.CheckIfElementExist(custom);
            switch (custom.CustomElementState)
            {
                case CustomElementState.Added:
                    // Added creates a new CustomElement with the trimmed name, the current type
                    // and the icon data, and appends it to the collection.
                    CustomElement customElement = new CustomElement();
                    customElement.Name = custom.Name.Trim();
                    customElement.Type = custom.Type;
                    customElement.Datas = custom.CustomElementDataCollection;
                    customElements.Add(customElement);
                    break;

                case CustomElementState.Deleted:
                    if (!found)
                    {
                        // Deleted searches by current name and type; GetCustomElementOfMeasurement
                        // returns null when the measurement does not hold the element.
                        CustomElement element = GetCustomElementOfMeasurement(custom.Name, linkElementType, customElements);
                        customElements.Remove(element);
                    }
                    break;
                case CustomElementState.Modified:
                    if (!found)
                    {
                        // In the custom elements object, updating element.
                        CustomElement element = GetCustomElementOfMeasurement(custom.OldName, custom.OldType, customElements);
                        element.Type = custom.Type;
                        element.Name = custom.Name.Trim();
                        element.Datas = custom.CustomElementDataCollection;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// On setup editor.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event</param>
        private void c1FlexGrid1_SetupEditor(object sender, RowColEventArgs e)
        {
            // Only text-box editors are limited; other editor kinds are left unchanged.
            TextBox textBox = this.c1FlexGrid1.Editor as TextBox;
            if (textBox != null)
            {
                this.SetMaximumLengthForTextBoxEditor(textBox);
            }
        }

        private void SetMaximumLengthForTextBoxEditor(TextBox textBox)
        {
            // Names typed into the grid are capped at 12 characters.
            int maximumLength = 12;
            textBox.MaxLength = maximumLength;
        }

        /// <summary>
        /// Blocks input of * character in editors.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void c1FlexGrid1_KeyPressEdit(object sender, KeyPressEditEventArgs e)
        {
            // Marking the key as handled drops "*" from the typed input.
            if (e.KeyChar == '*')
            {
                e.Handled = true;
            }
        }

        private void c1FlexGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape sets DialogResult to Cancel, which closes a modally shown form. Delete runs
            // the same confirmed delete as the button. Ctrl+A with no other modifier selects every
            // data row.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                this.DeleteCustomElements();
            }
            else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                this.SetSelectedRows(true);
            }
        }

        #endregion

        /// <summary>
        /// Measurements passed to the first constructor; AddNewElement attaches them to each added
        /// element. The second constructor leaves this as the empty list.
        /// </summary>
        private readonly List<IMeasurement> selectedMeasurements = new List<IMeasurement>();

        /// <summary>
        /// Measurement mode. InitializeComponent must run before FillGrid, because filling binds
        /// data to c1FlexGrid1. The validation, cell-button and data-refresh handlers are attached
        /// after the first fill, and ApplySort runs last, on the filled rows.
        /// </summary>
        internal CustomElements(List<IMeasurement> measurements)
        {
            this.selectedMeasurements = measurements;
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            this.FillGrid(measurements);
            this.RegisterEvents();

            // Adding a tool tip in places of Add button.
            ToolTip toolTipOpenExistingOtdr = new ToolTip();
            toolTipOpenExistingOtdr.SetToolTip(btnAdd, IResources.btnAdd_ToolTip);

            // Adding a tool tip in places of Remove button.
            ToolTip toolTipSaveTest = new ToolTip();
            toolTipSaveTest.SetToolTip(this.btnDelete, IResources.btnDel_ToolTip);
            EnableDeleteButton();
            // Restores the last saved dialog location; the size is not restored.
            LoadSizeAndLocation();
            ApplySort();
        }

        /// <summary>
        /// Registers the grid events.
        /// </summary>
        private void RegisterEvents()
        {
            // These three handlers are attached here rather than in InitializeComponent. Each
            // constructor calls RegisterEvents once, so each handler is attached once.
            this.c1FlexGrid1.ValidateEdit += new ValidateEditEventHandler(this.c1FlexGrid1_ValidateEdit);
            this.c1FlexGrid1.CellButtonClick += new RowColEventHandler(this.C1FlexGrid1_CellButtonClick1);
            this.c1FlexGrid1.AfterDataRefresh += new ListChangedEventHandler(this.C1FlexGrid1_AfterDataRefresh);
        }
        /// <summary>
        /// Redraws icons after the bound data changes. For each data row from 1, it reads the
        /// hidden IconData collection, takes its "Icon" entry, decodes it with GetImageFromData and
        /// shows it at 16 by 16 in the icon column. Rows with no data, no Icon entry or undecodable
        /// bytes get no image.
        /// </summary>
        private void C1FlexGrid1_AfterDataRefresh(object sender, ListChangedEventArgs e)
        {
            const string ICON_DATA = "IconData";
            int icon = c1FlexGrid1.Cols[IResources.Icon].Index;
            for (int i = 1; i < c1FlexGrid1.Rows.Count; i++)
            {
                CustomElementDataCollection data = c1FlexGrid1.GetData(i, ICON_DATA) as CustomElementDataCollection;
                if (data != null)
                {
                    var tempData = data.Find("Icon");
                    Image iconImage = (tempData == null) ? null : GetImageFromData(tempData.Data);
                    if (iconImage != null)
                    {
                        iconImage = CustomElementDataUtility.ResizeImage(iconImage, 16, 16);
                        c1FlexGrid1.SetCellImage(i, icon, iconImage);
                    }
                }
            }
        }
        /// <summary>
        /// Handle the click event to open the lookup
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void C1FlexGrid1_CellButtonClick1(object sender, RowColEventArgs e)
        {
            const String ICON_DATA = "IconData";
            const string ORIGINAL_NAME = "OriginalName";
            const string ORIGINAL_TYPE = "OriginalType";

            // Editing is not allowed in basic mode
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
            {
                return;
            }
            // A null or empty path from GetImagePath ends the handler with no change.
            string path = CustomElementDataUtility.GetImagePath();
            if (!string.IsNullOrEmpty(path))
            {
                // The row's entry is found through the hidden original name and type, so it is
                // found even after its visible name or type has been edited.
                OlmCustomElement customElement = GetOlmCustomElementUsingOriginal(c1FlexGrid1[e.Row, ORIGINAL_NAME].ToString(), GetLinkElementType(c1FlexGrid1[e.Row, ORIGINAL_TYPE].ToString()));
                if (customElement != null)
                {

                    bool found = false;
                    if (!isJobValidatorOperation)
                    {
                        found = OlmFileProcessing.CheckIfElementExist(customElement);
                    }
                    // An element that a measurement file uses keeps its icon. The click is
                    // cancelled, and the cell and any open editor get oldValue back.
                    if (found)
                    {
                        MessageBox.Show(ServiceRepository.MainformService, string.Format(IResources.ElementCannotModify_Message, customElement.OldName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        c1FlexGrid1[e.Row, e.Col] = oldValue;
                        if (c1FlexGrid1.Editor != null)
                        {
                            c1FlexGrid1.Editor.Text = oldValue;
                        }
                    }
                    else
                    {
                        Image icon;
                        CustomElementDataCollection data;
                        // Both the stored icon data and the 16 by 16 display image are created
                        // from the file inside the using block, so the file is released as soon as
                        // both exist.
                        using (Image original = Image.FromFile(path))
                        {
                            data = CustomElementDataUtility.CustomElementsDataFromImage(original);
                            icon = CustomElementDataUtility.ResizeImage(original, 16, 16);
                        }
                        c1FlexGrid1.SetData(e.Row, ICON_DATA, data);
                        c1FlexGrid1.SetCellImage(e.Row, e.Col, icon);
                        // An entry still marked Added stays Added, so on OK it is inserted rather
                        // than looked up by an old name the measurements do not have.
                        if (customElement.CustomElementState != CustomElementState.Added)
                        {
                            customElement.CustomElementState = CustomElementState.Modified;
                        }
                        customElement.CustomElementDataCollection = data;
                    }
                }
                else
                {
                    // New Mode
                    if (jobValidatorCustomElement != null && c1FlexGrid1.Editor != null && jobValidatorCustomElement.Type != GetLinkElementType(c1FlexGrid1.Editor.Text))
                    {
                        jobValidatorCustomElement.OldType = jobValidatorCustomElement.Type;
                        jobValidatorCustomElement.Type = GetLinkElementType(c1FlexGrid1.Editor.Text);
                        jobValidatorCustomElement.CustomElementState = CustomElementState.Modified;
                    }
                }

            }
        }

        /// <summary>
        /// Job-validator mode. Each element is copied together with its OldName and OldType, so
        /// edits change the copies rather than the caller's objects. The caller receives the edited
        /// copies from GetCustomElement after OK.
        /// </summary>
        internal CustomElements(List<OlmCustomElement> olmCustomElementList, bool isJobValidatorOperation)
        {
            this.isJobValidatorOperation = isJobValidatorOperation;
            foreach (OlmCustomElement element in olmCustomElementList)
            {
                if (this.listCustomElement == null)
                {
                    this.listCustomElement = new List<OlmCustomElement>();
                }
                OlmCustomElement temp = new OlmCustomElement(element.Name, element.Type, element.CustomElementDataCollection, element.IconLocation);
                temp.OldName = element.OldName;
                temp.OldType = element.OldType;
                this.listCustomElement.Add(temp);
            }

            // Same setup order as the measurement constructor, except that FillGrid binds
            // listCustomElement.
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            this.FillGrid();
            this.RegisterEvents();

            // Adding a tool tip in places of Add button.
            ToolTip toolTipOpenExistingOtdr = new ToolTip();
            toolTipOpenExistingOtdr.SetToolTip(btnAdd, IResources.btnAdd_ToolTip);

            // Adding a tool tip in places of Remove button.
            ToolTip toolTipSaveTest = new ToolTip();
            toolTipSaveTest.SetToolTip(this.btnDelete, IResources.btnDel_ToolTip);
            this.EnableDeleteButton();
            this.LoadSizeAndLocation();
            this.ApplySort();
        }

        /// <summary>
        /// update the custom elements. Validations.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">validate edit event args</param>
        private void c1FlexGrid1_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            // Outside the full edition, every edit is reverted to oldValue and the activation
            // message is shown.
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full)
            {
                if (e.Col == 0)
                {
                    // Column 0 is the name. The probe element built below carries the lowercased,
                    // trimmed text plus the row's current type and icon data; only its name is
                    // used, by the duplicate check.
                    string newValue = c1FlexGrid1.Editor.Text.ToLower().Trim();

                    OlmCustomElement element = new OlmCustomElement(c1FlexGrid1.Editor.Text.ToLower().Trim(), GetLinkElementType(c1FlexGrid1[e.Row, e.Col + 1].ToString()), c1FlexGrid1.GetData(e.Row, ICON_DATA) as CustomElementDataCollection, c1FlexGrid1.GetData(e.Row, ICON_LOCATION).ToString());
                    if (!string.IsNullOrEmpty(newValue))
                    {
                        // Text equal to oldValue, ignoring case, is accepted without any checks,
                        // so changing only letter case leaves the entry untouched.
                        if (!oldValue.Equals(c1FlexGrid1.Editor.Text, StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.IsNullOrEmpty(c1FlexGrid1.Editor.Text))
                            {
                                MessageBox.Show(ServiceRepository.MainformService, IResources.ElementNameEmpty_Message,
                                                Application.ProductName, MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                c1FlexGrid1[e.Row, e.Col] = oldValue;
                                e.Cancel = true;
                            }
                            else if (newValue.Equals(IResources.ElementType_Connector.ToLower().Trim())
                                     || newValue.Equals(IResources.ElementType_Splice.ToLower().Trim())
                                     || newValue.Equals(IResources.ElementType_OutOfRange.ToLower().Trim())
                                     || newValue.Equals(IResources.ElementType_Splitter.ToLower().Trim()) || newValue.Equals(IResources.ELEMENTTYPE_MICROBEND.ToLower().Trim()))
                            {
                                // Names equal (ignoring case and outer spaces) to the connector,
                                // splice, out-of-range, splitter or microbend type strings are
                                // rejected as reserved standard element names.
                                MessageBox.Show(ServiceRepository.MainformService, IResources.StandardElementName_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                c1FlexGrid1[e.Row, e.Col] = oldValue;
                                e.Cancel = true;
                            }

                            else if ((!isJobValidatorOperation && CheckAlreadyExistsDuringAdd(element, olmCustomElements)) || (isJobValidatorOperation && CheckAlreadyExistsDuringAdd(element, listCustomElement)))
                            {
                                // A name already used by a non-deleted entry in the active list is
                                // rejected, whatever that entry's type.
                                MessageBox.Show(ServiceRepository.MainformService, IResources.ElementExists_Message,
                                                Application.ProductName, MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
                                c1FlexGrid1[e.Row, e.Col] = oldValue;
                                e.Cancel = true;
                            }
                            else
                            {
                                // Once the name passes, the entry is found by the row's original
                                // name and type. Unless a measurement file uses it, its Name takes
                                // the editor text as typed (not lowercased), and its state becomes
                                // Modified unless it is still Added.
                                OlmCustomElement customElement = GetOlmCustomElementUsingOriginal(c1FlexGrid1[e.Row, ORIGINAL_NAME].ToString(), GetLinkElementType(c1FlexGrid1[e.Row, ORIGINAL_TYPE].ToString()));
                                if (customElement != null)
                                {
                                    bool found = false;
                                    if (!isJobValidatorOperation)
                                    {
                                        found = OlmFileProcessing.CheckIfElementExist(customElement);
                                    }
                                    if (found)
                                    {
                                        MessageBox.Show(ServiceRepository.MainformService, string.Format(IResources.ElementCannotModify_Message, customElement.OldName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        e.Cancel = true;
                                        c1FlexGrid1[e.Row, e.Col] = oldValue;
                                    }
                                    else
                                    {
                                        customElement.Name = c1FlexGrid1.Editor.Text;
                                        if (customElement.CustomElementState != CustomElementState.Added)
                                        {
                                            customElement.CustomElementState = CustomElementState.Modified;
                                        }
                                    }
                                }
                                else
                                {
                                    // New mode
                                    if (jobValidatorCustomElement.Name != c1FlexGrid1.Editor.Text.ToLower())
                                    {
                                        // In "new mode", the element captured in BeforeEdit keeps
                                        // its previous name in OldName before it is renamed and
                                        // marked Modified.
                                        jobValidatorCustomElement.OldName = jobValidatorCustomElement.Name;
                                        jobValidatorCustomElement.Name = c1FlexGrid1.Editor.Text;
                                        jobValidatorCustomElement.CustomElementState = CustomElementState.Modified;
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        MessageBox.Show(ServiceRepository.MainformService, IResources.ElementNameEmpty_Message,
                                        Application.ProductName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        c1FlexGrid1[e.Row, e.Col] = oldValue;
                        e.Cancel = true;
                    }
                }
                else if (e.Col == 1)
                {
                    // Column 1 is the basic type; choosing the same type, ignoring case, does
                    // nothing.
                    if (!oldValue.Equals(c1FlexGrid1.Editor.Text, StringComparison.OrdinalIgnoreCase))
                    {
                        // The row's name combined with the newly chosen type must not match
                        // another non-deleted entry.
                        if (CheckAlreadyExists(c1FlexGrid1[e.Row, e.Col - 1].ToString(), c1FlexGrid1.Editor.Text))
                        {
                            MessageBox.Show(ServiceRepository.MainformService, IResources.ElementExists_Message,
                                            Application.ProductName, MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            c1FlexGrid1[e.Row, e.Col] = oldValue;
                            e.Cancel = true;
                        }
                        else
                        {
                            OlmCustomElement customElement = GetOlmCustomElementUsingOriginal(c1FlexGrid1[e.Row, ORIGINAL_NAME].ToString(), GetLinkElementType(c1FlexGrid1[e.Row, ORIGINAL_TYPE].ToString()));
                            if (customElement != null)
                            {
                                bool found = false;
                                if (!isJobValidatorOperation)
                                {
                                    found = OlmFileProcessing.CheckIfElementExist(customElement);
                                }
                                if (found)
                                {
                                    MessageBox.Show(ServiceRepository.MainformService, string.Format(IResources.ElementCannotModify_Message, customElement.OldName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    e.Cancel = true;
                                    c1FlexGrid1[e.Row, e.Col] = oldValue;
                                    c1FlexGrid1.Editor.Text = oldValue;
                                }
                                else
                                {
                                    // A type change also replaces the icon with the default icon
                                    // for the new type, so any custom icon chosen earlier is
                                    // dropped. The new data is also written to the hidden IconData
                                    // cell.
                                    customElement.Type = GetLinkElementType(c1FlexGrid1.Editor.Text);

                                    string path = CustomElementDataUtility.GetElementIcon(c1FlexGrid1.Editor.Text);
                                    customElement.CustomElementDataCollection = CustomElementDataUtility.CustomElementsDataFromImage(Image.FromFile(path));
                                    if (customElement.CustomElementState != CustomElementState.Added)
                                    {
                                        customElement.CustomElementState = CustomElementState.Modified;
                                    }
                                    c1FlexGrid1.SetData(e.Row, ICON_DATA, customElement.CustomElementDataCollection);
                                    c1FlexGrid1.Refresh();
                                }
                            }
                            else
                            {
                                // New mode
                                if (jobValidatorCustomElement != null && jobValidatorCustomElement.Type != GetLinkElementType(c1FlexGrid1.Editor.Text))
                                {
                                    // Same "new mode" handling as in the cell-button handler:
                                    // OldType keeps the previous type before the new one is set.
                                    jobValidatorCustomElement.OldType = jobValidatorCustomElement.Type;
                                    jobValidatorCustomElement.Type = GetLinkElementType(c1FlexGrid1.Editor.Text);
                                    jobValidatorCustomElement.CustomElementState = CustomElementState.Modified;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // If the trial is expired opens the ActivateFeaturesMessageDialog
                ActivateFeaturesMessageDialog activateFeatureDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                c1FlexGrid1[e.Row, e.Col] = oldValue;
                activateFeatureDialog.ShowMessage();
            }
        }

        /// <summary>
        /// Applies sort to the grid column.
        /// </summary>
        private void ApplySort()
        {
            // An empty stored sort type means no sort was saved, so the grid sorts ascending on
            // column 1, the basic type. Otherwise "Ascending" sorts ascending and any other stored
            // text sorts descending, on the saved column index. For example, "Descending" with
            // index 0 sorts names from Z to A.
            if (Settings.Default.CustomElementSortType != string.Empty)
            {
                if (Settings.Default.CustomElementSortType == SortFlags.Ascending.ToString())
                {
                    c1FlexGrid1.Sort(SortFlags.Ascending, Settings.Default.CustomElementSortColumIndex);
                }
                else
                {
                    c1FlexGrid1.Sort(SortFlags.Descending, Settings.Default.CustomElementSortColumIndex);
                }
            }
            else
            {
                c1FlexGrid1.Sort(SortFlags.Ascending, 1);
            }
        }
        private void Custom_Elements_SizeChanged(object sender, EventArgs e)
        {
            // The grid fills the form minus fixed margins; a 400 by 300 form gives a grid 373 wide
            // and 215 high.
            this.c1FlexGrid1.Height = Height - 85;
            this.c1FlexGrid1.Width = Width - 27;
        }
        private void Custom_Elements_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved on every close, whichever button or key closed the form.
            this.SaveDialogSizeAndLocation();
        }

        private void Custom_Elements_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape pressed on the form itself cancels and closes the form explicitly.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Start of validate edit options for custom element form.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event</param>
        private void c1FlexGrid1_StartEdit(object sender, RowColEventArgs e)
        {
            // Editing is not allowed in basic mode
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
            {
                // A refused edit is cancelled before any editor opens, so ValidateEdit does not
                // run for it.
                e.Cancel = true;
                return;
            }

            // Only the name and type columns can be edited. Edits on the icon column and the
            // hidden columns are cancelled here; the icon is changed through its cell button
            // instead.
            if (c1FlexGrid1.Cols[e.Col].Name == IResources.Element_Name || c1FlexGrid1.Cols[e.Col].Name == IResources.Basic_Type)
            {
                // A row whose name cell has no value cannot be edited.
                if (c1FlexGrid1.Rows[e.Row][IResources.Element_Name] == null || c1FlexGrid1.Rows[e.Row][IResources.Basic_Type].Equals(false))
                {
                    e.Cancel = true;
                    return;
                }

                // oldValue is set for every edit that proceeds (empty for a null cell), so
                // ValidateEdit and CellButtonClick can compare against it and restore it.
                if (c1FlexGrid1[e.Row, e.Col] != null)
                {
                    oldValue = c1FlexGrid1[e.Row, e.Col].ToString();
                }
                else
                {
                    oldValue = string.Empty;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when managed resources are being disposed and it exists;
            // the base form is disposed in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the buttons and the grid and sets the grid to ListBox selection so several rows
        /// can be selected at once, which delete and Ctrl+A rely on. Wires BeforeEdit, StartEdit,
        /// AfterEdit, SetupEditor, KeyPressEdit and KeyDown on the grid, plus the form's closing,
        /// resizing and key handlers. btnOK and buttonCancel both carry DialogResult.Cancel, and
        /// layout values come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomElements));
            this.c1FlexGrid1 = new ExtendedGrid();
            this.btnOK = new Button();
            this.btnDelete = new Button();
            this.btnAdd = new Button();
            this.buttonCancel = new Button();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            ((ISupportInitialize)this.c1FlexGrid1).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.AllowDragging = AllowDraggingEnum.None;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.ExtendLastCol = true;
            this.c1FlexGrid1.FocusRect = FocusRectEnum.None;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.DefaultSize = 17;
            this.c1FlexGrid1.SelectionMode = SelectionModeEnum.ListBox;
            this.c1FlexGrid1.BeforeEdit += new RowColEventHandler(this.c1FlexGrid1_BeforeEdit);
            this.c1FlexGrid1.StartEdit += new RowColEventHandler(this.c1FlexGrid1_StartEdit);
            this.c1FlexGrid1.AfterEdit += new RowColEventHandler(this.c1FlexGrid1_AfterEdit);
            this.c1FlexGrid1.SetupEditor += new RowColEventHandler(this.c1FlexGrid1_SetupEditor);
            this.c1FlexGrid1.KeyPressEdit += new KeyPressEditEventHandler(this.c1FlexGrid1_KeyPressEdit);
            this.c1FlexGrid1.KeyDown += new KeyEventHandler(this.c1FlexGrid1_KeyDown);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Image = OlmPlug.Properties.Resources.Del;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Image = OlmPlug.Properties.Resources.add;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnDelete);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.c1FlexGrid1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // CustomElements
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CustomElements";
            this.FormClosing += new FormClosingEventHandler(this.Custom_Elements_FormClosing);
            this.SizeChanged += new EventHandler(this.Custom_Elements_SizeChanged);
            this.KeyDown += new KeyEventHandler(this.Custom_Elements_KeyDown);
            ((ISupportInitialize)this.c1FlexGrid1).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

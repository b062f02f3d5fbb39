/*
 * Shows a dialog with the properties of the elements selected in an element table and lets the
 * user change their type. On load, the form reads the selection from ElementSectionManagementModel
 * and asks CommonElementsFinder for the types every selected element may become. It then fills one
 * grid group with the type, link start/end status, positions, wavelengths, losses, reflectances
 * and diagnostics, merging values from several elements without duplicates. Editing the Type field
 * only records the chosen name; on OK that name is mapped back to a LinkElementType, applied to
 * each selected element through LinkAnalysis, pushed to every selected measurement, and the view
 * is refreshed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;

using Res = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable
{
    /// <summary>
    /// Summary description for ChangeElement
    /// </summary>
    internal sealed class ChangeElement : BaseForm
    {
        /// <summary>
        /// Source of the selection; it is read again at load time and at OK time rather than copied
        /// into the form.
        /// </summary>
        private readonly ElementSectionManagementModel elementSectionManagementModel;

        /// <summary>
        /// Type names offered in the Type option field, filled by CommonElementsFinder before the
        /// fields are built.
        /// </summary>
        private List<string> comboListElements = new List<string>();

        /// <summary>
        /// Display text of the type the user picked in the grid; it stays empty until the Type
        /// field is edited, and an empty value makes OK apply nothing.
        /// </summary>
        private string changeElementType = string.Empty;

        /// <summary>
        /// Loss texts per formatted wavelength, each text kept once per wavelength; rebuilt by
        /// FillLossReflectanceData on each fill.
        /// </summary>
        private readonly Dictionary<string, List<string>> eventLoss = new Dictionary<string, List<string>>();

        /// <summary>
        /// Reflectance texts per formatted wavelength, filled in the same pass and under the same
        /// keys as eventLoss.
        /// </summary>
        private readonly Dictionary<string, List<string>> reflectance = new Dictionary<string, List<string>>();

        /// <summary>
        /// Wavelength list for display, written as a side effect of GetFormattedEventLossValues.
        /// </summary>
        private string strWavelengths = string.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private BaseGrid ChangeElementGrid;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeElement"/> class.
        /// </summary>
        internal ChangeElement()
        {
            // InitializeComponent creates ChangeElementGrid, so it must run before FieldEdited is
            // subscribed below, or the grid reference would still be null.
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            ChangeElementGrid.FieldEdited += ChangeElementGrid_FieldEdited;
            elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
        }

        /// <summary>
        /// Changes the element grid field edited.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatedFieldsEventArgs"/> instance containing the event data.</param>
        private void ChangeElementGrid_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            // Only the first field in the update is checked. The trimmed display text is kept as
            // the pending type, and CheckElementType later compares it with resource texts.
            if (e.Fields[0].Name == "Type")
            {
                changeElementType = e.Fields[0].DisplayValue.Trim();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the Load event of the ChangeElement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ChangeElement_Load(object sender, EventArgs e)
        {
            // With an empty or missing selection, the handler leaves before filling anything, so
            // the title keeps its designer text and the grid stays empty.
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList == null ||
                elementSectionManagementModel.SelectionDetails.SelectedElementList.Count <= 0)
            {
                return;
            }
            Text = "OLX " + Res.ElementProperties;
            LoadChangeElement();
        }

        /// <summary>
        /// Loads the change element.
        /// </summary>
        private void LoadChangeElement()
        {
            FieldCollection fieldCollection = new FieldCollection();
            string commonElementPosition = string.Empty;
            List<string> elementTypes = new List<string>();
            // Must be filled before FillChangeElementDialogFields, which builds the Type option
            // field from this list.
            comboListElements = CommonElementsFinder.GetChangeAllowedList();
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                foreach (var ele in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                    GetElementTypeList(ref elementTypes, ele);
            }

            // Current type value shown in the field: the distinct type names of the selected
            // elements joined with ';'. For example, two connectors and a splice give the
            // connector and splice texts joined as one entry each. An End element contributes an
            // empty name once.
            var comboBoxList = string.Join(";", elementTypes);
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                // Distinct positions joined with ';', shown as one read-only text.
                commonElementPosition = GetMultipleElementPosition();
            }

            FillChangeElementDialogFields(fieldCollection, comboBoxList, commonElementPosition);
        }

        /// <summary>
        /// Fills the change element dialog fields.
        /// </summary>
        /// <param name="elementDetailFieldCollection">The element detail field collection.</param>
        /// <param name="comboBoxList">The combo box list.</param>
        /// <param name="position">The position.</param>
        private void FillChangeElementDialogFields(FieldCollection elementDetailFieldCollection, string comboBoxList, string position)
        {
            // Only the first selected element decides whether the type can be edited and supplies
            // the link status and diagnostics. Positions, wavelengths, losses and reflectances
            // come from the whole selection.
            BaseLinkElement objElement = null;
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
            {
                objElement = elementSectionManagementModel.SelectionDetails.SelectedElementList[0];
            }

            // Fills the dictionaries that the two formatting calls below read.
            FillLossReflectanceData();

            var opt = new OptionField(comboListElements, "Type", Res.Type) { Value = comboBoxList };
            elementDetailFieldCollection.Add(opt);
            // Status is compared through its string form, so a value whose text contains LinkStart
            // or LinkEnd also matches. Link start or end elements and macrobend, splitter or
            // coupler elements lock the type field and disable OK, so the dialog then only shows
            // data.
            if (objElement != null &&
                (objElement.Status.ToString().Contains(LinkElementStatus.LinkEnd.ToString()) ||
                 objElement.Status.ToString().Contains(LinkElementStatus.LinkStart.ToString()) ||
                 objElement.Type.Equals(LinkElementType.Macrobend) || objElement.Type.Equals(LinkElementType.Splitter) ||
                 objElement.Type.Equals(LinkElementType.Coupler)))
            {
                btnOK.Enabled = false;
                opt.IsReadOnly = true;
            }
            // Created outside the null check because the AllElements branch below sets it
            // read-only even when there is no first element.
            var linkStatus = new Field("LinkStart", Res.LinkStartorEnd) { IsReadOnly = true };
            if (objElement != null)
            {
                linkStatus.Value = string.Empty;
                if (objElement.Status.ToString().Contains(LinkElementStatus.LinkStart.ToString()))
                {
                    linkStatus.Value = Res.LinkStart;
                }

                if (objElement.Status.ToString().Contains(LinkElementStatus.LinkEnd.ToString()))
                {
                    // An element that is both start and end shows both texts appended with no
                    // separator between them.
                    linkStatus.Value = linkStatus.Value + Res.LinkEnd;
                }

                if (string.IsNullOrEmpty(linkStatus.Value.ToString()))
                {
                    // Placeholder shown when the element is neither start nor end.
                    linkStatus.Value = "---";
                }
                elementDetailFieldCollection.Add(linkStatus);
                var positionField = new Field("position", Res.Position, position) { IsReadOnly = true };
                elementDetailFieldCollection.Add(positionField);
                // GetFormattedEventLossValues also rebuilds strWavelengths, so it must run before
                // the wavelength field is created two lines further on.
                var lossValueToDisplay = GetFormattedEventLossValues();
                var reflectanceValueToDisplay = GetFormattedEventReflectanceValues();
                var wavelengthToDisplay = new Field("Wavelength", Res.Wavelengths, strWavelengths) { IsReadOnly = true };
                elementDetailFieldCollection.Add(wavelengthToDisplay);
                var lossField = new Field("Loss", Res.Loss, lossValueToDisplay) { IsReadOnly = true };
                elementDetailFieldCollection.Add(lossField);
                var reflectanceField = new Field("Reflectance", Res.Reflectance, reflectanceValueToDisplay) { IsReadOnly = true };
                elementDetailFieldCollection.Add(reflectanceField);
                var diagnostics = GetDiagnostics(objElement);
                var diagnosticsField = new Field("Diagnostics", Res.Diagnostics, diagnostics) { IsReadOnly = true };
                elementDetailFieldCollection.Add(diagnosticsField);
            }

            var group = new Group(Res.ElementProperties, elementDetailFieldCollection);
            var groupCollection = new GroupCollection { group };
            var dialogPages = new Groups(Res.ElementProperties, groupCollection);
            if (elementSectionManagementModel.SelectionDetails != null)
            {
                // When the whole element table is selected, the type field is locked whatever kind
                // the elements are.
                if (elementSectionManagementModel.SelectionDetails.SelectionType == Enums.ElementTableSelectionType.AllElements)
                {
                    linkStatus.IsReadOnly = true;
                    opt.IsReadOnly = true;
                }
            }
            // Hands the single group to the grid, which shows it as one page.
            ChangeElementGrid.SetData(dialogPages, 7, true, false);
        }

        /// <summary>
        /// Gets the diagnostics.
        /// </summary>
        /// <param name="objElement">The object element.</param>
        private static string GetDiagnostics(Olm.BaseLinkElement objElement)
        {
            // Builds the distinct LinkReports descriptions of the element in their original order,
            // separated by a newline and a space. For example, descriptions A, B, A give "A\n B".
            string strDiagnostics = string.Empty;
            if (objElement == null)
            {
                return strDiagnostics;
            }
            Hashtable hshDiagnostics = new Hashtable();
            var diagnosticsList = objElement.LinkReports.Select(linkReport => linkReport.Description).ToList();

            foreach (var diagnostics in diagnosticsList)
            {
                // An empty description in first place leaves the text empty, so the next
                // description is treated as the first one again. A description already recorded
                // is skipped.
                if (strDiagnostics == string.Empty && !hshDiagnostics.ContainsKey(diagnostics))
                {
                    strDiagnostics = diagnostics;
                    hshDiagnostics.Add(diagnostics, diagnostics);
                }
                else if (!hshDiagnostics.ContainsKey(diagnostics))
                {
                    strDiagnostics = strDiagnostics + "\n " + diagnostics;
                    hshDiagnostics.Add(diagnostics, diagnostics);
                }
            }

            return strDiagnostics;
        }

        /// <summary>
        /// Gets the formatted event reflectance values.
        /// </summary>
        private string GetFormattedEventReflectanceValues()
        {
            string strReflectance = string.Empty;
            // Flattens all wavelengths into one text. Each value appears once with " dB" appended,
            // except the "---" placeholder, which stays bare. Duplicates are found by splitting
            // the text so far on "; " and comparing whole entries. For example, 1310 → [-45.2] and
            // 1550 → [-45.2, -50.1] give "-45.2 dB; -50.1 dB", so entries do not line up
            // one-to-one with wavelengths.
            foreach (KeyValuePair<string, List<string>> keyValue in reflectance)
            {
                foreach (string value in keyValue.Value)
                {
                    if (string.IsNullOrEmpty(strReflectance))
                    {
                        strReflectance = value.Equals("---") ? value : value + " dB";
                    }
                    else if (!strReflectance.Split(new[] { "; " }, StringSplitOptions.None).Contains(value.Equals("---") ? value : value + " dB"))
                    {
                        strReflectance = value.Equals("---") ? strReflectance + "; " + value : strReflectance + "; " + value + " dB";
                    }
                }
            }
            return strReflectance;
        }

        /// <summary>
        /// Gets the formatted event loss values.
        /// </summary>
        private string GetFormattedEventLossValues()
        {
            string strLoss = string.Empty;
            // Reset first so each call lists only the current keys. Each key is appended with "
            // nm" in dictionary order; for example, keys 1310 and 1550 give "1310 nm; 1550 nm".
            strWavelengths = string.Empty;
            foreach (KeyValuePair<string, List<string>> keyValue in eventLoss)
            {
                if (string.IsNullOrEmpty(strWavelengths))
                {
                    strWavelengths = keyValue.Key + " nm";
                }
                else
                {
                    strWavelengths = strWavelengths + "; " + keyValue.Key + " nm";
                }
                // Same rule as for reflectance: values from all wavelengths share one
                // de-duplicated list. For example, 0.35 at both wavelengths plus 0.40 gives "0.35
                // dB; 0.40 dB".
                foreach (string value in keyValue.Value)
                {
                    if (string.IsNullOrEmpty(strLoss))
                    {
                        strLoss = value.Equals("---") ? value : value + " dB";
                    }
                    else if (!strLoss.Split(new[] { "; " }, StringSplitOptions.None).Contains(value.Equals("---") ? value : value + " dB"))
                    {
                        strLoss = value.Equals("---")
                                      ? strLoss + "; " + value
                                      : strLoss + "; " + value + " dB";
                    }
                }
            }
            return strLoss;
        }

        /// <summary>
        /// Fill the Loss and Reflectance dictionaries
        /// </summary>
        private void FillLossReflectanceData()
        {
            // Cleared so that a second fill does not add to values left over from an earlier one.
            eventLoss.Clear();
            reflectance.Clear();
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
            {
                foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    if (element != null && element.PhysicalEvents != null)
                        foreach (var physicalEvent in element.PhysicalEvents)
                        {
                            if (physicalEvent != null)
                            {
                                // The formatted wavelength text is the key, so wavelengths that
                                // format to the same text share one entry.
                                string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(physicalEvent.Wavelength);
                                // Values are stored as text rounded to two decimals for loss and
                                // one for reflectance, in the current culture. Duplicates are
                                // therefore compared after rounding: losses 0.351 and 0.349 both
                                // become "0.35" and are kept once.
                                string physicalEventLoss = physicalEvent.PhysicalEvent.Loss.ToString("0.00");
                                string physicalEventReflectance = physicalEvent.PhysicalEvent.Reflectance.ToString("0.0");
                                // The first event at a wavelength creates its list; later events
                                // add only texts not already present.
                                if (eventLoss.ContainsKey(wavelength))
                                {
                                    if (!(eventLoss[wavelength]).Contains(physicalEventLoss))
                                    {
                                        (eventLoss[wavelength]).Add(physicalEventLoss);
                                    }
                                }
                                else
                                {
                                    var lossValues = new List<string>() { physicalEventLoss };
                                    eventLoss.Add(wavelength, lossValues);
                                }
                                if (reflectance.ContainsKey(wavelength))
                                {
                                    if (!(reflectance[wavelength]).Contains(physicalEventReflectance))
                                    {
                                        (reflectance[wavelength]).Add(physicalEventReflectance);
                                    }
                                }
                                else
                                {

                                    var reflectanceValues = new List<string>() { physicalEventReflectance };
                                    reflectance.Add(wavelength, reflectanceValues);
                                }
                            }
                        }
                }
            }
        }

        /// <summary>
        /// Gets the multiple element position.
        /// </summary>
        private string GetMultipleElementPosition()
        {
            // Collects the formatted distance of each selected element once, so elements at the
            // same displayed position count once. Entries are joined with ';' and no space, unlike
            // the "; " used for losses.
            string strElementPositions = string.Empty;
            var hashElementPositions = new HashSet<string>();

            foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
            {
                var positionValue = OtdrFormatter.CurrentFormatter.FormatDistance(element.Position, true);
                hashElementPositions.Add(positionValue);
            }
            foreach (var eventPosition in hashElementPositions)
            {
                strElementPositions = string.IsNullOrEmpty(strElementPositions) ? eventPosition : strElementPositions + ";" + eventPosition;
            }
            return strElementPositions;
        }

        /// <summary>
        /// Gets the type of the element.
        /// </summary>
        /// <param name="elementTypes">The element types.</param>
        /// <param name="ele">The ele.</param>
        private static void GetElementTypeList(ref List<string> elementTypes, Olm.BaseLinkElement ele)
        {
            // Adds the element's display type only if it is not already listed, keeping the type
            // list distinct.
            var elementStr = GetElementType(ele);
            if (!elementTypes.Contains(elementStr))
                elementTypes.Add(elementStr);
        }

        /// <summary>
        /// Gets the type of the element.
        /// </summary>
        /// <param name="element">The element.</param>
        private static string GetElementType(BaseLinkElement element)
        {
            var strType = string.Empty;
            // An element whose custom name equals either ONT resource text is shown as ONT,
            // whatever its Type.
            if (element.CustomElementName.Equals(Res.OntDetected) || element.CustomElementName.Equals(Res.OntNotDetected))
            {
                strType = Res.ONT;
            }
            else
            {
                switch (element.Type)
                {
                    case LinkElementType.Connector:
                        strType = Res.Connector;
                        break;
                    case LinkElementType.Splice:
                        strType = Res.Splice;
                        break;
                    case LinkElementType.Macrobend:
                        strType = Res.Macrobend;
                        break;
                    case LinkElementType.Splitter:
                        strType = Res.Splitter;
                        break;
                    case LinkElementType.Coupler:
                        strType = Res.Coupler;
                        break;
                    // End, and any type not listed in this switch, leaves the name as an empty
                    // string.
                    case LinkElementType.End:
                        break;
                }
            }
            return strType;
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A type is applied only if the user edited the Type field; otherwise OK just closes
            // with DialogResult.OK.
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
            {
                if (!string.IsNullOrEmpty(changeElementType))
                    UpdateAfterElementTypeChanged(changeElementType);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Updates the after element type changed.
        /// </summary>
        /// <param name="changedElementType">Element type changed.</param>
        private void UpdateAfterElementTypeChanged(string changedElementType)
        {
            // Get the element and update on Link using LinkAnalysis Class.
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                // Each selected element is converted in turn to the same target type.
                foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    if (!string.IsNullOrEmpty(changeElementType))
                    {
                        ChangeElementOnLink(GetChangedElementType(changedElementType), element);
                    }
                }
            }

            // The view is refreshed once, after all elements have been changed.
            ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
        }

        /// <summary>
        /// Gets the changed element type.
        /// </summary>
        /// <param name="elementType">Type of the element.</param>
        private LinkElementType GetChangedElementType(string elementType)
        {
            return CheckElementType(elementType);
        }

        /// <summary>
        /// Checks the type of the element.
        /// </summary>
        /// <param name="strNewElementType">New type of the element.</param>
        private static LinkElementType CheckElementType(string strNewElementType)
        {
            // Compares the name with localized resource texts, so it must equal exactly what the
            // grid displays. Any text that matches none of them falls back to Connector.
            if (strNewElementType == Res.Connector)
            {
                return LinkElementType.Connector;
            }
            if (strNewElementType == Res.Macrobend)
            {
                return LinkElementType.Macrobend;
            }
            if (strNewElementType == Res.Splice)
            {
                return LinkElementType.Splice;
            }
            if (strNewElementType == Res.LinkElementOutOfRange)
            {
                return LinkElementType.End;
            }
            if (strNewElementType == Res.Unknown)
            {
                return LinkElementType.Unknown;
            }
            if (strNewElementType == Res.Coupler)
            {
                return LinkElementType.Coupler;
            }
            if (strNewElementType == Res.Splitter)
            {
                return LinkElementType.Splitter;
            }
            return LinkElementType.Connector;
        }

        /// <summary>
        /// Changes the element for one LinkElement change another LinkElement
        /// </summary>
        /// <param name="changedType">Changed link element type.</param>
        /// <param name="newElementType">Type of the new element.</param>
        private static void ChangeElementOnLink(LinkElementType changedType, Olm.BaseLinkElement newElementType)
        {
            if (newElementType == null)
            {
                return;
            }
            // A new LinkAnalysis is built for each element, over the first selected measurement's
            // reader object viewed as an OlmMeasurement.
            var linkAnalysis = new LinkAnalysis(ServiceRepository.MeasurementWindowServices.SelectedMeasurements[0].MeasurementReaderObject as Olm.OlmMeasurement);
            ChangeElementType(newElementType, changedType, linkAnalysis);
            // After the change, every selected measurement receives an update carrying a field
            // named ChangeElementType with an empty value.
            var field = new Field("ChangeElementType", string.Empty);
            foreach (var measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                measurement.UpdateMeasurements(field);
            }
        }

        /// <summary>
        /// Changes the type of the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="linkElementType">Type of the link element.</param>
        /// <param name="linkAnalysis">The link analysis.</param>
        private static void ChangeElementType(Olm.BaseLinkElement element, LinkElementType linkElementType, LinkAnalysis linkAnalysis)
        {
            // The new type is applied only if LinkAnalysis lists an allowed change of that type
            // for this element. The first match is passed to ChangeLinkElement, and only then is
            // element.Type set, so a type not allowed leaves the element untouched.
            var allowedElementTypes = linkAnalysis.GetAllowedLinkElementChanges(element);
            Olm.LinkElement linkElt = allowedElementTypes.FirstOrDefault(ele => ele.Type == linkElementType);
            if (linkElt == null)
            {
                return;
            }
            linkAnalysis.ChangeLinkElement(element, linkElt);
            element.Type = linkElementType;
        }

        #region Code generated by Windows Forms Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the OK and Cancel buttons and the grid. The later ClientSize of 480 x 250
        /// replaces the first 800 x 450. Cancel is also the form's CancelButton, so Esc closes the
        /// dialog with DialogResult.Cancel, and the Load handler wired at the end is what fills the
        /// grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "ChangeElement";
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeElement));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ChangeElementGrid = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(313, 205);
            this.btnOK.Size = new System.Drawing.Size(75, 30);
            this.btnOK.TabIndex = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = Res.Ok;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(393, 205);
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = Res.CancelString;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ChangeElementGrid
            // 
            this.ChangeElementGrid.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ChangeElementGrid.Location = new System.Drawing.Point(16, 12);
            this.ChangeElementGrid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ChangeElementGrid.Size = new System.Drawing.Size(450, 191);
            this.ChangeElementGrid.TabIndex = 2;
            this.ChangeElementGrid.AllowedMeasurementEdit = Ralsanex.FastReporter.Common.UI.Controls.AllowedMeasurementType.Otdr;
            this.ChangeElementGrid.EditNotAllowedMessage = Ralsanex.FastReporter.Common.Properties.Resources.Message_EditOperationNotAllowed;
            this.ChangeElementGrid.GroupNumberFieldsTogether = false;
            this.ChangeElementGrid.Name = "ChangeElementGrid";
            this.ChangeElementGrid.OutOfRangeMessage = "";
            this.ChangeElementGrid.PassColorStyle = Ralsanex.FastReporter.Common.UI.Controls.ColorStyle.Normal;
            this.ChangeElementGrid.PrefixForValidationMessage = "";
            this.ChangeElementGrid.ShowNotAllowedMessage = true;
            // 
            // ChangeElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.ClientSize = new System.Drawing.Size(480, 250);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.ChangeElementGrid);
            this.KeyPreview = true;
            this.Name = "ChangeElement";
            this.Load += new System.EventHandler(this.ChangeElement_Load);
            this.ResumeLayout(false);
        }
        #endregion

    }


    /// <summary>
    /// Computes the type names that every selected element may be changed to, by asking
    /// LinkAnalysis over the first selected measurement for each element's allowed changes. The
    /// selection is read from ElementSectionManagementModel.CreateInstance on each call.
    /// </summary>
    internal static class CommonElementsFinder
    {
        /// <summary>
        /// Gets the change allowed list.
        /// </summary>
        internal static List<string> GetChangeAllowedList()
        {
            // Null means no element has been processed yet; with an empty selection, the method
            // returns an empty list.
            List<string> commonElementList = null;
            foreach (var element in ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList)
            {
                LinkElementCollection allowedElementList = null;
                var olmMeas = ServiceRepository.MeasurementWindowServices.SelectedMeasurements[0].MeasurementReaderObject as OlmMeasurement;
                if (olmMeas != null)
                {
                    allowedElementList = new LinkAnalysis(olmMeas).GetAllowedLinkElementChanges(element);
                }
                UpdateCommonElementsList(ref commonElementList, allowedElementList);
            }
            return commonElementList ?? new List<string>();
        }

        /// <summary>
        /// Updates the common elements list.
        /// </summary>
        /// <param name="commonElementList">The common element list.</param>
        /// <param name="allowedElementType">Type of the allowed element.</param>
        private static void UpdateCommonElementsList(ref List<string> commonElementList, LinkElementCollection allowedElementType)
        {
            // Keeps only allowed changes without sub-elements that have a name. Since
            // GetElementName names only Connector and Splice, the list holds at most those two
            // texts. For example, if element A allows Connector and Splice and element B allows
            // Splice, the result after B is [Splice].
            List<string> elementList = (from comboElement in allowedElementType where comboElement.SubLinkElements.Count == 0 select GetElementName(comboElement) into type where !string.IsNullOrEmpty(type) select type).Distinct().ToList();
            // The offered types are the intersection across all selected elements, so only a type
            // every element may change to is listed. A null running list marks the first
            // element, so if one element allows nothing, the intersection stays empty.
            commonElementList = commonElementList != null ? elementList.Intersect(commonElementList).ToList() : elementList;
        }

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        /// <param name="element">The element.</param>
        private static string GetElementName(Olm.BaseLinkElement element)
        {
            // Only connectors and splices get a name; every other type returns an empty string,
            // which the caller filters out.
            switch (element.Type)
            {
                case LinkElementType.Connector:
                    return Res.Connector;
                case LinkElementType.Splice:
                    return Res.Splice;
            }
            return string.Empty;
        }
    }
}

/*
 * Shows the properties of the selected link elements or fiber sections in a one-group grid, and
 * applies the type, link start/end and comment changes the user makes. On Load, the selection held
 * by ElementSectionManagementModel picks the layout: an element group when elements are selected,
 * otherwise a section group when a section list exists. Fill methods load shared per-wavelength
 * dictionaries, and formatter methods then turn them into joined text, so the fill step must run
 * first. Grid edits are captured into three string fields, and OK reads those fields to decide
 * which updates to run. Derived classes redraw the graph and supply link start/end, comment,
 * section and custom-element behaviour through the virtual and abstract hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Properties;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Umm;
using LinkElementType = Ralsanex.Olm.LinkElementType;

namespace Ralsanex.FastReporter.OtdrOlm.UI.User_Control
{
    /// <summary>
    /// Abstract dialog base. A derived class must implement UpdateGraphAndSelectElement. It can
    /// override the hooks that do nothing here: BuildLinkStartEndList, SetLinkStartEndElement,
    /// SetLinkEndForElement, UpdateSectionDetails, UpdateComments, CheckCustomElementType,
    /// GetLinkElement and ChangeElement_Load.
    /// </summary>
    public abstract class ChangeElementBase : BaseForm
    {
        #region Declarations

        /// <summary>
        /// Options for the Type field. LoadChangeElement replaces this list with the one from
        /// CommonElementsFinder before ChangeElementDialogFields hands it to the OptionField.
        /// </summary>
        private List<String> comboListElements = new List<String>();
        /// <summary>
        /// Decides whether any AXS measurement is present, which hides Diagnostics and Comments and
        /// changes the allowed type list. It is also passed to the match-by-method check that can
        /// lock the LinkStart field.
        /// </summary>
        private readonly List<IMeasurement> selectedOlmMeasurements;
        private readonly IOtdrOlmProperties properties;
        private readonly IApplicationSetting applicationSetting;
        private readonly IMeasurementWindowServices measurementWindowServices;
        private readonly IResultWindowServices resultWindowServices;
        private readonly IFileWindowServices fileWindowServices;
        /// <summary>
        /// Maps a formatted wavelength to the distinct formatted event losses seen at that
        /// wavelength. FillLossReflectanceData clears and refills it, and
        /// GetFormattedEventLossValues reads it.
        /// </summary>
        private readonly Dictionary<String, List<String>> eventLoss = new Dictionary<string, List<string>>();
        /// <summary>
        /// Same shape as eventLoss but holds formatted reflectance values, which
        /// GetFormattedEventReflectanceValues reads.
        /// </summary>
        private readonly Dictionary<String, List<String>> reflectance = new Dictionary<string, List<string>>();
        /// <summary>
        /// Maps a wavelength key to the distinct section loss strings.
        /// FillSectionLossAttenuationData fills it, and GetFormattedSectionLossValues reads it.
        /// </summary>
        private readonly Dictionary<String, List<String>> sectionLoss = new Dictionary<string, List<string>>();
        /// <summary>
        /// Maps a wavelength key to the distinct attenuation strings, which
        /// GetFormattedAttenuationValues reads.
        /// </summary>
        private readonly Dictionary<String, List<String>> attenuation = new Dictionary<string, List<string>>();
        /// <summary>
        /// Joined wavelength text written as a side effect by GetFormattedEventLossValues and
        /// GetFormattedSectionLossValues. The Wavelength field is built from it, so one of those
        /// methods must run before that field is created.
        /// </summary>
        private String strWavelengths = String.Empty;
        /// <summary>
        /// Joined, de-duplicated section lengths with the distance unit appended, built by
        /// FillSectionLossAttenuationData for the Length field.
        /// </summary>
        private String strSectionLength = String.Empty;
        /// <summary>
        /// Empty until the user edits the Type field. A non-empty value makes OK re-type every
        /// selected element.
        /// </summary>
        private String changeElementType = string.Empty;
        /// <summary>
        /// Pre-filled with the joined comments of the selection, then overwritten when the user
        /// edits the Comments field. OK compares it with each element's comment to decide whether
        /// an update is needed.
        /// </summary>
        protected string StrEleComments = string.Empty;
        /// <summary>
        /// Display text chosen in the LinkStart field. An empty value or "---" means no link
        /// start/end change, and the LinkStartAndEnd resource text triggers the extra end step.
        /// </summary>
        protected string SetLinkStartEnd = string.Empty;
        /// <summary>
        /// Source of SelectionDetails, whose element list, section list and selection type decide
        /// the layout, the read-only state and the OK path.
        /// </summary>
        protected readonly ElementSectionManagementModel ElementSectionManagementModel;

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        protected BaseGrid ChangeElementGrid;

        #endregion

        #region Constructor

        /// <summary>
        /// Dependencies are stored as given. The services are used only on OK, to push changes to
        /// the measurement, result and file windows.
        /// </summary>
        protected ChangeElementBase(List<IMeasurement> selectedOlmMeasurements, IOtdrOlmProperties properties,
            IApplicationSetting applicationSetting, IMeasurementWindowServices measurementWindowServices,
            IFileWindowServices fileWindowServices, IResultWindowServices resultWindowServices)
        {
            // Must run first because it creates ChangeElementGrid, which is subscribed below.
            InitializeComponent();
            this.selectedOlmMeasurements = selectedOlmMeasurements;
            this.properties = properties;
            this.applicationSetting = applicationSetting;
            this.measurementWindowServices = measurementWindowServices;
            this.resultWindowServices = resultWindowServices;
            this.fileWindowServices = fileWindowServices;
            StartPosition = FormStartPosition.CenterParent;
            ElementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
            // Every grid edit goes to ChangeElementGrid_FieldEdited, which stores the edited text
            // for BtnOK_Click to act on.
            ChangeElementGrid.FieldEdited += ChangeElementGrid_FieldEdited;
            SetDpi(this);
        }

        /// <summary>
        /// Only the first field in the event is examined, matched by the names given when the
        /// fields were built. Values are trimmed, and edits to any other field are ignored.
        /// </summary>
        private void ChangeElementGrid_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            String name = e.Fields[0].Name;
            switch (name)
            {
                case "Type":
                    changeElementType = e.Fields[0].DisplayValue.Trim();
                    break;
                case "LinkStart":
                    SetLinkStartEnd = e.Fields[0].DisplayValue.Trim();
                    break;
                case "Comments":
                    StrEleComments = e.Fields[0].DisplayValue.Trim();
                    break;
                default:
                    return;
            }
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Maps an element's type to its display text. For a splitter, the text of
        /// OtdrOlmElementsOperations.GetSplitterRatio is appended after a space, and
        /// CheckElementType later parses text of that "&lt;splitter&gt; 1:n" or "&lt;splitter&gt;
        /// 2:n" shape. A type with no case here yields an empty string.
        /// </summary>
        private static String GetElementType(IElement element)
        {
            String type = string.Empty;
            switch (element.Type)
            {
                case ElementType.Connector:
                    type = Resources.ElementType_Connector;
                    break;
                case ElementType.Splice:
                    type = Resources.ElementType_Splice;
                    break;
                case ElementType.Splitter:
                    type = string.Format("{0} {1}", Resources.ElementType_Splitter,
					                     OtdrOlmElementsOperations.GetSplitterRatio(element.SplitterRatio,element.TwoByNSplitter ));
                    break;
                case ElementType.OutOfRange:
                    type = Resources.ElementType_OutOfRange;
                    break;
                case ElementType.Macrobend:
                    // Macrobend uses the ELEMENTTYPE_MICROBEND text. CheckElementType maps that
                    // text to LinkElementType.MicroBend, and GetElementType maps MicroBend back to
                    // Macrobend, so the round trip stays consistent.
                    type = Resources.ELEMENTTYPE_MICROBEND;
                    break;
                case ElementType.Unknown:
                    type = Resources.Unknown;
                    break;
                case ElementType.Coupler:
                    type = Resources.Coupler;
                    break;
                case ElementType.UnbalancedSplitter:
                    type = Resources.UnbalancedSplitter;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Appends the element's display name and a ";" only if that name is not already among the
        /// ";"-separated entries. For example, Connector, Splice, Connector gives
        /// "Connector;Splice;". Custom elements use their custom name instead of the type text.
        /// </summary>
        private void GetElementTypeList(StringBuilder str, IElement ele)
        {
            String elementType = ele.CustomElement ? Convert.ToString(ele.CustomElementName) : GetElementType(ele);
            if (!str.ToString().Split(';').Contains(elementType))
            {
                str.Append(elementType);
                str.Append(";");
            }
        }

        /// <summary>
        /// Builds the element layout. It loads the allowed change list (narrowed when any AXS
        /// measurement is selected), collects the distinct type names, and passes them to
        /// ChangeElementDialogFields as the Type field's value. It needs at least one selected
        /// element, which ChangeElement_Load checks before calling it.
        /// </summary>
        private List<String> LoadChangeElement()
        {
            FieldCollection elementDetailFieldCollection = new FieldCollection();
            String strPosition = string.Empty;
            StringBuilder str = new StringBuilder();

            CommonElementsFinder commonElementFinder = CommonElementsFinder.GetInstance();
            comboListElements = commonElementFinder.GetChangeAllowedList(selectedOlmMeasurements.Any(measurement => measurement is AxsMeasurement));

            if (ElementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                foreach (IElement element in ElementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    GetElementTypeList(str, element);
                }
            }

            String strValue = str.ToString();
            // Strips the trailing separator, so "Connector;Splice;" becomes "Connector;Splice".
            // With no entries, LastIndexOf returns -1 and Remove throws, which is why a non-empty
            // selection is required.
            int lastIndex = strValue.LastIndexOf(";", StringComparison.Ordinal);
            strValue = strValue.Remove(lastIndex);
            if (ElementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                strPosition = GetMultipleElementPosition();
            }
            // A new, empty field collection is filled by ChangeElementDialogFields, which also
            // pushes the result into the grid.
            ChangeElementDialogFields(elementDetailFieldCollection, strValue, strPosition);
            return comboListElements;
        }

        //populate details for grid
        private void FillLossReflectanceData()
        {
            // Rebuilds the loss and reflectance maps and the joined comment text from every
            // selected element that has physical events. Clearing first keeps values from an
            // earlier load from leaking in.
            eventLoss.Clear();
            reflectance.Clear();
            StrEleComments = string.Empty;
            List<IElement> selectedElementList = ElementSectionManagementModel.SelectionDetails.SelectedElementList;
            if (selectedElementList != null && selectedElementList.Count > 0)
            {
                foreach (IElement element in ElementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    LinkElement linkElement = element.OriginalLinkElement;
                    if (element != null && linkElement != null && linkElement.PhysicalEvents != null)
                    {
                        // Comments are joined with "; " and not de-duplicated. An empty first
                        // comment leaves the text empty, so the next comment starts it. For
                        // example, "" then "B" gives "B", while "A" then "B" gives "A; B".
                        if (String.IsNullOrEmpty(StrEleComments))
                        {
                            StrEleComments = linkElement.Comment;
                        }
                        else
                        {
                            StrEleComments = StrEleComments + "; " + linkElement.Comment;
                        }

                        foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
                        {
                            if (olmPhysicalEvent != null)
                            {
                                // This local shadows the field of the same name, so this loop
                                // never changes the field strWavelengths.
                                String strWavelengths = OtdrFormatter.CurrentFormatter.FormatWavelength(olmPhysicalEvent.Wavelength);
                                double eventLossVal = olmPhysicalEvent.PhysicalEvent.Loss;
                                double eventReflectance = olmPhysicalEvent.PhysicalEvent.Reflectance;
                                EventStatus eventStatus = olmPhysicalEvent.PhysicalEvent.Status;
                                // Values are kept as formatted text, so two raw values that format
                                // the same way count as one entry.
                                var strEventLoss = OtdrFormatter.CurrentFormatter.FormatLoss(eventLossVal, eventStatus);
                                var strReflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(eventReflectance, eventStatus);

                                // Groups values by wavelength, keeping each formatted value once
                                // per wavelength. The same value at another wavelength is still
                                // stored and is only collapsed later in the joined text.
                                if (eventLoss.ContainsKey(strWavelengths))
                                {
                                    if (!eventLoss[strWavelengths].Contains(strEventLoss))
                                    {
                                        eventLoss[strWavelengths].Add(strEventLoss);
                                    }
                                }
                                else
                                {
                                    List<String> tempLossList = new List<string> {strEventLoss};
                                    eventLoss.Add(strWavelengths, tempLossList);
                                }
                                
                                if (reflectance.ContainsKey(strWavelengths))
                                {
                                    if (!reflectance[strWavelengths].Contains(strReflectance))
                                    {
                                        reflectance[strWavelengths].Add(strReflectance);
                                    }
                                }
                                else
                                {
                                    List<String> tempRefllist = new List<string> {strReflectance};
                                    reflectance.Add(strWavelengths, tempRefllist);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Hook for filling the LinkStart options. It is called after "---" may have been added,
        /// and it does nothing here, so without an override the list holds at most "---".
        /// </summary>
        protected virtual void BuildLinkStartEndList(List<String> linkStartEndList)
        {
            
        }

        /// <summary>
        /// Joins all wavelength keys into strWavelengths as "key unit; key unit" and all losses
        /// into one "; "-joined string. " dB" is appended to every value except "---". For example,
        /// {k1: ["0.30", "---"]} gives "0.30 dB; ---".
        /// </summary>
        private string GetFormattedEventLossValues()
        {
            var strEventLosses = string.Empty;
            // Reset so repeated calls don't keep appending wavelengths to text from an earlier
            // run.
            strWavelengths = string.Empty;
            foreach (KeyValuePair<String, List<String>> entry in eventLoss)
            {
                if (String.IsNullOrEmpty(strWavelengths))
                {
                    strWavelengths = entry.Key + " " + OtdrOlmConstants.WavelengthUnit;
                }
                else
                {
                    strWavelengths = strWavelengths + "; " + entry.Key + " " + OtdrOlmConstants.WavelengthUnit;
                }

                foreach (String str in entry.Value)
                {
                    if (String.IsNullOrEmpty(strEventLosses))
                    {
                        if (str.Equals("---"))
                        {
                            strEventLosses = str;
                        }
                        else
                        {
                            strEventLosses = str + " dB";
                        }
                    }
                    else
                    {
                        // Duplicates are filtered by whole entry. A value already listed as an
                        // earlier entry is skipped across wavelengths.
                        if (!ContainsEntry(strEventLosses, str, " dB"))
                        {
                            if (str.Equals("---"))
                            {
                                strEventLosses = strEventLosses + "; " + str;
                            }
                            else
                            {
                                strEventLosses = strEventLosses + "; " + str + " dB";
                            }
                        }
                    }
                }
            }

            return strEventLosses;
        }

        /// <summary>
        /// Splits the joined text on "; " and reports whether any whole entry equals the value,
        /// either bare or with the suffix. For example, joined "0.30 dB; ---" with value "0.30" and
        /// suffix " dB" gives true, and value "0.3" gives false, because partial text does not
        /// match.
        /// </summary>
        private static bool ContainsEntry(string joined, string value, string suffix)
        {
            foreach (string entry in joined.Split(new[] { "; " }, StringSplitOptions.None))
            {
                if (entry == value || entry == value + suffix)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same joining and entry de-duplication as the loss text. It does not touch
        /// strWavelengths.
        /// </summary>
        private string GetFormattedEventReflectanceValues()
        {
            var strReflectances = string.Empty;
            foreach (KeyValuePair<String, List<String>> entry in reflectance)
            {
                foreach (String str in entry.Value)
                {
                    // The first value starts the text. Reflectance values get the same " dB"
                    // suffix as losses, and "---" stays bare.
                    if (String.IsNullOrEmpty(strReflectances))
                    {
                        if (str.Equals("---"))
                        {
                            strReflectances = str;
                        }
                        else
                        {
                            strReflectances = str + " dB";
                        }
                    }
                    else
                    {
                        if (!ContainsEntry(strReflectances, str, " dB"))
                        {
                            if (str.Equals("---"))
                            {
                                strReflectances = strReflectances + "; " + str;
                            }
                            else
                            {
                                strReflectances = strReflectances + "; " + str + " dB";
                            }
                        }
                    }
                }
            }

            return strReflectances;
        }

        /// <summary>
        /// Builds one line per distinct diagnostic of the given element, each prefixed by the
        /// character held in endash and a space, with lines joined by "\n". For example, ["A", "B",
        /// "A"] gives two lines. A null element gives an empty string.
        /// </summary>
        private static String GetDiagnostics(IElement objElement)
        {
            var diagnostics = string.Empty;
            if (objElement != null)
            {
                Hashtable hashTable = new Hashtable();
                byte[] bytes = { (0x95) };
                // The prefix comes from a single byte decoded with code page 1252, not from a
                // literal in the source.
                String endash = Encoding.GetEncoding(1252).GetString(bytes);
                foreach (string diagnostic in objElement.Diagnostics)
                {
                    // An empty result means no line has been written yet, so the first diagnostic
                    // gets no leading newline. The hashtable skips repeats after that.
                    if (diagnostics == string.Empty)
                    {
                        diagnostics = endash + " " + diagnostic;
                        hashTable.Add(diagnostic, diagnostic);
                    }
                    else
                    {
                        if (!hashTable.ContainsKey(diagnostic))
                        {
                            diagnostics = diagnostics + "\n" + endash + " " + diagnostic;
                            hashTable.Add(diagnostic, diagnostic);
                        }
                    }
                }
            }
            return diagnostics;
        }

        /// <summary>
        /// Builds the element group in this order: Type, LinkStart, Position, Wavelength, Loss,
        /// Reflectance and, for non-AXS selections, Diagnostics and Comments. Link position and
        /// diagnostics come only from the first selected element, while losses, reflectances and
        /// comments cover the whole selection.
        /// </summary>
        private void ChangeElementDialogFields(FieldCollection elementDetailFieldCollection, String comboBoxList, String position)
        {
            // Must run before the formatter calls below, which read the maps it fills, and before
            // Comments is built from StrEleComments.
            FillLossReflectanceData();
            IElement selectedElement = null;
            List<IElement> selectedElementList = ElementSectionManagementModel.SelectionDetails.SelectedElementList;
            if (selectedElementList != null && selectedElementList.Count > 0)
            {
                selectedElement = ElementSectionManagementModel.SelectionDetails.SelectedElementList[0];
            }

            OptionField type = new OptionField(comboListElements, "Type", Resources.Type);
            string strElementType = string.Empty;
            if (ElementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                strElementType = ElementSectionManagementModel.SelectionDetails.SelectedElementList[0].Type.ToString();
            }
            if (strElementType == ElementType.Splitter.ToString() &&
                ElementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                strElementType =
                       GetElementType(ElementSectionManagementModel.SelectionDetails.SelectedElementList[0]);
            }
            // The Type value shows all distinct current types, for example "Connector;Splice" for
            // a mixed selection.
            type.Value = comboBoxList;
            elementDetailFieldCollection.Add(type);
            List<string> linkManipulationComboList = new List<string>();
            var linkEnd = "---";
            // Reads the first element's span flags. A and B set gives LinkStartAndEnd, only A
            // gives LinkStart, only B gives LinkEnd, and neither keeps "---".
            if (selectedElement != null)
            {
                if ((selectedElement.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA &&
                    (selectedElement.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                {
                    linkEnd = Resources.LinkStartAndEnd;
                }
                else if ((selectedElement.SpanInfo & SpanInfo.PositionA) != 0)
                {
                    linkEnd = Resources.LinkStart;
                }
                else if ((selectedElement.SpanInfo & SpanInfo.PositionB) != 0)
                {
                    linkEnd = Resources.LinkEnd;
                }
            }
            // The list is new here, so "---" is added exactly when the element is neither start
            // nor end, before the hook adds its options.
            if (linkEnd == "---" && !linkManipulationComboList.Contains("---"))
            {
                linkManipulationComboList.Add("---");
            }
            BuildLinkStartEndList(linkManipulationComboList);
            OptionField linkStart = new OptionField(linkManipulationComboList,"LinkStart",Resources.LinkStartorEnd){Value = linkEnd};

            // Locked when "---" is the only option, when there are no options, or when the
            // match-by-method condition fails. For example, an element with no span flags and no
            // options from the hook gives ["---"], so the field is read-only.
            if ((linkManipulationComboList.Contains("---")&& linkManipulationComboList.Count == 1)||(linkManipulationComboList.Count == 0 || !OtdrOlmElementsOperations.CheckConditionForMatchByMethod(selectedOlmMeasurements, properties)))
            {
                linkStart.IsReadOnly = true;
            }

            elementDetailFieldCollection.Add(linkStart);
            Field positionField = new Field("position", Resources.Position, position) { IsReadOnly = true };
            elementDetailFieldCollection.Add(positionField);
            // Must run before the Wavelength field is created on the next lines, because it writes
            // strWavelengths.
            var strEventLossValues = GetFormattedEventLossValues();
            var strReflectanceValues = GetFormattedEventReflectanceValues();
            Field strWavelengthsField = new Field("Wavelength", Common.Properties.Resources.Wavelengths, strWavelengths) { IsReadOnly = true };
            elementDetailFieldCollection.Add(strWavelengthsField);
            Field strLoss = new Field("Loss", Common.Properties.Resources.Loss, strEventLossValues) { IsReadOnly = true };
            elementDetailFieldCollection.Add(strLoss);
            Field strReflectance = new Field("Reflectance", Common.Properties.Resources.Reflectance, strReflectanceValues) { IsReadOnly = true };
            elementDetailFieldCollection.Add(strReflectance);
            string diagnostics = GetDiagnostics(selectedElement);
            
            // Diagnostics and Comments appear only when no selected measurement is an
            // AxsMeasurement. An empty measurement list also passes this check.
            if(selectedOlmMeasurements.All(measurement => measurement as AxsMeasurement == null))
            {
                Field diagnostic = new Field("Diagnostics", Common.Properties.Resources.Diagnostics, diagnostics) { IsReadOnly = true };
                elementDetailFieldCollection.Add(diagnostic);
                Field comments = new Field("Comments", Common.Properties.Resources.Comments, StrEleComments);
                elementDetailFieldCollection.Add(comments);
            }

            Group group = new Group(Common.Properties.Resources.ElementProperties, elementDetailFieldCollection);
            GroupCollection groupCollection = new GroupCollection { group };
            Groups groups = new Groups(Common.Properties.Resources.ElementProperties, groupCollection);

            // Selecting all elements locks both editable options, overriding the earlier LinkStart
            // check.
            if (ElementSectionManagementModel.SelectionDetails != null &&
                ElementSectionManagementModel.SelectionDetails.SelectionType == ElementTableSelectionType.AllElements)
            {
                linkStart.IsReadOnly = true;
                type.IsReadOnly = true;
            }
            // Replaces the grid's contents with the single ElementProperties group.
            ChangeElementGrid.SetData(groups, 8, true, false);
        }

        /// <summary>
        /// Formats each selected element's link position, keeps distinct texts in a HashSet, and
        /// joins them with ";" and no space. For example, positions formatted as "1.000", "1.000"
        /// and "2.500" give two entries.
        /// </summary>
        private string GetMultipleElementPosition()
        {
            string pos = string.Empty;
            HashSet<string> hashSet = new HashSet<string>();
            foreach (IElement element in ElementSectionManagementModel.SelectionDetails.SelectedElementList)
            {
                string position = OtdrFormatter.CurrentFormatter.FormatDistance(element.OriginalLinkElement.Position, true);
                hashSet.Add(position);
            }
            foreach (var item in hashSet)
            {
                if(string.IsNullOrEmpty(pos))
                {
                    pos = item;
                }
                else
                {
                    pos = pos + ";" + item;
                } 
            }
            return pos;
        }
		
        /// <summary>
        /// Element selection takes precedence. A non-empty element list builds the element layout
        /// and returns, and the section layout is built only when no elements are selected and a
        /// section list exists. If neither holds, the grid is left empty.
        /// </summary>
        protected virtual void ChangeElement_Load(object sender, EventArgs e)
        {
            List<IElement> selectedElementList = ElementSectionManagementModel.SelectionDetails.SelectedElementList;
            if (selectedElementList != null && selectedElementList.Count > 0)
            {
                comboListElements = LoadChangeElement();
                return;
            }
            if (ElementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
            {
                BuildSectionPropertiesData();
            }
        }

        /// <summary>
        /// Hook used only by the section path to reach the link element whose previous fiber
        /// section is shown. The default is the element's original link element.
        /// </summary>
        protected virtual LinkElement GetLinkElement(IElement element)
        {
            return element.OriginalLinkElement;
        }

        /// <summary>
        /// Rebuilds the section maps, the length text and the joined comments from the selected
        /// sections. Comments come from each link element's previous fiber section, joined like the
        /// element comments.
        /// </summary>
        private void FillSectionLossAttenuationData()
        {
            sectionLoss.Clear();
            attenuation.Clear();
            strSectionLength = string.Empty;
            StrEleComments = string.Empty;
            List<IElement> selectedSectionList = ElementSectionManagementModel.SelectionDetails.SelectedSectionList;
            if (selectedSectionList != null && selectedSectionList.Count > 0)
            {
                foreach (IElement element in ElementSectionManagementModel.SelectionDetails.SelectedSectionList)
                {
                    LinkElement linkElement = GetLinkElement(element);
                    if (linkElement != null && linkElement.PreviousFiberSection != null)
                    {
                        if (String.IsNullOrEmpty(StrEleComments))
                        {
                            StrEleComments = linkElement.PreviousFiberSection.Comment;
                        }
                        else
                        {
                            StrEleComments = StrEleComments + "; " + linkElement.PreviousFiberSection.Comment;
                        }
                    }
				
                    // Throws when PreviousFiberSectionLength has no value. Lengths are
                    // de-duplicated by whole entry, like the loss texts.
                    var sectionLngth = OtdrFormatter.CurrentFormatter.FormatDistance(element.PreviousFiberSectionLength.Value, false);
                    if (String.IsNullOrEmpty(strSectionLength))
                    {
                        strSectionLength = sectionLngth + " " + applicationSetting.DistanceUnit;
                    }
                    else
                    {
                        // A length already listed, with or without the unit, is skipped. For
                        // example, with "1.20 U" present, a second "1.20" adds nothing, where U is
                        // the distance unit.
                        if (!ContainsEntry(strSectionLength, sectionLngth, " " + applicationSetting.DistanceUnit))
                        {
                            strSectionLength = strSectionLength + "; " + sectionLngth + " " + applicationSetting.DistanceUnit;
                        }
                    }

                    // A section without SectionData still adds its length and comment but no loss
                    // or attenuation.
                    if (element.SectionData != null)
                    {
                        foreach (KeyValuePair<string, SectionLossAttenuation> kvp in element.SectionData.WavelengthSectionLossAttenuationData)
                        {
                            // Section keys are used as stored, unlike the element path, which
                            // formats each wavelength first.
                            string strWavelengths = kvp.Key;
                            string strLoss = kvp.Value.Loss;
                            string strAttenuation = kvp.Value.Attenuation;
                            if (sectionLoss.ContainsKey(strWavelengths))
                            {
                                if (!sectionLoss[strWavelengths].Contains(strLoss))
                                {
                                    sectionLoss[strWavelengths].Add(strLoss);
                                }
                            }
                            else
                            {
                                List<String> tempLossList = new List<string> {strLoss};
                                sectionLoss.Add(strWavelengths, tempLossList);
                            }

                            if (attenuation.ContainsKey(strWavelengths))
                            {
                                if (!attenuation[strWavelengths].Contains(strAttenuation))
                                {
                                    attenuation[strWavelengths].Add(strAttenuation);
                                }
                            }
                            else
                            {
                                List<String> tempAttnList = new List<string> {strAttenuation};
                                attenuation.Add(strWavelengths, tempAttnList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same joining as the element loss text, but over sectionLoss. It also rebuilds
        /// strWavelengths from the section keys, so it must run before the section Wavelength field
        /// is created.
        /// </summary>
        private string GetFormattedSectionLossValues()
        {
            var strSectionLosses = string.Empty;
            strWavelengths = string.Empty;
            foreach (KeyValuePair<String, List<String>> entry in sectionLoss)
            {
                if (String.IsNullOrEmpty(strWavelengths))
                {
                    strWavelengths = entry.Key + " " + OtdrOlmConstants.WavelengthUnit;
                }
                else
                {
                    strWavelengths = strWavelengths + "; " + entry.Key + " " + OtdrOlmConstants.WavelengthUnit;
                }

                foreach (String str in entry.Value)
                {
                    if (String.IsNullOrEmpty(strSectionLosses))
                    {
                        if (str.Equals("---"))
                        {
                            strSectionLosses = str;
                        }
                        else
                        {
                            strSectionLosses = str + " dB";
                        }
                    }
                    else
                    {
                        if (!ContainsEntry(strSectionLosses, str, " dB"))
                        {
                            if (str.Equals("---"))
                            {
                                strSectionLosses = strSectionLosses + "; " + str;
                            }
                            else
                            {
                                strSectionLosses = strSectionLosses + "; " + str + " dB";
                            }
                        }
                    }
                }
            }

            return strSectionLosses;
        }

        /// <summary>
        /// Joins attenuation values like the loss text, but appends " dB/km" instead of " dB".
        /// "---" stays bare and whole-entry duplicates are skipped.
        /// </summary>
        private string GetFormattedAttenuationValues()
        {
            var strAttenuations = string.Empty;
            foreach (KeyValuePair<String, List<String>> entry in attenuation)
            {
                foreach (String str in entry.Value)
                {
                    if (String.IsNullOrEmpty(strAttenuations))
                    {
                        if (str.Equals("---"))
                        {
                            strAttenuations = str;
                        }
                        else
                        {
                            strAttenuations = str + " dB/km";
                        }
                    }
                    else
                    {
                        if (!ContainsEntry(strAttenuations, str, " dB/km"))
                        {
                            if (str.Equals("---"))
                            {
                                strAttenuations = strAttenuations + "; " + str;
                            }
                            else
                            {
                                strAttenuations = strAttenuations + "; " + str + " dB/km";
                            }
                        }
                    }
                }
            }

            return strAttenuations;
        }

        /// <summary>
        /// Builds the section group: Length, Wavelength, Loss, Attenuation and, for non-AXS
        /// selections, an editable Comments field. It has no Type or LinkStart field, so those
        /// edits cannot occur in this layout.
        /// </summary>
        private void BuildSectionPropertiesData()
        {
            FillSectionLossAttenuationData();
            FieldCollection sectionProperties = new FieldCollection();
            Field strSectionLen = new Field("SectionLength", Common.Properties.Resources.Length, strSectionLength) { IsReadOnly = true };
            sectionProperties.Add(strSectionLen);
            // Called before the Wavelength field is built because it writes strWavelengths.
            var strSectionLosses = GetFormattedSectionLossValues();
            var strAttenuations = GetFormattedAttenuationValues();
            Field strWavelengthsField = new Field("Wavelength", Common.Properties.Resources.Wavelengths, strWavelengths) { IsReadOnly = true };
            sectionProperties.Add(strWavelengthsField);
            Field strLoss = new Field("Loss", Common.Properties.Resources.Loss, strSectionLosses) { IsReadOnly = true };
            sectionProperties.Add(strLoss);
            Field strAttenuation = new Field("Attenuation", OtdrOlm.Properties.Resources.Attenuation, strAttenuations) { IsReadOnly = true };
            sectionProperties.Add(strAttenuation);

            if (selectedOlmMeasurements.All(measurement => measurement as AxsMeasurement == null))
            {
                Field comments = new Field("Comments", Common.Properties.Resources.Comments, StrEleComments);
                sectionProperties.Add(comments);
            }

            Group group = new Group(OtdrOlm.Properties.Resources.SectionProperties, sectionProperties);
            GroupCollection groupCollection = new GroupCollection { group };
            Groups groups = new Groups(OtdrOlm.Properties.Resources.SectionProperties, groupCollection);
            ChangeElementGrid.SetData(groups, 8, true, false);
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Closes without applying anything. The designer also gives this button
        /// DialogResult.Cancel.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// For elements, the update runs if a type or link start/end was picked, or if any
        /// element's comment differs from StrEleComments. For example, comments "A" and "B"
        /// pre-fill "A; B", which differs from both, so the update runs even without edits. For
        /// sections, UpdateSectionDetails always runs. The result is OK in every case.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            var selectedElementList = ElementSectionManagementModel.SelectionDetails.SelectedElementList;
            if (selectedElementList != null && selectedElementList.Count > 0)
            {
                if (!String.IsNullOrEmpty(changeElementType) || !String.IsNullOrEmpty(SetLinkStartEnd) ||
                    ElementSectionManagementModel.SelectionDetails.SelectedElementList.Exists(x => x.OriginalLinkElement.Comment != StrEleComments))
                {
                    UpdateAfterElementTypeChanged();
                }
            }
            else if (ElementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
            {
                UpdateSectionDetails();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Hook for applying section edits. It does nothing here.
        /// </summary>
        protected virtual void UpdateSectionDetails()
        {
            return;
        }

        /// <summary>
        /// Applies the edits to every selected element, then refreshes measurements, graph and
        /// windows. count is the index of the first element's MeasurementPair in the target
        /// measurement pairs, and it is passed to every graph update.
        /// </summary>
        private void UpdateAfterElementTypeChanged()
        {
            int count = 0;
            IElement selectedElement = null;
            var isSpanChanged = false;
            if (ElementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                selectedElement = ElementSectionManagementModel.SelectionDetails.SelectedElementList[0];
                MeasurementPair mPair = null;
                if (ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList != null)
                {
                    mPair = selectedElement.MeasurementPair;
                }
                else if (ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList[0] != null)
                {
                    mPair = selectedElement.MeasurementPair;
                }
                count = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(mPair);
                // For each element, the order is: comments hook, type change (only when a type was
                // picked), then the link start/end hook. isSpanChanged is passed by reference, so
                // the hook can carry state across elements.
                foreach (IElement element in ElementSectionManagementModel.SelectionDetails.SelectedElementList)
                {
                    UpdateComments(element);
                    if (!String.IsNullOrEmpty(changeElementType))
                    {
                        int currentSplitterRatio;
                        string customElementName;
                        bool twoByNSplitter;
                        LinkElementType changedElementType = GetChangedElementType(changeElementType, out currentSplitterRatio, out customElementName, out twoByNSplitter, element);
                        ChangeElementOnLink(currentSplitterRatio, customElementName,twoByNSplitter , changedElementType, element);
                    }
                    SetLinkStartEndElement(element, ref isSpanChanged);
                }
            }

            // Only the status field is sent to the measurement window update. fieldSpanChange goes
            // to measurements only when a real link start/end option was picked.
            List<Field> fields = new List<Field>();
            List<ITestFile> testFiles = new List<ITestFile>();
            Field status = new Field("Status", Common.Properties.Resources.Status, null);
            Field fieldSpanChange = new Field("SpanChange", string.Empty);
            fields.Add(status);

            // Every selected measurement gets the status update, and its test file is marked
            // modified and collected for the file window refresh.
            foreach (IMeasurement measurement in measurementWindowServices.SelectedMeasurements)
            {
                if (!string.IsNullOrEmpty(SetLinkStartEnd) && SetLinkStartEnd != "---")
                {
                    measurement.UpdateMeasurements(fieldSpanChange);
                }
                measurement.UpdateMeasurements(status);
                testFiles.Add(measurement.TestFile);
                measurement.TestFile.IsModified = true;
            }

            // For start-and-end, the graph is redrawn, the end is set through the hook, and the
            // graph is redrawn again, each time with the same element and index.
            if (!String.IsNullOrEmpty(SetLinkStartEnd) && SetLinkStartEnd.Equals(Resources.LinkStartAndEnd))
            {
                UpdateGraphAndSelectElement(selectedElement, count);
                SetLinkEndForElement(fieldSpanChange, ref isSpanChanged);
                UpdateGraphAndSelectElement(selectedElement, count);
            }
            else
            {
                UpdateGraphAndSelectElement(selectedElement, count);
            }

            // Threshold tab, measurement window and file window are refreshed after the graph, so
            // they reflect the changed measurements.
            TabPagesHelper.UpdateOtdrOlmThresholdTabPage(
                  measurementWindowServices.SelectedMeasurements,
                  resultWindowServices);

            measurementWindowServices.UpdateMeasurementWindowInfo(
                measurementWindowServices.SelectedMeasurements, fields);
            fileWindowServices.UpdateFileWindowInfo(testFiles);
        }

        /// <summary>
        /// Hook called only in the start-and-end case, between the two graph updates. It does
        /// nothing here.
        /// </summary>
        protected virtual void SetLinkEndForElement(Field fieldSpanChange, ref bool isSet) { }

        /// <summary>
        /// Hook called once per selected element after any type change. It does nothing here.
        /// </summary>
        protected virtual void SetLinkStartEndElement(IElement element, ref bool isSet) { }

        /// <summary>
        /// Derived classes redraw the graph and select the given element in the measurement pair at
        /// measureIndex.
        /// </summary>
        protected abstract void UpdateGraphAndSelectElement(IElement elementToChange, int measureIndex);

        /// <summary>
        /// Forwards to ChangeType for single-direction analysis.
        /// </summary>
        private static void ChangeElementType(IElement element, LinkElementType linkElementType, int currentSplitterRatio, LinkAnalysis linkAnalysis, String customElementName, Boolean twoByNSplitter)
        {
            ChangeType(element, linkElementType, currentSplitterRatio, linkAnalysis, customElementName, twoByNSplitter);
        }

        /// <summary>
        /// Walks the allowed replacements for the element's original link element and applies the
        /// first match. A non-splitter match needs the same type and custom name. A splitter match
        /// also needs the same ratio and 2xN flag. For a sub-element, the actual sub-element in its
        /// group is changed. With no match, nothing changes here.
        /// </summary>
        private static void ChangeType(IElement element, LinkElementType linkElementType, int currentSplitterRatio, LinkAnalysis linkAnalysis, String customElementName,Boolean twoByNSplitter)
        {
            foreach (LinkElement allowedLinkElement in linkAnalysis.GetAllowedLinkElementChanges(element.OriginalLinkElement))
            {
                if (allowedLinkElement.Type == linkElementType && allowedLinkElement.Type != LinkElementType.Splitter && customElementName == allowedLinkElement.CustomElementName)
                {
                    linkAnalysis.ChangeLinkElement(element.IsSubElement ? OtdrOlmElementsOperations.GetActualSubElementInGroup(element) : element.OriginalLinkElement, allowedLinkElement);
                    element.Type = GetElementType(linkElementType);
                    element.SplitterRatio = currentSplitterRatio;
                    return;
                }
                if (allowedLinkElement.Type == linkElementType && allowedLinkElement.Type == LinkElementType.Splitter && allowedLinkElement.SplitterRatio == currentSplitterRatio && allowedLinkElement.TwoByNSplitter == twoByNSplitter  && allowedLinkElement.CustomElementName == customElementName)
                {
                    linkAnalysis.ChangeLinkElement(element.IsSubElement ? OtdrOlmElementsOperations.GetActualSubElementInGroup(element) : element.OriginalLinkElement, allowedLinkElement);
                    element.Type = GetElementType(linkElementType);
                    element.SplitterRatio = currentSplitterRatio;
                    return;
                }
            }
        }

        /// <summary>
        /// Forwards to ChangeType for bidirectional analysis. It has no 2xN flag.
        /// </summary>
        private static void ChangeElementType(IElement element, LinkElementType linkElementType, int currentSplitterRatio, BidirectionalLinkAnalysis bdrAnalysis, String customElementName)
        {
            ChangeType(element, linkElementType, currentSplitterRatio, bdrAnalysis, customElementName);
        }

        /// <summary>
        /// Matches only non-splitter types by type and custom name, so a request to change to
        /// Splitter finds no match in this loop.
        /// </summary>
        private static void ChangeType(IElement element, LinkElementType linkElementType, int currentSplitterRatio, BidirectionalLinkAnalysis bdrAnalysis, String customElementName)
        {
            foreach (LinkElement allowedLinkElement in bdrAnalysis.GetAllowedLinkElementChanges(element.OriginalLinkElement))
            {
                if (allowedLinkElement.Type == linkElementType && allowedLinkElement.Type != LinkElementType.Splitter && customElementName == allowedLinkElement.CustomElementName)
                {
                    bdrAnalysis.ChangeLinkElement(
                        element.IsSubElement ? OtdrOlmElementsOperations.GetActualSubElementInGroup(element) : element.OriginalLinkElement,
                        allowedLinkElement);
                    element.Type = GetElementType(linkElementType);
                    element.SplitterRatio = currentSplitterRatio;
                    return;
                }
            }
        }

        /// <summary>
        /// Maps a link element type to the element type. CustomSplice and CustomConnector collapse
        /// to Splice and Connector, and any type without a case becomes Unknown.
        /// </summary>
        private static ElementType GetElementType(LinkElementType linkElementType)
        {
            ElementType elementType = ElementType.Unknown;
            switch (linkElementType)
            {
                case LinkElementType.Connector:
                    elementType = ElementType.Connector;
                    break;
                case LinkElementType.MicroBend:
                    elementType = ElementType.Macrobend;
                    break;
                case LinkElementType.OutOfRange:
                    elementType = ElementType.OutOfRange;
                    break;
                case LinkElementType.Splice:
                    elementType = ElementType.Splice;
                    break;
                case LinkElementType.Splitter:
                    elementType = ElementType.Splitter;
                    break;
                case LinkElementType.Unknown:
                    elementType = ElementType.Unknown;
                    break;
                case LinkElementType.CustomSplice:
                    elementType = ElementType.Splice;
                    break;
                case LinkElementType.CustomConnector:
                    elementType = ElementType.Connector;
                    break;
                case LinkElementType.Coupler:
                    elementType = ElementType.Coupler;
                    break;
                case LinkElementType.UnbalancedSplitter:
                    elementType = ElementType.UnbalancedSplitter;
                    break;
            }
            return elementType;
        }

        /// <summary>
        /// Re-types one element through the analysis that fits its primary measurement:
        /// single-direction OLM, bidirectional, or neither. A null element returns at once. In
        /// every other case the original link element's type and ratio are then set, and each
        /// selected measurement is notified.
        /// </summary>
        private void ChangeElementOnLink(int splitterRatio,String customElementName,Boolean twoByNSplitter,
            LinkElementType changedType, IElement newElementType)
        {
			if (newElementType == null)
			{
			    return;
			}
            IMeasure measure = newElementType.MeasurementPair.PrimaryMeasurement;
            OlmMeasurement olmMeasure = measure as OlmMeasurement;
            if (olmMeasure != null)
            {
                LinkAnalysis linkAnalysis = new LinkAnalysis(olmMeasure);
                ChangeElementType(newElementType,changedType, splitterRatio, linkAnalysis, customElementName , twoByNSplitter);
            }
            else
            {
                OlmBidirectionalMeasurement olmBdrMeasurement = measure as OlmBidirectionalMeasurement;
                if (olmBdrMeasurement != null)
                {
                    BidirectionalLinkAnalysis bdrAnalysis = new BidirectionalLinkAnalysis(olmBdrMeasurement);
                    ChangeElementType(newElementType,changedType, splitterRatio, bdrAnalysis, customElementName);
                }
            }
            // Runs whether or not ChangeType found an allowed match, so the link element's type
            // and ratio are always overwritten here.
            newElementType.OriginalLinkElement.Type = changedType;
            newElementType.OriginalLinkElement.SplitterRatio = splitterRatio;
            Field fieldChangeElement = new Field("ChangeElementType", string.Empty);
            foreach (IMeasurement measurement in measurementWindowServices.SelectedMeasurements)
            {
                measurement.UpdateMeasurements(fieldChangeElement);
            }
        }

        /// <summary>
        /// Turns the chosen Type text into a link element type. It gathers the custom element names
        /// for each type from the primary measurement, with empty arrays when the measurement is
        /// neither OLM kind. CheckCustomElementType is tried first, then CheckElementType parses
        /// the text.
        /// </summary>
        private LinkElementType GetChangedElementType(String elementType, out int splitterRatio, out string customElementName, 
            out bool twoByNSplitter, IElement newElementType)
        {
            // for custom CPD implemention.
            LinkElementType customElementType;
            string[] customConnectors = { };
            string[] customSplice = { };
            string[] customCoupler = { };
            string[] customSplitter = { };
            string[] customUnbalancedSplitter = { };
            OlmMeasurement measurement = newElementType.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
            if (measurement != null)
            {
                customConnectors = measurement.CustomElements.GetNames(LinkElementType.Connector);
                customSplice = measurement.CustomElements.GetNames(LinkElementType.Splice);
                customCoupler = measurement.CustomElements.GetNames(LinkElementType.Coupler);
                customSplitter = measurement.CustomElements.GetNames(LinkElementType.Splitter);
                customUnbalancedSplitter = measurement.CustomElements.GetNames(LinkElementType.UnbalancedSplitter);
            }
            else
            {
                OlmBidirectionalMeasurement bdrMeasurement = newElementType.MeasurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;
                if (bdrMeasurement != null)
                {
                    customConnectors = bdrMeasurement.CustomElements.GetNames(LinkElementType.Connector);
                    customSplice = bdrMeasurement.CustomElements.GetNames(LinkElementType.Splice);
                    customCoupler = bdrMeasurement.CustomElements.GetNames(LinkElementType.Coupler);
                    customSplitter = bdrMeasurement.CustomElements.GetNames(LinkElementType.Splitter);
                    customUnbalancedSplitter = bdrMeasurement.CustomElements.GetNames(LinkElementType.UnbalancedSplitter);
                }
            }


            // Defaults for the custom path. Only the built-in splitter parse sets a ratio other
            // than 2 or a 2xN flag.
            twoByNSplitter = false;

            splitterRatio = 0;
            if (!CheckCustomElementType(elementType, customConnectors, customSplice, customCoupler, customSplitter,
                customUnbalancedSplitter, out customElementType, out customElementName))
            {
                customElementType = CheckElementType(elementType, out splitterRatio, out twoByNSplitter);
            }
            else
            {
                // A custom splitter or unbalanced splitter always gets ratio 2 and a 1xN flag.
                if (customElementType == LinkElementType.Splitter ||customElementType == LinkElementType.UnbalancedSplitter)
                {
                    splitterRatio = 2;
                }
            }
            return customElementType;
        }

        /// <summary>
        /// Exact matches against the resource texts come first. Any text containing the splitter
        /// name is a splitter. "2:" marks 2xN, and the number after "&lt;splitter&gt; 2:" or
        /// "&lt;splitter&gt; 1:" is parsed, so "&lt;splitter&gt; 1:8" gives ratio 8 and 1xN. If the
        /// remainder is not a whole number, int.Parse throws. Text matching nothing becomes
        /// Connector.
        /// </summary>
        private static LinkElementType CheckElementType(string strNewElementType, out int splitterRatio, out bool twoByNSplitter)
        {
            splitterRatio = 0;
            twoByNSplitter = false;
            if (strNewElementType == Resources.ElementType_Connector)
            {
                return LinkElementType.Connector;
            }
            if (strNewElementType == Resources.ELEMENTTYPE_MICROBEND)
            {
                return LinkElementType.MicroBend;
            }
            if (strNewElementType == Resources.ElementType_Splice)
            {
                return LinkElementType.Splice;
            }
            if (strNewElementType == Resources.ElementType_OutOfRange)
            {
                return LinkElementType.OutOfRange;
            }
            if (strNewElementType == Resources.Unknown)
            {
                return LinkElementType.Unknown;
            }
            if (strNewElementType == Resources.Coupler)
            {
                return LinkElementType.Coupler;
            }
            if (strNewElementType.Contains(Resources.ElementType_Splitter))
            {
                if (strNewElementType.Contains("2:"))
                {
                    splitterRatio = int.Parse(strNewElementType.Replace(Resources.ElementType_Splitter + " 2:", String.Empty));
					twoByNSplitter = true;
                }
                else
                {
                    splitterRatio = int.Parse(strNewElementType.Replace(Resources.ElementType_Splitter + " 1:", String.Empty));
					twoByNSplitter = false;
                }
                return LinkElementType.Splitter;
            }

            return LinkElementType.Connector;
        }

        /// <summary>
        /// Hook for mapping custom element names. Here it always returns false with Unknown and an
        /// empty name, so CheckElementType decides.
        /// </summary>
        protected virtual Boolean CheckCustomElementType(string strNewElementType, string[] customConnectors, string[] customSplice, 
            string[] customCoupler, string[] customSplitter, string[] customUnbalancedSplitter,
            out LinkElementType customElementType, out string customElementName)
        {
            customElementType = LinkElementType.Unknown;
            customElementName = String.Empty;
            return false;
        }

        /// <summary>
        /// Hook called for each selected element before any type change. It does nothing here.
        /// </summary>
        protected virtual void UpdateComments(IElement element)
        {
            //it has been written to implement it in derived classes. 
            return;
        }

        #endregion Event Handlers

        #region Designer

        /// <summary>
        /// Disposes the designer component container when disposing, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the buttons and grid, applies localized resources and wires the clicks. Load is
        /// wired here, so ChangeElement_Load runs when the form is first shown, after the
        /// constructor has set ElementSectionManagementModel. btnCancel is the form's CancelButton,
        /// so Escape closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangeElementBase));
            btnOK = new Button();
            btnCancel = new Button();
            ChangeElementGrid = new BaseGrid();
            SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += BtnOK_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancel_Click;
            // 
            // ChangeElementGrid
            // 
            resources.ApplyResources(ChangeElementGrid, "ChangeElementGrid");
            ChangeElementGrid.AllowedMeasurementEdit = 1;
            ChangeElementGrid.EditNotAllowedMessage = "Edit operation is not Allowed";
            ChangeElementGrid.GroupNumberFieldsTogether = false;
            ChangeElementGrid.Name = "ChangeElementGrid";
            ChangeElementGrid.OutOfRangeMessage = "";
            ChangeElementGrid.PassColorStyle = ColorStyle.Normal;
            ChangeElementGrid.PrefixForValidationMessage = "";
            ChangeElementGrid.ShowNotAllowedMessage = true;
            // 
            // ChangeElement
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            CancelButton = btnCancel;
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(ChangeElementGrid);
            KeyPreview = true;
            Name = "ChangeElement";
            Load += ChangeElement_Load;
            ResumeLayout(false);
        }

        #endregion
    }
}

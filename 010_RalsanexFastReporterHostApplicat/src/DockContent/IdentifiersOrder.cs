/*
 * A dialog for reordering the identifier fields of the selected measurements and writing that
 * order back to every selected file. The constructor copies the identifier fields of the first
 * selected measurement into a working list, which the grid shows as numbered rows. The arrow
 * buttons swap neighbouring entries in that list and rebuild the grid, keeping the moved field
 * selected. OK shows a modal activity bar whose Shown handler rewrites each measurement's
 * identifiers in the new order, refreshes the dependent windows and plugs, and then closes both
 * the bar and this dialog.
 */
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.Classes;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal sealed partial class IdentifiersOrder : BaseForm
    {
        private readonly FastReporterHaServices fastReporterHaServices;
        private readonly IMeasurementWindowServices iMeasurementWindowServices;
        private readonly IFileWindowServices iFileWindowServices;
        private readonly ResultWindow resultWindow;

        /// <summary>
        /// Static, so it is shared by every instance; each constructor replaces it with a fresh
        /// clone, and the arrow handlers reorder it in place.
        /// </summary>
        private static FieldCollection identifierFields = new FieldCollection();
        private Field selectedField;
        private static ActivityBar activityBar;

        internal IdentifiersOrder()
        {
            InitializeComponent();

            fastReporterHaServices = FastReporterHaServices.CreateInstance();
            iMeasurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
            iFileWindowServices = fastReporterHaServices.GetService<IFileWindowServices>();
            resultWindow = fastReporterHaServices.GetService<ResultWindow>();

            // Requires at least one selected measurement. Cloning keeps the swaps away from the
            // measurement's live fields until OK is pressed.
            identifierFields = (FieldCollection)(iMeasurementWindowServices
                                                              .SelectedMeasurements[0].MeasurementData[Resources.Identification]
                                                              .GroupsList[Resources.Identifiers]
                                                              .Fields).Clone();

            SetDataToIdentifiersOrderGrid();
            grdIdentifiersOrder.Select();
        }

        /// <summary>
        /// A swapIndex of 0 matches no row because numbering starts at 1, so the selection is kept,
        /// or set to the first row when none exists yet.
        /// </summary>
        private void SetDataToIdentifiersOrderGrid(int swapIndex = 0)
        {
            var groupCollection = BuildIdentifiersOrderGroup(swapIndex);
            if (selectedField == null)
            {
                selectedField = groupCollection.FirstOrDefault()?.Fields[0];
            }
            var grpIdentifier = new Groups(Resources.Identifiers, groupCollection);
            grdIdentifiersOrder.SetData(grpIdentifier, 5, false, false);
            grdIdentifiersOrder.SetColumnWidth(0, 20);
        }

        private void BtnUpArrow_Click(object sender, EventArgs e)
        {
            if (selectedField == null)
            {
                return;
            }
            // The row number is stored in the Caption. Example: row 3 gives fieldIndex 2 and
            // preIndex 1, so entries 2 and 1 are swapped and the rebuild selects row 2. Row 1
            // wraps to preIndex 4, which is row 5 of the five-row grid.
            var fieldIndex = int.Parse(selectedField.Caption) - 1;
            var preIndex = fieldIndex == 0 ? 4 : fieldIndex - 1;
            (identifierFields[fieldIndex], identifierFields[preIndex]) = (identifierFields[preIndex], identifierFields[fieldIndex]);
            // Rebuilding with preIndex + 1 makes the moved field the selected one, so the next
            // line highlights its new row.
            SetDataToIdentifiersOrderGrid(preIndex + 1);
            grdIdentifiersOrder.SelectRow(int.Parse(selectedField.Caption), 1);
        }

        private void btnDownArrow_Click(object sender, EventArgs e)
        {
            if (selectedField == null)
            {
                return;
            }
            var fieldIndex = int.Parse(selectedField.Caption) - 1;
            // Mirrors the up handler: row 5 wraps to preIndex 0, and row 2 swaps entries 1 and 2
            // and then selects row 3.
            var preIndex = fieldIndex == 4 ? 0 : fieldIndex + 1;
            (identifierFields[fieldIndex], identifierFields[preIndex]) = (identifierFields[preIndex], identifierFields[fieldIndex]);
            SetDataToIdentifiersOrderGrid(preIndex + 1);
            grdIdentifiersOrder.SelectRow(int.Parse(selectedField.Caption), 1);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The bar's range runs from 0 to one less than the number of selected files.
            activityBar = new ActivityBar(Resources.ActivityBarMessage, 0, fastReporterHaServices.GetService<FilesWindow>().SelectedFiles.Count - 1, this)
            {
                Owner = this
            };

            try
            {
                activityBar.Shown += ActivityBar_Shown;
                // The work runs in the Shown handler, so it starts only once the modal bar is
                // visible. The finally block closes this dialog even if the update throws.
                activityBar.ShowDialog(this);
            }
            finally
            {
                Close();
            }
        }

        private void ActivityBar_Shown(object sender, EventArgs e)
        {
            // Lets the bar paint before the blocking update starts.
            Application.DoEvents();
            try
            {
                UpdateFileMeasurementIdentifiers();
                RefreshOtherWindows();
            }
            finally
            {
                // Closing the bar ends ShowDialog in btnOk_Click, which then closes this dialog.
                CloseActivityBar();
            }
        }

        private void CloseActivityBar()
        {
            activityBar.Close();
            activityBar.Dispose();
        }

        private void UpdateFileMeasurementIdentifiers()
        {
            foreach (var file in iFileWindowServices.SelectedFiles)
            {
                var isFirstMeasurement = true;
                foreach (var measurement in file?.Measurements)
                {
                    file.CustomProperties.TryGet("UpdateIdentifiersOrderOnce", out bool updateIdentifierOnce);
                    // When the file's flag reads true, only the first measurement in the file is
                    // rewritten. Otherwise every measurement is.
                    if (!updateIdentifierOnce||isFirstMeasurement)
                    {
                        isFirstMeasurement = false;
                        // A snapshot taken before any edit. The live fields are overwritten below,
                        // but the original values can still be looked up by Name here.
                        var measurementIdentifiersClone = (FieldCollection)measurement.MeasurementData[Resources.Identification]
                                                                                      .GroupsList[Resources.Identifiers]
                                                                                      .Fields.Clone();
                        var measurementIdentifiers = measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields;
                        var count = 0;
                        // The count-th non-Frame identifier takes the count-th entry of the
                        // reordered list. Example: if the entry at index 0 is named X, the first
                        // identifier gets X's caption and this measurement's own X value.
                        foreach (var measurementIdentifier in measurementIdentifiers.Where(field => !field.Caption.Equals(Resources.Frame)))
                        {
                            // The same field object is relabelled before each UpdateMeasurements
                            // call: first it carries the new caption, then the value. After the
                            // loop its Caption stays "Value".
                            measurementIdentifier.Caption = "FieldCaption";
                            measurementIdentifier.Value = identifierFields[count].Caption.Equals(Resources.None) ? string.Empty : identifierFields[count].Caption;
                            measurement.UpdateMeasurements(measurementIdentifier);

                            measurementIdentifier.Caption = "Value";
                            measurementIdentifier.Value = identifierFields[count].Caption.Equals(Resources.None)
                                ? string.Empty
                                : measurementIdentifiersClone.Where(f => f.Name.Equals(identifierFields[count].Name))
                                    .Select(f => f.DisplayValue)
                                    .FirstOrDefault();

                            // A missing name match gives null from FirstOrDefault, which is stored
                            // as an empty string.
                            measurementIdentifier.Value = measurementIdentifier.Value ?? string.Empty;
                            measurement.UpdateMeasurements(measurementIdentifier);
                            count++;
                        }
                        Application.DoEvents();
                        // Flags the owning file as changed once its identifiers are rewritten.
                        measurement.TestFile.IsModified = true;
                    }
                }
            }
        }

        private void RefreshOtherWindows()
        {
            iMeasurementWindowServices.UpdateMeasurementWindowInfo(iMeasurementWindowServices.SelectedMeasurements, null);
            iFileWindowServices.UpdateFileWindowInfo(iFileWindowServices.OpenedFileList);

            resultWindow.FillIdentificationGroups(iMeasurementWindowServices.SelectedMeasurements, true, string.Empty);

            var toolStripContainerItemCollection = fastReporterHaServices.GetService<IHaViewControllerServices>().ToolStripContainerItemList;
            // Each plug must implement IUiPlugService, or the Cast throws during enumeration.
            foreach (var plug in fastReporterHaServices.GetService<PluginManager>().Plugs.Cast<IUiPlugService>())
            {
                plug.ViewControllerServices.UpdateMainFormRibbonControls(toolStripContainerItemCollection, iMeasurementWindowServices.SelectedMeasurements);
                plug.ViewControllerServices.RefreshAfterIdentifiersUpdated();
            }

            // The identifier window's measurement view is cleared here, and its tree is rebuilt
            // after the match window update.
            fastReporterHaServices.GetService<IdentifierWindow>().ClearMeasurementsView(true);
            CommonMethods.UpdateMatchWindow();
            fastReporterHaServices.GetService<IdentifierWindow>().RefreshTreeView();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written back. The reordered static list is replaced the next time the
            // dialog is constructed.
            Close();
        }

        private GroupCollection BuildIdentifiersOrderGroup(int swapIndex)
        {
            var groupCollection = new GroupCollection();
            var fieldCollection = new FieldCollection();

            var count = 1;
            var isSelectedFieldSet = false;
            // Select is lazy and captures count, so each row's number is read after the previous
            // increment. A skipped Frame entry does not advance it, and the rows stay numbered 1,
            // 2, 3 and so on.
            foreach (var identifier in identifierFields.Select(identifier => new Field(identifier.Name, count.ToString(), identifier.Caption)))
            {
                if (identifier.DisplayValue.Equals(Resources.Frame))
                {
                    continue;
                }

                fieldCollection.Add(identifier);
                UpdateSelectedField(swapIndex, count, ref isSelectedFieldSet, identifier);
                count++;
            }

            var captionGroup = new Group("FieldCaption", fieldCollection);
            groupCollection.Add(captionGroup);
            return groupCollection;
        }

        private void UpdateSelectedField(int swapIndex, int count, ref bool isSelectedFieldSet, Field field)
        {
            // Only the first row whose number equals swapIndex becomes the selection.
            if (swapIndex != count || isSelectedFieldSet)
            {
                return;
            }

            selectedField = field;
            isSelectedFieldSet = true;
        }

        private void GrdIdentifiersOrderOnFieldSelected(object sender, List<Field> e)
        {
            // An empty selection clears the field, and the arrow buttons then do nothing.
            selectedField = e.FirstOrDefault();
        }
    }
}

namespace Ralsanex.FastReporter.Ofm.Results
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Ofm.ExtensionMethods;
    using Ralsanex.FastReporter.Ofm.FileProcessing;
    using Ralsanex.Olm;
    using Ralsanex.Otdr;

    /// <summary>
    /// Class OfmElementsTable.
    /// </summary>
    internal class OfmElementsTable
    {
        /// <summary>
        /// Builds the ofm elements table.
        /// </summary>
        /// <param name="ofmMeasurement">The ofm measurement.</param>
        /// <returns>ResultDataTable.</returns>
        internal static ResultDataTable BuildOfmElementsTable(OfmMeasurement ofmMeasurement)
        {
            // Both steps run on the same table: the columns must exist before the row is filled,
            // because values are assigned by column name.
            var tempResultDataTable1 = new ResultDataTable(@"OfmElementsTable");

            CreateColumnsForElementTable(tempResultDataTable1, ofmMeasurement);
            BuildElementsTable(tempResultDataTable1, ofmMeasurement);

            return tempResultDataTable1;
        }

        /// <summary>
        /// Builds the elements table.
        /// </summary>
        /// <param name="tempResultDataTable1">The temp result data table1.</param>
        /// <param name="measurement">The measurement.</param>
        private static void BuildElementsTable(ResultDataTable tempResultDataTable1, IMeasurement measurement)
        {
            // Casting assumes the reader object is an OlmMeasurement; any other type throws
            // InvalidCastException.
            var olmMeasuement = (OlmMeasurement)measurement.MeasurementReaderObject;

            var dataRow = tempResultDataTable1.NewRow();
            // The whole measurement fits in one row; every element and group gets its own column
            // in that row.
            dataRow[Resources.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            dataRow[Resources.Direction_ShortName] = measurement.Direction.ToString();

            // For a degradation warning, the status shows the advisor rating number in place of
            // the status text.
            dataRow[Resources.Status] = measurement.Status.Equals(Verdict.Warning) ? OfmStatusCalculation.GetAdvisorRatingValue(olmMeasuement).ToString(CultureInfo.InvariantCulture) : OfmStatusCalculation.GetStatus(measurement.Status);

            FillWavelengthAndTitleColumn(dataRow, olmMeasuement);

            var elementIndex = 0;
            var groupIndex = 0;
            foreach (var linkElement in olmMeasuement.LinkElements)
            {
                // This skip test must match the one in CreateColumnsForElementTable, or the
                // Element indexes will point at columns that do not exist.
                if (HideElement(linkElement, olmMeasuement))
                {
                    continue;
                }

                // A parent with sub-elements fills one column per visible sub-element plus a Group
                // column, but takes no Element column of its own.
                if (linkElement.SubLinkElements.Any())
                {
                    // The returned index continues from the last sub-element, so Element columns
                    // are numbered in one run across groups.
                    elementIndex = FillSubLinkElementsData(dataRow, groupIndex, linkElement, olmMeasuement, elementIndex);
                    groupIndex++;
                }
                else
                {
                    dataRow[Resources.Element + elementIndex] = new OfmElementDetails(linkElement, olmMeasuement, linkElement.Status);
                    elementIndex++;
                }
            }

            tempResultDataTable1.Rows.Add(dataRow);
        }

        /// <summary>
        /// return true if link element is on correct position.
        /// Determine whether _link start and _link end are not already existing in SubLinkCollection o_r is neither a _link start nor a _link end.
        /// Because they are always part of included SubLinkCollection anyway.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <returns><c>true</c> if [is element on link] [the specified link element]; otherwise, <c>false</c>.</returns>
        private static bool IsElementOnLink(LinkElement linkElement)
        {
            // The element is kept when it has no VOA marker, or when it is a link start, a link
            // end, or carries flag value 8, even if the VOA marker is set.
            if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.InternalEvent)) != (LinkElementStatus.NotOnLink | LinkElementStatus.InternalEvent) || (linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart ||
                    (linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd || (linkElement.Status & (LinkElementStatus)8) == (LinkElementStatus)8)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills the sub link elements data in ofm measurement table.
        /// </summary>
        /// <param name="dataRowResultTable">The data row result table.</param>
        /// <param name="groupIndex">Index of the group.</param>
        /// <param name="linkElement">The link element.</param>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns>Int32.</returns>
        private static int FillSubLinkElementsData(DataRow dataRowResultTable, int groupIndex, LinkElement linkElement, OlmMeasurement olmMeasurement, int colIndex)
        {
            // The set gathers each distinct status among the visible sub-elements, so repeated
            // statuses count once.
            var linkElementStatus = new System.Collections.Generic.HashSet<LinkElementStatus>();
            foreach (var subLinkElement in linkElement.SubLinkElements)
            {
                if (subLinkElement.Hidden)
                {
                    continue;
                }

                linkElementStatus.Add(subLinkElement.Status);
                dataRowResultTable[Resources.Element + colIndex] = new OfmElementDetails(linkElement, subLinkElement, olmMeasurement);
                colIndex++;
            }

            // The group gets the VOA span status only when every visible sub-element has exactly
            // the VOAMarker status; with no visible sub-elements the set is empty and the status
            // is None.
            if (linkElementStatus.Count == 1 && linkElementStatus.Contains((LinkElementStatus.NotOnLink | LinkElementStatus.InternalEvent)))
            {
                dataRowResultTable[Resources.Group + groupIndex] = new OfmElementDetails(linkElement, olmMeasurement, (LinkElementStatus.NotOnLink | LinkElementStatus.InternalEvent));
            }
            else
            {
                dataRowResultTable[Resources.Group + groupIndex] = new OfmElementDetails(linkElement, olmMeasurement, LinkElementStatus.None);
            }

            return colIndex;
        }

        /// <summary>
        /// Checks for failure element for fault explorer.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <param name="linkElement">The link element.</param>
        /// <returns>Verdict.</returns>
        private static Verdict CheckFailElementForFaultExplorer(OlmMeasurement olmMeasurement, LinkElement linkElement)
        {
            var validator = ThresholdsValidator.Create(olmMeasurement);

            // An ONT, whether the element itself or any of its sub-elements, has no verdict and is
            // reported as not applicable.
            if (linkElement.Type.Equals(LinkElementType.Ont) || linkElement.SubLinkElements.Any(m => m.Type.Equals(LinkElementType.Ont)))
            {
                return Verdict.Undetermined;
            }

            return OfmStatusCalculation.GetVerdictFromMeasureState(validator.ValidateLinkElement(linkElement));
        }

        /// <summary>
        /// Fills the wavelength and title column.
        /// </summary>
        /// <param name="dataRowResultTable">The data row result table.</param>
        /// <param name="olmMeasurement">The olm measurement.</param>
        private static void FillWavelengthAndTitleColumn(DataRow dataRowResultTable, OlmMeasurement olmMeasurement)
        {
            var wavelengths = string.Empty;
            var title = string.Empty;
            // Each wavelength adds one loss and reflectance title pair; pairs are separated by '@'
            // and the two halves by '|'.
            var titleName = Resources.Loss + " (dBm):|" + Resources.Reflectance_ShortName + " (dBm):";

            foreach (var wl in olmMeasurement.WavelengthsUsed.Select(wavelengthValue => OtdrFormatter.CurrentFormatter.FormatWavelength(wavelengthValue, false)))
            {
                // On the first wavelength there is nothing to join, so no leading '@' is written.
                // Example: 1310 and 1550 give "1310@1550".
                if (string.IsNullOrEmpty(wavelengths))
                {
                    wavelengths = wl;
                    title = titleName;
                }
                else
                {
                    wavelengths = wavelengths + "@" + wl;
                    title = title + "@" + titleName;
                }
            }

            // The leading backslashes pad the value so the wavelengths line up after the
            // identifier, direction and status cells in the report layout.
            dataRowResultTable["Wavelength"] = @"\\\" + wavelengths;
            dataRowResultTable["Title"] = @"\" + Resources.Type + @":\" + Resources.PositionOrLength + " (" + OfmServiceRepository.ApplicationSetting.DistanceUnit + @"):\" + title;
        }

        /// <summary>
        /// Creates the columns for element table.
        /// </summary>
        /// <param name="tempResultDataTable1">The temp result data table1.</param>
        /// <param name="measurement">The measurement.</param>
        private static void CreateColumnsForElementTable(ResultDataTable tempResultDataTable1, IMeasurement measurement)
        {
            var groupCounter = 1;

            // Identifiers and Status are added only when missing, but Direction is added without a
            // check and throws DuplicateNameException if it is already there.
            if (!tempResultDataTable1.Columns.Contains(Resources.Identifiers))
            {
                tempResultDataTable1.Columns.Add(Resources.Identifiers);
            }

            tempResultDataTable1.Columns.Add(Resources.Direction_ShortName);

            if (!tempResultDataTable1.Columns.Contains(Resources.Status))
            {
                tempResultDataTable1.Columns.Add(Resources.Status);
            }

            var column = BuildDataColumn(@"Wavelength", typeof(string), 0, "nm", null);
            column.Caption = @"λ " + "\n (nm)";
            tempResultDataTable1.Columns.Add(column);
            var wavelengthTitle = BuildDataColumn(@"Title", typeof(string), 0, "nm", null);

            var stringBuilderForWavelengthTitle = new StringBuilder();

            stringBuilderForWavelengthTitle.Append(Resources.PositionOrLength + " (" + OfmServiceRepository.ApplicationSetting.DistanceUnit + ")\n");
            stringBuilderForWavelengthTitle.Append(Resources.Loss + ", " + Resources.Reflectance_ShortName);
            stringBuilderForWavelengthTitle.Append(" (dB)\n");

            wavelengthTitle.Caption = stringBuilderForWavelengthTitle.ToString();

            tempResultDataTable1.Columns.Add(wavelengthTitle);

            var olmMeasurement = (OlmMeasurement)measurement.MeasurementReaderObject;

            var elementCounter = 0;
            // This flag stays true from a link start to the next link end, so every element in
            // between gets a numbered caption.
            var linkElementStatus = false;

            var groupIndex = 0;

            foreach (var linkElement in olmMeasurement.LinkElements)
            {
                if (HideElement(linkElement, olmMeasurement))
                {
                    continue;
                }

                string captionName;
                var type = typeof(OfmElementDetails);
                var column1 = Resources.Element + elementCounter;

                if (linkElement.SubLinkElements.Any())
                {
                    // The Group column takes its index from the element counter as it stands now,
                    // which is the index of its first sub-element.
                    CreateGroupColumn(linkElement, tempResultDataTable1, groupIndex, elementCounter);

                    foreach (var subLinkElement in linkElement.SubLinkElements)
                    {
                        // Hidden sub-elements are skipped here exactly as in
                        // FillSubLinkElementsData, which keeps the column names in step.
                        if (subLinkElement.Hidden)
                        {
                            continue;
                        }

                        column1 = Resources.Element + elementCounter;
                        if ((subLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                        {
                            linkElementStatus = true;
                        }

                        // Inside a link, each element gets its own number, which keeps rising
                        // across links. Example: two links of three elements give Element 1 to 6.
                        if (linkElementStatus)
                        {
                            captionName = Resources.Element + @" " + groupCounter;
                            groupCounter++;
                        }
                        else
                        {
                            captionName = Resources.Element;
                        }

                        // The link end is cleared after its caption is chosen, so the end element
                        // still gets a number.
                        if ((subLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                        {
                            linkElementStatus = false;
                        }

                        var captionString = GetCaptionStringForSubLinkElement(captionName, subLinkElement, elementCounter);

                        AddColumnInTable(tempResultDataTable1, column1, type, captionString);

                        elementCounter++;
                    }

                    groupIndex++;
                }
                else
                {
                    // The start flag is set before the caption and the end flag cleared after it,
                    // so a single element that is both start and end is still numbered.
                    linkElementStatus = GetIncrementCounterValueForLinkStart(linkElement, linkElementStatus);

                    if (linkElementStatus)
                    {
                        captionName = Resources.Element + " " + groupCounter;
                        groupCounter++;
                    }
                    else
                    {
                        captionName = Resources.Element;
                    }

                    linkElementStatus = GetIncrementCounterValueForLinkEnd(linkElement, linkElementStatus);

                    var captionString = GetCaptionStringForLinkElement(captionName, linkElement, elementCounter);
                    AddColumnInTable(tempResultDataTable1, column1, type, captionString);
                    elementCounter++;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [hide element] [the specified link element].
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <returns><c>true</c> if [hide element] [the specified link element]; otherwise, <c>false</c>.</returns>
        private static bool HideElement(LinkElement linkElement, OlmMeasurement olmMeasurement)
        {
            // An element is hidden when it is flagged hidden or fails the link position test, and
            // in that case no threshold validation runs.
            if (linkElement.Hidden || !IsElementOnLink(linkElement))
            {
                return true;
            }

            var linkElementVerdict = CheckFailElementForFaultExplorer(olmMeasurement, linkElement);
            // For Fault Finder measurements only link start and end elements are shown, along with
            // elements whose verdict is not applicable, such as ONTs.
            if (!linkElement.Status.ToString().Contains(LinkElementStatus.LinkEnd.ToString()) && (!linkElement.Status.ToString().Contains(LinkElementStatus.LinkStart.ToString()) && olmMeasurement.IsMeasurementType("Fault Finder") && !linkElementVerdict.Equals(Verdict.Undetermined)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the increment counter value for link start.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="incrCounter">if set to <c>true</c> [incr counter].</param>
        /// <returns><c>true</c> if the element is a link start; otherwise, <paramref name="incrCounter"/>.</returns>
        private static bool GetIncrementCounterValueForLinkStart(LinkElement linkElement, bool incrCounter)
        {
            if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
            {
                return true;
            }

            return incrCounter;
        }

        /// <summary>
        /// Gets the increment counter value for link end.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="incrCounter">if set to <c>true</c> [incr counter].</param>
        /// <returns><c>false</c> if the element is a link end; otherwise, <paramref name="incrCounter"/>.</returns>
        private static bool GetIncrementCounterValueForLinkEnd(LinkElement linkElement, bool incrCounter)
        {
            if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                return false;
            }

            return incrCounter;
        }

        /// <summary>
        /// Adds the column in table.
        /// </summary>
        /// <param name="tempResultDataTable1">The temp result data table1.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="type">The type.</param>
        /// <param name="caption1">The caption1.</param>
        private static void AddColumnInTable(ResultDataTable tempResultDataTable1, string columnName, Type type, string caption1)
        {
            var column = new DataColumn(columnName, type) { Caption = caption1 };

            // A column name that already exists is skipped silently, so the first caption given to
            // it is kept.
            if (!tempResultDataTable1.Columns.Contains(column.ColumnName))
            {
                tempResultDataTable1.Columns.Add(column);
            }
        }

        /// <summary>
        /// Gets the caption string for sub link element.
        /// </summary>
        /// <param name="elementId">The element id.</param>
        /// <param name="subLinkElement">The sub link element.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns>A string value.</returns>
        private static string GetCaptionStringForSubLinkElement(string elementId, SubLinkElement subLinkElement, int colIndex)
        {
            // The caption packs name, position, column index, group flag and a trailing false,
            // split by '@'; the group flag is always true for sub-elements.
            return elementId + "@" + subLinkElement.Position.ToString(CultureInfo.CurrentCulture) + "@" + colIndex.ToString(CultureInfo.CurrentCulture) + "@" + true.ToString(CultureInfo.CurrentCulture) + "@" + false.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets the caption string for link element.
        /// </summary>
        /// <param name="elementId">The element id.</param>
        /// <param name="linkElement">The link element.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns>A string value.</returns>
        private static string GetCaptionStringForLinkElement(string elementId, LinkElement linkElement, int colIndex)
        {
            return elementId + "@" + linkElement.Position.ToString(CultureInfo.CurrentCulture) + "@" + colIndex.ToString(CultureInfo.CurrentCulture) + "@" + linkElement.IsGroup().ToString(CultureInfo.CurrentCulture) + "@" + false.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Creates the group column.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="tempResultDataTable1">The temp result data table1.</param>
        /// <param name="groupIndex">Index of the group.</param>
        /// <param name="colIndex">Index of the col.</param>
        private static void CreateGroupColumn(LinkElement linkElement, ResultDataTable tempResultDataTable1, int groupIndex, int colIndex)
        {
            var type = typeof(OfmElementDetails);
            var columnName = Resources.Group + groupIndex;
            // The caption's index field is the Element index of the group's first sub-element, not
            // the group's own index.
            var captionString = Resources.Group + "@" + linkElement.Position.ToString(CultureInfo.CurrentCulture) + "@" + colIndex.ToString(CultureInfo.CurrentCulture) + "@" + linkElement.IsGroup().ToString(CultureInfo.CurrentCulture) + "@" + false.ToString(CultureInfo.CurrentCulture);
            AddColumnInTable(tempResultDataTable1, columnName, type, captionString);
        }

        /// <summary>
        /// Builds the data column.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="significantDigit">The significant digit.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="thresholdItems">The threshold items.</param>
        /// <returns>ResultDataColumn.</returns>
        private static ResultDataColumn BuildDataColumn(string caption, Type dataType, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems)
        {
            return new ResultDataColumn(caption, dataType, significantDigit, unit, thresholdItems);
        }
    }
}

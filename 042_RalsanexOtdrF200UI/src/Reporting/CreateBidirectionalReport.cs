/*
 * Accumulates a whole XHTML report in one StringBuilder. The caller writes the document head with
 * StartReport, then appends headings, status lines and tables through AddReportSectionLine and
 * AddReportTableSection, writes the closing tags with CloseReport, and reads the text from
 * HtmlReport. AddReportTableSection hands each format type to one of three private table writers.
 * Each writer walks ReportPartsPropertiesCollection items, replaces empty header and value strings
 * with a non-breaking space on the items themselves, and appends table rows. Nothing enforces the
 * call order: HtmlReport returns whatever has been appended so far.
 */
using System;
using System.Linq;
using System.Text;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Core.DataObjects;
using Ralsanex.Otdr.F200.UI.CommonObjects;

namespace Ralsanex.Otdr.F200.UI.Reporting {
    /// <summary>
    /// Builds the html content of a bidirectional report, section by section.
    /// </summary>
    public class CreateBidirectionalReport {

        /// <summary>
        /// After the empty-string replacement, this value also marks a cell as blank, and the
        /// writers compare against it to decide whether to skip a row or a cell.
        /// </summary>
        private const String HtmlEmpty = "&nbsp;"; //The html entity for a non-breaking space
        /// <summary>
        /// The only output buffer, shared by every method. Nothing clears it, so calling the
        /// methods again on the same instance keeps appending to the same report.
        /// </summary>
        private System.Text.StringBuilder reportHtmlContent;
       
        /// <summary>
        /// CRLF added after most fragments; it only lays out the HTML source and has no effect on
        /// how the page renders.
        /// </summary>
        private String newLine;

        /// <summary>
        /// Used only inside the title element written by StartReport, and inserted exactly as
        /// given.
        /// </summary>
        private String reportTitle;

        /// <summary>
        /// Report constructor
        /// </summary>
        /// <param name="title">Report title</param>
        public CreateBidirectionalReport(String title) {
            reportTitle = title;
            // The builder starts empty, so HtmlReport returns an empty string until StartReport or
            // another writer runs.
            reportHtmlContent = new System.Text.StringBuilder(string.Empty);
            newLine = "\r\n";
        }

        /// <summary>
        /// Writes the beginning of the html report
        /// </summary>
        public void StartReport() {
            // StartReport must run once before any section for the output to be a complete
            // document, because it opens the html, head and body elements that CloseReport later
            // closes.
            reportHtmlContent.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">" + newLine);
            reportHtmlContent.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">" + newLine);
            reportHtmlContent.Append("<head>" + newLine);
            reportHtmlContent.Append("<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\" />");
            reportHtmlContent.Append("<title>" + reportTitle + "</title>" + newLine);
            reportHtmlContent.Append("<style type=\"text/css\">" + newLine);
            // The resource stylesheet is copied inline into the head, so the finished HTML string
            // needs no separate CSS file.
            reportHtmlContent.Append(ReportingResources.ReportStyleSheet + newLine);
            reportHtmlContent.Append("</style>" + newLine);
            reportHtmlContent.Append("</head>" + newLine);
            reportHtmlContent.Append("<body>" + newLine);
        }

        /// <summary>
        /// Writes the ending of the html report
        /// </summary>
        public void CloseReport() {
            // Appends the closing body and html tags unconditionally, so calling it twice writes
            // them twice.
            reportHtmlContent.Append("</body>" + newLine + "</html>" + newLine);
        }

        /// <summary>
        /// Get the report html content
        /// </summary>
        public String HtmlReport {
            // Converts the whole builder on every read, so each access copies the full report
            // built up to that point.
            get { return reportHtmlContent.ToString(); }
        }

        /// <summary>
        /// Create a report table section
        /// </summary>
        /// <param name="valueList">The table values</param>
        /// <param name="headerList">The table headers</param>
        /// <param name="reportTableFormatType">The table cell format type</param>
        public void AddReportTableSection(ReportPartsPropertiesCollection valueList, ReportPartsPropertiesCollection headerList, ReportTableFormatType reportTableFormatType) {
            // A format value not handled by any case writes nothing at all, not even an empty
            // table.
            switch (reportTableFormatType) { //None-visible, Simple-visible-normal, Simple-visible-rowspan
                case ReportTableFormatType.SimpleNoneVisibleFormat:
                    CreateSimpleNoneVisibleFormat(valueList);
                    break;
                case ReportTableFormatType.ComplexNoneVisibleFormatLeft:
                    // Both complex cases pass headerList first, reversing the argument order; the
                    // Boolean picks left (true) or right (false) alignment.
                    CreateComplexNoneVisibleFormat(headerList, valueList, true);
                    break;
                case ReportTableFormatType.ComplexNoneVisibleFormatRight:
                    CreateComplexNoneVisibleFormat(headerList, valueList, false);
                    break;
                case ReportTableFormatType.SimpleVisibleFormatNormal:
                    CreateSimpleVisibleFormat(valueList, headerList, false);
                    break;
                case ReportTableFormatType.SimpleVisibleFormatRowspan:
                    CreateSimpleVisibleFormat(valueList, headerList, true);
                    break;
            }
        }

        /// <summary>
        /// Add a report section line
        /// </summary>
        /// <param name="reportSectionType">The kind of line to write</param>
        /// <param name="sectionValue">The text of the line</param>
        public void AddReportSectionLine(ReportSectionType reportSectionType, String sectionValue) {
            // A section type not handled by any case appends nothing. ReportTitle, which the
            // comment does not list, produces an h1 heading.
            switch (reportSectionType) {//SimpleLineSection, SectionTitle, SectionSubTitle, SimpleBoldLineSection, PassSection, FailSection
                case ReportSectionType.ReportTitle:
                    reportHtmlContent.Append("<h1>" + sectionValue + "</h1>" + newLine);
                    break;
                case ReportSectionType.SectionTitle:
                    reportHtmlContent.Append("<h2>" + sectionValue + "</h2>" + newLine);
                    break;
                case ReportSectionType.SectionSubTitle:
                    reportHtmlContent.Append("<h3>" + sectionValue + "</h3>" + newLine);
                    break;
                case ReportSectionType.SimpleLineSection:
                    reportHtmlContent.Append("<p>" + sectionValue + "</p>" + newLine);
                    break;
                case ReportSectionType.SimpleBoldLineSection:
                    reportHtmlContent.Append("<p><strong>" + sectionValue + "</strong></p>" + newLine);
                    break;
                case ReportSectionType.PassSection:
                    // Pass and fail lines are not wrapped in a paragraph. They start with the
                    // resource status label, and the fail variant wraps the value in a style3
                    // span.
                    reportHtmlContent.Append(ReportingResources.GlobalBidirectionalStatus + " <strong> " + sectionValue + "</strong>" + newLine);
                    break;
                case ReportSectionType.FailSection:
                    reportHtmlContent.Append(ReportingResources.GlobalBidirectionalStatus + "<strong><span class=\"style3\"> " + sectionValue + "</span></strong>" + newLine);
                    break;
            }
        }

        #region Create report table section
        /// <summary>
        /// Write a simple none visible table
        /// </summary>
        /// <param name="valueList">Object that holds the table parts like value and special format</param>
        private void CreateSimpleNoneVisibleFormat(ReportPartsPropertiesCollection valueList) {
            // Writes a two-column label and value table; only valueList is used, one row per item.
            reportHtmlContent.Append("<table cellpadding=\"0\" cellspacing=\"0\" class=\"style1\">" + newLine);

            foreach (ReportPartsProperties property in valueList) {
                if (property.TableCellHeader == String.Empty) {
                    property.TableCellHeader = HtmlEmpty;
                }
                if (property.TableCellValue == String.Empty) {
                    property.TableCellValue = HtmlEmpty;
                }
                // A row is dropped only when both cells are blank. For example, header "Length"
                // with an empty value still produces a row whose value cell is a non-breaking
                // space.
                if ((property.TableCellHeader != HtmlEmpty) || (property.TableCellValue != HtmlEmpty)) {
                    reportHtmlContent.Append("<tr>" + newLine);
                    reportHtmlContent.Append("<td class=\"style2\">" + newLine);
                    reportHtmlContent.Append(property.TableCellHeader + "</td>" + newLine);
                    reportHtmlContent.Append("<td>" + newLine);
                    reportHtmlContent.Append(property.TableCellValue + "</td>" + newLine);
                    reportHtmlContent.Append("</tr>" + newLine);
                }
            }
            reportHtmlContent.Append("</table>" + newLine);
        }

        /// <summary>
        /// Write a simple visible based table
        /// </summary>
        /// <param name="valueList">value list that hold the report values and styling</param>
        /// <param name="headerList">header list that hold the report headers and identifier (position)</param>
        /// <param name="withRowspan">flag that states if the first column spans several rows</param>
        private void CreateSimpleVisibleFormat(ReportPartsPropertiesCollection valueList, ReportPartsPropertiesCollection headerList, Boolean withRowspan) {
            // isTable is never changed, so the second branch below runs whenever withRowspan is
            // true.
            Boolean isTable = true;
            Boolean isTableRowspan = false;
            Boolean hasEmptyLine = false;

            //Create table header
            if (withRowspan == true) {
                isTableRowspan = true;
            }

            // k is the column index within the current row, from 0 to headerList.Count - 1; it
            // decides when a tr opens and when it closes.
            Int32 k = 0;

            // Both branches write the same header row. Header cells show TableCellValue, not
            // TableCellHeader, and the width attribute appears only when TableCellWidth is
            // non-empty.
            reportHtmlContent.Append("<table border=\"0\" cellpadding=\"2\" cellspacing=\"0\" class=\"FullGridTable\">" + newLine);
            reportHtmlContent.Append("<tr>" + newLine);

            //Write the header of the table
            foreach (ReportPartsProperties partValue in headerList) {
                if (partValue.TableCellHeader == String.Empty) {
                    partValue.TableCellHeader = HtmlEmpty;
                }
                if (partValue.TableCellValue == String.Empty) {
                    partValue.TableCellValue = HtmlEmpty;
                }
                if (partValue.TableCellWidth != String.Empty) {
                    reportHtmlContent.Append("<th width=\"" + partValue.TableCellWidth + "\" class=\"FullGridCell\" scope=\"col\"><p align=\"" + partValue.TableCellAlignment + "\">" + partValue.TableCellValue + "</p></th>" + newLine);
                } else {
                    reportHtmlContent.Append("<th class=\"FullGridCell\" scope=\"col\"><p align=\"" + partValue.TableCellAlignment + "\">" + partValue.TableCellValue + "</p></th>" + newLine);
                }
            }
            reportHtmlContent.Append("</tr>" + newLine);

            //Writes the rows without the rowspan attribute
            if (isTableRowspan == false) {
                // Without rowspan, values fill the grid row by row, with headerList.Count cells
                // per row. With 3 headers and 6 values this gives two rows, closed after the third
                // and sixth values.
                foreach (ReportPartsProperties item in valueList) {
                    if (item.TableCellHeader == String.Empty) {
                        item.TableCellHeader = HtmlEmpty;
                    }
                    if (item.TableCellValue == String.Empty) {
                        item.TableCellValue = HtmlEmpty;
                    }
                    if (k == 0) {
                        reportHtmlContent.Append("<tr>" + newLine);
                    }
                    if (item.TableCellWidth != String.Empty) {
                        // StatusColor switches the cell to the FullGridCellRed class and wraps the
                        // value in a style4 span; otherwise a plain FullGridCell is written.
                        if (item.StatusColor == true) {
                            reportHtmlContent.Append("<td width=\"" + item.TableCellWidth + "\" class=\"FullGridCellRed\"><div align=\"" + item.TableCellAlignment + "\"><span class=\"style4\">" + item.TableCellValue + "</span></div></td>" + newLine);
                        } else {
                            reportHtmlContent.Append("<td width=\"" + item.TableCellWidth + "\" class=\"FullGridCell\"><div align=\"" + item.TableCellAlignment + "\">" + item.TableCellValue + "</div></td>" + newLine);
                        }
                    } else {
                        if (item.StatusColor == true) {
                            reportHtmlContent.Append("<td class=\"FullGridCellRed\"><div align=\"" + item.TableCellAlignment + "\"><span class=\"style4\">" + item.TableCellValue + "</span></div></td>" + newLine);
                        } else {
                            reportHtmlContent.Append("<td class=\"FullGridCell\"><div align=\"" + item.TableCellAlignment + "\">" + item.TableCellValue + "</div></td>" + newLine);
                        }
                    }
                    //Check if the row is complete and add new rows       
                    if (k >= (headerList.Count - 1)) {
                        reportHtmlContent.Append("</tr>" + newLine);
                        k = 0;
                    } else {
                        k = k + 1;
                    }
                }

                //Writes the rows with the rowspan attribute
            } else if (isTableRowspan == isTable) {
                foreach (ReportPartsProperties item in valueList) {
                    if (item.TableCellHeader == String.Empty) {
                        item.TableCellHeader = HtmlEmpty;
                    }
                    if (item.TableCellValue == String.Empty) {
                        item.TableCellValue = HtmlEmpty;
                    }
                    if (k == 0) {
                        reportHtmlContent.Append("<tr>" + newLine);
                    }
                    // hasEmptyLine stays set for the rest of the current row once any item in it
                    // has the EmptyLine type, and it is cleared when the row closes.
                    if (item.TableCellType == DetailedSectionLineType.EmptyLine) {
                        hasEmptyLine = true;
                    }

                    // In rowspan mode, the first column of a group is written once with rowspan 3
                    // and covers the next two rows. It is written only for a MainLine item with
                    // text. An item of another type in column 0 produces no cell but still
                    // advances k.
                    if ((k == 0) && (item.TableCellValue != HtmlEmpty) && (item.TableCellType == DetailedSectionLineType.MainLine)) {
                        reportHtmlContent.Append("<td width=\"" + item.TableCellWidth + "\" class=\"FullGridCell\" rowspan=\"3\"><div align=\"" + item.TableCellAlignment + "\">" + item.TableCellValue + "</div></td>" + newLine);
                    } else if (k != 0) {
                        if (item.TableCellWidth != String.Empty) {
                            if (item.StatusColor == true) {
                                reportHtmlContent.Append("<td width=\"" + item.TableCellWidth + "\" class=\"FullGridCellRed\"><div align=\"" + item.TableCellAlignment + "\"><span class=\"style4\">" + item.TableCellValue + "</span></div></td>" + newLine);
                            } else {
                                reportHtmlContent.Append("<td width=\"" + item.TableCellWidth + "\" class=\"FullGridCell\"><div align=\"" + item.TableCellAlignment + "\">" + item.TableCellValue + "</div></td>" + newLine);
                            }
                        } else {
                            if (item.StatusColor == true) {
                                reportHtmlContent.Append("<td class=\"FullGridCellRed\"><div align=\"" + item.TableCellAlignment + "\"><span class=\"style4\">" + item.TableCellValue + "</span></div></td>" + newLine);
                            } else {
                                reportHtmlContent.Append("<td class=\"FullGridCell\"><div align=\"" + item.TableCellAlignment + "\">" + item.TableCellValue + "</div></td>" + newLine);
                            }
                        }
                    }
                    //Check if the row is complete and add new rows   
                    if ((k == 0) && (item.TableCellValue == HtmlEmpty)) {
                        k = k + 1;
                    } else if (k >= (headerList.Count - 1)) {
                        // At the last column a row without an EmptyLine item simply closes. With
                        // one, the current item is written a second time as an extra cell, without
                        // a width, before the row closes.
                        if (hasEmptyLine == false) {
                            reportHtmlContent.Append("</tr>" + newLine);
                        } else {
                            if (item.StatusColor == true) {
                                reportHtmlContent.Append("<td class=\"FullGridCellRed\"><div align=\"" + item.TableCellAlignment + "\"><span class=\"style4\">" + item.TableCellValue + "</span></div></td>" + newLine);
                            } else {
                                reportHtmlContent.Append("<td class=\"FullGridCell\"><div align=\"" + item.TableCellAlignment + "\">" + item.TableCellValue + "</div></td>" + newLine);
                            }
                            reportHtmlContent.Append("</tr>" + newLine);
                        }
                        // Both flags are reset at every row end, so an EmptyLine item only affects
                        // the row it appears in.
                        hasEmptyLine = false;
                        k = 0;
                    } else {
                        k = k + 1;
                    }
                }
            }
            // The table closes after the last item, whichever mode wrote the rows.
            reportHtmlContent.Append("</table>" + newLine);
        }

        /// <summary>
        /// Write a complex none visible table
        /// </summary>
        /// <param name="headersList">header content object that contents the heder of the table</param>
        /// <param name="valueList">value content object that contents the values of the table</param>
        /// <param name="alignDirection">boolean that hold the direction the text should align to (TRUE = LEFT, FALSE = RIGHT)</param>
        private void CreateComplexNoneVisibleFormat(ReportPartsPropertiesCollection headersList, ReportPartsPropertiesCollection valueList, Boolean alignDirection) {
            // leftalign is a fixed true, so tableCellAlignment always ends up as either RIGHT or
            // LEFT, never empty.
            Boolean leftalign = true;
            String tableCellAlignment = String.Empty;

            //Set allign type
            if (alignDirection == false) {
                tableCellAlignment = "RIGHT";
            } else if (alignDirection == leftalign) {
                tableCellAlignment = "LEFT";
            }

            reportHtmlContent.Append("<table cellpadding=\"0\" cellspacing=\"0\">" + newLine);
            reportHtmlContent.Append("<tr>" + newLine);

            //Set the table header
            if (headersList != null) {
                foreach (ReportPartsProperties headerProperties in headersList) {
                    if (headerProperties.TableCellHeader == String.Empty) {
                        headerProperties.TableCellHeader = HtmlEmpty;
                    }
                    if (headerProperties.TableCellValue == String.Empty) {
                        headerProperties.TableCellValue = HtmlEmpty;
                    }
                    // Every header item adds four cells to the same single row: a 220-wide label,
                    // the first value in CellHeader style, an 8px spacer, and TableCellValueDeux.
                    // TableCellValueDeux is not replaced when empty.
                    reportHtmlContent.Append("<td width=\"220\">" + headerProperties.TableCellHeader + "</td><td width=\"100\" align=\"" + tableCellAlignment + "\" class=\"CellHeader\">" + headerProperties.TableCellValue + "</td><td style=\"width: 8px\">&nbsp;</td><td width=\"100\" align=\"" + tableCellAlignment + "\" class=\"CellHeader\">" + headerProperties.TableCellValueDeux + "</td>" + newLine);
                }
            }

            reportHtmlContent.Append("</tr>" + newLine);

            //SetDetailed table
            foreach (ReportPartsProperties property in valueList) {
                if (property.TableCellHeader == String.Empty) {
                    property.TableCellHeader = HtmlEmpty;
                }
                if (property.TableCellValue == String.Empty) {
                    property.TableCellValue = HtmlEmpty;
                }
                // Only the header and the first value decide whether a row is written. An item
                // whose only text is in TableCellValueDeux is dropped.
                if (property.TableCellValue != HtmlEmpty || property.TableCellHeader != HtmlEmpty) {
                    reportHtmlContent.Append("<tr>" + newLine);
                    // Both value cells take their width from the item's TableCellWidth and share
                    // the alignment chosen above. No newline follows the cells, so the closing tr
                    // is appended directly after them.
                    reportHtmlContent.Append("<td width=\"220\">" + property.TableCellHeader + "</td><td width=\"" + property.TableCellWidth + "\" align=\"" + tableCellAlignment + "\">" + property.TableCellValue + "</td><td align=\"" + tableCellAlignment + "\" style=\"width: 8px\">&nbsp;</td><td width=\"" + property.TableCellWidth + "\" align=\"" + tableCellAlignment + "\">" + property.TableCellValueDeux + "</td>");
                    reportHtmlContent.Append("</tr>" + newLine);
                }
            }
            reportHtmlContent.Append("</table>" + newLine);
        }
        #endregion
    }
}

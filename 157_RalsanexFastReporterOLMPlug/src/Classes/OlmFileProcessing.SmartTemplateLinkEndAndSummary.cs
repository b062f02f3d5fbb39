/*
 * Marks a link end on the element-and-section grid and builds entries for a smart-template
 * summary. SetElementAsLinkEnd refreshes the shared grid and walks its element columns one at a
 * time. It hands the first column that holds an element at the requested position to the
 * list-taking overload. GetSummaryDetails converts a position from micrometres into the
 * application's distance unit and packs it with identifiers, action and description into one
 * summary entry. The property instance and summary list are static, so all code in this class
 * shares them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.Contracts.RenderingInfo;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.PrimitiveDataTypes;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OLMPlug.Classes.Olm_Smart_Template;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.Olm;
using Ralsanex.FastReporter.OtdrOlm;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable.Coulmns;
using Ralsanex.FastReporter.ContractLayer.Olm;
using Ralsanex.Umm;
using Ralsanex.Otdr.Module.Common;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;


namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    static partial class OlmFileProcessing
    {
        internal partial class OlmSmartTemplateOperation
        {
            static readonly OlmProperties IolmProperties = OlmProperties.CreateInstance();
            static List<SmartTemplateSummaryDetails> summaryList = new List<SmartTemplateSummaryDetails>();

            /// <summary>
            /// Collects the non-group elements from one "Element" column at a time, taking only
            /// rows whose Measurement_Object and cell are both set. It stops at the first column
            /// with an element exactly at minLinkEndPosition; if no column matches, nothing is
            /// marked.
            /// </summary>
            static void SetElementAsLinkEnd(double minLinkEndPosition, string linkendColumnName)
            {
                ElementAndSectionGrid elementAndSectionGrid = ElementAndSectionGrid.GetInstance();

                // The data source is rebuilt and the grid refreshed before reading, so the scan
                // sees the grid's current rows.
                elementAndSectionGrid.SetDataSource();
                elementAndSectionGrid.Refresh();
                if (elementAndSectionGrid.DataSource != null)
                {
                    DataTable dt = elementAndSectionGrid.DataSource as DataTable;
                    List<IElement> elementPoints = new List<IElement>();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (dt.Columns[i].ColumnName.Contains("Element"))
                        {
                            foreach (DataRow rowItem in dt.Rows)
                            {
                                if (rowItem["Measurement_Object"] != DBNull.Value &&
                                    rowItem[i] != DBNull.Value)
                                {
                                    ElementDetails element =
                                        rowItem[dt.Columns[i].ColumnName] as ElementDetails;
                                    if (element != null)
                                    {
                                        if (!element.IsGroupElement)
                                        {
                                            elementPoints.Add(element.Element);
                                        }
                                    }
                                }
                            }
                        }

                        // This check runs after every column, including ones not named "Element",
                        // where the list is empty and the check fails. It uses exact double
                        // equality, so a position that differs in the last digit does not match.
                        if (elementPoints.Any(a => a.Position.Value == minLinkEndPosition))
                        {
                            SetElementAsLinkEnd(elementPoints);
                            return;
                        }
                        else
                        {
                            // Reset so that elements from one column are never tested together
                            // with the next column's elements.
                            elementPoints = new List<IElement>();
                        }
                    }
                }
            }

            /// <summary>
            /// Returns null if conversion, formatting or construction throws, so callers must allow
            /// for a missing entry.
            /// </summary>
            static SmartTemplateSummaryDetails GetSummaryDetails(double position, string identifers, string action, string errorDiscription)
            {
                try
                {
                    // Input is in micrometres. For example, 1500000 um becomes 1.5 if the setting
                    // were kilometres, and is then printed with as many decimals as the distance
                    // formatter's significant-digit setting.
                    position = Ralsanex.Kernos.Convert.ToUnit(position, Ralsanex.Kernos.Unit.um, ServiceRepository.ApplicationSetting.DistanceUnit);
                    string positionVal = position.ToString("F" + OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance).ToString());
                   
                    // Null or empty identifiers are replaced by the resource text for having none.
                    SmartTemplateSummaryDetails summaryDetails = new SmartTemplateSummaryDetails()
                    {
                        Measurement = string.IsNullOrEmpty(identifers) ? Resources.Text_For_No_Identifiers : identifers,
                        EventPosition = positionVal,
                        ActionName = action,
                        Description = errorDiscription                        
                    };

                    return summaryDetails;
                }
                catch (Exception)
                {
                }
                return null;
            }
        }
    }
}

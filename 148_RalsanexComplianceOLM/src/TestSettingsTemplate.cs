/*
 * Reads the test settings section: four validate flags and a list of fiber core sizes from which
 * one is selected. The selection matches the SelectedFiberCore text against each core's expected
 * size value and falls back to the first core when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OLM
{
    public class TestSettingsTemplate
    {
        internal TestSettingsTemplate(XmlNode testSettingsNode)
        {
            if (testSettingsNode != null)
            {
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "Validate", isTrim: true));
                FiberCoreValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "FiberCoreSizeValidate", isTrim: true));
                IorValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "IORValidate", isTrim: true));
                BackScatterValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "BackscatterValidate", isTrim: true));

                var fiberCoreNodeList = testSettingsNode.SelectNodes("FiberCoreSize");

                FiberCores = new List<FiberCoreSize>();

                // Without any FiberCoreSize element this block is skipped and
                // SelectedFiberCoreSize stays null.
                if (fiberCoreNodeList != null && fiberCoreNodeList.Count > 0)
                {
                    foreach (XmlNode fiberCoreNode in fiberCoreNodeList)
                    {
                        FiberCoreSize fiberCoreObject = new FiberCoreSize(fiberCoreNode);
                        FiberCores.Add(fiberCoreObject);
                    }


                    // Matching is an exact, case-sensitive string comparison and the first match
                    // wins, so with cores "9" and "50" a selection of "50" picks the second; empty
                    // text or no match falls back to the first core.
                    string selectedFiberCore = XmlOperations.GetValueFromNode(testSettingsNode, "SelectedFiberCore", isTrim: true);

                    if (!string.IsNullOrEmpty(selectedFiberCore))
                    {
                        SelectedFiberCoreSize = FiberCores.FirstOrDefault(x => x.FiberCoreSizeValue.ExpectedValue == selectedFiberCore.Trim());
                    }

                    if (SelectedFiberCoreSize == null)
                    {
                        SelectedFiberCoreSize = FiberCores[0];
                    }
                }
            }
        }

        internal bool ToValidate { get; }

        internal bool FiberCoreValidate { get; }

        internal bool IorValidate { get; }

        internal bool BackScatterValidate { get; }

        /// <summary>
        /// Private, so only the selection step in the constructor uses it.
        /// </summary>
        private List<FiberCoreSize> FiberCores { get; }

        internal FiberCoreSize SelectedFiberCoreSize { get; }
    }
}

/*
 * Describes one OTDR test wavelength and its fiber core size choices, one of which is selected.
 * There are three ways to build it: from the wavelength text, which picks multimode or single-mode
 * cores; from that text plus a settings Group, whose FiberSize picks the selection; or from a
 * saved Wavelength XML element. SaveTestSettingWavelength writes the element shape that the XML
 * constructor and WavelengthNodePresentInXml read back. The UpdateToDefault overloads reset the
 * cores from defaults, from a group, or from the matching Wavelength element of a validator file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    public class TestSettingWavelength
    {
        /// <summary>
        /// Scratch reference reused while building the core list; the list itself is what matters.
        /// </summary>
        private FiberCoreSize fiberCore;
        private readonly XmlNode node;
        /// <summary>
        /// Kept only when built from a Group, so UpdateTestSettingWavelength() can restore group
        /// values later.
        /// </summary>
        private readonly Group settingGroup;

        internal TestSettingWavelength(string wavelengthValue)
        {
            WavelengthValue = wavelengthValue;
            FiberCores = new List<FiberCoreSize>();
            // Exact text match: only "850" and "1300" get the two multimode cores, 50 µm and 62.5
            // µm. Any other text, such as "1310", gets a single 9 µm core.
            if ("850,1300".Split(',').ToList().Contains( WavelengthValue))
            {
                fiberCore = new FiberCoreSize(Convert.ToDouble(wavelengthValue), "50 µm");
                FiberCores.Add(fiberCore);

                fiberCore = new FiberCoreSize(Convert.ToDouble(wavelengthValue), "62.5 µm");
                FiberCores.Add(fiberCore);
               
            }
            else
            {
                fiberCore = new FiberCoreSize(Convert.ToDouble(wavelengthValue), "9 µm");
                FiberCores.Add(fiberCore);
            }
            // Both branches add at least one core, so the first core is always selected here.
            if (FiberCores.Count > 0)
                SelectedFiberCore = FiberCores[0];
        }

        internal TestSettingWavelength(Group settingGroup, string wavelengthValue)
            : this(wavelengthValue)
        {
            this.settingGroup = settingGroup;
            UpdateTestSettingWavelength(settingGroup);
        }

        /// <summary>
        /// Does not chain to the wavelength constructor. With a null node, WavelengthValue,
        /// FiberCores and SelectedFiberCore stay null, and with no FiberCoreSize children no core
        /// is selected.
        /// </summary>
        internal TestSettingWavelength(XmlNode node)
        {
            this.node = node;

            if (this.node != null)
            {
                var wavelengthValue = this.node.SelectSingleNode("WavelengthValue");
                if (wavelengthValue!=null && !string.IsNullOrEmpty(wavelengthValue.InnerText))
                    WavelengthValue = wavelengthValue.InnerText;
             
                if (FiberCores == null)
                    FiberCores = new List<FiberCoreSize>();
                FiberCores.Clear();
                var fiberCoreNodeList = this.node.SelectNodes("FiberCoreSize");
                if (fiberCoreNodeList != null && fiberCoreNodeList.Count > 0)
                {
                    foreach (XmlNode subNode in fiberCoreNodeList)
                    {
                        fiberCore = new FiberCoreSize(Convert.ToDouble(WavelengthValue), subNode);
                        if (fiberCore != null)
                            FiberCores.Add(fiberCore);
                    }
                    if (FiberCores.Count > 0)
                    {
                        string fibercoreValue = GetSelectedFiberCoreFromXml(node);
                        if (!string.IsNullOrEmpty(fibercoreValue))
                        {
                            try
                            {
                                // First throws when no core has the saved value, and the catch
                                // then falls back to the first core.
                                SelectedFiberCore = FiberCores.First(x => x.FiberCoreSizeValue == fibercoreValue);
                            }
                            catch
                            {
                                SelectedFiberCore = FiberCores[0];
                            }
                        }
                        else
                        {
                            SelectedFiberCore = FiberCores[0];
                        }

                    }
                }
            }
        }

        private string GetSelectedFiberCoreFromXml(XmlNode xmlNode)
        {
            string fibercore = string.Empty;
            if (xmlNode != null)
            {
                try
                {
                    // A missing SelectedFiberCore element makes SelectSingleNode return null, and
                    // the resulting exception is swallowed so an empty string is returned.
                    fibercore = xmlNode.SelectSingleNode("SelectedFiberCore").InnerText;
                }
                catch 
                {  
                }
            }
            return fibercore;
        }

        private void UpdateTestSettingWavelength(Group settingGroup)
        {
            foreach (var fibercore in FiberCores)
            {
                fibercore.UpdateFiberCore(settingGroup);
            }
            // A FiberSize display value matching no core, or an empty one, selects the first core.
            var fiberCoreSize = settingGroup.Fields["FiberSize"].DisplayValue;
            if (!string.IsNullOrEmpty(fiberCoreSize))
            {
                SelectedFiberCore = FiberCores.FirstOrDefault(x => x.FiberCoreSizeValue == fiberCoreSize);
                if (SelectedFiberCore == null)
                    SelectedFiberCore = FiberCores[0];
            }
            else
            {
                SelectedFiberCore = FiberCores[0];
            }
        }

        /// <summary>
        /// Writes WavelengthValue and SelectedFiberCore first, then one child per core, all inside
        /// a Wavelength element appended to testElement.
        /// </summary>
        internal void SaveTestSettingWavelength(XmlDocument otdrDoc, XmlElement testElement)
        {
            XmlNode wavelengthNode = otdrDoc.CreateNode(XmlNodeType.Element, "Wavelength", "");

            AppendNode(otdrDoc, wavelengthNode, "WavelengthValue", WavelengthValue);
            AppendNode(otdrDoc, wavelengthNode, "SelectedFiberCore", SelectedFiberCore.FiberCoreSizeValue);

            foreach (var item in FiberCores)
                item.SaveFiberCoreSize(otdrDoc, wavelengthNode);

            testElement.AppendChild(wavelengthNode);
        }

        private void AppendNode(XmlDocument otdrDoc, XmlNode parentNode, string childNode, string value)
        {
            XmlNode node = otdrDoc.CreateNode(XmlNodeType.Element, childNode, "");
            node.InnerText = value;
            parentNode.AppendChild(node);
        }

        internal string WavelengthValue { get; set; }
        internal List<FiberCoreSize> FiberCores { get; set; }
        internal FiberCoreSize SelectedFiberCore { get; set; }

        /// <summary>
        /// Resets every core from the wavelength and selects the first; this throws if FiberCores
        /// is empty.
        /// </summary>
        internal void UpdateToDefault()
        {
            foreach (FiberCoreSize item in FiberCores)
            {
                item.UpdateFiberInformation(WavelengthValue);
            }
            SelectedFiberCore = FiberCores[0];
        }

        internal void UpdateToDefault(Group setingGroup)
        {
            if (setingGroup != null)
            {
                UpdateTestSettingWavelength(setingGroup);
            }
        }

        internal void UpdateToDefault(XmlNode testSettingNode)
        {
            if (testSettingNode != null)
            {
                XmlNode wvLenNode = null;
                
                // The result is false when no Wavelength node matches, or when the XPath lookup
                // throws, for example on a Wavelength element without WavelengthValue; the
                // defaults branch then runs.
                if (WavelengthNodePresentInXml(WavelengthValue, testSettingNode, out wvLenNode))
                {
                    // Replaces the core list with the matched element's cores and its saved
                    // selection.
                    UpdateTestSettingWavelength(wvLenNode);
                }
                else
                {
                    //wavelength value does not match in the validator file
                    UpdateToDefault();
                }
            }
        }

        /// <summary>
        /// The list is cleared first. If the element has no FiberCoreSize children it stays empty,
        /// and SelectedFiberCore keeps its previous object.
        /// </summary>
        private void UpdateTestSettingWavelength(XmlNode wavelengthNode)
        {
            if (wavelengthNode != null)
            {
                FiberCores.Clear();
                var fiberCoreNodeList = wavelengthNode.SelectNodes("FiberCoreSize"); 
                if (fiberCoreNodeList != null && fiberCoreNodeList.Count > 0)
                {
                    foreach (XmlNode subNode in fiberCoreNodeList)
                    {
                        fiberCore = new FiberCoreSize(Convert.ToDouble(WavelengthValue), subNode);
                        if (fiberCore != null)
                            FiberCores.Add(fiberCore);
                    }
                    if (FiberCores.Count > 0)
                    {
                        string fibercoreValue = GetSelectedFiberCoreFromXml(wavelengthNode); 
                        if (!string.IsNullOrEmpty(fibercoreValue))
                        {
                            try
                            {
                                SelectedFiberCore = FiberCores.First(x => x.FiberCoreSizeValue == fibercoreValue);
                            }
                            catch
                            {
                                SelectedFiberCore = FiberCores[0];
                            }
                        }
                        else
                        {
                            SelectedFiberCore = FiberCores[0];
                        }

                    }
                }
            }
        }
       
        private bool WavelengthNodePresentInXml(string wavelengthValue, XmlNode parentNode,out XmlNode wvLenNode)
        {
            bool result = false;
            wvLenNode = null;
            try
            {
                // Compares text exactly, so a saved "1310.0" does not match "1310". The first
                // matching Wavelength element wins.
                wvLenNode = parentNode.SelectNodes("Wavelength").Cast<XmlNode>().FirstOrDefault(x => x.SelectSingleNode("WavelengthValue").InnerText == wavelengthValue);
                
                result = wvLenNode != null;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Restores from the Group given at construction when there is one; otherwise resets to
        /// wavelength defaults.
        /// </summary>
        internal void UpdateTestSettingWavelength()
        {
            if (settingGroup != null)
            {
                UpdateToDefault(settingGroup);
            }
            else
            {
                UpdateToDefault();
            }
        }
    }
}

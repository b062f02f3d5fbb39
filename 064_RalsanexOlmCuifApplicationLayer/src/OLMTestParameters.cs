using System;
using System.IO;
using System.Linq;
using System.Xml;
using Ralsanex.Kernos.Framework.Core;
using System.Globalization;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// OLM Test Parameters.
    /// </summary>
    public class OLMTestParameters : ITestParameters
    {
        /// <summary>
        /// OLM wavelength choices.
        /// </summary>
        public enum EOlmWavelength
        {
            /// <summary>
            /// 1310
            /// </summary>
            E1310 = 0,

            /// <summary>
            /// 1490
            /// </summary>
            E1490 = 1,

            /// <summary>
            /// 1550
            /// </summary>
            E1550 = 2,

            /// <summary>
            /// 1310/1490
            /// </summary>
            E1310_1490 = 2,

            /// <summary>
            /// 1310/1550
            /// </summary>
            E1310_1550 = 3,

            /// <summary>
            /// 1490/1550
            /// </summary>
            E1490_1550 = 4,

            /// <summary>
            /// 1310/1490/1550
            /// </summary>
            E1310_1490_1550 = 5,

            /// <summary>
            /// 1625
            /// </summary>
            E1625 = 6
        }

        /// <summary>
        /// Indicates the port on the optical module to use.
        /// </summary>
        public enum EPort
        {
            /// <summary>
            /// ESM
            /// </summary>
            Esm = 0,

            /// <summary>
            /// ESM Live
            /// </summary>
            EsmLive
        }

        private EPort port;
        private string olmWavelength;
        private bool launchFiber;
        private double launchFiberValue;
        private bool receiveFiber;
        private double receiveFiberValue;

        private IInstrumentManager instrumentManager;
        private bool defaultLaunchFiber;
        private double defaultLaunchFiberValue;
        private bool defaultReceiveFiber;
        private double defaultReceiveFiberValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="OLMTestParameters"/> class.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        public OLMTestParameters(IWorkContext workContext)
        {
            // The instrument manager supplies the supported ports and wavelengths and the module
            // serial number, which every other member relies on.
            this.instrumentManager = workContext.Services.GetService<IInstrumentManager>();

            // Only the fibre defaults are set here; port and wavelength stay unset until
            // SetDefaultValues or LoadTestParameters runs.
            loadDefaultData();
        }

        /// <summary>
        /// Gets or sets the port to use.
        /// </summary>
        public EPort Port
        {
            get { return this.port; }
            set { this.port = value; }
        }

        /// <summary>
        /// Gets or sets the Olm wavelength's choice.
        /// </summary>
        public string OlmWavelength
        {
            get { return this.olmWavelength; }
            set { this.olmWavelength = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is used or not launch fiber.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is used or not launch fiber; otherwise, <c>false</c>.
        /// </value>
        public bool LaunchFiber
        {
            get { return this.launchFiber; }
            set { this.launchFiber = value; }
        }

        /// <summary>
        /// Gets or sets the value of launch fiber in meters.
        /// </summary>
        public double LaunchFiberValue
        {
            get { return this.launchFiberValue; }
            set { this.launchFiberValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is used or not recieve fiber.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is used or not recieve fiber; otherwise, <c>false</c>.
        /// </value>
        public bool ReceiveFiber
        {
            get { return this.receiveFiber; }
            set { this.receiveFiber = value; }
        }

        /// <summary>
        /// Gets or sets the value of receive fiber in meters.
        /// </summary>
        public double ReceiveFiberValue
        {
            get { return this.receiveFiberValue; }
            set { this.receiveFiberValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is launch fiber checked].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [is launch fiber checked]; otherwise, <c>false</c>.
        /// </value>
        public bool DefaultLaunchFiber
        {
            get { return defaultLaunchFiber; }
            set { defaultLaunchFiber = value; }
        }

        /// <summary>
        /// Gets or sets the default launch fiber value.
        /// </summary>
        /// <value>The default launch fiber value.</value>
        public double DefaultLaunchFiberValue
        {
            get { return defaultLaunchFiberValue; }
            set { defaultLaunchFiberValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is receive fiber checked].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [is receive fiber checked]; otherwise, <c>false</c>.
        /// </value>
        public bool DefaultReceiveFiber
        {
            get { return defaultReceiveFiber; }
            set { defaultReceiveFiber = value; }
        }

        /// <summary>
        /// Gets or sets the default receive fiber value.
        /// </summary>
        /// <value>The default receive fiber value.</value>
        public double DefaultReceiveFiberValue
        {
            get { return defaultReceiveFiberValue; }
            set { defaultReceiveFiberValue = value; }
        }

        /// <summary>
        /// Loads the default data.
        /// </summary>
        private void loadDefaultData()
        {
            defaultLaunchFiber = false;
            defaultLaunchFiberValue = 0;
            defaultReceiveFiber = false;
            defaultReceiveFiberValue = 0;

        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // The dark port takes precedence when the module reports both ports.
            if (instrumentManager.IsDarkPort)
            {
                port = EPort.Esm;
                // The default wavelength is the entry under the first key of the port's supported
                // list, followed by the unit; the list must not be empty or this indexing throws.
                olmWavelength = string.Format("{0} {1}", instrumentManager.DarkPortSupportedWavelengths[instrumentManager.DarkPortSupportedWavelengths.Keys[0]], Properties.Resources.UNIT_NM);
            }
            else
            {
                port = EPort.EsmLive;
                olmWavelength = string.Format("{0} {1}", instrumentManager.LivePortSupportedWavelengths[instrumentManager.LivePortSupportedWavelengths.Keys[0]], Properties.Resources.UNIT_NM);
            }

            // The fibre settings take the defaults set in loadDefaultData: both off, with zero
            // length.
            launchFiber = defaultLaunchFiber;
            launchFiberValue = defaultLaunchFiberValue;
            receiveFiber = defaultReceiveFiber;
            receiveFiberValue = defaultReceiveFiberValue;
        }

        /// <summary>
        /// Loads the XML document.
        /// </summary>
        /// <param name="doc">The XML document.</param>
        private void loadXml(XmlDocument doc)
        {
            // A file whose root is not TestParameters loads nothing and leaves every field as it
            // was, without falling back to defaults.
            XmlNode testParameters = doc.SelectSingleNode("TestParameters");

            if (testParameters != null)
            {
                // Elements are applied in file order; unknown names are ignored and missing ones
                // leave their field unchanged.
                foreach (XmlNode node in testParameters.ChildNodes)
                {
                    switch (node.Name)
                    {
                        case "Port":
                            {
                                // The lookup by name returns the first Port element, so a repeated
                                // element is read from the first occurrence each time.
                                this.port = validatePort(testParameters["Port"].InnerText.ToString());
                                break;
                            }
                        case "OlmWavelength":
                            {
                                // Validation depends on the port already loaded; see
                                // validateWavelength.
                                this.olmWavelength = validateWavelength(testParameters["OlmWavelength"].InnerText.ToString());
                                break;
                            }
                        case "LaunchFiber":
                            {
                                // Boolean and numeric values are read with the invariant culture
                                // to match how saveXml writes them; malformed text throws out of
                                // LoadTestParameters.
                                this.launchFiber = Convert.ToBoolean(testParameters["LaunchFiber"].InnerText.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                                break;
                            }
                        case "LaunchFiberValue":
                            {
                                this.launchFiberValue = Convert.ToDouble(testParameters["LaunchFiberValue"].InnerText.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                                break;
                            }
                        case "ReceiveFiber":
                            {
                                this.receiveFiber = Convert.ToBoolean(testParameters["ReceiveFiber"].InnerText.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                                break;
                            }
                        case "ReceiveFiberValue":
                            {
                                this.receiveFiberValue = Convert.ToDouble(testParameters["ReceiveFiberValue"].InnerText.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the port value.
        /// </summary>
        /// <param name="portValue">The port value.</param>
        /// <returns>EPort</returns>
        private EPort validatePort(string portValue)
        {
            // Esm is returned unchanged for a null or empty value, whatever ports the module has.
            EPort port = EPort.Esm;

            if (!string.IsNullOrEmpty(portValue))
            {
                try
                {
                    // A number outside the enum still casts without error; the range check below
                    // deals with it.
                    port = (EPort)Int32.Parse(portValue.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                    int receiptPort = Int32.Parse(portValue.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                    // Only 0 and 1 name a defined port; any other number falls back to whichever
                    // port the module has, preferring the dark port.
                    if (receiptPort == 0 || receiptPort == 1)
                    {
                        if (instrumentManager.IsDarkPort && instrumentManager.IsLivePort)
                        {
                            // With both ports present, 0 and 1 are both acceptable, so this branch
                            // keeps the parsed port.
                            if (!isDarkPort(port) && !isLivePort(port))
                            {
                                port = EPort.Esm;
                            }
                        }
                        else if (instrumentManager.IsDarkPort)
                        {
                            // A module with only the dark port forces Esm.
                            if (!isDarkPort(port))
                            {
                                port = EPort.Esm;
                            }
                        }
                        else if (instrumentManager.IsLivePort)
                        {
                            // A module with only the live port forces EsmLive.
                            if (!isLivePort(port))
                            {
                                port = EPort.EsmLive;
                            }
                        }
                    }
                    else
                    {
                        // When the module reports neither port, the parsed out-of-range value is
                        // returned as it is.
                        if (instrumentManager.IsDarkPort)
                        {
                            port = EPort.Esm;
                        }
                        else if (instrumentManager.IsLivePort)
                        {
                            port = EPort.EsmLive;
                        }
                    }
                }
                catch
                {
                    // Text that is not an integer, or overflows Int32, ends here and falls back
                    // the same way as an out-of-range number.
                    if (instrumentManager.IsDarkPort)
                    {
                        port = EPort.Esm;
                    }
                    else if (instrumentManager.IsLivePort)
                    {
                        port = EPort.EsmLive;
                    }
                }
            }

            return port;
        }

        /// <summary>
        /// Determines whether live port.
        /// </summary>
        /// <param name="tempPort">The temporary port.</param>
        /// <returns>Bool</returns>
        private static bool isLivePort(EPort tempPort)
        {
            return (tempPort == EPort.EsmLive);
        }

        /// <summary>
        /// Checks if is dark port.
        /// </summary>
        /// <param name="tempPort">The temp port.</param>
        /// <returns>Bool</returns>
        private static bool isDarkPort(EPort tempPort)
        {
            return (tempPort == EPort.Esm);
        }

        /// <summary>
        /// This function is used to check wheter list contains wavelength.
        /// </summary>
        /// <param name="wavelengthValue">aval of given wavelength</param>
        /// <returns>status of wavelength</returns>
        private string validateWavelength(string wavelengthValue)
        {
            string validatedWavelength = string.Empty;

            // Splits on '+' into at most three parts, so "1310+1490+1550" yields three
            // wavelengths, and a fourth '+' stays inside the third part and makes it fail the
            // supported-value check.
            string[] wavelengthValueArray = wavelengthValue.Split(new char[] { '+' }, 3);

            string wavelength1 = string.Empty;
            string wavelength2 = string.Empty;
            string wavelength3 = string.Empty;

            // Only one of these three blocks runs, matching the number of parts; parts beyond the
            // count stay empty and are skipped by the check below.
            if (wavelengthValueArray.Length == 3)
            {
                // The unit text is stripped so that each part compares against the bare numbers
                // held in SupportedWavelengths.
                wavelength1 = wavelengthValueArray[0].Replace(Properties.Resources.UNIT_NM, string.Empty).Trim();
                wavelength2 = wavelengthValueArray[1].Replace(Properties.Resources.UNIT_NM, string.Empty).Trim();
                wavelength3 = wavelengthValueArray[2].Replace(Properties.Resources.UNIT_NM, string.Empty).Trim();
            }

            if (wavelengthValueArray.Length == 2)
            {
                wavelength1 = wavelengthValueArray[0].Replace(Properties.Resources.UNIT_NM, string.Empty).Trim();
                wavelength2 = wavelengthValueArray[1].Replace(Properties.Resources.UNIT_NM, string.Empty).Trim();
            }

            if (wavelengthValueArray.Length == 1)
            {
                wavelength1 = wavelengthValueArray[0].Replace(Properties.Resources.UNIT_NM, string.Empty).Trim();
            }

            // A wavelength passes only if every non-empty part is among the module's supported
            // values; a single unknown part replaces the whole choice with the first wavelength of
            // the current port.
            if ((!string.IsNullOrEmpty(wavelength1) && !instrumentManager.SupportedWavelengths.Values.Contains(wavelength1)) ||
                (!string.IsNullOrEmpty(wavelength2) && !instrumentManager.SupportedWavelengths.Values.Contains(wavelength2)) ||
                (!string.IsNullOrEmpty(wavelength3) && !instrumentManager.SupportedWavelengths.Values.Contains(wavelength3)))
            {
                // This reads the port field as it stands now, so when loading a file the result
                // depends on whether the Port element came before OlmWavelength in the file;
                // otherwise the port from the constructor or an earlier load is used.
                if (port == EPort.Esm)
                {
                    validatedWavelength = string.Format("{0} {1}", instrumentManager.DarkPortSupportedWavelengths.Values[0], string.Empty);
                }
                else
                {
                    validatedWavelength = string.Format("{0} {1}", instrumentManager.LivePortSupportedWavelengths.Values[0], string.Empty);
                }
            }
            else
            {
                validatedWavelength = wavelengthValue;
            }

            // Any unit text is removed and the resource unit appended once, so stored values
            // without a unit and values that already carry one end in the same form, for example
            // "1310" becoming "1310" plus a space and the unit.
            return validatedWavelength.Replace("nm", string.Empty).Trim() + " " + Properties.Resources.UNIT_NM;
        }

        /// <summary>
        /// Saves the XML file.
        /// </summary>
        /// <param name="doc">The XML doc.</param>
        /// <param name="information">The XML part named sessioninformation.</param>
        private void saveXml(XmlDocument doc, XmlNode information)
        {
            if ((doc != null) && (information != null))
            {
                XmlElement elem = doc.CreateElement("Port");
                // The port is written as its integer value, which validatePort parses back.
                elem.InnerText = ((int)this.port).ToString(); ;
                information.AppendChild(elem);

                elem = doc.CreateElement("OlmWavelength");
                // The unit is stripped before saving; validateWavelength adds it back on load.
                elem.InnerText = this.olmWavelength.ToString(CultureInfo.InvariantCulture).Trim().Replace(Properties.Resources.UNIT_NM, string.Empty);
                information.AppendChild(elem);

                elem = doc.CreateElement("LaunchFiber");
                elem.InnerText = this.launchFiber.ToString(CultureInfo.InvariantCulture);
                information.AppendChild(elem);

                elem = doc.CreateElement("LaunchFiberValue");
                elem.InnerText = this.launchFiberValue.ToString(CultureInfo.InvariantCulture);
                information.AppendChild(elem);

                elem = doc.CreateElement("ReceiveFiber");
                elem.InnerText = this.receiveFiber.ToString(CultureInfo.InvariantCulture);
                information.AppendChild(elem);

                elem = doc.CreateElement("ReceiveFiberValue");
                elem.InnerText = this.receiveFiberValue.ToString(CultureInfo.InvariantCulture);
                information.AppendChild(elem);
            }
        }

        /// <summary>
        /// This function is used to load Test Parameters.
        /// </summary>
        /// <param name="filename">Path of the file</param>
        public void LoadTestParameters(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // No resolver is set, so external entities and DTDs in the file are not fetched.
            doc.XmlResolver = null;

            if (File.Exists(filename))
            {
                doc.Load(filename);
                loadXml(doc);
            }
            else
            {
                // Defaults are applied only when the file is absent; an existing file that lacks
                // some elements keeps the earlier values for those.
                this.SetDefaultValues();
            }
        }

        /// <summary>
        /// Gets the test parameters path.
        /// </summary>
        /// <returns>The path of Test Parameters.</returns>
        public string GetTestParametersPath()
        {
            // The path ends with a separator because SaveTestParameters appends the file name by
            // string concatenation rather than Path.Combine.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"DORLEREX\iOLM\");
        }

        /// <summary>
        /// Saves the test parameters.
        /// </summary>
        /// <returns>True if saved.</returns>
        public bool SaveTestParameters()
        {
            bool returnValue = false;
            string filePath = string.Empty;

            XmlDocument testParametersInformation = new XmlDocument();
            // The resource provides an empty document whose TestParameters root receives the
            // elements written by saveXml.
            testParametersInformation.LoadXml(Properties.Resources.TestParametersEmpty);

            XmlNode sessionInfo = testParametersInformation.SelectSingleNode("TestParameters");
            saveXml(testParametersInformation, sessionInfo);
            // One file per module, named by its serial number, so each module keeps its own
            // settings.
            filePath = this.GetTestParametersPath() + this.instrumentManager.ModuleSerialNumber + ".xml";

            try
            {
                // The folder is created on the first save for a module; later saves overwrite the
                // existing file.
                if (!File.Exists(filePath))
                {
                    FileInfo fileDatabaseFullPath = new FileInfo(filePath);
                    DirectoryInfo folderDirectoryFullPath = new DirectoryInfo(fileDatabaseFullPath.DirectoryName);

                    if (!folderDirectoryFullPath.Exists)
                    {
                        folderDirectoryFullPath.Create();
                    }
                }

                // StreamWriter with a path replaces any existing content, and the using block
                // closes the file even when writing throws.
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    sw.AutoFlush = true;
                    sw.Write(testParametersInformation.InnerXml);
                    sw.Flush();
                    returnValue = true;
                }

                returnValue = true;
            }
            catch
            {
                // The exception is rethrown, so callers see the failure rather than a false
                // result.
                returnValue = false;
                throw;
            }

            return returnValue;
        }
    }
}

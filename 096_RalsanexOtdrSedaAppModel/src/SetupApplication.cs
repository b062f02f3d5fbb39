/*
 * Holds application-wide display and behaviour options: the length unit, the CD display mode, ISO
 * 17025 mode, the sound signal, automatic acquisition, intermediate data and assisted length
 * detection. LoadXml and SaveXml move most of them as child elements of the Application node that
 * Setup creates. The CD display mode and the two CD visibility flags sit in a nested CD element.
 * RalsanexLengthUnit translates the stored unit into a Kernos unit.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class SetupApplication : ICloneable
    {
        public enum DispalyCd {MeasuredWavelength,ITU_50,ITU_100,ITU_200,Each_nm,
            // The acquisition range and the calculated (analysis) range of 089's CD details graph.
            AcquisitionRange, CalculatedRange};
        public enum LengthUnits {feet, kilofeet, kilometer, meter, mile,
            // 089's CD details name it beside the others.
            NauticalMile };

        private LengthUnits lengthUnit;
        private bool iso17025;
        private bool useSoundSignal;
        private bool automaticAcquisition;
        private bool show1310;
        private bool showLambda0;
        private DispalyCd displayCdValues;
        private bool keepIntermediateData;
        private bool userAssistedLengthDetection;

        public SetupApplication()
        {
        }

        public DispalyCd DisplayCdValues
        {
            get { return displayCdValues; }
            set { displayCdValues = value; }
        }

        public bool Iso17025
        {
            get { return iso17025; }
            set { iso17025 = value; }
        }

        public LengthUnits LengthUnit
        {
            get { return lengthUnit; }
            set { lengthUnit = value; }
        }

        /// <summary>
        /// Maps each length unit that has a case to the Kernos unit of the same name; any value
        /// without a case returns Kernos.Unit.m.
        /// </summary>
        public Kernos.Unit RalsanexLengthUnit
        {
            get
            {
                switch (LengthUnit)
                {
                    case LengthUnits.feet:
                        return Kernos.Unit.ft;
                    case LengthUnits.kilofeet:
                        return Kernos.Unit.kft;
                    case LengthUnits.kilometer:
                        return Kernos.Unit.km;
                    case LengthUnits.meter:
                        return Kernos.Unit.m;
                    case LengthUnits.mile:
                        return Kernos.Unit.mile;
                }
                return Kernos.Unit.m;
            }
        }

        public bool UseSoundSignal 
        { 
            get { return useSoundSignal; } 
            set { useSoundSignal = value; } 
        }
        public bool AutomaticAcquisition
        {
            get { return automaticAcquisition; }
            set { automaticAcquisition = value; }
        }
        public bool KeepIntermediateData
        {
            get { return keepIntermediateData; }
            set { keepIntermediateData = value; }
        }

        public bool ShowLambda0
        {
            get { return showLambda0; }
            set { showLambda0 = value; }
        }

        public bool Show1310
        {
            get { return show1310; }
            set { show1310 = value; }
        }
        public bool UserAssistedLengthDetection
        {
            get { return userAssistedLengthDetection; }
            set { userAssistedLengthDetection = value; }
        }

        /// <summary>
        /// The node must contain LengthUnit, Iso17025, SoundSignal, AutomaticAcquisition,
        /// UserAssistedLengthDetection and a CD element. A missing one throws
        /// NullReferenceException, and text Convert.ToBoolean cannot parse throws FormatException.
        /// Boolean text is matched ignoring case, so True and true both load.
        /// </summary>
        public void LoadXml(XmlNode appNode)
        {
            XmlNode node;

            // Upper-casing makes the match case-insensitive, so kilometer as written by SaveXml
            // reads back through KILOMETER; unknown text falls back to meter.
            switch (appNode["LengthUnit"].InnerText.ToUpperInvariant())
            {
                case "FEET":
                    LengthUnit = LengthUnits.feet;
                    break;
                case "KILOFEET":
                    LengthUnit = LengthUnits.kilofeet;
                    break;
                case "KILOMETER":
                    LengthUnit = LengthUnits.kilometer;
                    break;
                case "METER":
                    LengthUnit = LengthUnits.meter;
                    break;
                case "MILE":
                    LengthUnit = LengthUnits.mile;
                    break;
                default:
                    LengthUnit = LengthUnits.meter;
                    break;
            }
            Iso17025 = Convert.ToBoolean(appNode.SelectSingleNode("Iso17025").InnerText);
            UseSoundSignal = Convert.ToBoolean(appNode.SelectSingleNode("SoundSignal").InnerText);
            AutomaticAcquisition = Convert.ToBoolean(appNode.SelectSingleNode("AutomaticAcquisition").InnerText);
            UserAssistedLengthDetection = Convert.ToBoolean(appNode.SelectSingleNode("UserAssistedLengthDetection").InnerText);

            node = appNode["CD"];
            // This match is case-sensitive and has no default branch, so unmatched text keeps the
            // current value. On the fresh object that Setup.ReadApplication creates, that value is
            // MeasuredWavelength, the enum's first member.
            switch (node["DisplayCDValue"].InnerText)
            {
                case "MeasuredWavelength":
                    displayCdValues = DispalyCd.MeasuredWavelength;
                    break;
                case "ITU_50":
                    displayCdValues = DispalyCd.ITU_50;
                    break;
                case "ITU_100":
                    displayCdValues = DispalyCd.ITU_100;
                    break;
                case "ITU_200":
                    displayCdValues = DispalyCd.ITU_200;
                    break;
                case "Each_nm":
                    displayCdValues = DispalyCd.Each_nm;
                    break;

            }
            ShowLambda0 = Convert.ToBoolean(node.SelectSingleNode("ShowLambda0").InnerText);
            Show1310 = Convert.ToBoolean(node.SelectSingleNode("Show1310nm").InnerText);

        }

        /// <summary>
        /// Appends to the given node rather than creating its own element. Element names such as
        /// SoundSignal and Show1310nm differ from the property names and must stay in step with
        /// LoadXml. Booleans are written with the invariant culture as True or False, and enums by
        /// their member names.
        /// </summary>
        public void SaveXml(XmlDocument doc, XmlNode node)
        {
            XmlNode nodeApp;
            XmlElement element;

            element = doc.CreateElement("LengthUnit");
            element.InnerText = LengthUnit.ToString();
            node.AppendChild(element);

            element = doc.CreateElement("Iso17025");
            element.InnerText = Iso17025.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(element);

            element = doc.CreateElement("SoundSignal");
            element.InnerText = UseSoundSignal.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(element);

            element = doc.CreateElement("AutomaticAcquisition");
            element.InnerText = AutomaticAcquisition.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(element);

            element = doc.CreateElement("UserAssistedLengthDetection");
            element.InnerText = UserAssistedLengthDetection.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(element);

            nodeApp = doc.CreateElement("CD");
            node.AppendChild(nodeApp);

            element = doc.CreateElement("DisplayCDValue");
            element.InnerText = DisplayCdValues.ToString();
            nodeApp.AppendChild(element);

            element = doc.CreateElement("ShowLambda0");
            element.InnerText = ShowLambda0.ToString(CultureInfo.InvariantCulture);
            nodeApp.AppendChild(element);

            element = doc.CreateElement("Show1310nm");
            element.InnerText = Show1310.ToString(CultureInfo.InvariantCulture);
            nodeApp.AppendChild(element);
        }

        /// <summary>
        /// Every field is an enum or a bool, so the memberwise copy is fully independent of the
        /// original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

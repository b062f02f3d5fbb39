/*
 * Describes one fiber setup entry: a name, a fiber type, the CD equation fit, two wavelengths, and
 * flags for editing, default status and PMD use. SaveXml writes these as child elements of a node
 * the caller supplies, and LoadXml reads the same element names back, so the two must change
 * together. The fiber type and fit are written with ToString and read back through string switches
 * that must list the same names. Wavelengths go out through ConvertToNm and come back through
 * ConvertToM. Booleans and numbers use the invariant culture both ways, so a file reads the same
 * under any regional setting.
 */
using System;
using Ralsanex.Kernos.Optical;
using System.Xml;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class SetupFiber : ICloneable
    {
        private FiberType fiber;
        private CDEquationFit fit;
        private bool editable;
        private bool defaultFiber;
        private String name;
        /// <summary>
        /// Held in whatever unit ConvertToM produces; SaveXml converts it with ConvertToNm, so the
        /// two helpers must stay inverses for a save and reload to return the same value.
        /// </summary>
        private double firstWavelength;
        private double secondWavelength;
        private bool pmdFiberTypeEnabled;
	
        /// <summary>
        /// Contructeur vide.
        /// </summary>
        public SetupFiber()
        {

        }

        #region Properties

        /// <summary>
        /// Donne le nom de la fibre.
        /// </summary>
        public String Name
        {
            get
            { return name; }
            set
            { name = value; }
        }

        /// <summary>
        /// Donne le type de la fibre.
        /// </summary>
        public FiberType Fiber
        {
            get
            { return fiber; }
            set
            { fiber = value;}
        }

        /// <summary>
        /// Donne le CDEquationFit.
        /// </summary>
        public CDEquationFit Fit
        {
            get
            { return fit; }
            set
            {fit = value;}
        }

        /// <summary>
        /// Donne si la fibre peut etre modifiable ou non.
        /// </summary>
        public bool Editable
        {
            get
            {return editable;}
            set
            {editable = value;}
        }

        /// <summary>
        /// Donne si la fibre est la fibre par défaut ou non.
        /// </summary>
        public bool DefaultFiber
        {
            get
            { return defaultFiber; }
            set
            {defaultFiber = value;}
        }

        /// <summary>
        /// Donne la première longeur d'onde.
        /// </summary>
        public double FirstWavelength
        {
            get
            { return firstWavelength; }
            set
            {firstWavelength = value;}
        }

        /// <summary>
        /// Donne la deuxième longeur d'onde.
        /// </summary>
        public double SecondWavelength
        {
            get
            { return secondWavelength; }
            set
            { secondWavelength = value; }
        }

        /// <summary>
        /// Donne si la PmdFiberType est activée ou non.
        /// </summary>
        public bool PmdFiberTypeEnabled
        {
            get
            { return pmdFiberTypeEnabled; }
            set
            { pmdFiberTypeEnabled = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Vérifie si deux fibres sont égaux.
        /// </summary>
        /// <param name="fiberFit">La valeur de la première ffbre</param>
        /// <param name="setupFit">La valeur de la deuxième fibre</param>
        /// <returns>True si les fibres sont egales</returns>
        public bool CompareFits(String fiberFit, String setupFit)
        {
            // Plain ordinal string equality: two nulls are equal, and a difference in case or
            // spacing makes cubic differ from Cubic.
            bool isEqual = false;
            if (fiberFit == setupFit)
            {
                isEqual = true;
            }
            return isEqual;
        }

        /// <summary>
        /// Sauvegarde les paramètres d'une fibre.
        /// </summary>
        /// <param name="doc">Un xmlDocument</param>
        /// <param name="node">Un xmlNode</param>
        public void SaveXml(XmlDocument doc, XmlNode node)
        {
            XmlElement element = doc.CreateElement("Name");
            // Name must be set before saving: a null Name throws here, before any element has been
            // appended to node.
            element.InnerText = Name.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(element);

            element = doc.CreateElement("FiberType");
            // Written by name so the switch in LoadXml can map it back; a name that switch does
            // not list loads as Unknown.
            element.InnerText = Fiber.ToString();
            node.AppendChild(element);

            element = doc.CreateElement("Editable");
            // Invariant booleans are written as True or False, which Convert.ToBoolean in LoadXml
            // parses back.
            element.InnerText = Editable.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(element);

            element = doc.CreateElement("CdEquationFit");
            // Same round trip as FiberType, except that LoadXml has no default case for the fit,
            // so an unlisted name keeps the previous Fit value.
            element.InnerText = Fit.ToString();
            node.AppendChild(element);

            element = doc.CreateElement("Default");
            element.InnerText = DefaultFiber.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(element);

            element = doc.CreateElement("FirstWavelength");
            // Invariant formatting always writes a decimal point, for example 1550.5, matching the
            // invariant parse in LoadXml whatever the machine's culture.
            element.InnerText = UnitConverterTools.ConvertToNm(firstWavelength).ToString(CultureInfo.InvariantCulture);
            node.AppendChild(element);

            element = doc.CreateElement("SecondWavelength");
            element.InnerText = UnitConverterTools.ConvertToNm(secondWavelength).ToString(CultureInfo.InvariantCulture);
            node.AppendChild(element);

            element = doc.CreateElement("PmdFiberTypeEnabled");
            element.InnerText = PmdFiberTypeEnabled.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(element);
        }

        /// <summary>
        /// Charge une fibre à partir d'un fichier.
        /// </summary>
        /// <param name="node"></param>
        public void LoadXml(XmlNode node)
        {
            // Each element is looked up by name among the direct children of node; a missing
            // element returns null, and the InnerText access then throws NullReferenceException.
            string sensorString = node["CdEquationFit"].InnerText;
            // Fit is set through its property, the other fields directly. Text outside these eight
            // names leaves Fit unchanged, which for a new instance is its field's initial default.
            switch (sensorString)
            {
                case "Cubic":
                    Fit = CDEquationFit.Cubic;
                    break;
                case "CubicSpline":
                    Fit = CDEquationFit.CubicSpline;
                    break;
                case "FiveTermSellmeier":
                    Fit = CDEquationFit.FiveTermSellmeier;
                    break;
                case "Linear":
                    Fit = CDEquationFit.Linear;
                    break;
                case "Logarithmic":
                    Fit = CDEquationFit.Logarithmic;
                    break;
                case "None":
                    Fit = CDEquationFit.None;
                    break;
                case "Quadratic":
                    Fit = CDEquationFit.Quadratic;
                    break;
                case "ThreeTermSellmeier":
                    Fit = CDEquationFit.ThreeTermSellmeier;
                    break;
            }
            sensorString = node["FiberType"].InnerText;

            // The Unknown case and the default branch both give FiberType.Unknown, so unrecognised
            // or misspelled text never fails the load.
            switch (sensorString)
            {
                case "Compensating":
                    this.fiber = FiberType.Compensating;
                    break;
                case "Flattened":
                    this.fiber = FiberType.Flattened;
                    break;
                case "G651Multimode50um":
                    this.fiber = FiberType.G651Multimode50um;
                    break;
                case "G652NondispersionShifted":
                    this.fiber = FiberType.G652NondispersionShifted;
                    break;
                case "G653DispersionShifted":
                    this.fiber = FiberType.G653DispersionShifted;
                    break;
                case "G654LossMinimized1550nm":
                    this.fiber = FiberType.G654LossMinimized1550nm;
                    break;
                case "G655NonzeroDispersionShifted":
                    this.fiber = FiberType.G655NonzeroDispersionShifted;
                    break;
                case "G655NonzeroDispersionShiftedMinus":
                    this.fiber = FiberType.G655NonzeroDispersionShiftedMinus;
                    break;
                case "G655NonzeroDispersionShiftedPlus":
                    this.fiber = FiberType.G655NonzeroDispersionShiftedPlus;
                    break;
                case "G656WidebandNonzeroDispersionShifted":
                    this.fiber = FiberType.G656WidebandNonzeroDispersionShifted;
                    break;
                case "Mixed":
                    this.fiber = FiberType.Mixed;
                    break;
                case "Unknown":
                    this.fiber = FiberType.Unknown;
                    break;
                default:
                    this.fiber = FiberType.Unknown;
                    break;
            }
            Name = node.SelectSingleNode("Name").InnerText;
            // Convert.ToBoolean accepts True or False in any case with surrounding spaces, and
            // throws FormatException on other text such as 1 or yes.
            Editable = Convert.ToBoolean(node["Editable"].InnerText);
            // Parsed with the invariant culture to match SaveXml, then converted with ConvertToM
            // into the unit the field holds.
            firstWavelength = UnitConverterTools.ConvertToM(Convert.ToDouble(node["FirstWavelength"].InnerText, CultureInfo.InvariantCulture));
            secondWavelength = UnitConverterTools.ConvertToM(Convert.ToDouble(node["SecondWavelength"].InnerText, CultureInfo.InvariantCulture));
            pmdFiberTypeEnabled = Convert.ToBoolean(node["PmdFiberTypeEnabled"].InnerText);
        }

        /// <summary>
        /// Donne le nom de la fibre.
        /// </summary>
        /// <returns>Le nom de la fibre</returns>
        public override string ToString()
        {
            // Returns only the name, which is null when Name was never set, so two fibers with the
            // same name give the same text.
            return name;
        }

        /// <summary>
        /// Retourne une copie de la fibre (sans la memoire.
        /// </summary>
        /// <returns>Un MemberwiseClone</returns>
        public object Clone()
        {
            // Copies every field one by one; the string, bool and double fields need no deeper
            // copy, and the fiber and fit values are copied as they are.
            return this.MemberwiseClone();
        }
        #endregion
    }
}

namespace Ralsanex.Otdr.Seda.AppModel
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;
    using System.Globalization;
    using System.Xml;

	using Ralsanex.Kernos;
	using Ralsanex.Otdr;
	using Ralsanex.Otdr.Seda;
	using Ralsanex.Otdr.Instrument;
	using Shell = Ralsanex.Kernos.Shell;
	using View = Ralsanex.Kernos.View;
	using Convert = Ralsanex.Kernos.Convert;

    public class SetupPreferences : ICloneable, ISerializableInfo
    {
        #region private fields

        private string company;
        private string customer;
        private string operatorA;
        private string fiberName;
        private string prefix;
        private string cableId;
        private string jobId;
        private string locationA;
        private string locationB;
        private string number;
        private bool appendDateTime;
        private bool autoSave;
        private bool useCableName;
        private bool useFiberPrefix;
        private bool useLocationALoacationB;

        #endregion private fields

        #region plublic fields
        public SetupPreferences()
        {
        }
        /// Deserializing constructor
        protected SetupPreferences(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.company = info.GetString("company");
            this.customer = info.GetString("customer");
            this.operatorA = info.GetString("operatorA");
            this.fiberName = info.GetString("fiberName");
            this.prefix = info.GetString("prefix");
            this.number = info.GetString("number");
            this.appendDateTime = info.GetBoolean("appendDateTime");            
            this.autoSave = info.GetBoolean("autoSave");
        }

        public string LocationB
        {
            get { return locationB; }
            set { locationB = value; }
        }

        public string LocationA
        {
            get { return locationA; }
            set { locationA = value; }
        }

        public string JobId
        {
            get { return jobId; }
            set { jobId = value; }
        }

        public string CableId
        {
            get { return cableId; }
            set { cableId = value; }
        }

        public string Company
        {
            get{return company;}
            set{company = value;}
        }

        public string Customer
        {
            get { return customer; }
            set { customer = value; }
        }

        public string OperatorA
        {
            get { return operatorA; }
            set { operatorA = value; }
        }

        public string FiberName
        {
            get { return fiberName; }
            set { fiberName = value; }
        }
        
        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }
        
        public string Number
        {
            get { return number; }
            set { number = value; }
        }
        
        public bool AppendDateTime
        {
            get { return appendDateTime; }
            set { appendDateTime = value; }
        }

        public bool AutoSave
        {
            get {return autoSave;}
            set { autoSave = value; }
        }

        public bool UseCableName
        {
            get { return useCableName; }
            set { useCableName = value; }
        }

        public bool UseFiberPrefix
        {
            get { return useFiberPrefix; }
            set { useFiberPrefix = value; }
        }

        public bool UseLocationALoacationB
        {
            get { return useLocationALoacationB; }
            set { useLocationALoacationB = value; }
        }
        #endregion public fields

        public void LoadXml(XmlNode prefNode)
        {
            this.Company = prefNode.SelectSingleNode("Company").InnerText;
            this.Customer = prefNode.SelectSingleNode("Customer").InnerText;
            this.OperatorA = prefNode.SelectSingleNode("Operator").InnerText;
            this.FiberName = prefNode.SelectSingleNode("FiberName").InnerText;
            this.CableId = prefNode.SelectSingleNode("CableId").InnerText;
            this.JobId = prefNode.SelectSingleNode("JobId").InnerText;
            this.LocationA = prefNode.SelectSingleNode("LocationA").InnerText;
            this.LocationB = prefNode.SelectSingleNode("LocationB").InnerText;
            this.Prefix = prefNode.SelectSingleNode("Prefix").InnerText;
            this.Number = prefNode.SelectSingleNode("Number").InnerText;
            this.AppendDateTime = System.Convert.ToBoolean(prefNode.SelectSingleNode("AppendDateAndTime").InnerText);
            this.UseCableName = System.Convert.ToBoolean(prefNode.SelectSingleNode("UseCableName").InnerText);
            this.UseFiberPrefix = System.Convert.ToBoolean(prefNode.SelectSingleNode("UseFiberPrefix").InnerText);
            this.UseLocationALoacationB = System.Convert.ToBoolean(prefNode.SelectSingleNode("UseLocationALoacationB").InnerText);
        }

        public void SaveXml(XmlDocument doc, XmlNode node)
        {
            XmlElement newElement = doc.CreateElement("Prefix");
            newElement.InnerText = Prefix ?? string.Empty;
            node.AppendChild(newElement);

            newElement = doc.CreateElement("Company");
            newElement.InnerText = Company ?? string.Empty;
            node.AppendChild(newElement);

            newElement = doc.CreateElement("Customer");
            newElement.InnerText = Customer ?? string.Empty;
            node.AppendChild(newElement);

            newElement = doc.CreateElement("Operator");
            newElement.InnerText = OperatorA ?? string.Empty;
            node.AppendChild(newElement);

            newElement = doc.CreateElement("FiberName");
            newElement.InnerText = FiberName ?? string.Empty;
            node.AppendChild(newElement);

            newElement = doc.CreateElement("CableId");
            newElement.InnerText = CableId ?? string.Empty;
            node.AppendChild(newElement);

            newElement = doc.CreateElement("JobId");
            newElement.InnerText = JobId ?? string.Empty;
            node.AppendChild(newElement);

            newElement = doc.CreateElement("LocationA");
            newElement.InnerText = LocationA ?? string.Empty;
            node.AppendChild(newElement);

            newElement = doc.CreateElement("LocationB");
            newElement.InnerText = LocationB ?? string.Empty;
            node.AppendChild(newElement);

            newElement = doc.CreateElement("Number");
            newElement.InnerText = Number ?? string.Empty;
            node.AppendChild(newElement);

            newElement = doc.CreateElement("AppendDateAndTime");
            newElement.InnerText = AppendDateTime.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(newElement);

            newElement = doc.CreateElement("UseCableName");
            newElement.InnerText = UseCableName.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(newElement);

            newElement = doc.CreateElement("UseFiberPrefix");
            newElement.InnerText = UseFiberPrefix.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(newElement);

            newElement = doc.CreateElement("UseLocationALoacationB");
            newElement.InnerText = UseLocationALoacationB.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(newElement);
        }

        #region ICloneable Members
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion

        #region ISerializableInfo Members
        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("company", this.company);
            info.AddValue("customer", this.customer);
            info.AddValue("operatorA", this.operatorA);
            info.AddValue("fiberName", this.fiberName);   
            info.AddValue("prefix", this.prefix);
            info.AddValue("number", this.number);
            info.AddValue("appendDateTime", this.appendDateTime);
            info.AddValue("autoSave", autoSave);
        }
        #endregion
    }

    public class ErrorList : System.Collections.Generic.List<string>
    {
        public ErrorList() : base()
        {
        }

        public bool HasError
        {
            get
            {
                if (this.Count > 0)
                    return true;
                return false;
            }
        }
    }

    public class SetupInformations
    {
        #region private fields

        private static double dispersion1550NmMin;
        private static double dispersion1550NmMax;
        private static double coefficient1550NmMin;
        private static double coefficient1550NmMax;
        private static double dispersionMaxMin;
        private static double dispersionMaxMax;
        private static double dispersionLimitMaxMin; 
        private static double dispersionLimitMaxMax; 
        private static double pmdMin;
        private static double pmdMax;
        private static double pmdCoefficientMin;
        private static double pmdCoefficientMax;

        private static int dispersion1550NmNbrOfDec;
        private static int coefficient1550NmNbrOfDec;
        private static int dispersionMaxNbrOfDec;
        private static int dispersionLimitMinNbrOfDec;                 
        private static int dispersionLimitMaxNbrOfDec;
        private static int pmdMinNbrOfDec;
        private static int pmdCoefficientNbrOfDec;  

        private static int cdPmdLimitMinMin;
        private static int cdPmdLimitMaxMax;
        private static int maxRangeLimitMinMin;
        private static int maxRangeLimitMaxMax;

        private static int numberMin;
        private static int numberMax;

        #endregion private fields

        public SetupInformations()
        {
            dispersion1550NmMin = 0.0;
            dispersion1550NmMax = 20000.0;
            coefficient1550NmMin = 0.0;
            coefficient1550NmMax = 40.0;
            dispersionMaxMin = 0.0;
            dispersionMaxMax = 20000.0;
            pmdMin = 0.0;
            pmdMax = 50.0;
            pmdCoefficientMin = 0.0;
            pmdCoefficientMax = 20.0;

            dispersion1550NmNbrOfDec = 2;
            coefficient1550NmNbrOfDec = 2;
            dispersionMaxNbrOfDec = 2;
            dispersionLimitMinNbrOfDec = 2;                
            dispersionLimitMaxNbrOfDec = 2;
            pmdMinNbrOfDec = 2;
            pmdCoefficientNbrOfDec = 2;  

            cdPmdLimitMinMin = 1510;
            cdPmdLimitMaxMax = 1650;
            maxRangeLimitMinMin = 1200;
            maxRangeLimitMaxMax = 1700;

            numberMin = 0;
            numberMax = 999;
        }

        public double Dispersion1550NmMin
        {
            get { return dispersion1550NmMin; }
            set { dispersion1550NmMin = value;}
        }

        public double Dispersion1550NmMax
        {
            get { return dispersion1550NmMax; }
            set { dispersion1550NmMax = value;}
        }

        public double Coefficient1550NmMin
        {
            get { return coefficient1550NmMin; }
            set { coefficient1550NmMin = value;}
        }

        public double Coefficient1550NmMax
        {
            get { return coefficient1550NmMax; }
            set { coefficient1550NmMax = value;}
        }

        public double DispersionMaxMin
        {
            get { return dispersionMaxMin; }
            set { dispersionMaxMin = value; }
        }

        public double DispersionMaxMax
        {
            get { return dispersionMaxMax; }
            set { dispersionMaxMax = value; }
        }

        public double DispersionLimitMaxMin
        {
            get { return dispersionLimitMaxMin; }
            set { dispersionLimitMaxMin = value; }
        }

        public double DispersionLimitMaxMax
        {
            get { return dispersionLimitMaxMax; }
            set { dispersionLimitMaxMax = value; }
        }

        public double PmdMin
        {
            get { return pmdMin; }
            set { pmdMin = value;}
        }

        public double PmdMax
        {
            get { return pmdMax; }
            set { pmdMax = value;}
        }

        public double PmdCoefficientMin
        {
            get { return pmdCoefficientMin; }
            set { pmdCoefficientMin = value;}
        }

        public double PmdCoefficientMax
        {
            get { return pmdCoefficientMax; }
            set { pmdCoefficientMax = value;}
        }

        public int Dispersion1550NmNbrOfDec
        {
            get { return dispersion1550NmNbrOfDec; }
            set { dispersion1550NmNbrOfDec = value;}
        }

        public int Coefficient1550NmNbrOfDec
        {
            get { return coefficient1550NmNbrOfDec; }
            set { coefficient1550NmNbrOfDec = value;}
        }

        public int DispersionMaxNbrOfDec
        {
            get { return dispersionMaxNbrOfDec; }
            set { dispersionMaxNbrOfDec = value; }
        }

        public int DispersionLimitMinNbrOfDec
        {
            get { return dispersionLimitMinNbrOfDec; }
            set { dispersionLimitMinNbrOfDec = value; }
        }

        public int DispersionLimitMaxNbrOfDec
        {
            get { return dispersionLimitMaxNbrOfDec; }
            set { dispersionLimitMaxNbrOfDec = value; }
        }
        
        public int PmdMinNbrOfDec
        {
            get { return pmdMinNbrOfDec; }
            set { pmdMinNbrOfDec = value;}
        }

        public int PmdCoefficientNbrOfDec
        {
            get { return pmdCoefficientNbrOfDec; }
            set { pmdCoefficientNbrOfDec = value;}
        }

        public int MaxRangeLimitMaxMax
        {
            get { return maxRangeLimitMaxMax; }
            set { maxRangeLimitMaxMax = value;}
        }

        public int MaxRangeLimitMinMin
        {
            get { return maxRangeLimitMinMin; }
            set { maxRangeLimitMinMin = value;}
        }

        public int CdPmdLimitMinMin
        {
            get { return cdPmdLimitMinMin; }
            set { cdPmdLimitMinMin = value;}
        }

        public int CdPmdLimitMaxMax
        {
            get { return cdPmdLimitMaxMax; }
            set { cdPmdLimitMaxMax = value;}
        }

        public int NumberMin
        {																										  
            get { return numberMin; }
            set { numberMin = value;}
        }
        
        public int NumberMax
        {
            get { return numberMax; }
            set { numberMax = value;}
        }

        public static int ACCURACY_LIMIT_MAX = 25;
        public static int ACCURACY_LIMIT_MIN = 1;
        public static int groupBoxCdPmdHeightOffset = 20;
        public static int comboBoxFiberTypeYOffset = 28;
        public static int lblFiberTypeXOffset = 107;
        public static int groupBoxPmdHeightOffset = 20;

        public int AnalysisMinimumRange
        {
            get { return 5; }
        }
        public int AqcuqisitionMinimumRange
        {
            get { return 10; }
        }
        public double AqcuqisitionWarningMinimumRange
        {
            get { return 30.0; }
        }
        public double AqcuqisitionWarningDifferenceRange
        {
            get { return 1.5; }
        }

        public double ConvertToPsByNm(double secondsByMeters)
        {
            double timeCoefficient = Convert.ToUnit(1.0, Unit.s, Unit.ps);                    
            double lengthCoefficient = Convert.ToUnit(1.0, Unit.m, Unit.nm);                
            double result = secondsByMeters * (timeCoefficient / lengthCoefficient);
            return result;
        }
        
        public double ConvertToSByM(double picosecondsByNanometers)
        {
            double timeCoefficient = Convert.ToUnit(1.0, Unit.ps, Unit.s);                            
            double lengthCoefficient = Convert.ToUnit(1.0, Unit.nm, Unit.m);            
            double result = picosecondsByNanometers * (timeCoefficient / lengthCoefficient);
            return result;
        }

        public double ConvertToPsByNmKm(double secondsByMetersMeters)
        {
            double timeCoefficient = Convert.ToUnit(1.0, Unit.s, Unit.ps);                    
            double lengthCoefficientNanometer = Convert.ToUnit(1.0, Unit.m, Unit.nm);                
            double lengthCoefficientKilometer = Convert.ToUnit(1.0, Unit.m, Unit.km);                
            double result = secondsByMetersMeters * (timeCoefficient / (lengthCoefficientNanometer * lengthCoefficientKilometer));
            return result;
        }

        public double ConvertToSByMM(double picosecondsByNanometersNanometers)
        {
            double timeCoefficient = Convert.ToUnit(1.0, Unit.ps, Unit.s);                            
            double lengthCoefficientNanometer = Convert.ToUnit(1.0, Unit.nm, Unit.m);            
            double lengthCoefficientKilometer = Convert.ToUnit(1.0, Unit.km, Unit.m);            
            double result = picosecondsByNanometersNanometers * (timeCoefficient / (lengthCoefficientNanometer * lengthCoefficientKilometer));
            return result;
        }

        public double ConvertToPsBySqrtKm(double secondsByMetersSqrtMeters)
        {
            double timeCoefficient = Convert.ToUnit(1.0, Unit.s, Unit.ps);                    
            double lengthCoefficientKilometer = Convert.ToUnit(1.0, Unit.m, Unit.km);                            
            double result = secondsByMetersSqrtMeters * (timeCoefficient / Math.Sqrt(lengthCoefficientKilometer));
            return result;
        }
       
        public double ConvertToNm(double meters)
        {
           return Convert.ToUnit(meters, Unit.m, Unit.nm);
        }
       
        public double ConvertToM(double nanometers)
        {
           return Convert.ToUnit(nanometers, Unit.nm, Unit.m);
        }

        public double ConvertToSBySqrtM(double picosecondsBySqrtKilometers)
        {
            double timeCoefficient = Convert.ToUnit(1.0, Unit.ps, Unit.s);                            
            double lengthCoefficientKilometer = Convert.ToUnit(1.0, Unit.km, Unit.m);            
            double result = picosecondsBySqrtKilometers * (timeCoefficient / Math.Sqrt(lengthCoefficientKilometer));
            return result;
        }
    }
}

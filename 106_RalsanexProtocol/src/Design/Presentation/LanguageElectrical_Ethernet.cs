#region

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

#endregion

namespace Ralsanex.Protocol.Design.Presentation
{
    [StringTable("Electrical.Ethernet")]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    public class LanguageElectrical_Ethernet
    {
        private static ResourceManager resourceMan;
        public static readonly string ID = "Electrical.Ethernet";
        private static CultureInfo resourceCulture;

        internal LanguageElectrical_Ethernet()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.ElectricalRj45.Language.LanguageElectrical.Ethernet",
                        typeof (LanguageElectrical_Ethernet).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Electrical_CableMode
        {
            get { return ResourceManager.GetString("Electrical.CableMode", resourceCulture); }
        }

        public static string Electrical_CableMode_Mdi
        {
            get { return ResourceManager.GetString("Electrical.CableMode.Mdi", resourceCulture); }
        }

        public static string Electrical_CableMode_Mdix
        {
            get { return ResourceManager.GetString("Electrical.CableMode.Mdix", resourceCulture); }
        }

        public static string Electrical_CableModeDetection_AutoDetection
        {
            get { return ResourceManager.GetString("Electrical.CableModeDetection.AutoDetection", resourceCulture); }
        }

        public static string Electrical_CableModeDetection_Manual
        {
            get { return ResourceManager.GetString("Electrical.CableModeDetection.Manual", resourceCulture); }
        }

        public static string Electrical_Ethernet_Port_Crossover
        {
            get { return ResourceManager.GetString("Electrical.Ethernet.Port.Crossover", resourceCulture); }
        }
    }
}

namespace Ralsanex.Protocol.Design.Presentation {
    /// <summary>
    ///   Une classe de ressource fortement typée, destinée entre autres à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis relancez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [StringTable("Port")]
    public class LanguagePort {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LanguagePort() {
        }

        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.Port.Language.LanguagePort", typeof(LanguagePort).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à DETECT FAIL.
        /// </summary>
        public static string Port_EAutoNegotiationState_AutonegFaultTypeParallelDetectFail {
            get {
                return ResourceManager.GetString("Port.EAutoNegotiationState.AutonegFaultTypeParallelDetectFail", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à NEGOTIATING.
        /// </summary>
        public static string Port_EAutoNegotiationState_AutoNegotiationStateNegotiating {
            get {
                return ResourceManager.GetString("Port.EAutoNegotiationState.AutoNegotiationStateNegotiating", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etablissement de l&apos;identifiant de l&apos;interface ...
        /// </summary>
        public static string Port_InterfaceWaitMessage {
            get {
                return ResourceManager.GetString("Port.InterfaceWaitMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lien.
        /// </summary>
        public static string Port_Link {
            get {
                return ResourceManager.GetString("Port.Link", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface physique.
        /// </summary>
        public static string Port_PhysicalInterface {
            get {
                return ResourceManager.GetString("Port.PhysicalInterface", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant du port.
        /// </summary>
        public static string Port_PortId {
            get {
                return ResourceManager.GetString("Port.PortId", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etablissement de l&apos;identifiant du port ...
        /// </summary>
        public static string Port_PortIdWaitMessage {
            get {
                return ResourceManager.GetString("Port.PortIdWaitMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à OUT OF SERVICE: Le test en cours (BERT ou RFC) doit être arrêté avant de faire un changement d&apos;interface sur le Port.
        /// </summary>
        public static string Port_Presentation_Message_BERTandSmartLoopbackTests {
            get {
                return ResourceManager.GetString("Port.Presentation.Message.BERTandSmartLoopbackTests", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à OUT OF SERVICE.
        /// </summary>
        public static string Port_Presentation_Title_BERTandSmartLoopbackTests {
            get {
                return ResourceManager.GetString("Port.Presentation.Title.BERTandSmartLoopbackTests", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Duplex.
        /// </summary>
        public static string Port_Presentation_Title_Duplex {
            get {
                return ResourceManager.GetString("Port.Presentation.Title.Duplex", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Advanced Auto Negotiation - RX.
        /// </summary>
        public static string Port_Tab_AdvAutoRX {
            get {
                return ResourceManager.GetString("Port.Tab.AdvAutoRX", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Advanced Auto Negotiation - TX.
        /// </summary>
        public static string Port_Tab_AdvAutoTX {
            get {
                return ResourceManager.GetString("Port.Tab.AdvAutoTX", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical - RX.
        /// </summary>
        public static string Port_Tab_Electrical_RX {
            get {
                return ResourceManager.GetString("Port.Tab.Electrical.RX", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical - TX.
        /// </summary>
        public static string Port_Tab_Electrical_TX {
            get {
                return ResourceManager.GetString("Port.Tab.Electrical.TX", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Network.
        /// </summary>
        public static string Port_Tab_Network {
            get {
                return ResourceManager.GetString("Port.Tab.Network", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical.
        /// </summary>
        public static string Port_Tab_Optical {
            get {
                return ResourceManager.GetString("Port.Tab.Optical", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical - RX.
        /// </summary>
        public static string Port_Tab_Optical_RX {
            get {
                return ResourceManager.GetString("Port.Tab.Optical.RX", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical - TX.
        /// </summary>
        public static string Port_Tab_Optical_TX {
            get {
                return ResourceManager.GetString("Port.Tab.Optical.TX", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port Set-Up.
        /// </summary>
        public static string Port_Tab_PortSetUp {
            get {
                return ResourceManager.GetString("Port.Tab.PortSetUp", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port.
        /// </summary>
        public static string Port_Title_Port {
            get {
                return ResourceManager.GetString("Port.Title.Port", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port RX.
        /// </summary>
        public static string Port_Title_PortRX {
            get {
                return ResourceManager.GetString("Port.Title.PortRX", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port TX.
        /// </summary>
        public static string Port_Title_PortTX {
            get {
                return ResourceManager.GetString("Port.Title.PortTX", resourceCulture);
            }
        }
        
        public static readonly string ID = "Port";
    }
}

namespace UpdateManager.Definitions.Properties {
    /// <summary>
    ///   Klasa zasobu z określonymi ciągami itd. dla lokalizacji itp.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UpdateManager.Definitions.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków wyszukiwania zasobów za pomocą tej silnie typowanej klasy zasobów.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ErrorCode_120 {
            get {
                return ResourceManager.GetString("ErrorCode_120", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1259 {
            get {
                return ResourceManager.GetString("ErrorCode_1259", resourceCulture);
            }
        }
        
        internal static string ErrorCode_13 {
            get {
                return ResourceManager.GetString("ErrorCode_13", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1601 {
            get {
                return ResourceManager.GetString("ErrorCode_1601", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1602 {
            get {
                return ResourceManager.GetString("ErrorCode_1602", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1603 {
            get {
                return ResourceManager.GetString("ErrorCode_1603", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1604 {
            get {
                return ResourceManager.GetString("ErrorCode_1604", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1605 {
            get {
                return ResourceManager.GetString("ErrorCode_1605", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1606 {
            get {
                return ResourceManager.GetString("ErrorCode_1606", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1607 {
            get {
                return ResourceManager.GetString("ErrorCode_1607", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1608 {
            get {
                return ResourceManager.GetString("ErrorCode_1608", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1609 {
            get {
                return ResourceManager.GetString("ErrorCode_1609", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1610 {
            get {
                return ResourceManager.GetString("ErrorCode_1610", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1611 {
            get {
                return ResourceManager.GetString("ErrorCode_1611", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1612 {
            get {
                return ResourceManager.GetString("ErrorCode_1612", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1613 {
            get {
                return ResourceManager.GetString("ErrorCode_1613", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1614 {
            get {
                return ResourceManager.GetString("ErrorCode_1614", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1616 {
            get {
                return ResourceManager.GetString("ErrorCode_1616", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1618 {
            get {
                return ResourceManager.GetString("ErrorCode_1618", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1619 {
            get {
                return ResourceManager.GetString("ErrorCode_1619", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1620 {
            get {
                return ResourceManager.GetString("ErrorCode_1620", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1621 {
            get {
                return ResourceManager.GetString("ErrorCode_1621", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1622 {
            get {
                return ResourceManager.GetString("ErrorCode_1622", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1623 {
            get {
                return ResourceManager.GetString("ErrorCode_1623", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1624 {
            get {
                return ResourceManager.GetString("ErrorCode_1624", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1625 {
            get {
                return ResourceManager.GetString("ErrorCode_1625", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1626 {
            get {
                return ResourceManager.GetString("ErrorCode_1626", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1627 {
            get {
                return ResourceManager.GetString("ErrorCode_1627", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1628 {
            get {
                return ResourceManager.GetString("ErrorCode_1628", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1629 {
            get {
                return ResourceManager.GetString("ErrorCode_1629", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1630 {
            get {
                return ResourceManager.GetString("ErrorCode_1630", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1631 {
            get {
                return ResourceManager.GetString("ErrorCode_1631", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1632 {
            get {
                return ResourceManager.GetString("ErrorCode_1632", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1633 {
            get {
                return ResourceManager.GetString("ErrorCode_1633", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1634 {
            get {
                return ResourceManager.GetString("ErrorCode_1634", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1635 {
            get {
                return ResourceManager.GetString("ErrorCode_1635", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1636 {
            get {
                return ResourceManager.GetString("ErrorCode_1636", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1637 {
            get {
                return ResourceManager.GetString("ErrorCode_1637", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1638 {
            get {
                return ResourceManager.GetString("ErrorCode_1638", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1639 {
            get {
                return ResourceManager.GetString("ErrorCode_1639", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1640 {
            get {
                return ResourceManager.GetString("ErrorCode_1640", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1641 {
            get {
                return ResourceManager.GetString("ErrorCode_1641", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1642 {
            get {
                return ResourceManager.GetString("ErrorCode_1642", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1643 {
            get {
                return ResourceManager.GetString("ErrorCode_1643", resourceCulture);
            }
        }
        
        internal static string ErrorCode_1644 {
            get {
                return ResourceManager.GetString("ErrorCode_1644", resourceCulture);
            }
        }
        
        internal static string ErrorCode_3010 {
            get {
                return ResourceManager.GetString("ErrorCode_3010", resourceCulture);
            }
        }
        
        internal static string ErrorCode_87 {
            get {
                return ResourceManager.GetString("ErrorCode_87", resourceCulture);
            }
        }
        
        internal static string ErrorCode101 {
            get {
                return ResourceManager.GetString("ErrorCode101", resourceCulture);
            }
        }
        
        internal static string ErrorCode102 {
            get {
                return ResourceManager.GetString("ErrorCode102", resourceCulture);
            }
        }
        
        internal static string ErrorCode103 {
            get {
                return ResourceManager.GetString("ErrorCode103", resourceCulture);
            }
        }
        
        internal static string ErrorCode104 {
            get {
                return ResourceManager.GetString("ErrorCode104", resourceCulture);
            }
        }
        
        internal static string ErrorCode105 {
            get {
                return ResourceManager.GetString("ErrorCode105", resourceCulture);
            }
        }
        
        internal static string ErrorCode106 {
            get {
                return ResourceManager.GetString("ErrorCode106", resourceCulture);
            }
        }
        
        internal static string ErrorCode107 {
            get {
                return ResourceManager.GetString("ErrorCode107", resourceCulture);
            }
        }
        
        internal static string ErrorCode1648 {
            get {
                return ResourceManager.GetString("ErrorCode1648", resourceCulture);
            }
        }
        
        internal static string ErrorCode1711 {
            get {
                return ResourceManager.GetString("ErrorCode1711", resourceCulture);
            }
        }
        
        internal static string ErrorCode1714 {
            get {
                return ResourceManager.GetString("ErrorCode1714", resourceCulture);
            }
        }
        
        internal static string ErrorCodeCode_1602 {
            get {
                return ResourceManager.GetString("ErrorCodeCode_1602", resourceCulture);
            }
        }
        
        internal static string General_ThisProductMayhave {
            get {
                return ResourceManager.GetString("General_ThisProductMayhave", resourceCulture);
            }
        }
        
        internal static string InvalidGUIDMessage {
            get {
                return ResourceManager.GetString("InvalidGUIDMessage", resourceCulture);
            }
        }
        
        internal static string Log_AnErrorOccured {
            get {
                return ResourceManager.GetString("Log_AnErrorOccured", resourceCulture);
            }
        }
        
        internal static string Log_AnErrorOccuredRemove {
            get {
                return ResourceManager.GetString("Log_AnErrorOccuredRemove", resourceCulture);
            }
        }
        
        internal static string Log_ConfigurationRemoving {
            get {
                return ResourceManager.GetString("Log_ConfigurationRemoving", resourceCulture);
            }
        }
        
        internal static string Log_ErrorCode {
            get {
                return ResourceManager.GetString("Log_ErrorCode", resourceCulture);
            }
        }
        
        internal static string Log_ErrorDetails {
            get {
                return ResourceManager.GetString("Log_ErrorDetails", resourceCulture);
            }
        }
        
        internal static string Log_HasBeenInstall {
            get {
                return ResourceManager.GetString("Log_HasBeenInstall", resourceCulture);
            }
        }
        
        internal static string Log_HasBeenRemoved {
            get {
                return ResourceManager.GetString("Log_HasBeenRemoved", resourceCulture);
            }
        }
        
        internal static string Log_Installing {
            get {
                return ResourceManager.GetString("Log_Installing", resourceCulture);
            }
        }
        
        internal static string Log_NoGUIDMessage {
            get {
                return ResourceManager.GetString("Log_NoGUIDMessage", resourceCulture);
            }
        }
        
        internal static string Log_NullGUIDMessage {
            get {
                return ResourceManager.GetString("Log_NullGUIDMessage", resourceCulture);
            }
        }
        
        internal static string Log_Removing {
            get {
                return ResourceManager.GetString("Log_Removing", resourceCulture);
            }
        }
        
        internal static string ManageConfig_CurrentConfiguration {
            get {
                return ResourceManager.GetString("ManageConfig_CurrentConfiguration", resourceCulture);
            }
        }
        
        internal static string Registry_CopyrightFrom {
            get {
                return ResourceManager.GetString("Registry_CopyrightFrom", resourceCulture);
            }
        }
        
        internal static string Registry_CopyrightTo {
            get {
                return ResourceManager.GetString("Registry_CopyrightTo", resourceCulture);
            }
        }
        
        internal static string Registry_ProductName {
            get {
                return ResourceManager.GetString("Registry_ProductName", resourceCulture);
            }
        }
        
        internal static string Registry_Version {
            get {
                return ResourceManager.GetString("Registry_Version", resourceCulture);
            }
        }
        
        internal static string SettingsView_Location {
            get {
                return ResourceManager.GetString("SettingsView_Location", resourceCulture);
            }
        }
        
        internal static string UMService_ServiceErrorMessage {
            get {
                return ResourceManager.GetString("UMService_ServiceErrorMessage", resourceCulture);
            }
        }
        
        internal static string UMService_ServiceErrorMessage1 {
            get {
                return ResourceManager.GetString("UMService_ServiceErrorMessage1", resourceCulture);
            }
        }
        
        internal static string UMService_ServiceErrorMessageHeader {
            get {
                return ResourceManager.GetString("UMService_ServiceErrorMessageHeader", resourceCulture);
            }
        }
    }
}

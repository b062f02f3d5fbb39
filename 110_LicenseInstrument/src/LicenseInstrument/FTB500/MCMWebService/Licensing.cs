namespace LicenseInstrument.FTB500.MCMWebService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Client of the maintenance contract licensing web service (Settings: LicenseInstrument_FTB500_MCMWebService_Licensing);
    /// GetLicense returns the unit's licensing document as XML.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "LicensingSoap", Namespace = "http://ws.dorlerex.com/software")]
    public class Licensing : SoapHttpClientProtocol
    {
        public Licensing()
        {
            this.Url = global::LicenseInstrument.FTB500.Properties.Settings.Default.LicenseInstrument_FTB500_MCMWebService_Licensing;
        }

        [SoapDocumentMethodAttribute("http://ws.dorlerex.com/software/GetLicense", RequestNamespace = "http://ws.dorlerex.com/software", ResponseNamespace = "http://ws.dorlerex.com/software", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetLicense()
        {
            object[] results = this.Invoke("GetLicense", new object[0]);
            return ((string)(results[0]));
        }
    }
}

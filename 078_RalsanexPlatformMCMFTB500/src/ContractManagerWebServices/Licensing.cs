namespace ContractManagerWebServices
{
    using System.Net;

    /// <summary>
    /// The contract licensing web service, signed in with the My DORLEREX account. It is 110's
    /// proxy (LicenseInstrument.FTB500.MCMWebService.Licensing), whose setting gives the address.
    /// </summary>
    public class Licensing : LicenseInstrument.FTB500.MCMWebService.Licensing
    {
        public Licensing(string userName, string password)
        {
            Credentials = new NetworkCredential(userName, password);
        }
    }
}

// Stand-in for the maintenance contract licensing web service that 110's MCMWebService.Licensing
// proxy (and 078's ContractManagerWebServices.Licensing, signed in with a My DORLEREX account) calls
// (SOAP GetLicense). That service is a licence server that can't be had here; this one holds no
// accounts and refuses every call with a SOAP fault.
namespace Ralsanex.Platform.MCM.LicensingWebService
{
    using System;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Listens on the loopback address given as the first argument, by default the one 078's
    /// .config gives 110's setting LicenseInstrument_FTB500_MCMWebService_Licensing.
    /// </summary>
    public static class LicensingWebService
    {
        private const string Fault =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>" +
            "<faultcode>soap:Client</faultcode>" +
            "<faultstring>User name or password incorrect. Please retry or contact the service desk.</faultstring><detail />" +
            "</soap:Fault></soap:Body></soap:Envelope>";

        public static int Main(string[] args)
        {
            Uri url = new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:45291/software/Licensing.asmx");
            if (url.IsLoopback == false)
            {
                Console.WriteLine("The address must name this machine: {0}", url);
                return 1;
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url.GetLeftPart(UriPartial.Authority) + "/");
            listener.Start();
            Console.WriteLine("Contract licensing web service stand-in on {0}: every call is refused.", url);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Console.WriteLine("{0} {1}: refused", context.Request.Headers["SOAPAction"], context.Request.Url);
                byte[] body = Encoding.UTF8.GetBytes(Fault);
                context.Response.StatusCode = 500;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}

// Stand-in for the trial web service that 023's TrialServiceProxy calls (SOAP GetTrial). That service
// is a licence server that can't be had here; this one refuses every call with a SOAP fault.
namespace Ralsanex.Kernos.Licensing.TrialWebService
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Listens on the address of TrialServiceUrl.txt in the working directory, the override file that
    /// 023 reads, which must name this machine (for example http://127.0.0.1:45290/trial/trial.asmx).
    /// It holds no accounts, so no credentials are accepted.
    /// </summary>
    public static class TrialWebService
    {
        private const string Fault =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>" +
            "<faultcode>soap:Client</faultcode>" +
            "<faultstring>The user name or password is not valid. #(PasswordOrUserNameIsInvalid)</faultstring><detail />" +
            "</soap:Fault></soap:Body></soap:Envelope>";

        public static int Main(string[] args)
        {
            Uri url = new Uri(File.ReadAllText("TrialServiceUrl.txt").Trim());
            if (url.IsLoopback == false)
            {
                Console.WriteLine("TrialServiceUrl.txt must name this machine: {0}", url);
                return 1;
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url.GetLeftPart(UriPartial.Authority) + "/");
            listener.Start();
            Console.WriteLine("Trial web service stand-in on {0}: every call is refused.", url);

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

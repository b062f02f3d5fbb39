/*
 * Calls the trial SOAP web service and converts between its generated types and the licensing
 * library's own types. The endpoint URL is read once from TrialServiceUrl.txt in the current
 * working directory. It falls back to the built-in default when that file is missing, unreadable
 * or empty. The SOAP client is built lazily with that URL. GetTrial converts the target identity,
 * invokes the service, and turns certificate trust failures and SOAP faults into more descriptive
 * exceptions.
 */
namespace Ralsanex.Kernos.Licensing.Extensions.Services
{
    using System;
    using System.IO;
    using System.Net;

    using Ralsanex.Kernos.Licensing.Data;
    using Ralsanex.Kernos.Licensing.Extensions.Exceptions;
    using Ralsanex.Kernos.Licensing.PlatformDetection;

    internal class TrialServiceProxy : ITrialService
    {
        internal const string DefaultServiceUrl = "https://ws.dorlerex.com/trial/trial.asmx";
        internal const string TrialUrlOverrideFile = "TrialServiceUrl.txt";

        private string serviceUrl;

        private TrialService.Trial service;

        protected static string ReadUrlFile()
        {
            try
            {
                // The file's whole content is used as the URL as is, with no trimming of spaces or
                // newlines.
                var result = File.ReadAllText(TrialUrlOverrideFile);
                return result;
            }
            catch (Exception)
            {
                // Any read error counts as "no override", and the default URL is used instead.
                return null;
            }
        }

        internal string ServiceUrl
        {
            get
            {
                // The URL is cached after the first read, so later edits to the file affect only a
                // new proxy instance.
                if (this.serviceUrl == null)
                {
                    var result = ReadUrlFile();
                    if (string.IsNullOrEmpty(result))
                    {
                        result = DefaultServiceUrl;
                    }

                    this.serviceUrl = result;
                }

                return this.serviceUrl;
            }
        }

        internal TrialService.Trial Service
        {
            get
            {
                if (this.service == null)
                {
                    this.service = new TrialService.Trial();
                    // This replaces the URL that the generated client takes from application
                    // settings in its constructor.
                    this.service.Url = this.ServiceUrl;
                }

                return this.service;
            }
        }

        public LicensingDocument GetTrial(int trialIdentifier, TargetIdentification targetIdentification, TrialService.Credentials credentials)
        {
            TrialService.LicensingDocument response;

            var soapTarget = TrialService.TargetIdentification.FromLocalObject(targetIdentification);

            try
            {
                response = this.Service.GetTrial(trialIdentifier, soapTarget, credentials);
            }
            catch (WebException webException)
            {
                // TrustFailure means the server certificate could not be validated. Any other web
                // error is rethrown unchanged with its stack trace kept.
                if (webException.Status == WebExceptionStatus.TrustFailure)
                {
                    throw new Exception("The SSL certificate could not be validated. Ensure that your system date and time are valid. If the problem persists, contact DORLEREX.", webException);
                }
                else
                {
                    throw;
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // A SOAP fault becomes a ServiceException or a subclass chosen from the fault
                // message, such as AccountLockedException.
                var parser = new ExceptionParser();
                var parsedException = parser.Parse(ex);
                throw parsedException;
            }

            // This line is reached only on success, and it copies the SOAP LicensingDocument field
            // by field into the local type.
            var result = response.ToLocalObject();

            return result;
        }
    }
}

namespace Ralsanex.Kernos.Licensing.Extensions.TrialService
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    using Ralsanex.Kernos.Licensing.Extensions.Properties;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "TrialSoap", Namespace = "http://ws.dorlerex.com/trial")]
    public class Trial : SoapHttpClientProtocol 
    {
        private System.Threading.SendOrPostCallback GetTrialOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public Trial()
        {
            this.Url = global::Ralsanex.Kernos.Licensing.Extensions.Properties.Settings.Default.Ralsanex_Kernos_Licensing_Extensions_TrialService_Trial;
            if ((this.IsLocalFileSystemWebService(this.Url) == true))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                    && (this.useDefaultCredentialsSetExplicitly == false)) 
                    && (this.IsLocalFileSystemWebService(value) == false)))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get
            {
                return base.UseDefaultCredentials;
            }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event GetTrialCompletedEventHandler GetTrialCompleted;

        [SoapDocumentMethodAttribute("http://ws.dorlerex.com/trial/GetTrial", RequestNamespace="http://ws.dorlerex.com/trial", ResponseNamespace="http://ws.dorlerex.com/trial", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LicensingDocument GetTrial(int trialIdentifier, TargetIdentification targetIdentification, Credentials credentials) 
        {
            object[] results = this.Invoke("GetTrial", new object[] {
                        trialIdentifier,
                        targetIdentification,
                        credentials});
            return ((LicensingDocument)(results[0]));
        }
        
        public void GetTrialAsync(int trialIdentifier, TargetIdentification targetIdentification, Credentials credentials) 
        {
            this.GetTrialAsync(trialIdentifier, targetIdentification, credentials, null);
        }

        public void GetTrialAsync(int trialIdentifier, TargetIdentification targetIdentification, Credentials credentials, object userState) 
        {
            if ((this.GetTrialOperationCompleted == null)) 
            {
                this.GetTrialOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTrialOperationCompleted);
            }
            this.InvokeAsync("GetTrial", new object[] {
                        trialIdentifier,
                        targetIdentification,
                        credentials}, this.GetTrialOperationCompleted, userState);
        }
        
        private void OnGetTrialOperationCompleted(object arg) 
        {
            if ((this.GetTrialCompleted != null)) 
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                GetTrialCompleted(this, new GetTrialCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) 
        {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) 
        {
            if (((url == null) 
                        || (url == string.Empty)))
            {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0)))
            {
                return true;
            }
            return false;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetTrialCompletedEventHandler(object sender, GetTrialCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetTrialCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetTrialCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public LicensingDocument Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((LicensingDocument)(this.results[0]));
            }
        }
    }
}

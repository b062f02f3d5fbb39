using System.Xml.Serialization;
using Ralsanex;
using Ralsanex.Catalog.Accounts;


namespace Ralsanex.Catalog.Jobs
{
    class JobElementClient : BaseClient
    {
        private const string CREATE_API = "/JobManager/JobElement/Create";

        public JobElementClient(string server, Profile profile,string workspace)
            :base(server,profile,workspace)
        {
            
        }
        
        public JobElement Create(string jobId, string name, string user, string identicationScheme)
        {
            if (profile == null)
            {
                return null;
            }

            // The name and user are URL encoded; the other parameters are appended as given.
            // Returns null when there is no profile, and no request is sent.
            string uri = PROTOCOL + server + CREATE_API + "?jobid=" + jobId + "&name=" + System.Uri.EscapeDataString(name) + "&user=" + System.Uri.EscapeDataString(user) + "&identicationScheme=" + identicationScheme +"&xml=true";

            return GetXml<JobElement>(uri);
        }    
    }
}

/*
 * Contract shared by the real FMS token handler and its no-op variant, exposed through
 * FmsAuthentication.Current.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    public interface IFmsAuthentication
    {
        string FmsAccessToken { get; }
        void ReadInfo();
        void SaveInfo();
        void DeleteInfo();
        void AuthenticateFmsUser(string userId, string password, string account, string tfsIdToken);
        void RefreshExpiry();
        bool RefreshToken();
    }
}

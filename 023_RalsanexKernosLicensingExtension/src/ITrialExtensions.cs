/*
 * Public contract for requesting a trial by identifier with a user's name and password.
 */
namespace Ralsanex.Kernos.Licensing.Extensions
{
    public interface ITrialExtensions
    {
        void GetTrial(int identifier, string userName, string password);
    }
}

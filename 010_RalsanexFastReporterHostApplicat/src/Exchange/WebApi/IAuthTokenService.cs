/*
 * A public contract with one method that returns a token as a string.
 */
namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    public interface IAuthTokenService
    {
        string GetToken();
    }
}

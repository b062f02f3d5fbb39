/*
 * Carries an authentication token response whose snake_case property names match the token fields
 * they hold.
 */
namespace Ralsanex.FastReporter.ContractLayer.Classes
{
	public class AuthenticatClientResponse
	{
		public string access_token { get; set; }

		public string refresh_token { get; set; }

		public string scope { get; set; }

		public string id_token { get; set; }

		public string token_type { get; set; }

		public int expires_in { get; set; }
	}
}

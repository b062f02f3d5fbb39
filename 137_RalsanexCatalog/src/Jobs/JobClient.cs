using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
	/// <summary>
	/// Adds nothing to BaseClient; it exists to give job requests their own type.
	/// </summary>
	class JobClient: BaseClient
	{
		public JobClient(string server, Accounts.Profile profile, string workspace)
			: base(server, profile, workspace)
		{
		}
	}
}

using System.Security.AccessControl;
using System.Security.Principal;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Provides static "Is Configuration Editable" function.
	/// </summary>
	public static class ConfigAllowedPermission
	{
		/// <summary>
		/// Returns true if configuration is allowed to be edit/changed.
		/// </summary>
		/// <param name="configFileName">Settings configuration file name.</param>
		/// <param name="isFromMeasurement">If true configuration can not be edit (e.g. when measurement session is active).</param>
		public static bool IsConfigurationEditable(string configFileName, bool isFromMeasurement)
		{
			// Configuration can not be edit when measurement session is active
			if (isFromMeasurement)
			{
				return false;
			}

			try
			{
				// Config file does not exist
				if (!System.IO.File.Exists(configFileName))
				{
					return false;
				}

				// Configuration file is set as read-only
				System.IO.FileAttributes attributes = System.IO.File.GetAttributes(configFileName);
				if ((attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
				{
					return false;
				}

				// Retrieve the access control list for config file and create access rule
				AuthorizationRuleCollection rules = System.IO.File.GetAccessControl(configFileName).GetAccessRules(true, true, typeof(SecurityIdentifier));

				// Return collection of groups of the current (windows) user
				IdentityReferenceCollection groups;
				string user;
				using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
				{
					groups = identity.Groups;
					user = identity.User.Value;
				}

				// Check through all the rules in the rules collection to see it the current user had permission
				int i;
				for (i = 0; i < rules.Count; i++)
				{
					FileSystemAccessRule rule = (FileSystemAccessRule)rules[i];
					if (groups.Contains(rule.IdentityReference) || (rule.IdentityReference.Value == user))
					{
						if ((rule.AccessControlType == AccessControlType.Deny) && ((rule.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData))
						{
							return false;
						}
					}
				}
				for (i = 0; i < rules.Count; i++)
				{
					FileSystemAccessRule rule = (FileSystemAccessRule)rules[i];
					if (groups.Contains(rule.IdentityReference) || (rule.IdentityReference.Value == user))
					{
						if ((rule.AccessControlType == AccessControlType.Allow) && ((rule.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData))
						{
							return true;
						}
					}
				}
			}
			catch
			{
			}

			// Default value
			return false;
		}
	}
}

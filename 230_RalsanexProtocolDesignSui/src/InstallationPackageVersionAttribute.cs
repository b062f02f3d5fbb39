/*
 * Class attribute holding one version string given to its constructor and returning it unchanged
 * through a read-only property; derived classes inherit it, and a class may carry it only once.
 */
using System;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Use this attribute on all SUI Classes
	/// </summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple=false, Inherited=true)]
	public sealed class InstallationPackageVersionAttribute : Attribute
	{
		private string m_installationPackageVersion = string.Empty;
		
		/// <summary>
		/// Being private, this constructor forces every use of the attribute to supply a version
		/// argument.
		/// </summary>
		private InstallationPackageVersionAttribute()
		{
		}
		
		public InstallationPackageVersionAttribute(string installationPackageVersion)
		{
			m_installationPackageVersion = installationPackageVersion;
		}
		
		public string InstallationPackageVersion
		{
			get
			{
				return m_installationPackageVersion;
			}
		}

	}
}

/*
 * Creates the shell's controller only after checking that the shell is supported. It fetches the
 * resources named by the support provider and initializes them just for the support check, then
 * uninitializes them. It throws if the check failed; otherwise the shell creator builds the
 * controller from the same support provider.
 */
using System;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
	/// <summary>
	/// 
	/// </summary>
	internal sealed class ShellRunnerFactory : IShellRunnerFactory
	{
		//
		#region Constructor(s)

		public ShellRunnerFactory (IShellCreator shellCreator, IShellSupportProvider supportProvider, IResourcesProvider resourcesProvider)
		{
			m_shellCreator = shellCreator;
			m_shellSupportProvider = supportProvider;
			m_resourcesProvider = resourcesProvider;
		}

		#endregion


		//
		#region IShellRunnerFactory Implementation(s)

		/// <summary>
		/// 
		/// </summary>
		public IClientUnitController CreateShellController ()
		{
			IClientResourcesCtrl shellResources = m_resourcesProvider.GetSupportProviderResources (m_shellSupportProvider.Name);

			shellResources.Initialize ();
			bool shellIsSupported = m_shellSupportProvider.DetermineIfSupported (shellResources);
			// The resources are uninitialized before the guard below runs, so they are closed
			// whether or not the shell turns out to be supported.
			shellResources.Uninitialize ();

			Guard.ThrowIfFalse (shellIsSupported, new ApplicationException ("The shell is not supported, you should ensure that there is at least one supported unit presentation."));
			
			return m_shellCreator.Create (m_shellSupportProvider);
		}

		#endregion


		//
		#region Private Field(s)

		private readonly IShellCreator m_shellCreator;
		private readonly IShellSupportProvider m_shellSupportProvider;
		private readonly IResourcesProvider m_resourcesProvider;

		#endregion
	}
}

/*
 * Clones a tree of browsers, from the shell through directors and scenario managers down to
 * scenarios, and looks browsers up in that tree by organization ID. Clone walks the original tree
 * level by level. At each level it builds a browser that holds a cloned model container and an
 * empty child dictionary, and it fills that dictionary as the loop goes deeper. The lookup methods
 * find a browser by climbing the ID's Parent chain: director first, then scenario manager, then
 * scenario. A portal returned by Clone is flagged as a clone and refuses to be cloned again.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	/// <summary>
	/// 
	/// </summary>
	internal sealed class ClientModelPortal : IClientModelPortal
	{
		//
		#region Constructor(s)

		/// <summary>
		/// 
		/// </summary>
		public ClientModelPortal (IShellBrowser shellBrowser)
		{
			Guard.ThrowIfParamNull (shellBrowser, "shellBrowser");

			ShellBrowser = shellBrowser;
		}

		#endregion


		//
		#region IClientModelPortal Implementation(s)

		/// <summary>
		/// 
		/// </summary>
		public IClientModelPortal Clone ()
		{
			// Only a portal built by the constructor may be cloned; the portal returned below has
			// the flag set, so calling Clone on it throws.
			Guard.ThrowIfTrue (m_isAClone, new ApplicationException ("This Portal is already a clone and thus cannot be cloned again !!!"));

			// Each level's dictionary is created empty and handed to its cloned browser before it
			// is filled. The browser keeps that same dictionary, so the entries the loops add
			// later are what it exposes.
			Dictionary<OrganizationID, IDirectorBrowser> clonedDirectorBrowsersDictionnary = new Dictionary<OrganizationID, IDirectorBrowser> ();

			// The cloned shell keeps the original shell's OrganizationID but gets a cloned model
			// container in place of the original one.
			ClonedShellBrowser clonedShellBrowser = new ClonedShellBrowser (ShellBrowser.ServiceAccess.OrganizationID, ShellBrowser.ServiceAccess.ModelContainer.Clone (), clonedDirectorBrowsersDictionnary);

			foreach (KeyValuePair<OrganizationID, IDirectorBrowser> aDirectorPair in ShellBrowser.DirectorBrowserCollection)
			{
				Dictionary<OrganizationID, IScenarioManagerBrowser> clonedScenarioManagerBrowsersDictionnary = new Dictionary<OrganizationID, IScenarioManagerBrowser> ();

				// Cloned directors take their OrganizationID from the dictionary key, not from the
				// original browser's own OrganizationID.
				ClonedDirectorBrowser clonedDirectorBrowser = new ClonedDirectorBrowser (aDirectorPair.Key,
																						 aDirectorPair.Value.ServiceAccess.ModelContainer.Clone (),
																						 clonedScenarioManagerBrowsersDictionnary);

				foreach (KeyValuePair<OrganizationID, IScenarioManagerBrowser> aScenarioManagerPair in aDirectorPair.Value.ScenarioManagerBrowsersCollection)
				{
					Dictionary<OrganizationID, IScenarioBrowser> clonedScenarioBrowsersDictionnary = new Dictionary<OrganizationID, IScenarioBrowser> ();

					ClonedScenarioManagerBrowser clonedScenarioManagerBrowser = new ClonedScenarioManagerBrowser (aScenarioManagerPair.Key,
																												  aScenarioManagerPair.Value.ServiceAccess.ModelContainer.Clone (),
																												  clonedScenarioBrowsersDictionnary);

					// Scenarios are the leaves of the tree, so their clones carry no child
					// collection.
					foreach (KeyValuePair<OrganizationID, IScenarioBrowser> aScenarioPair in aScenarioManagerPair.Value.ScenarioBrowsersCollection)
					{
						ClonedScenarioBrowser clonedScenarioBrowser = new ClonedScenarioBrowser (aScenarioPair.Key, aScenarioPair.Value.ServiceAccess.ModelContainer.Clone ());

						clonedScenarioBrowsersDictionnary.Add (aScenarioPair.Key, clonedScenarioBrowser);
					}

					clonedScenarioManagerBrowsersDictionnary.Add (aScenarioManagerPair.Key, clonedScenarioManagerBrowser);
				}

				clonedDirectorBrowsersDictionnary.Add (aDirectorPair.Key, clonedDirectorBrowser);
			}

			// The object initializer sets m_isAClone after the constructor has stored the cloned
			// shell, which marks this result as not clonable again.
			return new ClientModelPortal (clonedShellBrowser) { m_isAClone = true };
		}

		/// <summary>
		/// 
		/// </summary>
		public IShellBrowser ShellBrowser
		{
			get;
			private set;
		}

		/// <summary>
		/// 
		/// </summary>
		public IDirectorBrowser GetDirectorBrowser (OrganizationID organizationID)
		{
			// Looks a director up directly by its ID in the shell's collection; a missing key is
			// reported by the dictionary indexer, which for the cloned Dictionary is a
			// KeyNotFoundException.
			return ShellBrowser.DirectorBrowserCollection[organizationID];
		}

		/// <summary>
		/// 
		/// </summary>
		public IScenarioManagerBrowser GetScenarioManagerBrowser (OrganizationID organizationID)
		{
			// The director is found through the ID's Parent, then the scenario manager by the ID
			// itself.
			return ShellBrowser.DirectorBrowserCollection[organizationID.Parent].ScenarioManagerBrowsersCollection[organizationID];
		}

		/// <summary>
		/// 
		/// </summary>
		public IScenarioBrowser GetScenarioBrowser (OrganizationID organizationID)
		{
			// Walks two parents up. For a scenario ID S whose Parent is manager M, whose Parent is
			// director D, it reads directors[D], then that director's managers[M], then that
			// manager's scenarios[S].
			return ShellBrowser.DirectorBrowserCollection[organizationID.Parent.Parent].ScenarioManagerBrowsersCollection[organizationID.Parent].ScenarioBrowsersCollection[organizationID];
		}

		#endregion


		//
		#region Private Class(es)

		private abstract class ClonedBrowser : IClientUnitBrowser, IClientUnitServiceAccess
		{
			//
			#region Constructor(s)

			protected ClonedBrowser (OrganizationID organizationID, IModelContainer clonedModelContainer)
			{
				// Each cloned browser serves as its own service access, so
				// ServiceAccess.OrganizationID and ServiceAccess.ModelContainer read the values
				// set here.
				ServiceAccess = this;
				OrganizationID = organizationID;
				ModelContainer = clonedModelContainer;
			}

			#endregion


			//
			#region IClientUnitBrowser Implementation(s)

			/// <summary>
			/// 
			/// </summary>
			public IClientUnitServiceAccess ServiceAccess
			{
				get;
				private set;
			}

			/// <summary>
			/// 
			/// </summary>
			public OrganizationID OrganizationID
			{
				get;
				private set;
			}

			/// <summary>
			/// 
			/// </summary>
			public IModelContainer ModelContainer
			{
				get;
				private set;
			}

			#endregion
		}

		private sealed class ClonedShellBrowser : ClonedBrowser, IShellBrowser
		{
			//
			#region Constructor(s)

			public ClonedShellBrowser (OrganizationID organizationID, IModelContainer clonedModelContainer, IDictionary<OrganizationID, IDirectorBrowser> directorBrowsers)
				: base (organizationID, clonedModelContainer)
			{
				DirectorBrowserCollection = directorBrowsers;
			}

			#endregion


			//
			#region IShellBrowser Implementation(s)

			/// <summary>
			/// 
			/// </summary>
			public IDictionary<OrganizationID, IDirectorBrowser> DirectorBrowserCollection
			{
				get;
				private set;
			}

			#endregion
		}

		private sealed class ClonedDirectorBrowser : ClonedBrowser, IDirectorBrowser
		{
			//
			#region Constructor(s)

			public ClonedDirectorBrowser (OrganizationID organizationID, IModelContainer clonedModelContainer, IDictionary<OrganizationID, IScenarioManagerBrowser> scenarioManagerBrowsers)
				: base (organizationID, clonedModelContainer)
			{
				ScenarioManagerBrowsersCollection = scenarioManagerBrowsers;
			}

			#endregion


			//
			#region IDirectorBrowser Implementation(s)

			/// <summary>
			/// 
			/// </summary>
			public IDictionary<OrganizationID, IScenarioManagerBrowser> ScenarioManagerBrowsersCollection
			{
				get;
				private set;
			}

			#endregion
		}

		private sealed class ClonedScenarioManagerBrowser : ClonedBrowser, IScenarioManagerBrowser
		{
			//
			#region Constructor(s)

			public ClonedScenarioManagerBrowser (OrganizationID organizationID, IModelContainer clonedModelContainer, IDictionary<OrganizationID, IScenarioBrowser> scenarioBrowsers)
				: base (organizationID, clonedModelContainer)
			{
				ScenarioBrowsersCollection = scenarioBrowsers;
			}

			#endregion


			//
			#region IScenarioManagerBrowser Implementation(s)

			/// <summary>
			/// 
			/// </summary>
			public IDictionary<OrganizationID, IScenarioBrowser> ScenarioBrowsersCollection
			{
				get;
				private set;
			}

			#endregion
		}

		private sealed class ClonedScenarioBrowser : ClonedBrowser, IScenarioBrowser
		{
			public ClonedScenarioBrowser (OrganizationID organizationID, IModelContainer clonedModelContainer)
				: base (organizationID, clonedModelContainer)
			{ }
		}

		#endregion

		/// <summary>
		/// False for portals built by the constructor; only Clone sets it, through the object
		/// initializer.
		/// </summary>
		private bool m_isAClone;
	}
}

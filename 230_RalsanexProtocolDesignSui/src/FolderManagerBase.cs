using System.Collections;
using Ralsanex.Protocol.Services.Persistency;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Holds what a top folder shows: the settings of its pages and the priority order of its pages, and
	/// saves the settings with the folder. Derived managers add the pages a folder displays.
	/// </summary>
	public abstract class FolderManagerBase
	{
		protected TopFolder m_topFolder;
		protected PageSettings m_pageSettings = new PageSettings();
		protected ArrayList m_pagePriorityMap = new ArrayList();

		protected FolderManagerBase(TopFolder topFolder)
		{
			m_topFolder = topFolder;
		}

		public ArrayList PagePriorityMap
		{
			get { return m_pagePriorityMap; }
		}

		public PageSettings PageSettings
		{
			get { return m_pageSettings; }
		}

		/// <summary>Adds to the folder the pages that it displays.</summary>
		public virtual void AddPageDisplayAvailable()
		{
		}

		/// <summary>Brings the displayed pages up to date after the folder was restored.</summary>
		public virtual void UpdatePageDisplayAvailable()
		{
		}

		public virtual bool Serialize(DataModelWriter dataModel)
		{
			return m_pageSettings.Serialize(dataModel);
		}

		public virtual ushort Deserialize(DataModelReader dataModel)
		{
			return m_pageSettings.Deserialize(dataModel);
		}
	}
}

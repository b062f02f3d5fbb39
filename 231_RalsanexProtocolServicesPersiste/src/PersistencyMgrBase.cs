using System;


namespace Ralsanex.Protocol.Services.Persistency

{
	/// <summary>
	/// Summary description for MgrBase.
	/// </summary>
	public class PersistencyMgrBase
	{
        /// <summary>
        /// Both stay null in this base class; subclasses must create them, or every operation below
        /// returns false or 0.
        /// </summary>
        protected DataModelWriter   m_DataModelWriter;
        protected DataModelReader   m_DataModelReader;
        protected XmlDataModel      m_DataModel = new XmlDataModel();
        private ISerializableDataContainer             m_DataContainer;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="ISerializableDataContainer">data object, this persistency should handle. Needed for deserialization</param>
		public PersistencyMgrBase(ISerializableDataContainer ISerializableDataContainer)
		{
			m_DataContainer = ISerializableDataContainer;

			m_DataModelWriter = null;
			m_DataModelReader = null;
		}

		private PersistencyMgrBase()
		{
		}

		private PersistencyMgrBase(PersistencyMgrBase instancePersistencyMgrBase)
		{
		}

		/// <summary>
		/// fills the XmlDataModel by using the DataModelWriter
		/// </summary>
		/// <returns>succeeded or not</returns>
		public bool fillXMLDataModel()
		{
			// With no writer nothing is serialized and false is returned, so an unconfigured
			// manager cannot be told apart from a failed serialize.
			bool bResult = false;
			if (m_DataModelWriter != null)
			{
				// write data to model m_DataModel
				bResult = m_DataContainer.Serialize(m_DataModelWriter);
			}
			return bResult;
		}
		/// <summary>
		/// Reads data from XmlDataModel to container using DataModelReader
		/// </summary>
		/// <returns></returns>
		public ushort restoreXMLDataModel()
		{
			// Zero is returned both when there is no reader and when Deserialize itself returns
			// zero.
			ushort u16RetVal = 0;

			if (m_DataModelReader != null)
			{
				// read data from model m_DataModel into Harness Data Container
				u16RetVal = m_DataContainer.Deserialize(m_DataModelReader);
			}

			return u16RetVal;
		}
		/// <summary>
		/// Deletes all settings (contigured data) from data model
		/// </summary>
		/// <returns>true, if operation succeeded, else false</returns>
		public bool clearXMLDataModel()
		{
			bool bResult = false;

			// The path starts at the root element, so "DOCUMENT" is the root itself and every
			// setting below it is deleted.
			if ((m_DataModelWriter != null )
				&& ( m_DataModelWriter.FindNodeFromRoot("DOCUMENT"))
				&& (m_DataModelWriter.GetNumberOfChildNodes() > 0) )
				{
					bResult = m_DataModelWriter.DeleteAllChildCurrentNodes();
				}
			return bResult;
		}

		/// <summary>
		/// Sets the type of data (settings only, configured data only, or mixed - everything)
		/// that is to be persisted.
		/// </summary>
		/// <param name="nPersistencyTypeFlags">Type of settings to write to xml. Settings are combined binary. Use enum PersistencyTypeFlags.</param>
		/// <param name="nTestRelationFlags">Test they are related to. Combined binary. Use enum TestRelationFlags</param>
		public bool SetPersistencyType(PersistencyCommonDef.PersistencyTypeFlags nPersistencyTypeFlags, PersistencyCommonDef.TestRelationFlags nTestRelationFlags)
		{
			if (m_DataModelWriter != null)
			{
				// destination: XmlDataModel
				m_DataModelWriter.PersistencyTypeFlags = nPersistencyTypeFlags;
				m_DataModelWriter.TestRelationFlags = nTestRelationFlags;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Write data contained in string DataModel to XmlDataModel
		/// Doesn't change container. Has to be done by directly calling
		/// restoreXMLDataModel, which uses container throuh DataModelReader
		/// interface
		/// </summary>
		/// <param name="DataModel">data that should be imported to XmlDataModel as string</param>
		/// <returns></returns>
		public bool SetXMLDataModel(string DataModel)
		{
			if (m_DataModelReader != null)
			{
				// The bool from LoadFromString is ignored, and XmlException propagates, so true
				// here only means a reader exists.
				m_DataModelReader.LoadFromString(DataModel);
				return true;
			}
			return false;
		}
	}
}

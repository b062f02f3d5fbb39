using System.IO;

namespace Ralsanex.Protocol.Services.Persistency
{
	/// <summary>
	/// SuiPreferencesMgr as a child class of PersistencyMgrBase and opens needed
	/// SuiPreferences - file.
	/// </summary>
	public class SuiPreferencesMgr  : PersistencyMgrBase
	{
		private string m_suiPreferencesFileName;
        private string m_xmlApllicationPath;

		/// <summary>
		/// main contructor of this manager class
		/// opens SuiPreferences, if it exists and fills out instanceISerializableDataContainer
		/// if file doesn't exists, a new one is created
		/// </summary>
		/// <param name="instanceISerializableDataContainer">container to be used</param>
		/// <param name="filePath">PPSService path</param>
		/// <param name="IpAddress">IpAddress shows, that this file is specific for the PPS device</param>
		/// <param name="cardId">card ID</param>
		/// <param name="linkId">link ID</param>
		/// <param name="unitId">unit ID</param>
		/// <param name="slotId">slot ID</param>
        /// <param name="xmlApllicationPath">parent node name</param>
		public SuiPreferencesMgr(ISerializableDataContainer instanceISerializableDataContainer, 
            string filePath, string IpAddress, int cardId, int linkId, int unitId, int slotId, string xmlApllicationPath)
			: base(instanceISerializableDataContainer)
		{
            m_DataModelWriter = new DataModelWriter (m_DataModel);
            m_DataModelReader = new DataModelReader (m_DataModel);

            this.m_xmlApllicationPath = xmlApllicationPath;

			// Named per device address as well as slot, for example
			// SUIPreferences<ip>_C1_L2_U3_S4.cfg.
			this.m_suiPreferencesFileName = Path.Combine(filePath, 
				@"SUIPreferences" + IpAddress + "_C" + cardId + "_L" + linkId + 
				"_U" + unitId + "_S" + slotId + ".cfg");
		}



		/// <summary>
		/// loads the SuiPreferences-File
		/// </summary>
		/// <returns>true, if file exists and was opened..or false if create a new one, because it doesn't exists</returns>
		public bool Load()
		{
			bool bResult = false;
			string strFileContent;
			ValidFileAccess fileAccess = new ValidFileAccess();

			fileAccess.FileName = m_suiPreferencesFileName;
			fileAccess.SetFileOptions(true, false, false, true );

			// No try here, so a checksum mismatch reaches the caller as IOException.
			fileAccess.Load( out strFileContent );
			if( strFileContent != string.Empty )
			{
				SetXMLDataModel( strFileContent );
				if( m_DataModelReader.FindNodeFromRoot( this.m_xmlApllicationPath) )
				{
					bResult = true;
					restoreXMLDataModel();
				}
				else
					clearXMLDataModel();
			}
			return bResult;
		}


		/// <summary>
		/// save the SuiPreferences-File
		/// </summary>
		/// <returns>always true</returns>
		public bool Save()
		{
			ValidFileAccess fileAccess = new ValidFileAccess();

			fileAccess.FileName = m_suiPreferencesFileName;
			fileAccess.SetFileOptions(true, true, true, true );

            // delete all nodes of the root node first
            XmlDataModel instance = new XmlDataModel();
            // Replacing the model with a fresh empty document first means entries left from
            // earlier loads are not written again.
            string DataModel = instance.SaveToString();
            this.m_DataModelWriter.LoadFromString(DataModel);

            this.fillXMLDataModel();
			DataModel = m_DataModelWriter.SaveToString();
		
			// The return value is always true; a write failure shows up only as an exception.
			fileAccess.Save( DataModel );
			return true;
		}

        public string GenerateReportDataModel(string strDataModel)
        {
            // An empty input is replaced by a fresh empty document before serializing; a null
            // input throws.
            if (strDataModel.Length == 0)
            {
                //create a new DataModel
                XmlDataModel instance = new XmlDataModel();
                strDataModel = instance.SaveToString();
            }

            this.m_DataModelWriter.LoadFromString(strDataModel);
            this.fillXMLDataModel();
            strDataModel = m_DataModelWriter.SaveToString();

            return strDataModel;
        }

	}
}

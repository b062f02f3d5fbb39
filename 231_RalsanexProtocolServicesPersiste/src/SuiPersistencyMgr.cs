using System;

namespace Ralsanex.Protocol.Services.Persistency
{
	/// <summary>
	/// new persistency manager to be used by P4 SuI
	/// basic handling for saving and loading XML-files
	/// using DataModel as defined in ADRS and implemented
	/// in classes with the same name
	/// 
	/// SuiPersistencyMgr doesn't define the content of data handled,
	/// it just defines the interface to be used by the Container
	/// which uses its own DataModelWriter or DataModelReader
	/// </summary>
	public class SuiPersistencyMgr : PersistencyMgrBase
	{
		/// <summary>
		/// The values are 0 to 4 rather than separate bits, so OR-ing them gives other members and
		/// TXT_OUTPUT cannot be tested as a flag.
		/// </summary>
		[Flags]
		public enum OUTPUT_TYPE { TXT_OUTPUT, CSV_OUTPUT, HTML_OUTPUT, PDF_OUTPUT, CFG_OUTPUT};
		protected OUTPUT_TYPE	m_un8OutputType;	// TXT, CSV, HTML, PDF results output
        protected string m_xmlApplicationPath;

		/// <summary>
		/// main constructor
		/// </summary>
		/// <param name="instanceISerializableDataContainer">the container to hold our data</param>
        public SuiPersistencyMgr(ISerializableDataContainer instanceISerializableDataContainer) : base(instanceISerializableDataContainer)
        {
			m_DataModelWriter = new DataModelWriter( m_DataModel );
            m_DataModelReader = new DataModelReader( m_DataModel );
            m_xmlApplicationPath = null;
		}

        public string XMLApplicationPath
        {
            set { this.m_xmlApplicationPath = value; }
        }

        /// <summary>
		/// adjust the type of test results
		/// txt, pdf, csv
		/// adjust the test relation
		/// </summary>
		/// <param name="nOutput"></param>
		/// <param name="nTestRelation"></param>
		public void SetOutputType(OUTPUT_TYPE nOutput, PersistencyCommonDef.TestRelationFlags nTestRelation)
		{
			// Both branches set the same flags, so the output type does not affect what is
			// persisted.
			if( nOutput == OUTPUT_TYPE.CFG_OUTPUT)
			{
				SetPersistencyType( PersistencyCommonDef.PersistencyTypeFlags.InstrumentSettings | PersistencyCommonDef.PersistencyTypeFlags.TestSettings, nTestRelation);
			}
			else
			{
				SetPersistencyType( PersistencyCommonDef.PersistencyTypeFlags.InstrumentSettings | PersistencyCommonDef.PersistencyTypeFlags.TestSettings, nTestRelation);
			}
			// Stored only; nothing in this class reads it back.
			this.m_un8OutputType = nOutput;
		}
		/// <summary>
		/// saves XMLDataModel to file strFileName: the container is written into
		/// an empty data model, which is stored with its checksum
		/// </summary>
		/// <param name="strFileName"></param>
		/// <param name="testDataPath"></param>
		/// <returns>false when the container could not be serialized</returns>
		public virtual bool Save(string strFileName, string testDataPath)
		{
			string DataModel		= new XmlDataModel().SaveToString();

			m_DataModelWriter.LoadFromString(DataModel);
			if (!fillXMLDataModel())
			{
				return false;
			}
			ValidFileAccess fileAccess = new ValidFileAccess();
			fileAccess.Save(strFileName, m_DataModelWriter.SaveToString());
			return true;
		}
		/// <summary>
		/// reads XMLDataModel from file strFileName and restores the container from it;
		/// a file whose checksum does not match raises IOException
		/// </summary>
		/// <param name="strFileName">file to open</param>
		/// <param name="testDataPath">path for test specific data model</param>
		/// <param name="nTestNumber">test number of test, </param>
		/// <returns>the container's result, 0 for an empty file</returns>
		public virtual ushort Load(string strFileName, string testDataPath, int nTestNumber)
		{
			string strFileContent;
			ValidFileAccess fileAccess = new ValidFileAccess();
			fileAccess.FileName = strFileName;
			fileAccess.SetFileOptions(true, false, false, false);
			fileAccess.Load(out strFileContent);
			if (strFileContent == string.Empty)
			{
				return 0;
			}
			SetXMLDataModel(strFileContent);
			return restoreXMLDataModel();
		}
		/// <summary>
		/// implementation - specific function.
		/// does not save to any file.
		/// </summary>
		/// <param name="testDataPath">path of test data</param>
		/// <param name="nTestNumber">number of test</param>
		/// <returns></returns>
		public virtual string GenerateReportDataModel(string testDataPath, int nTestNumber)
		{
			return string.Empty;
		}


	}
}

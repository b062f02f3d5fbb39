using System;
using System.IO;
using System.Threading;

namespace Ralsanex.Protocol.Services.Persistency
{
	/// <summary>
	/// SuiPowerUpPersistencyMgr as a child class of SuiPersistencyMgr and it implements the 
	/// PowerUP - file-operations.
	/// </summary>
	public class SuiPowerUpPersistencyMgr : SuiPersistencyMgr, IDisposable
	{
		private string		m_PowerUpFileName;
		private bool		m_bNeedToSave;
		private Thread		m_updatePowerUpFileThread;
        /// <summary>
        /// Shadows nothing in the base; this private copy is the one used for the startup check and
        /// for the thread name.
        /// </summary>
        private string      m_xmlApllicationPath;

		/// <summary>
		/// main contructor of this manager class
		/// opens PowerUPFile, if it exists and fills out instanceISerializableDataContainer
		/// if file doesn't exists, a new one is created
		/// </summary>
		/// <param name="instanceISerializableDataContainer">container to be used</param>
		/// <param name="filePath">file path to powerUP-File</param>
		/// <param name="cardId">card ID</param>
		/// <param name="linkId">link ID</param>
		/// <param name="unitId">unit ID</param>
		/// <param name="slotId">slot ID</param>
        /// <param name="xmlApllicationPath">parent node name</param>
		public SuiPowerUpPersistencyMgr (ISerializableDataContainer instanceISerializableDataContainer,
                                        string filePath, int cardId, int linkId, int unitId, int slotId, string xmlApllicationPath)
			: base(instanceISerializableDataContainer)
		{
			string strFileContent = string.Empty;
			ValidFileAccess fileAccess = new ValidFileAccess();

            this.m_xmlApllicationPath = xmlApllicationPath;

			// One file per card, link, unit and slot, for example
			// SUIPersistencyBootFile_C1_L2_U3_S4.cfg.
			string powerUPFilename = @"SUIPersistencyBootFile_C" + cardId + "_L" + linkId + "_U" + unitId + "_S" + slotId + ".cfg";
			this.m_PowerUpFileName = Path.Combine(filePath, powerUPFilename);

			fileAccess.FileName = this.m_PowerUpFileName;
			// Checksum on and create on: a missing file is created empty and gives an empty string
			// instead of an error.
			fileAccess.SetFileOptions(true, false, false, true );
			//	result string contains complete/shortened data model
			//	for appl. path
			//	if appl. node path isn't available, returned string
			//	is set to string.Empty
			try
			{
				// A bad checksum raises IOException, which is dropped here, so the content stays
				// empty and the model starts fresh.
				fileAccess.Load( out strFileContent );
			}
			catch (IOException)
			{
				// we need the new, clean file. don't throw the exception any further.
			}
			finally
			{
				if( strFileContent != string.Empty )
				{
					SetXMLDataModel( strFileContent );
					// If the application node is absent, the loaded tree is discarded and not
					// restored into the container.
					if( m_DataModelReader.FindNodeFromRoot( this.m_xmlApllicationPath) )
					{
						restoreXMLDataModel();
					}
					else
					{
						this.clearXMLDataModel();
					}
				}
				// this thread will be responsible for saving the PowerUp-File.
				// it will save, if someone was calling UpdateDataModel and the thread exceeds one second sleep time.
				this.m_bNeedToSave = false;
				ThreadStart powerUpDelegat = new ThreadStart (updatePowerUpFile);
				m_updatePowerUpFileThread = new Thread (powerUpDelegat);
				this.m_updatePowerUpFileThread.Name = this.m_xmlApllicationPath + "PowerUP";
				// The thread starts in finally, so it runs even when the load failed.
				m_updatePowerUpFileThread.Start();
			}
		}

		/// <summary>
		/// this function must be called, if you changed a setting in the setting manager. the datamodel will be updated
		/// </summary>
		/// <param name="updatedObject">the object with the needed serialization function</param>
		/// <param name="bTestStarted">true - one test was started</param>
		/// <param name="Path">path of the setting</param>
		public void UpdateDataModel (ISerializableDataContainer updatedObject, bool bTestStarted, string Path)
		{
			lock (this)
			{
				// Before a test starts, the entry at Path is removed and not rewritten; an empty
				// Path removes nothing, yet a save is still flagged.
				if (bTestStarted == false)
				{
					if(Path.Length > 0)
					{
						if( m_DataModelWriter.FindNodeFromRoot( Path ))
						{
							m_DataModelWriter.DeleteCurrentNode();
						}
					}
				}
				else
				{
					updatedObject.Serialize (this.m_DataModelWriter);
				}
				// Setting the flag under the same lock as the model change means the saver never
				// writes half-updated data.
				this.m_bNeedToSave = true;
			}
		}

		/// <summary>
		/// this function must be called, if you changed a setting in the setting manager. the datamodel will be updated
		/// </summary>
		/// <param name="updatedObject">the object will the needed serialization function</param>
		/// <param name="bTestStarted">true - one test was started</param>
		public void UpdateDataModel (ISerializableDataContainer updatedObject, bool bTestStarted)
		{
			lock (this)
			{
				updatedObject.Serialize (this.m_DataModelWriter);
				this.m_bNeedToSave = true;
			}
		}
		/// <summary>
		/// this function saves the current model to the file
		/// </summary>
		private void saveToPowerUpFile()
		{
            ValidFileAccess fileAccess = new ValidFileAccess();
            fileAccess.FileName = m_PowerUpFileName;
            // Hidden, overwrite and create: each save replaces the whole file, appends the
            // checksum and hides the file.
            fileAccess.SetFileOptions(true, true, true, true);

            fileAccess.Save( m_DataModel.SaveToString() );
		}

		/// <summary>
		/// this is the thread, that's responsible for saving the PowerUp-Datamodel
		/// </summary>
		private void updatePowerUpFile()
		{
							
			// A thread checking its own IsAlive always sees true, so the loop ends only through
			// Abort from Dispose.
			while(m_updatePowerUpFileThread.IsAlive)
			{
				lock (this)
				{
					if( m_bNeedToSave )
					{
						// The save runs while holding the lock, so UpdateDataModel blocks for the
						// duration of the file write.
						saveToPowerUpFile();
						m_bNeedToSave = false;
					}
				}
				// wait 1 second, because the saving will be needed not time-critical
				Thread.Sleep (1000);
			}
		}
		/// <summary>
		/// this function is needed to kill all threads..
		/// at the end it cleans the datamodel and deletes the powerUP-File.
		/// </summary>
		public void Dispose()
		{
			// Kill of the thread
			m_updatePowerUpFileThread.Abort();
			// Abort takes effect at the next safe point, and the file is deleted only after the
			// thread has really finished.
			while( m_updatePowerUpFileThread.IsAlive )
			{
				// wait until, the thread is really killed - maybe it is in the middle 
				// of writing a file, to be closed down in the controlled way
				Thread.Sleep(1000);
			}

			//at the end the PowerUpFile must be deleted and the datamodel must be cleared
			clearXMLDataModel();
			try
			{
				// delete the file, it wasn't used for loading or saving
				// this is a little bit wasting of CPU power, but it doesn't hurts
				if( System.IO.File.Exists(m_PowerUpFileName) )
				{
					System.IO.File.Delete (this.m_PowerUpFileName);
				}
			}
			catch (System.IO.IOException)
			{
				// it doesn't matter, if it not exists, throw it not to the superior layer
			}
		}

	}
}

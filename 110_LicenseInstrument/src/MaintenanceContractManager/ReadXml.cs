namespace MaintenanceContractManager
{
    /// <summary>
    /// Class To read XML
    /// </summary>
    public class ReadXml
    {
        #region private members
        /// <summary>
        /// One XmlManager is shared by both reads; ReadLicensingXml reuses its fields and array, so
        /// calls on one instance should not overlap.
        /// </summary>
        private XmlManager xmlInstance = new XmlManager();
        #endregion

        /// <summary>
        /// Platform will call this to decrypt the buffer
        /// </summary>
        /// <param name="filesPath"></param>
        public PlatformInformation[] ReadLicencingInfo(string filesPath)
        {
           // Always returns a one-element array; its element is null when the file could not be
           // read or parsed.
           return this.xmlInstance.ReadLicensingXml(filesPath);
        }

        /// <summary>
        /// This takes a file and starts decoding it.
        /// </summary>
        /// <param name="filePath">File to decode</param>
        /// <returns>Platform information for the file path that was passed</returns>
        public PlatformInformation ReadLicensing(string filePath)
        {
           // Returns null when the file is missing, unparsable or not rooted at LicensingDocument.
           return this.xmlInstance.ReadLicensing(filePath); 
        }
      
    }
}

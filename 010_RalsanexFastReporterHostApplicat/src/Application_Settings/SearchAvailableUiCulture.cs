/*
 * Finds the UI cultures the application can offer and picks one. The constructor scans every
 * folder under the startup path for FastReporter.resources.dll and builds CultureSupported with
 * en-US at index 0, followed by one entry per folder name. It then matches the requested name
 * against that list and falls back to index 0. SetAsSystemCulture can later replace the choice
 * with the current culture.
 */
using System.IO;
using System.Globalization;
using System.Windows.Forms;



namespace Ralsanex.FastReporter.HostApplication.Application_Settings
{
    internal class SearchAvailableUiCulture
    {
        public CultureInfoEx[] CultureSupported;

        public SearchAvailableUiCulture(string cultureName)
        {
            // get culture supported
            GetAllCultureSupported();

            //chek if the cultureName passed as parameter is supported
            bool HaveACulturSupported = false;
            foreach (CultureInfoEx _culture in CultureSupported)
            {
                // Ordinal, case-sensitive match against CultureInfo.Name, so "de-de" does not
                // match and the result falls back to en-US.
                if (_culture.Name == cultureName)
                {
                    HaveACulturSupported = true;
                    break;
                }
            }

            if (HaveACulturSupported)
            {
                CurrentCultureInfo = new CultureInfoEx(cultureName);
            }
            else
            {
                // if the culture is not supported return en-US as default
                CurrentCultureInfo = CultureSupported[0];       
            }            
        }
        public CultureInfoEx CurrentCultureInfo { get; private set; }

        private void GetAllCultureSupported()
        {
            DirectoryInfo _directoryRoot = new DirectoryInfo(Application.StartupPath);
            FileInfo[] _resxFiles = _directoryRoot.GetFiles("FastReporter.resources.dll", SearchOption.AllDirectories);

            string[] _directoryNames =  new string[_resxFiles.Length];
            int _iterator = 0;
            // One extra slot keeps en-US at index 0; DLLs in folders de and fr give {en-US, de,
            // fr}.
            CultureSupported = new CultureInfoEx[_resxFiles.Length + 1];
            foreach(FileInfo _fileInfo in _resxFiles)
            {
                DirectoryInfo _directory = new DirectoryInfo(_fileInfo.DirectoryName);
                _directoryNames[_iterator] = _directory.Name;
                _iterator++;
            }
            // add English
            CultureSupported[0] = new CultureInfoEx("en-US");
            _iterator = 1;
            foreach (string cultureName in _directoryNames)
            {
                // A folder name that is not a culture name makes this constructor throw.
                CultureSupported[_iterator] = new CultureInfoEx(cultureName);
                _iterator++;
            }
        }

        public void SetAsSystemCulture()
        {
            CurrentCultureInfo = new CultureInfoEx(CultureInfo.CurrentCulture.Name);
        }
    }
}

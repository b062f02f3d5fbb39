/*
 * Reads an exchange-mode flag once, at construction, from the first line of iOLMMode.txt under the
 * local application data folder, and exposes it through CanActivateExchangeMode. The constructor
 * checks that the file exists, opens it, reads and parses that line, then closes it.
 * CheckExchangeMode can later overwrite the flag and DisableExchangeMode can clear it.
 * OnActivateAutomateBidir raises ActivateAutomateBidir on demand.
 */
using Ralsanex.Catalog.Olm.Services.Interfaces.Exchange;
using System;
using System.IO;

namespace Ralsanex.Catalog.Olm.Services.Exchange
{
    public class OlmExchangeModeService : IOlmExchangeModeService
    {
        private static string iOLMModefile = "iOLMMode.txt";
        /// <summary>
        /// defaultPath is static, so once FileExists blanks it, every later instance in the process
        /// also skips reading.
        /// </summary>
        private static string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ralsanex", "FlowAutomation", OlmExchangeModeService.iOLMModefile);
        
        private FileStream file;
        private bool exchangeModeActivated;

        /// <summary>
        /// Event to trigger automate bidir start capture
        /// </summary>
        public event EventHandler ActivateAutomateBidir;

        public void OnActivateAutomateBidir()
        {
            if (ActivateAutomateBidir != null)
            {
                ActivateAutomateBidir(this, new EventArgs());
            }
        }

        public OlmExchangeModeService()
        {
            if (FileExists())
            {
                OpenIOLMModelFile();
                ReadFile();
                CloseFile();
            }
        }

        public bool CanActivateExchangeMode
        {
            get { return exchangeModeActivated; }

        }

        /// <summary>
        /// Open the iOLM model file
        /// </summary>
        bool OpenIOLMModelFile()
        {
            // An empty path, set by FileExists, makes this return false without touching the file
            // system.
            if (!string.IsNullOrWhiteSpace(OlmExchangeModeService.defaultPath))
            {
                file = File.OpenRead(OlmExchangeModeService.defaultPath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Close the iOLM model file
        /// </summary>
        private void CloseFile()
        {
            if (file != null)
            {
                file.Close();
            }
        }

        /// <summary>
        /// Read the model file to identify if the exchange mode is activated
        /// </summary>
        private void ReadFile()
        {
            if (file != null && file.CanRead == true)
            {
                var serializer = new StreamReader(file);
                // Only the first line is read; any further lines are ignored.
                string line = serializer.ReadLine();
                CheckExchangeMode(line);
            }
        }

        /// <summary>
        /// Check if the iOLM Mode is activated
        /// </summary>
        public void CheckExchangeMode(string line)
        {
            if (!string.IsNullOrEmpty(line))
            {
                var value = line.Trim().Split('=');
                // Example: "Mode=TRUE" gives true. "Mode= true" gives false, because only the
                // whole line is trimmed. A line without '=' gives false. A null or empty line
                // leaves the flag unchanged.
                exchangeModeActivated = value.Length > 1 && value[1].ToLower().Equals("true");
            }
        }


        public void DisableExchangeMode()        
        {
            // Only the in-memory flag is cleared; the file is not rewritten, so a new instance
            // reads it again.
            exchangeModeActivated = false;
        }

        bool FileExists()
        {
            if (!File.Exists(OlmExchangeModeService.defaultPath))
            {
                // Blanking the shared path makes OpenIOLMModelFile refuse it from now on.
                OlmExchangeModeService.defaultPath = string.Empty;
                return false;
            }
            return true;
        }
    }
}

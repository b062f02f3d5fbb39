/*
 * Loads the test configuration files found in a task's input files and hands them to the test-flow
 * configuration service. LoadTestConfiguration drives the sequence. It collects the task's valid,
 * de-duplicated config file names and loads only names never seen before into a fresh copy of the
 * cache. It then publishes the whole cache as the available configurations, narrows the displayed
 * list to the names in this task, and asks for a selection. The loaded-name dictionary and the
 * cache persist across calls, so a file loaded for one task is reused, not reloaded, by later
 * tasks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using Ralsanex.Catalog.Olm.Models.TestConfiguration;
using Ralsanex.Kernos;
using Ralsanex.TestFlow.NG.Optical;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Olm
{
	public class TestConfigLoaderTestFlowService : ITestConfigLoaderTestFlowService
	{
		/// <summary>
		/// COM error codes that ExtractMessageErrorFromException matches against
		/// COMException.ErrorCode to pick a localized message.
		/// </summary>
		private const int ACCESS_DENIED_ERROR_CODE = -2147287035;
		private const int DISK_FULL_ERROR_CODE = -2147286928;
		private const int NETWORK_PATH_ERROR_CODE = -2147023665;
		/// <summary>
		/// Both fields hold the same service instance taken from Context; the second views it as
		/// the test-flow type, for the calls only that type offers.
		/// </summary>
		private readonly IOlmTestConfigurationService testConfigurationService;
		private readonly OlmTestConfigurationTestFlowService testConfigurationTestFlowService;

		/// <summary>
		/// Cache of every configuration loaded so far, keyed by file name; UpdateTestConfigList
		/// replaces it as a whole at its end.
		/// </summary>
		private Dictionary<string, OlmTestConfiguration> cachedTestConfigurationList;
		/// <summary>
		/// Every file name ever picked for loading; names are only added, never removed, so each
		/// file is loaded at most once per instance.
		/// </summary>
		private Dictionary<string, string> loadedTestConfigDictionary;

		public TestConfigLoaderTestFlowService()
		{
			loadedTestConfigDictionary = new Dictionary<string, string>();

			testConfigurationService = Context.Get<IOlmTestConfigurationService>();
			testConfigurationTestFlowService = testConfigurationService as OlmTestConfigurationTestFlowService;
			cachedTestConfigurationList = new Dictionary<string, OlmTestConfiguration>();
		}

		private Dictionary<string, OlmTestConfiguration> EmptyTestConfigList
		{
			get { return new Dictionary<string, OlmTestConfiguration>(); }
		}

		public void LoadTestConfiguration(InputFileCollection inputFiles)
		{
			// The cache is refreshed first so the configurations published next include this
			// task's new files; filtering and selection then work on that published set.
			UpdateTestConfigList(inputFiles);
			testConfigurationTestFlowService.SetAvailableConfigurations(cachedTestConfigurationList);
			UpdateFiltredTestConfigurationList(inputFiles);
			testConfigurationTestFlowService.SelectTestConfiguration();
		}

		public bool IsCurrentTaskContainsTestConfiguration(InputFileCollection inputFiles)
		{
			// Returns on the first input file the service accepts as a test configuration; an
			// empty collection gives false.
			foreach (InputFile file in inputFiles)
				if (testConfigurationTestFlowService.ValidateInputFileIsATestConfig(file.Name))
					return true;

			return false;
		}

		private void UpdateFiltredTestConfigurationList(InputFileCollection inputFiles)
		{
			var testConfigToDisplayFromTask = new List<string>();
			// Keeps task order and any repeated names, unlike
			// CreatePotentialTestConfigInfoListFromTask, which drops repeats.
			foreach (InputFile inputFile in inputFiles)
				if (testConfigurationService.ValidateInputFileIsATestConfig(inputFile.Name))
					testConfigToDisplayFromTask.Add(inputFile.Name);

			testConfigurationTestFlowService.UpdateFiltredTestConfigurationList(testConfigToDisplayFromTask);
		}

		private void UpdateTestConfigList(InputFileCollection inputFiles)
		{
			Dictionary<string, string> potentialTestConfigInfoListFromTask = CreatePotentialTestConfigInfoListFromTask(inputFiles);
			List<string> testConfigToBeAdded = GetTestConfigToBeAdded(potentialTestConfigInfoListFromTask);
			// Works on a copy so the shared cache is swapped in only after every new file has been
			// processed.
			var newCachedTestConfigurationList = new Dictionary<string, OlmTestConfiguration>(cachedTestConfigurationList);

			foreach (string fileName in testConfigToBeAdded)
			{
				// Drops any existing entry so the Add below cannot throw on a duplicate key.
				if (newCachedTestConfigurationList.ContainsKey(fileName))
					newCachedTestConfigurationList.Remove(fileName);

				var testConfiguration = OlmTestConfiguration.CreateEmptyConfiguration();
				try
				{
					testConfiguration.Load(fileName);
				}
				catch (Exception exception)
				{
					// A failed load still yields a cache entry: the empty configuration carries a
					// readable incompatibility message instead of being skipped.
					string errorMessage = ExtractMessageErrorFromException(exception, fileName);
					testConfiguration.AddIncompatibleLoadMessage(errorMessage);
				}

				// Configurations are made non-editable in this flow whether the load succeeded or
				// not.
				testConfiguration.MetaData.MetadataEditable = false;
				newCachedTestConfigurationList.Add(fileName, testConfiguration);
			}

			testConfigurationTestFlowService.SetCanUseTestFlowTestConfigurations();

			cachedTestConfigurationList = newCachedTestConfigurationList;
		}

		private string ExtractMessageErrorFromException(Exception exception, string testConfigFilename)
		{
			string message = String.Empty;
			// Types are compared exactly, so a FileNotFoundException never reaches the IOException
			// branch, and unlisted subclasses fall to the generic not-recognized message.
			if (exception.GetType() == typeof(FileNotFoundException))
			{
				// A message equal to "Win32Exception" maps to the network message; any other
				// message keeps exactly one trailing period, e.g. "Missing file.." becomes
				// "Missing file.".
				if (exception.Message == "Win32Exception")
					message = Resources.MSG_NETWORK_LOCATION_NOT_REACHED;
				else
					message = exception.Message.TrimEnd('.') + ".";
			}
			else if (exception.GetType() == typeof(COMException))
			{
				int code = (exception as COMException).ErrorCode;
				switch (code)
				{
					case ACCESS_DENIED_ERROR_CODE:
						message = Resources.MSG_ACCESS_DENIED;
						break;
					case NETWORK_PATH_ERROR_CODE:
						message = Resources.MSG_NETWORK_LOCATION_NOT_REACHED;
						break;
					default:
						// Unlisted COM codes fall back to naming the file as not recognized.
						message = string.Format(Resources.MSG_FILE_NOT_RECOGNIZED, testConfigFilename);
						break;
				}
			}
			else if (exception.GetType() == typeof(DirectoryNotFoundException))
				message = Resources.MSG_PATH_COULD_NOT_BE_FOUND;
			else if (exception.GetType() == typeof(PathTooLongException))
				message = Resources.MSG_FILENAME_EXTENSION_TOO_LONG;
			else if (exception.GetType() == typeof(IOException))
				message = Resources.MSG_FILE_CANNOT_BE_SAVED_ABB_SHORT;
			else if (exception.GetType() == typeof(UnauthorizedAccessException))
				message = Resources.MSG_ACCESS_FILE_DENIED_OR_READONLY;
			else
				message = string.Format(Resources.MSG_FILE_NOT_RECOGNIZED, testConfigFilename);
			return message;
		}

		[SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.Contains(System.String)")]
		private Dictionary<string, string> CreatePotentialTestConfigInfoListFromTask(InputFileCollection inputFiles)
		{
			var loadableOlmConfigFiles = new Dictionary<string, string>();
			foreach (InputFile inputFile in inputFiles)
			{
				// Keys and values are both the file name; the ContainsKey check drops repeats, so
				// a task listing the same valid file twice yields one entry.
				if (testConfigurationService.ValidateInputFileIsATestConfig(inputFile.Name) && !loadableOlmConfigFiles.ContainsKey(inputFile.Name))
					loadableOlmConfigFiles.Add(inputFile.Name, inputFile.Name);
			}

			return loadableOlmConfigFiles;
		}

		private List<string> GetTestConfigToBeAdded(Dictionary<string, string> potentialTestConfigInfoListFromTask)
		{
			var result = new List<string>();

			foreach (KeyValuePair<string, string> potentialTestConfigInfo in potentialTestConfigInfoListFromTask)
			{
				// Skips names picked by an earlier call; new names are recorded here before their
				// load runs, so a file whose load failed is not retried later either.
				if (loadedTestConfigDictionary.ContainsKey(potentialTestConfigInfo.Key))
					continue;

				loadedTestConfigDictionary.Add(potentialTestConfigInfo.Key, potentialTestConfigInfo.Value);
				result.Add(potentialTestConfigInfo.Key);
			}

			return result;
		}
	}
}

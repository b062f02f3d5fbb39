/*
 * Save writes a file header, ProductName and ProductVersion sections, the instrument bytes from
 * TestOperation and the client part from ClientSaveAndLoadOperation. Load checks the product name
 * and version, reads the Instrument and Client sections, passes the first to LoadTest and then the
 * second to the client operation. Both operations are set on model connect and cleared on
 * disconnect. IsLoadInProgress and m_clientBytesToLoad are shared with OnApplicationConnectModels:
 * if the models connect while LoadTest runs, the client part is loaded there and the flag is
 * cleared so Load skips it. Problems found by the checks, and caught exceptions, are shown in a
 * message box and give false.
 */
using System;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.ModelServices
{
	public class DbSaveAndLoadProcessor
		: DbModelObjectProcessor<IDbSaveAndLoadProcessorDependenciesProvider>, IDbSaveAndLoadProcessor
	{
		/// <summary>
		/// The same names label the sections Save writes and the elements IsLoadFileCompatible
		/// looks up, so they must stay equal for saved files to load.
		/// </summary>
		private const string ProductName = "ProductName";
		private const string ProductVersion = "ProductVersion";

		private ITestOperationCtrl TestOperation { get; set; }
		private IClientSaveAndLoadProcessor ClientSaveAndLoadOperation { get; set; }
		private IClientApplicationInfo ApplicationInfo { get; set; }

		private AttributeReader LoadFileReader { get; set; }
		/// <summary>
		/// Holds the Client section across LoadTest so that OnApplicationConnectModels can load it
		/// if the models connect meanwhile.
		/// </summary>
		private byte[] m_clientBytesToLoad = null;

		private bool IsLoadInProgress { get; set; }

		public DbSaveAndLoadProcessor(IModelDistributionManagerFactory modelDistributionManagerFactory, IClientApplicationInfo applicationInfo)
			: base(modelDistributionManagerFactory)
		{
			ApplicationInfo = applicationInfo;
		}

		protected override void OnApplicationConnectModels(IDbSaveAndLoadProcessorDependenciesProvider modelProvider)
		{
			TestOperation = modelProvider.TestOperation;
			ClientSaveAndLoadOperation = modelProvider.ClientSaveAndLoadOperation;

			// A Load is waiting for its client part; clearing the flag first makes Load skip its
			// own client load once LoadTest returns.
			if (IsLoadInProgress)
			{
				IsLoadInProgress = false;
				using (var memoryStream = new MemoryStream(m_clientBytesToLoad))
				{
					var clientReader = new AttributeReader(memoryStream);
					ClientSaveAndLoadOperation.Load(clientReader);
				}
			}
		}

		protected override void OnApplicationDisconnectModels()
		{
			TestOperation = null;
			ClientSaveAndLoadOperation = null;
		}

		public bool Load(string filePath)
		{
			if (!File.Exists(filePath))
			{
				MessageBox.ShowWithKeypadNavigation(LanguageResources.LoadErrorFileNotFound, LanguageResources.LoadErrorTitle, LanguageResources.SaveAndLoad,
																						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			using (FileStream stream = File.OpenRead(filePath))
			{
				LoadFileReader = new AttributeReader(stream);

				if (!IsLoadFileCompatible(LoadFileReader))
					return false;

				byte[] instrumentBytesToLoad;
				// The Instrument section is read before the Client section; if either is missing,
				// the short-circuit stops and false is returned after its message box.
				if (!TryGetInstrumentPart(out instrumentBytesToLoad) || !TryGetClientPart(out m_clientBytesToLoad))
					return false;

				try
				{
					// Set just before LoadTest so that a model connect during it knows that client
					// bytes are waiting.
					IsLoadInProgress = true;

					TestOperation.LoadTest(instrumentBytesToLoad);

					// The ApplicationException is not a SaveAndLoadException, so it lands in the
					// bare catch and the user sees the generic load failure.
					Guard.ThrowIfTrue(ClientSaveAndLoadOperation == null,
														new ApplicationException(
															"The scenario is activated at this point. The client part of the save and load must be sets (connect model)."));

					// False here means OnApplicationConnectModels already loaded the client part
					// during LoadTest.
					if (IsLoadInProgress)
					{
						using (var memoryStream = new MemoryStream(m_clientBytesToLoad))
						{
							var clientReader = new AttributeReader(memoryStream);
							ClientSaveAndLoadOperation.Load(clientReader);
						}
					}

					return true;
				}
				catch (SaveAndLoadException)
				{
					// A SaveAndLoadException is reported with the hardware-or-software-options
					// incompatibility text rather than the generic failure.
					MessageBox.ShowWithKeypadNavigation(
								string.Format(LanguageResources.LoadIncompatibilityMessage, LanguageResources.LoadIncompatibilityHardwareOrSoftwareOptions),
								LanguageResources.LoadErrorTitle, LanguageResources.SaveAndLoad, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch
				{
					MessageBox.ShowWithKeypadNavigation(LanguageResources.LoadFailed, LanguageResources.LoadErrorTitle, LanguageResources.SaveAndLoad,
																							MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					// Runs on success and failure alike, so a later model connect does not replay
					// the client bytes.
					LoadFileReader = null;
					IsLoadInProgress = false;
				}
			}
			return false;
		}

		public bool Save(string filePath)
		{
			if (File.Exists(filePath))
			{
				System.Windows.Forms.DialogResult resultButton =
					MessageBox.ShowWithKeypadNavigation(
						string.Format(LanguageResources.SaveOverwriteFile, Path.GetFileName(filePath)),
						LanguageResources.SaveOverwriteFileTitle, LanguageResources.SaveAndLoad, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				// Any answer other than No goes on, and File.Create below truncates the existing
				// file.
				if (resultButton == System.Windows.Forms.DialogResult.No)
					return false;
			}
			try
			{
				using (FileStream stream = File.Create(filePath))
				using (var writer = new AttributeWriter(stream))
				{
					writer.AddFileHeader();

					writer.AddSectionHeader(ProductName, 1);
					writer.WriteLine(ApplicationInfo.ProductManifest.SoftwareProductShortName);
					writer.AddSectionFooter();

					writer.AddSectionHeader(ProductVersion, 1);
					writer.WriteLine(ApplicationInfo.ProductManifest.BaselinePackageVersionString);
					writer.AddSectionFooter();

					// With no connected model TestOperation is null; the NullReferenceException is
					// caught by the bare catch and shown as a save failure.
					byte[] instrumentBytes = TestOperation.SaveTest();
					writer.Write(instrumentBytes);

					ClientSaveAndLoadOperation.Save(writer);

					writer.AddFileFooter();
					// The writer and stream are disposed after this return; an exception during
					// disposal still reaches the catches below and the method returns false.
					return true;
				}
			}
			catch (UnauthorizedAccessException)
			{
				// Raised, for example, when the target file is read-only or access is denied.
				MessageBox.ShowWithKeypadNavigation(LanguageResources.SaveErrorReadonlyFile, LanguageResources.SaveErrorTitle,
																							LanguageResources.SaveAndLoad, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (IOException e)
			{
				MessageBox.ShowWithKeypadNavigation(string.Format(LanguageResources.SaveErrorIOException, e.Message), LanguageResources.SaveErrorTitle,
																							LanguageResources.SaveAndLoad, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch
			{
				MessageBox.ShowWithKeypadNavigation(LanguageResources.SaveFailed, LanguageResources.SaveErrorTitle,
																							LanguageResources.SaveAndLoad, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return false;
		}

		private bool TryGetInstrumentPart(out byte[] instrumentPart)
		{
			try
			{
				// An ArgumentException from ReadSection is treated as a corrupted file.
				instrumentPart = LoadFileReader.ReadSection("Instrument");
				return true;
			}
			catch (ArgumentException)
			{
				MessageBox.ShowWithKeypadNavigation(
							string.Format(LanguageResources.LoadIncompatibilityMessage, LanguageResources.LoadIncompatibilityCorrupted),
							LanguageResources.LoadErrorTitle, LanguageResources.SaveAndLoad, MessageBoxButtons.OK, MessageBoxIcon.Error);

				instrumentPart = null;
				return false;
			}
		}

		private bool TryGetClientPart(out byte[] clientPart)
		{
			try
			{
				clientPart = LoadFileReader.ReadSection("Client");
				return true;
			}
			catch (ArgumentException)
			{
				MessageBox.ShowWithKeypadNavigation(
							string.Format(LanguageResources.LoadIncompatibilityMessage, LanguageResources.LoadIncompatibilityCorrupted),
							LanguageResources.LoadErrorTitle, LanguageResources.SaveAndLoad, MessageBoxButtons.OK, MessageBoxIcon.Error);

				clientPart = null;
				return false;
			}
		}

		private bool IsLoadFileCompatible(AttributeReader reader)
		{
			AttributeReader.SerializerInfo productName, productVersion;
			if (!reader.FindElement(ProductName, out productName) ||
					!reader.FindElement(ProductVersion, out productVersion))
			{
				MessageBox.ShowWithKeypadNavigation(
							string.Format(LanguageResources.LoadIncompatibilityMessage, LanguageResources.LoadIncompatibilityCorrupted),
							LanguageResources.LoadErrorTitle, LanguageResources.SaveAndLoad, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			Version packageVersion;
			// Version.TryParse needs two to four numeric parts, so a value such as 2 or 2.x is
			// reported as corrupted.
			if (!Version.TryParse(reader.ReadValue(productVersion), out packageVersion))
			{
				MessageBox.ShowWithKeypadNavigation(
							string.Format(LanguageResources.LoadIncompatibilityMessage, LanguageResources.LoadIncompatibilityCorrupted),
							LanguageResources.LoadErrorTitle, LanguageResources.SaveAndLoad, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// Older or equal versions load and newer ones do not: with a baseline of 2.3, a file
			// from 2.1 is accepted and one from 2.4 rejected. The product name must match exactly,
			// case included.
			if (packageVersion > ApplicationInfo.ProductManifest.BaselinePackageVersion
					|| reader.ReadValue(productName) != ApplicationInfo.ProductManifest.SoftwareProductShortName)
			{
				MessageBox.ShowWithKeypadNavigation(
							string.Format(LanguageResources.LoadIncompatibilityMessage, LanguageResources.LoadIncompatibilityVersion),
							LanguageResources.LoadErrorTitle, LanguageResources.SaveAndLoad, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}
	}
}

using System;
using System.IO;
using System.Threading;
using Ralsanex.Protocol.Design.Sui;
using Ralsanex.Protocol.Services.Persistency;
using Xunit;

namespace Sui.Tests
{
	/// <summary>
	/// The persistency jobs of 231 on 230's settings (SettingSUIPreferences, the container the SUI preferences
	/// keep, under the SUI's paths DOCUMENT.<application>.SETTINGS...): a test document saved and loaded, the power-up file that restores the last settings, and the
	/// preferences file.
	/// </summary>
	public class PersistencyTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "sui-persistency-" + Guid.NewGuid().ToString("N"));

		public PersistencyTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TestDocumentIsSavedAndLoaded()
		{
			string file = Path.Combine(dir, "Configuration0.cfg");
			SettingSUIPreferences saved = new SettingSUIPreferences("DOCUMENT.SUI8100.SETTINGS.TOPFOLDER[0].Rate", "OC-48");
			Assert.True(new SuiPersistencyMgr(saved).Save(file, "DOCUMENT.SUI8100.SETTINGS.TOPFOLDER[0]"));

			SettingSUIPreferences loaded = new SettingSUIPreferences("DOCUMENT.SUI8100.SETTINGS.TOPFOLDER[0].Rate", "OC-3");
			Assert.Equal(1, new SuiPersistencyMgr(loaded).Load(file, "DOCUMENT.SUI8100.SETTINGS.TOPFOLDER[0]", 0));
			Assert.Equal("OC-48", loaded.Value);
		}

		[Fact]
		public void AlteredDocumentIsRefused()
		{
			string file = Path.Combine(dir, "Configuration0.cfg");
			new SuiPersistencyMgr(new SettingSUIPreferences("DOCUMENT.SUI8100.SETTINGS.Rate", "OC-48")).Save(file, "DOCUMENT.SUI8100.SETTINGS");
			byte[] bytes = File.ReadAllBytes(file);
			bytes[bytes.Length / 2] ^= 1;
			File.WriteAllBytes(file, bytes);

			SettingSUIPreferences loaded = new SettingSUIPreferences("DOCUMENT.SUI8100.SETTINGS.Rate", "OC-3");
			Assert.Throws<IOException>(() => new SuiPersistencyMgr(loaded).Load(file, "DOCUMENT.SUI8100.SETTINGS", 0));
			Assert.Equal("OC-3", loaded.Value);
		}

		[Fact]
		public void PowerUpFileRestoresTheLastSettings()
		{
			string bootFile = Path.Combine(dir, "SUIPersistencyBootFile_C1_L2_U3_S4.cfg");
			SettingSUIPreferences setting = new SettingSUIPreferences("DOCUMENT.SUI8100.SETTINGS.TOPFOLDER[0].Rate", "OC-48");
			SuiPowerUpPersistencyMgr running = new SuiPowerUpPersistencyMgr(setting, dir, 1, 2, 3, 4, "DOCUMENT.SUI8100.SETTINGS");
			SuiPowerUpPersistencyMgr restarted = null;
			try
			{
				running.UpdateDataModel(setting, true);
				// The manager's thread writes the file within a second or two of the change.
				for (int i = 0; i < 50 && !(File.Exists(bootFile) && new FileInfo(bootFile).Length > 0); i++)
				{
					Thread.Sleep(100);
				}

				SettingSUIPreferences restored = new SettingSUIPreferences("DOCUMENT.SUI8100.SETTINGS.TOPFOLDER[0].Rate", "OC-3");
				restarted = new SuiPowerUpPersistencyMgr(restored, dir, 1, 2, 3, 4, "DOCUMENT.SUI8100.SETTINGS");
				Assert.Equal("OC-48", restored.Value);
			}
			finally
			{
				running.Dispose();
				if (restarted != null)
				{
					restarted.Dispose();
				}
			}
			Assert.False(File.Exists(bootFile));
		}

		[Fact]
		public void PreferencesAreSavedAndLoaded()
		{
			SettingSUIPreferences timeFormat = new SettingSUIPreferences("DOCUMENT.SUI8100.SETTINGS.SUIPREFERENCES.TimeFormat", 1);
			Assert.True(new SuiPreferencesMgr(timeFormat, dir, "127.0.0.1", 1, 2, 3, 4, "DOCUMENT.SUI8100.SETTINGS").Save());
			Assert.True(File.Exists(Path.Combine(dir, "SUIPreferences127.0.0.1_C1_L2_U3_S4.cfg")));

			SettingSUIPreferences loaded = new SettingSUIPreferences("DOCUMENT.SUI8100.SETTINGS.SUIPREFERENCES.TimeFormat", 0);
			Assert.True(new SuiPreferencesMgr(loaded, dir, "127.0.0.1", 1, 2, 3, 4, "DOCUMENT.SUI8100.SETTINGS").Load());
			Assert.Equal("1", loaded.Value);
		}
	}
}

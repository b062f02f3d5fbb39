using System.Configuration;

namespace Ralsanex.FastReporter.Instrument.Properties
{
    /// <summary>
    /// The user settings of the instrument dialogs: the folders last used to upload, save and import, and the import filter.
    /// </summary>
    internal sealed class Settings1 : ApplicationSettingsBase
    {
        public static Settings1 Default { get; } = (Settings1)Synchronized(new Settings1());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UploadFolderPath
        {
            get => (string)this[nameof(UploadFolderPath)];
            set => this[nameof(UploadFolderPath)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SaveFolderPath
        {
            get => (string)this[nameof(SaveFolderPath)];
            set => this[nameof(SaveFolderPath)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ImportJobFolderPath
        {
            get => (string)this[nameof(ImportJobFolderPath)];
            set => this[nameof(ImportJobFolderPath)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int ImportJobFilterIndex
        {
            get => (int)this[nameof(ImportJobFilterIndex)];
            set => this[nameof(ImportJobFilterIndex)] = value;
        }
    }
}

namespace Ralsanex.FastReporter.ContractLayer.SettingExchange
{
    /// <summary>
    /// The settings of the FC project import: where the project file was last picked and the folder its files
    /// are put in.
    /// </summary>
    public interface IFcProjectSetting
    {
        string ImportFcProjectFileLocation { get; set; }

        string ImportFcProjectFolderPath { get; set; }
    }
}

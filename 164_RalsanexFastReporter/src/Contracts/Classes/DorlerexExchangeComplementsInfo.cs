namespace Ralsanex.FastReporter.Contracts.Classes
{
    /// <summary>
    /// A file that goes with a measurement to Dorlerex Exchange: its name, its path and, when read, its bytes.
    /// </summary>
    public class DorlerexExchangeComplementsInfo
    {
        public DorlerexExchangeComplementsInfo(string fileName, string filePath = null, byte[] fileByte = null)
        {
            FileName = fileName;
            FilePath = filePath;
            FileByte = fileByte;
        }

        public string FileName { get; set; }
        public string FilePath { get; set; }
        public byte[] FileByte { get; set; }
    }
}

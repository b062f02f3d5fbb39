namespace Ralsanex.Fip.Models
{
    /// <summary>
    /// Multi-fiber connector types, the values of <see cref="MFConnectorInfo.Type"/> (an int in the file), in the order
    /// the JSON export lays out their fiber rows.
    /// </summary>
    public static class MFConnectorType
    {
        public const int MPO8 = 0;
        public const int MPO12 = 1;
        public const int MPO12Male = 2;
        public const int MPO12PM = 3;
        public const int MPO12Universal = 4;
        public const int MPO16 = 5;
        public const int MTP16 = 6;
        public const int MTP16PM = 7;
        public const int MTP16Universal = 8;
        public const int MTP32 = 9;
        public const int ELITE = 10;
        public const int MTP32_1 = 11;
    }
}

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Command ids of the regenerator section overhead injection object, numbered from 200 as the other
    /// overhead injection objects number theirs.
    /// </summary>
    public enum RsOhInjectionCommand : uint
    {
        SetOverheadByteValue = 200,
        SetOverheadByteIntrusiveStatus = 201,
        RestoreOhByteDefaultValue = 202
    }
}

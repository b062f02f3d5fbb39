namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Field that can be part of a file name built by auto naming (see AutoNamingFieldExtensions).
    /// </summary>
    public enum AutoNamingField
    {
        DefaultFilename,
        CustomFilename,
        CableId,
        FiberId,
        CustomId3,
        CustomId4,
        CustomId5,
        IpId1,
        IpId2,
        IpConnector1,
        IpConnector2,
        Port1,
        Port2,
        SourceId,
        TestWavelength,
        TestPower,
        AcquisitionNumber,
        CurrentDate,
        CurrentTime,
        BorConfiguration,
        AdditionalInformation,
    }
}

/*
 * Auto-naming fields numbered in order from JobID at 0 to Custom at 11; CustomID sits apart at
 * 10000, and Wavelengths restarts at 12, so Pulse is 13 and Environment is 18.
 */
namespace Ralsanex.Catalog.Otdr.Optical
{
    public enum OtdrAutoNamingFields
    {
        JobID,
        Company,
        Customer,
        OperatorA,
        OperatorB,
        Comment,
        CableID,
        FiberID,
        LocationA,
        LocationB,
        Direction,
        Custom,
        CustomID = 10000,
        Wavelengths = 12,
        Pulse,
        Duration,
        ModuleSerialNumber,
        ModuleCalibrationDate,
        ModuleModelType,
        AnalysisSoftwareVersion,
        Environment
    }
}

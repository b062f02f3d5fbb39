namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.DetectionTypes;

    public interface ISystemInformationReportSectionModelProvider : IModelProvider
    {
        // ASM Hardware Revision and Serial number model
        IProtocolProductManifest ProtocolProductManifest { get; }

        // Module Inventory model for Last Calibration Date and Module ID
        IModelID ModuleInventoryID { get; }
    }
}

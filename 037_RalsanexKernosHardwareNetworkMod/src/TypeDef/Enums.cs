namespace Ralsanex.Kernos.Hardware.TypeDef.Interop
{
    // The hardware type library's enums, which the network model (and the platform controller's
    // interop) pass by value. Only the members the code names are declared.

    public enum EReservationStatus
    {
        RES_None = 0,
    }

    public enum ESyncMode
    {
    }

    public enum EModuleStatus
    {
    }

    public enum EUnitType
    {
    }

    public enum EModuleType
    {
    }

    public enum EPlatformType
    {
    }
}

namespace Ralsanex.Kernos.Hardware.NetworkModel.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of HaNetworkModelClass: its default (dispatch) interface plus its events.
    /// </summary>
    [CoClass(typeof(HaNetworkModelClass))]
    public interface HaNetworkModel : IHaNetworkModelDispatch, _IHaNetworkModelEvents_Event
    {
    }

    /// <summary>
    /// The dispatch interface whose members HaNetworkModelClass declares with DispIds 1001 to 1202.
    /// </summary>
    public interface IHaNetworkModelDispatch
    {
    }

    public interface IHaTrigger
    {
        void SendTrigger([In] int unitHandle, [In] bool bTrigA, [In] bool bTrigB);

        void ConfigureTrigger([In] int unitHandle, [In] bool bTrigBInputPolarity, [In] bool bTrigBOutputPolarity);
    }

    // The other interfaces of the component, of which nothing in the tree calls a member.

    public interface IHaWatch
    {
    }

    public interface IReserveEnergy
    {
    }

    public interface IPowerManagement
    {
    }

    public interface ILaserLed
    {
    }

    public interface IPlatformLed
    {
    }

    public interface IReserveVPower
    {
    }
}

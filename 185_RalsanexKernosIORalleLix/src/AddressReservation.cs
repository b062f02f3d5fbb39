using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.IO.RalleLix {
  /// <summary>
  /// Represents a reservation in the system for the specify address.
  /// </summary>
  internal sealed class AddressReservation : CriticalFinalizerObject, IDisposable {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AddressReservation"/> class.
    /// </summary>
    /// <param name="address">Network address targeted by the new object reservation.</param>
    internal AddressReservation(Address address) {
      // Reserve runs before the field is set, so if it throws, address stays null; the COM object
      // it created is released here, as Dispose and the finalizer release nothing.
      try {
        Reserve(address);
      } catch {
        Release(address);
        throw;
      }

      this.address = address;
    }

    /// <summary>
    /// Releases the unmanaged resources used by the AddressReservation and optionally releases the managed resources.
    /// </summary>
    ~AddressReservation() {
      // A critical finalizer runs even during unload; Release is prepared ahead of time so it can
      // run in that state.
      Dispose(false);
    }

    #endregion Constructors

    #region Methods

    #region Methods: Public

    /// <summary>
    /// Releases all resources used by this AddressReservation.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases the unmanaged resources used by the AddressReservation and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release
    /// only unmanaged resources.</param>
    private void Dispose(Boolean disposing) {
      // Clearing address makes repeated Dispose calls, and a finalizer that follows, do nothing.
      if(address != null) {
        Release(address);
        address = null;
      }
    }

    #endregion Methods: Public

    #region Methods: Private

    private void Reserve(Address address) {
      // If the COM class is not registered, type is null and the reservation is skipped without an
      // error.
      Type type = Type.GetTypeFromCLSID(new Guid("9E0B9526-8ED4-48F7-AACF-8F5D4C2D23DF"));
      if(type != null) {
        try {
          hanmSrvModuleReservation = (IModuleReservation)Activator.CreateInstance(type);
        } catch(Exception e) {
          // A failure to create the server is only traced; the object is still built but holds no
          // reservation.
          Trace.WriteLine(e.ToString());
        }
      }
      if(hanmSrvModuleReservation != null) {
        try {
          hanmSrvModuleReservation.ReserveModule(address.Card, address.Link, address.Unit, address.Slot);
        } catch(COMException x) {
          // This HRESULT marks an address that is already reserved; every other COM error is
          // rethrown unchanged.
          if(x.ErrorCode == unchecked ((int)0xC0049004)) {
            throw new AddressAlreadyReservedException(address);
          }
          throw;
        }
      }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    private void Release(Address address) {
      if(hanmSrvModuleReservation != null) {
        // Freeing the COM object ends the reservation; the address argument itself is not used.
        Marshal.FinalReleaseComObject(hanmSrvModuleReservation);
        hanmSrvModuleReservation = null;
      }
    }


    #endregion Methods: Private

    #endregion Methods

    #region Fields

    /// <summary>
    /// Represents the network address our IO code should target.
    /// </summary>
    private Address address;
    /// <summary>
    /// Implements IModuleReservation, a wrapper around the HanMes server reserve modules function.
    /// </summary>
    private IModuleReservation hanmSrvModuleReservation;

    #endregion Fields

    #region Properties

    /// <summary>
    /// Gets the address targeted by this instance.
    /// </summary>
    public Address Address {
      get { return address; }
    }
    /// <summary>
    /// The GUID and DispIds must match the COM server's interface definition exactly.
    /// </summary>
    [ComImportAttribute(), GuidAttribute("D94EFA03-D302-4B5C-97F6-61B2332A6F20"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    internal interface IModuleReservation {
      [DispId(1)]
      void ReserveModule(Int32 card, Int32 link, Int32 unit, Int32 slot);
      [DispId(2)]
      void ReserveModuleFromHandle(Int32 handle);
    }
    #endregion Properties
  }
}

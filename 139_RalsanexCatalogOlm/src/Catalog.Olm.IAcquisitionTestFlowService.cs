/*
 * Contract for a flow that can abort its acquisition and raises an event when files are ready to
 * save.
 */
using System;

namespace Ralsanex.Catalog.Olm
{
  public interface IAcquisitionTestFlowService
  {
    void AbortAcquisition();

    event EventHandler FilesReadyToBeSaved;
  }
}

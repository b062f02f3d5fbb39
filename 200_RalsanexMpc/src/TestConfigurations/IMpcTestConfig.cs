/*
 * MPC test configuration with change notification, a duplex flag, Tx and Rx labels and read-only
 * thresholds. It can produce an MpcTestConfigDataModel, the type the byte converter works on.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Mpc.TestConfigurations
{
    public interface IMpcTestConfig : ITestConfig, INotifyPropertyChanged
    {
        bool IsDuplex { get; set; }
        string TxLabel { get; set; }
        string RxLabel { get; set; }
        IReadOnlyList<MpcThresholds> Thresholds { get; }

        MpcTestConfigDataModel CreateDataModel();
    }
}

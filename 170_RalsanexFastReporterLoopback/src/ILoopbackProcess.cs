using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Loopback
{
    /// <summary>
    /// Contains common data objects and is accessible to all steps.
    /// </summary>
    public interface ILoopbackProcess<T>: IDisposable
    {
        /// <summary>
        /// List of loopback steps.
        /// </summary>
        List<IStep> Steps { get; set; }

        /// <summary>
        /// Gets or sets the loopback process status
        /// </summary>
        ProcessStatus ProcessStatus { get; set; }

        /// <summary>
        /// Stats the loopback process with a dictionary of measurement and associated wavelength information.
        /// </summary>
        /// <param name="measurements">Dictionary of measurement and associated wavelength information.</param>
        void StartProcess(Dictionary<IMeasurement, List<string>> measurements);

        /// <summary>
        /// Adds a loopback step with an index
        /// </summary>
        /// <param name="step">Loopback step to be added.</param>
        /// <param name="index">Position of the step to be added in the steps collection.</param>
        void AddStep(IStep step, int index);

        /// <summary>
        /// Removes a loopback step
        /// </summary>
        /// <param name="step">Loopback step to be removed.</param>
        void RemoveStep(IStep step);

        /// <summary>
        /// Common data to all loopback steps.
        /// </summary>
        ProcessCommonData CommonData { get; }
    }
}

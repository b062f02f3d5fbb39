// Stand-in for the CD/PMD (5700) module controller (see ModuleController.cs): the steps of a multi-acquisition, which
// the instrument creates (new MultiAcquisitionStepClass) and hands to the controller.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ralsanex.Otdr.Module5700.Interop;

namespace Module5700Server
{
    [ComVisible(true)]
    public class MultiAcquisitionStep : Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep
    {
        public double Wavelength { get; set; }
        public int NumberOfAverages { get; set; }
        public bool ChangePolarization { get; set; }
        public bool WaitLastStepTime { get; set; }
    }

    [ComVisible(true)]
    public class MultiAcquisitionStepCollection : Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStepCollection
    {
        private readonly List<Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep> steps = new List<Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep>();

        public int Count
        {
            get { lock (steps) return steps.Count; }
        }

        public Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep this[int Index]
        {
            get { lock (steps) return steps[Index]; }
        }

        public void Add(Ralsanex.Otdr.Module5700.Interop.MultiAcquisitionStep Step)
        {
            lock (steps) steps.Add(Step);
        }

        public void Clear()
        {
            lock (steps) steps.Clear();
        }
    }
}

using Ralsanex.Olm.Instrument;

namespace Ralsanex.Catalog.Olm.Utilities
{
    /// <summary>
    /// Supply convenient methods to enum data type convertion
    /// </summary>
    public static class EnumUtil
    {
        /// <summary>
        /// Converts (exactly) <see cref="TestFiberType"/> to <see cref="CalibrationType"/>
        /// </summary>
        public static CalibrationType TestFiberTypeToCalibrationType(this TestFiberType testFiberType)
        {
            switch (testFiberType)
            {
                case TestFiberType.Launch:
                    return CalibrationType.LaunchFiber;
                case TestFiberType.Loop:
                    return CalibrationType.Loop;
                case TestFiberType.Receive:
                    return CalibrationType.ReceiveFiber;
                // Any value other than Launch, Loop and Receive, including values added to the
                // enum later, maps to None.
                default:
                    return CalibrationType.None;
            }
        }
    }
}

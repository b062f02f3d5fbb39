using System;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Enum to decide what kind of flow the application needs to follow
    /// </summary>
    public enum TestFlowPlanType
    {
        /// <summary>
        /// for fastreporter trial version
        /// </summary>
        PlusTrail,
        /// <summary>
        /// for fastreporter plus version
        /// </summary>
        Plus,
        /// <summary>
        /// for fastreporter starter version
        /// </summary>
        Starter
    }
}

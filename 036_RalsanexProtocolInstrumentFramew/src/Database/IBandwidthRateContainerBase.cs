using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Bandwidth rate with a value for each unit and the unit now in use.
    /// </summary>
    public interface IBandwidthRateContainerBase
    {
        #region methods
        BandwidthRateUnit                       CurrentUnit           { get; }
        /// <summary>
        /// Each unit has its own value; check IsValueSet before using a value.
        /// </summary>
        IDictionary<BandwidthRateUnit, IUnitContainerValue> Units     { get; }

        /// <summary>
        /// This property contains the value as percent currently forced by the user itself.
        /// When Container is readonly (i.e. from eLog, or Delta eLog), this property may have empty value.
        /// <remarks>The use of "optional" value is mandatory for eLog.</remarks>
        /// </summary>
        IUnitContainerValue DesiredValuePercent { get; }
        #endregion methods
    }
}

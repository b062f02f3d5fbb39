using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// Implementation of the IPositionElement interface that provides
    /// a basic, empty position element
    /// </summary>
    [Serializable]
    public class PositionElement : IPositionElement
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public PositionElement()
        {
        }

        #endregion

        #region IPositionElement Implementation

        #endregion

        #region Private Members

        #endregion
    }
}

using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Compares HO positions by sequential value only, and only within one rate and HO; mixing
    /// rates or HOs is treated as a usage error, not as inequality.
    /// </summary>
    public class TFSonetSdhHoPositionComparer : IEqualityComparer<TFSonetSdhHoPositionContainer>
    {
        #region IEqualityComparer<TFSonetSdhHoPositionContainer> Members

        /// <summary>
        /// Guard.Throw is reached before any sequential comparison, so callers must group positions
        /// by rate and HO first.
        /// </summary>
        bool IEqualityComparer<TFSonetSdhHoPositionContainer>.Equals(TFSonetSdhHoPositionContainer position1, TFSonetSdhHoPositionContainer position2)
        {
            // Must be of the same rate and hop
            if (position1.Rate.Value != position2.Rate.Value)
                Guard.Throw(new InvalidOperationException("Cannot compare these positions. They are different rate"));

            if (position1.Ho.Value != position2.Ho.Value)
                Guard.Throw(new InvalidOperationException("Cannot compare these positions. They are different hop"));

            if (position1.SequentialValue.Value != position2.SequentialValue.Value)
                return false;

            return true;
        }

        /// <summary>
        /// The hash uses the sequential value, so two positions this comparer calls equal hash
        /// the same in hashed collections.
        /// </summary>
        public int GetHashCode(TFSonetSdhHoPositionContainer obj)
        {
            return obj.SequentialValue.Value.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// Info wrapper for an HO position, allowing it to be preserved across setup changes and
    /// cloned.
    /// </summary>
    public class TFSonetSdhHoPositionInfo : Info
    {
        private readonly ITFSonetSdhHoPositionContainer m_sonetSdhHoPositionContainer;

        public TFSonetSdhHoPositionInfo(ITFSonetSdhHoPositionContainer sonetSdhHoPositionContainer)
        {
            m_sonetSdhHoPositionContainer = sonetSdhHoPositionContainer;
        }

        public ITFSonetSdhHoPositionContainer SonetSdhHoPositionContainer
        {
            get { return m_sonetSdhHoPositionContainer; }
        }

        /// <summary>
        /// Method allows for the comparing of sequential position values of plug-in info objects.
        /// </summary>
        /// <param name="infoToPreserve">Info whose sequential position value should be preserved.</param>
        /// <param name="infoPreserved">The preserved info, or null if it cannot be preserved.</param>
        /// <returns>True if the info can be preserved.</returns>
        public override bool CanBePreserved(IInfo infoToPreserve, out IInfo infoPreserved)
        {
            infoPreserved = null;
            // The hard cast throws InvalidCastException if the info passed in is not an HO
            // position info.
            var otherInfo = (TFSonetSdhHoPositionInfo)infoToPreserve;

            // get our existing container
            ITFSonetSdhHoPositionUtil ourPositionUtil = new TFSonetSdhHoPositionUtil(SonetSdhHoPositionContainer.Rate.Value, otherInfo.SonetSdhHoPositionContainer.Ho.Value);
            ITFSonetSdhHoPositionContainer ourPositionContainer = ourPositionUtil.PositionContainer;

            // setup "other" position container
            ITFSonetSdhHoPositionContainer otherPositionContainer = otherInfo.SonetSdhHoPositionContainer;

            // both containers should have the same states (kind of, we will only compare A-E)
            if ((ourPositionContainer.AValue.State != otherPositionContainer.AValue.State)
                || (ourPositionContainer.BValue.State != otherPositionContainer.BValue.State)
                || (ourPositionContainer.CValue.State != otherPositionContainer.CValue.State)
                || (ourPositionContainer.DValue.State != otherPositionContainer.DValue.State)
                || (ourPositionContainer.EValue.State != otherPositionContainer.EValue.State))
                return false;

            // ensure step value is going to be the same
            if (ourPositionContainer.SequentialValueStep.Value != otherPositionContainer.SequentialValueStep.Value)
                return false;

            // ensure other value is in valid range
            if (otherPositionContainer.SequentialValue.Value < ourPositionContainer.SequentialValue.Min
                || otherPositionContainer.SequentialValue.Value > ourPositionContainer.SequentialValue.Max)
                return false;

            // we should preserve sequential value as well for our container if app has an editable break point
            if (ourPositionContainer.SequentialValue.State == DataState.Editable)
                ourPositionUtil.SequentialValue = otherPositionContainer.SequentialValue.Value;

            // setup preserved info for return
            infoPreserved = new TFSonetSdhHoPositionInfo(ourPositionContainer);

            // dealt with, can be preserved!
            return true;
        }

        /// <summary>
        /// Rebuilds the container from rate and HO instead of copying it, so only an editable
        /// sequential value is carried over, and ParentId is kept.
        /// </summary>
        protected override IInfo DoClone()
        {
            ITFSonetSdhHoPositionUtil positionContainerUtil = new TFSonetSdhHoPositionUtil(SonetSdhHoPositionContainer.Rate.Value, SonetSdhHoPositionContainer.Ho.Value);
            if (this.SonetSdhHoPositionContainer.SequentialValue.State == DataState.Editable)
                positionContainerUtil.SequentialValue = this.SonetSdhHoPositionContainer.SequentialValue.Value;

            var clonedInfo = new TFSonetSdhHoPositionInfo(positionContainerUtil.PositionContainer);
            clonedInfo.ParentId = ParentId;
            return clonedInfo;
        }
    }
}

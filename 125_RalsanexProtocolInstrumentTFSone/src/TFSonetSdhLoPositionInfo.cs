/*
 * Compares and clones lower-order SONET/SDH positions. The comparer treats two positions with the
 * same Ho and Lo as equal when their K, L and M values match. It refuses to compare positions
 * whose Ho or Lo differ by handing an InvalidOperationException to Guard.Throw. The info class
 * wraps one position container and clones it by rebuilding a container for the same Ho and Lo,
 * carrying over only the editable K, L and M values.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class TFSonetSdhLoPositionComparer : IEqualityComparer<TFSonetSdhLoPositionContainer>
    {
        #region IEqualityComparer<TFSonetSdhLoPositionContainer> Members

        /// <summary>
        /// Ho and Lo mismatches are passed to Guard.Throw instead of returning false; only K, L and
        /// M decide the result.
        /// </summary>
        bool IEqualityComparer<TFSonetSdhLoPositionContainer>.Equals(TFSonetSdhLoPositionContainer position1, TFSonetSdhLoPositionContainer position2)
        {
            // Must be of the same hop and lop
            if (position1.Ho.Value != position2.Ho.Value)
                Guard.Throw(new InvalidOperationException("Cannot compare these positions. They are different hop"));

            if (position1.Lo.Value != position2.Lo.Value)
                Guard.Throw(new InvalidOperationException("Cannot compare these positions. They are different lop"));

            if (position1.KValue.Value != position2.KValue.Value)
                return false;

            if (position1.LValue.Value != position2.LValue.Value)
                return false;

            if (position1.MValue.Value != position2.MValue.Value)
                return false;

            return true;
        }

        /// <summary>
        /// The hash uses K, L and M, so positions equal under this comparer hash the same.
        /// </summary>
        public int GetHashCode(TFSonetSdhLoPositionContainer obj)
        {
            // For example, K=1, L=2, M=3 gives (1*31+2)*31+3 = 1026; unchecked lets the arithmetic
            // and cast wrap instead of raising on overflow.
            return unchecked((int)((obj.KValue.Value * 31 + obj.LValue.Value) * 31 + obj.MValue.Value));
        }

        #endregion
    }

    public class TFSonetSdhLoPositionInfo : Info
    {
        private readonly ITFSonetSdhLoPositionContainer m_sonetSdhLoPositionContainer;

        public TFSonetSdhLoPositionInfo(ITFSonetSdhLoPositionContainer sonetSdhLoPositionContainer)
        {
            m_sonetSdhLoPositionContainer = sonetSdhLoPositionContainer;
        }

        public ITFSonetSdhLoPositionContainer SonetSdhLoPositionContainer
        {
            get { return m_sonetSdhLoPositionContainer; }
        }

        protected override IInfo DoClone()
        {
            ITFSonetSdhLoPositionUtil positionContainerUtil = new TFSonetSdhLoPositionUtil(SonetSdhLoPositionContainer.Ho.Value, SonetSdhLoPositionContainer.Lo.Value);

            // Non-editable values keep whatever the new util derives from Ho and Lo, and only
            // editable K, L and M are copied across.
            if (this.SonetSdhLoPositionContainer.KValue.State == DataState.Editable)
                positionContainerUtil.KValue = this.SonetSdhLoPositionContainer.KValue.Value;

            if (this.SonetSdhLoPositionContainer.LValue.State == DataState.Editable)
                positionContainerUtil.LValue = this.SonetSdhLoPositionContainer.LValue.Value;

            if (this.SonetSdhLoPositionContainer.MValue.State == DataState.Editable)
                positionContainerUtil.MValue = this.SonetSdhLoPositionContainer.MValue.Value;

            var clonedInfo = new TFSonetSdhLoPositionInfo(positionContainerUtil.PositionContainer);
            // ParentId is copied so the clone stays attached to the same parent as the original.
            clonedInfo.ParentId = ParentId;
            return clonedInfo;
        }

    }
}

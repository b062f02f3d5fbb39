/*
 * Captures four cursor positions on a single-pulse trace as sample indices, fixed at construction.
 * The constructor converts each metre position through the trace, and the position properties
 * convert each stored index back through that same trace. Positions read later are therefore
 * derived from the indices, not the inputs as passed. Nothing checks that the sub-cursors lie
 * outside their main cursors or that A comes before B.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr
{
    public class CursorsSnapshot
    {
        #region Attributes

        /// <summary>
        /// Kept so the position getters can convert indices back; it is set once in the constructor
        /// and is never null afterwards.
        /// </summary>
        private SinglePulseTrace singlePulseTrace = null;

        #endregion Attributes

        #region Constructors

        public CursorsSnapshot(SinglePulseTrace singlePulseTrace, [Unit(Unit.m)]double subCursorAPosition, [Unit(Unit.m)]double cursorAPosition, [Unit(Unit.m)]double cursorBPosition, [Unit(Unit.m)]double subCursorBPosition)
        {
            // Checked before any conversion, so a null trace fails with ArgumentNullException
            // rather than partway through the conversions.
            if (singlePulseTrace == null)
            {
                throw new ArgumentNullException("singlePulseTrace");
            }
            this.singlePulseTrace = singlePulseTrace;
            SubCursorAIndex = singlePulseTrace.ConvertPositionToSampleIndex(subCursorAPosition);
            CursorAIndex = singlePulseTrace.ConvertPositionToSampleIndex(cursorAPosition);
            CursorBIndex = singlePulseTrace.ConvertPositionToSampleIndex(cursorBPosition);
            SubCursorBIndex = singlePulseTrace.ConvertPositionToSampleIndex(subCursorBPosition);
        }

        #endregion Constructors

        #region Properties

        public int SubCursorAIndex
        {
            get;
            private set;
        }

        public int CursorAIndex
        {
            get;
            private set;
        }

        public int CursorBIndex
        {
            get;
            private set;
        }

        public int SubCursorBIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Recomputed on each read from SubCursorAIndex; the other three positions below follow the
        /// same pattern.
        /// </summary>
        public double SubCursorAPosition
        {
            get
            {
                return singlePulseTrace.ConvertSampleIndexToPosition(SubCursorAIndex);
            }
        }

        public double CursorAPosition
        {
            get
            {
                return singlePulseTrace.ConvertSampleIndexToPosition(CursorAIndex);
            }
        }

        public double CursorBPosition
        {
            get
            {
                return singlePulseTrace.ConvertSampleIndexToPosition(CursorBIndex);
            }
        }

        public double SubCursorBPosition
        {
            get
            {
                return singlePulseTrace.ConvertSampleIndexToPosition(SubCursorBIndex);
            }
        }

        #endregion Properties
    }
}

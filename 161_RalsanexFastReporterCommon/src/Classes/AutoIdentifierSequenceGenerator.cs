using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.FastReporter.Common.Classes
{
    /// <summary>
    /// Steps through one ";"-separated list of identifier values, for example "A;B;C".
    /// </summary>
    public class AutoIdentifierSequenceGenerator
    {
        private readonly string strSequence;
        private readonly int incrementLevel;
        private int intSeqIndex;

        public AutoIdentifierSequenceGenerator(string caption, string sequence, int seqIndex, int incrementLevel)
        {
            this.strSequence = sequence;
            this.intSeqIndex = seqIndex;
            this.incrementLevel = incrementLevel;
            this.Caption = caption;
        }

        public string Caption { get; }

        public string GetIdentifierValue()
        {
            string strValue = string.Empty;
            string[] arrayValues = strSequence.Split(";".ToCharArray());
            // If the index is past the end, an empty string is returned instead of throwing.
            if (arrayValues.Length > intSeqIndex)
            {
                strValue = arrayValues[intSeqIndex].Trim();
            }
            return strValue;
        }

        /// <summary>
        /// Moves to the next value and wraps to 0 after the last one, so with 3 values the index
        /// goes 2 to 0.
        /// </summary>
        private void IncrementIdentifier()
        {
            this.intSeqIndex++;
            if (strSequence.Split(";".ToCharArray()).Length <= intSeqIndex)
            {
                this.intSeqIndex = 0;
            }
        }

        /// <summary>
        /// An empty sequence still counts as 1 stop, because Split returns one empty element.
        /// </summary>
        public int GetStopCount()
        {
            return strSequence.Split(";".ToCharArray()).Length;
        }

        /// <summary>
        /// Increments identifiers in multiple levels
        ///   example of identifiers with multiple levels:
        ///      Company: {A, B, C} incrementLevel=2
        ///      Department: {D1, D2, D3, D4} incrementLevel=2
        ///      Installer: {Ins1, Ins2, Ins3, Ins4} incrementLevel=1
        ///      Line: {L1, L2, L3, L4} incrementLevel=0
        ///   Order: (A, D1, Ins1, L1), (A, D1, Ins1, L2),(A, D1, Ins1, L3), (A, D1, Ins1, L4), 
        ///          (A, D1, Ins2, L1) (A, D1, Ins2, L2),(A, D1, Ins2, L3)...
        /// </summary>
        /// <param name="sequenceList"></param>
        public static void IncrementIdentifierList(List<AutoIdentifierSequenceGenerator> sequenceList)
        {
            // Level 0 is never incremented here. Max throws if the list is empty.
            int maxIncrementLevel = sequenceList.Select(sq => sq.incrementLevel).Max();
            // Goes from the highest level down. A lower level moves only when every higher level
            // it passes through has wrapped.
            for (int level = maxIncrementLevel; level >= 1; level--)
            {
                bool isFinished = false;
                List<AutoIdentifierSequenceGenerator> sequencesList = sequenceList.Where(sq => sq.incrementLevel == level).ToList();
                int maxSeqCount = sequencesList.Select(sq => sq.GetStopCount()).Max();
                foreach (AutoIdentifierSequenceGenerator sequence in sequencesList)
                {
                    sequence.IncrementIdentifier();
                    // Only the longest sequences at this level decide whether it wrapped. If
                    // several have the same length, the last one wins.
                    if (sequence.GetStopCount() == maxSeqCount)
                    {
                        isFinished = sequence.intSeqIndex == 0;
                    }
                }
                if (!isFinished)
                {
                    break;
                }
            }
        }

    }
}

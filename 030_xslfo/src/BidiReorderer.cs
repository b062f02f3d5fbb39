/*
 * Resolves bidirectional embedding levels for a sequence of character classes and turns them into
 * a visual order per line. The constructor validates and copies the classes; ResolveLevels must
 * run next, since it sets textLength and resultLevels, which GetReorderedLineBreaks relies on.
 * Resolution splits the text into runs of equal level and resolves each run's weak types, neutral
 * types and implicit levels, with start and end classes taken from the neighbouring levels.
 */
using System;

/**UAX#9 reordering algorithm.*/
partial class BidiReorderer
{
        private int[] gb;
        
        /** previously detected paragraph level. */
        private int paragraphLevel;
        
        /** previously detected text length. */
        private int textLength;
        /** store intermediate levels */
        private int[] resultLevels;
        
        /// <summary>
        /// paragraphLevel is reset to -1 before the checks; a -1 argument is kept and makes
        /// ResolveLevels detect the level itself. Cloning the array means later changes to the
        /// caller's array have no effect here.
        /// </summary>
        public BidiReorderer(BidiClass[] types, int paragraphEmbeddingLevel) {
                paragraphLevel = -1;
                ValidateTypes(types);
                checkParagraphLevel(paragraphEmbeddingLevel);
                initialTypes = (BidiClass[]) types.Clone();

                paragraphLevel = paragraphEmbeddingLevel;
        }

        public void ResolveLevels() {
                textLength = initialTypes.Length;
                resultTypes = PrepareTypes(initialTypes);

                if (paragraphLevel == -1) {
                        this.DetermineParagraphEmbeddingLevel();
                }

            resultLevels = new int[textLength];
            /* 3.3.2, 3.3.3 The resolution of the levels of the characters depend on the previous characters */
            setLevels(0, textLength, paragraphLevel);

            this.DetermineExplicitEmbeddingLevels();

            // Explicit codes are removed before the run loop and put back afterwards, so inside
            // the loop textLength is the shortened length.
            textLength = RemoveExplicitCodes();

            int direction = paragraphLevel;
            for (int current = 0; current < textLength;) {
                // width holds the level of the run starting at current, not a measurement.
                int width = resultLevels[current];

                /* 3.4 L1 */
                BidiClass sequenceSOR = typeForLevel(System.Math.Max(direction, width));
                int length;
                for (length = current + 1; length < textLength; length++) { /* L1 */
                    if (resultLevels[length] != width) {
                        break;
                    }
                }

                // The end class uses the next run's level, or the paragraph level after the last
                // run. With paragraph level 0 and levels 0, 0, 1, the first run takes its start
                // class from level 0 and its end class from level 1.
                BidiClass sequenceEOR = length < textLength ? typeForLevel(System.Math.Max(resultLevels[length], width)) : typeForLevel(System.Math.Max(paragraphLevel, width));

                this.ResolveWeakTypes(current, length, width, sequenceSOR, sequenceEOR);
                this.ResolveNeutralTypes(current, length, width, sequenceSOR, sequenceEOR);
                this.ResolveImplicitLevels(current, length, width, sequenceSOR, sequenceEOR);

                direction = width;
                current = length;
            }

            textLength = this.ReinsertExplicitCodes(textLength);
        }

        /**
         * Reorders the resolved levels line by line.
         * @param linebreaks the text indices where each line ends
         * @return the reordered indices
         */
        public int[] GetReorderedLineBreaks(int[] linebreaks) {
            // The last break must equal textLength, which stays 0 until ResolveLevels has run.
            checkLineBreaks(linebreaks, textLength);
            int[] reorder = this.GetLevels(linebreaks);
            return reorderLines(reorder, linebreaks);
        }

        /**
         * Reorders each line defined by the linebreaks
         * according to the levels array.
         * @return indices of {@code levels} reordered
         */
        private static int[] reorderLines(int[] levels, int[] linebreaks) {
            int start = 0;
            int[] result = new int[levels.Length];
            for (int i = 0; i < linebreaks.Length; i++) {
                int lbcharindex = linebreaks[i];

                int[] lineIndex = new int[lbcharindex - start];
                Array.Copy(levels, start, lineIndex, 0, lineIndex.Length);
                int[] lineResult = reorderLine(lineIndex);

                for (int j = 0; j < lineResult.Length; j++) {
                    result[start + j] = lineResult[j] + start;
                }

                start = lbcharindex;
            }
            return result;
        }

        /// <summary>
        /// Reverses every maximal run at or above each level, from the highest level down to the
        /// lowest odd one. Levels 0, 1, 1, 2 give 0, 3, 2, 1: level 2 reverses only index 3, then
        /// level 1 reverses indices 1 to 3. A line of only even levels below 63 leaves
        /// lowestOddLevel at 63, so the loop never runs and the order stays as it is.
        /// </summary>
        private static int[] reorderLine(int[] levels) {
            int n = levels.Length;
            int[] indexMap = new int[n];

            for (int i = 0; i < n; i++) {
                indexMap[i] = i;
            }

            int highestLevel = 0;
            int lowestOddLevel = 63;

            for (int i = 0; i < n; i++) {
                int level = levels[i];

                if (level > highestLevel) {
                    highestLevel = level;
                }
                if (((level & 0x01) != 0) && (level < lowestOddLevel)) {
                    lowestOddLevel = level;
                }
            }

            for (int level = highestLevel; level >= lowestOddLevel; --level) {
                for (int i = 0; i < n; ++i) {
                    if (levels[i] >= level) {
                        int start = i;
                        int limit = i + 1;
                        while ((limit < n) && (levels[limit] >= level)) {
                            ++limit;
                        }

                        for (int j = start, k = limit - 1; j < k; ++j, --k) {
                            int t = indexMap[j];
                            indexMap[j] = indexMap[k];
                            indexMap[k] = t;
                        }

                        // Skipping index limit is harmless: it is either past the end or below the
                        // current level.
                        i = limit;
                    }
                }
            }
            return indexMap;
        }

        /**
         * Getter for the default paragraph level.
         * @return the level of the paragraph
         */
        public int GetParagraphLevel() {
            return paragraphLevel;
        }

        /// <summary>
        /// Odd levels give the class cast from 4, even levels the class cast from 1.
        /// </summary>
        private static BidiClass typeForLevel(int level) {
            return (level & 0x01) != 0 ? (BidiClass) 4 : (BidiClass) 1;
        }

        private void setLevels(int start, int limit, int level) {
            for (int index = start; index < limit; ++index) {
                resultLevels[index] = level;
            }
        }

        private static void checkParagraphLevel(int level) {
            if (level != -1 && level != 0 && level != 1) {
                throw new ArgumentException("illegal paragraph embedding level: " + level);
            }
        }

        /// <summary>
        /// Each break must exceed the previous one once that one is non-zero, and the last must
        /// equal length. For length 5, breaks 3, 5 pass, 3, 3, 5 fail at index 1, and 3 alone
        /// fails.
        /// </summary>
        private static void checkLineBreaks(int[] linebreaks, int length) {
            int lastOffset = 0;
            for (int i = 0; i < linebreaks.Length; i++) {
                int currentOffset = linebreaks[i];

                if (currentOffset <= lastOffset && lastOffset != 0) {
                    throw new ArgumentException("bad linebreak: " + currentOffset + " at index: " + i);
                }

                lastOffset = currentOffset;
            }

            if (lastOffset != length) {
                throw new ArgumentException("last linebreak must be at " + length);
            }
        }
        
        /** returns the types list. */
        public BidiClass[] GetResolvedTypes() {
        return resultTypes;
        }
}

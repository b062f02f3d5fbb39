using System;

/// <summary>
/// The rules of the Unicode bidirectional algorithm (UAX #9, explicit embeddings and overrides,
/// weak, neutral and implicit rules, and L1 for line ends) used by ResolveLevels and
/// GetReorderedLineBreaks. Field meanings: paragraphLevel is the paragraph level, textLength the text length being
/// worked on, resultLevels the resolved levels. Isolate controls (LRI, RLI, FSI, PDI) are resolved as
/// other neutrals; the formatter gives an inline image the LRI type so that it moves as one
/// neutral unit.
/// </summary>
partial class BidiReorderer
{
        /// <summary>The types as given.</summary>
        private BidiClass[] initialTypes;

        /// <summary>The types as the rules resolve them.</summary>
        private BidiClass[] resultTypes;

        /// <summary>Deepest embedding level allowed (UAX #9 max_depth is 61 in version 5).</summary>
        private const int MaxLevel = 61;

        private static void ValidateTypes(BidiClass[] types)
        {
                if (types == null)
                {
                        throw new ArgumentException("types is null");
                }
                for (int i = 0; i < types.Length; i++)
                {
                        if (types[i] < BidiClass.L || types[i] > BidiClass.PDI)
                        {
                                throw new ArgumentException("illegal type value at " + i + ": " + types[i]);
                        }
                }
        }

        private static BidiClass[] PrepareTypes(BidiClass[] types)
        {
                BidiClass[] result = (BidiClass[])types.Clone();
                for (int i = 0; i < result.Length; i++)
                {
                        if (result[i] >= BidiClass.LRI)
                        {
                                result[i] = BidiClass.ON;
                        }
                }
                return result;
        }

        /// <summary>Rules P2 and P3: the first strong type decides; none gives level 0.</summary>
        private void DetermineParagraphEmbeddingLevel()
        {
                paragraphLevel = 0;
                for (int i = 0; i < textLength; i++)
                {
                        BidiClass t = resultTypes[i];
                        if (t == BidiClass.L)
                        {
                                return;
                        }
                        if (t == BidiClass.R || t == BidiClass.AL)
                        {
                                paragraphLevel = 1;
                                return;
                        }
                }
        }

        /// <summary>Rules X1 to X8: embedding levels from LRE, RLE, LRO, RLO and PDF.</summary>
        private void DetermineExplicitEmbeddingLevels()
        {
                int[] levelStack = new int[MaxLevel + 2];
                BidiClass[] overrideStack = new BidiClass[MaxLevel + 2];
                int stackCounter = 0;
                int overflowCounter = 0;
                int embeddingLevel = paragraphLevel;
                BidiClass overrideStatus = BidiClass.ON;
                for (int i = 0; i < textLength; i++)
                {
                        BidiClass t = resultTypes[i];
                        switch (t)
                        {
                                case BidiClass.RLE:
                                case BidiClass.LRE:
                                case BidiClass.RLO:
                                case BidiClass.LRO:
                                        resultTypesLevel(i, embeddingLevel);
                                        int newLevel = (t == BidiClass.RLE || t == BidiClass.RLO)
                                                ? ((embeddingLevel + 1) | 1)
                                                : ((embeddingLevel + 2) & ~1);
                                        if (overflowCounter == 0 && newLevel <= MaxLevel)
                                        {
                                                levelStack[stackCounter] = embeddingLevel;
                                                overrideStack[stackCounter] = overrideStatus;
                                                stackCounter++;
                                                embeddingLevel = newLevel;
                                                overrideStatus = t == BidiClass.LRO ? BidiClass.L : t == BidiClass.RLO ? BidiClass.R : BidiClass.ON;
                                        }
                                        else
                                        {
                                                overflowCounter++;
                                        }
                                        break;
                                case BidiClass.PDF:
                                        resultTypesLevel(i, embeddingLevel);
                                        if (overflowCounter > 0)
                                        {
                                                overflowCounter--;
                                        }
                                        else if (stackCounter > 0)
                                        {
                                                stackCounter--;
                                                embeddingLevel = levelStack[stackCounter];
                                                overrideStatus = overrideStack[stackCounter];
                                        }
                                        break;
                                case BidiClass.B:
                                        // X8: a paragraph separator ends every embedding.
                                        stackCounter = 0;
                                        overflowCounter = 0;
                                        embeddingLevel = paragraphLevel;
                                        overrideStatus = BidiClass.ON;
                                        resultLevels[i] = paragraphLevel;
                                        break;
                                default:
                                        resultLevels[i] = embeddingLevel;
                                        if (overrideStatus != BidiClass.ON)
                                        {
                                                resultTypes[i] = overrideStatus;
                                        }
                                        break;
                        }
                }
        }

        private void resultTypesLevel(int index, int level)
        {
                resultLevels[index] = level;
        }

        private static bool IsRemovedByX9(BidiClass t)
        {
                return t == BidiClass.LRE || t == BidiClass.RLE || t == BidiClass.LRO || t == BidiClass.RLO || t == BidiClass.PDF || t == BidiClass.BN;
        }

        /// <summary>Rule X9: drops the explicit codes and BN; returns the new length.</summary>
        private int RemoveExplicitCodes()
        {
                int w = 0;
                for (int i = 0; i < textLength; i++)
                {
                        if (!IsRemovedByX9(initialTypes[i]))
                        {
                                resultTypes[w] = resultTypes[i];
                                resultLevels[w] = resultLevels[i];
                                w++;
                        }
                }
                return w;
        }

        /// <summary>
        /// Puts the codes removed by X9 back; each takes the level before it (or the paragraph
        /// level at the start) so it does not split a run. Returns the full length.
        /// </summary>
        private int ReinsertExplicitCodes(int length)
        {
                for (int i = initialTypes.Length - 1; i >= 0; i--)
                {
                        BidiClass t = initialTypes[i];
                        if (IsRemovedByX9(t))
                        {
                                resultTypes[i] = t;
                                resultLevels[i] = -1;
                        }
                        else
                        {
                                length--;
                                resultTypes[i] = resultTypes[length];
                                resultLevels[i] = resultLevels[length];
                        }
                }
                if (resultLevels.Length > 0 && resultLevels[0] == -1)
                {
                        resultLevels[0] = paragraphLevel;
                }
                for (int i = 1; i < resultLevels.Length; i++)
                {
                        if (resultLevels[i] == -1)
                        {
                                resultLevels[i] = resultLevels[i - 1];
                        }
                }
                return initialTypes.Length;
        }

        private int FindRunLimit(int index, int limit, BidiClass[] validSet)
        {
                while (index < limit)
                {
                        if (Array.IndexOf(validSet, resultTypes[index]) < 0)
                        {
                                return index;
                        }
                        index++;
                }
                return limit;
        }

        private void SetTypes(int start, int limit, BidiClass type)
        {
                for (int i = start; i < limit; i++)
                {
                        resultTypes[i] = type;
                }
        }

        /// <summary>Rules W1 to W7 over one level run.</summary>
        private void ResolveWeakTypes(int start, int limit, int level, BidiClass sor, BidiClass eor)
        {
                // W1: NSM takes the type before it.
                BidiClass preceding = sor;
                for (int i = start; i < limit; i++)
                {
                        if (resultTypes[i] == BidiClass.NSM)
                        {
                                resultTypes[i] = preceding;
                        }
                        else
                        {
                                preceding = resultTypes[i];
                        }
                }
                // W2: EN after AL becomes AN.
                for (int i = start; i < limit; i++)
                {
                        if (resultTypes[i] == BidiClass.EN)
                        {
                                for (int j = i - 1; j >= start; j--)
                                {
                                        BidiClass t = resultTypes[j];
                                        if (t == BidiClass.L || t == BidiClass.R || t == BidiClass.AL)
                                        {
                                                if (t == BidiClass.AL)
                                                {
                                                        resultTypes[i] = BidiClass.AN;
                                                }
                                                break;
                                        }
                                }
                        }
                }
                // W3: AL becomes R.
                for (int i = start; i < limit; i++)
                {
                        if (resultTypes[i] == BidiClass.AL)
                        {
                                resultTypes[i] = BidiClass.R;
                        }
                }
                // W4: one separator between two numbers of the same kind joins them.
                for (int i = start + 1; i < limit - 1; i++)
                {
                        BidiClass t = resultTypes[i];
                        if (t == BidiClass.ES || t == BidiClass.CS)
                        {
                                BidiClass before = resultTypes[i - 1];
                                BidiClass after = resultTypes[i + 1];
                                if (before == BidiClass.EN && after == BidiClass.EN)
                                {
                                        resultTypes[i] = BidiClass.EN;
                                }
                                else if (t == BidiClass.CS && before == BidiClass.AN && after == BidiClass.AN)
                                {
                                        resultTypes[i] = BidiClass.AN;
                                }
                        }
                }
                // W5: terminators next to European numbers become EN.
                for (int i = start; i < limit; i++)
                {
                        if (resultTypes[i] == BidiClass.ET)
                        {
                                int runStart = i;
                                int runLimit = FindRunLimit(runStart, limit, new BidiClass[] { BidiClass.ET });
                                BidiClass t = runStart == start ? sor : resultTypes[runStart - 1];
                                if (t != BidiClass.EN)
                                {
                                        t = runLimit == limit ? eor : resultTypes[runLimit];
                                }
                                if (t == BidiClass.EN)
                                {
                                        SetTypes(runStart, runLimit, BidiClass.EN);
                                }
                                i = runLimit;
                        }
                }
                // W6: remaining separators and terminators become ON.
                for (int i = start; i < limit; i++)
                {
                        BidiClass t = resultTypes[i];
                        if (t == BidiClass.ES || t == BidiClass.ET || t == BidiClass.CS)
                        {
                                resultTypes[i] = BidiClass.ON;
                        }
                }
                // W7: EN after L (or at the start of an L run) becomes L.
                for (int i = start; i < limit; i++)
                {
                        if (resultTypes[i] == BidiClass.EN)
                        {
                                BidiClass previousStrong = sor;
                                for (int j = i - 1; j >= start; j--)
                                {
                                        BidiClass t = resultTypes[j];
                                        if (t == BidiClass.L || t == BidiClass.R)
                                        {
                                                previousStrong = t;
                                                break;
                                        }
                                }
                                if (previousStrong == BidiClass.L)
                                {
                                        resultTypes[i] = BidiClass.L;
                                }
                        }
                }
        }

        private static BidiClass StrongForNeutralRule(BidiClass t)
        {
                // Numbers count as R for N1 and N2.
                return (t == BidiClass.AN || t == BidiClass.EN) ? BidiClass.R : t;
        }

        /// <summary>Rules N1 and N2 over one level run.</summary>
        private void ResolveNeutralTypes(int start, int limit, int level, BidiClass sor, BidiClass eor)
        {
                BidiClass[] neutrals = new BidiClass[] { BidiClass.B, BidiClass.S, BidiClass.WS, BidiClass.ON };
                for (int i = start; i < limit; i++)
                {
                        BidiClass t = resultTypes[i];
                        if (t == BidiClass.WS || t == BidiClass.ON || t == BidiClass.B || t == BidiClass.S)
                        {
                                int runStart = i;
                                int runLimit = FindRunLimit(runStart, limit, neutrals);
                                BidiClass leading = runStart == start ? sor : StrongForNeutralRule(resultTypes[runStart - 1]);
                                BidiClass trailing = runLimit == limit ? eor : StrongForNeutralRule(resultTypes[runLimit]);
                                BidiClass resolved = leading == trailing ? leading : typeForLevel(level);
                                SetTypes(runStart, runLimit, resolved);
                                i = runLimit;
                        }
                }
        }

        /// <summary>Rules I1 and I2 over one level run.</summary>
        private void ResolveImplicitLevels(int start, int limit, int level, BidiClass sor, BidiClass eor)
        {
                for (int i = start; i < limit; i++)
                {
                        BidiClass t = resultTypes[i];
                        if ((level & 1) == 0)
                        {
                                if (t == BidiClass.R)
                                {
                                        resultLevels[i] += 1;
                                }
                                else if (t == BidiClass.AN || t == BidiClass.EN)
                                {
                                        resultLevels[i] += 2;
                                }
                        }
                        else if (t == BidiClass.L || t == BidiClass.AN || t == BidiClass.EN)
                        {
                                resultLevels[i] += 1;
                        }
                }
        }

        private static bool IsWhitespaceForL1(BidiClass t)
        {
                return t == BidiClass.WS || IsRemovedByX9(t);
        }

        /// <summary>
        /// The resolved levels with rule L1 applied: segment and paragraph separators, and the
        /// white space before them or at the end of each line, go back to the paragraph level.
        /// </summary>
        private int[] GetLevels(int[] linebreaks)
        {
                int[] result = (int[])resultLevels.Clone();
                for (int i = 0; i < result.Length; i++)
                {
                        BidiClass t = initialTypes[i];
                        if (t == BidiClass.B || t == BidiClass.S)
                        {
                                result[i] = paragraphLevel;
                                for (int j = i - 1; j >= 0 && IsWhitespaceForL1(initialTypes[j]); j--)
                                {
                                        result[j] = paragraphLevel;
                                }
                        }
                }
                int lineStart = 0;
                for (int i = 0; i < linebreaks.Length; i++)
                {
                        int lineLimit = linebreaks[i];
                        for (int j = lineLimit - 1; j >= lineStart && IsWhitespaceForL1(initialTypes[j]); j--)
                        {
                                result[j] = paragraphLevel;
                        }
                        lineStart = lineLimit;
                }
                return result;
        }

        /// <summary>
        /// Rule L4: a character with a mirrored form is replaced by it when it is resolved to a
        /// right-to-left (odd) level and was not resolved to L.
        /// </summary>
        public char GetMirroredCharacter(BidiClass[] resolvedTypes, int index, char ch)
        {
                if (resultLevels == null || index < 0 || index >= resultLevels.Length || (resultLevels[index] & 1) == 0)
                {
                        return ch;
                }
                if (resolvedTypes != null && index < resolvedTypes.Length && resolvedTypes[index] == BidiClass.L)
                {
                        return ch;
                }
                int pos = MirrorPairs.IndexOf(ch);
                if (pos < 0)
                {
                        return ch;
                }
                return MirrorPairs[pos ^ 1];
        }

        /// <summary>Pairs of characters that mirror each other (Bidi_Mirroring_Glyph), side by side.</summary>
        private const string MirrorPairs = "()<>[]{}\u00AB\u00BB\u2039\u203A\u2045\u2046\u207D\u207E\u208D\u208E\u2208\u220B\u2209\u220C\u220A\u220D\u2264\u2265\u2266\u2267\u226A\u226B\u2282\u2283\u2286\u2287\u2329\u232A\u27E8\u27E9\u3008\u3009\u300A\u300B\u300C\u300D\u300E\u300F\u3010\u3011\uFF08\uFF09\uFF3B\uFF3D\uFF5B\uFF5D";
}

/*
 * Decodes fixed-width symbols bit by bit with the LZMA range coder, using a binary tree of
 * adaptive bit models where the current node index selects the model for the next bit.
 */
namespace Ralsanex.Compression.LzmaCore
{
    internal struct RangeBitTreeDecoder
    {
        private RangeBitDecoder[] Models;
        private int NumBitLevels;

        public RangeBitTreeDecoder(int numBitLevels)
        {
            NumBitLevels = numBitLevels;
            // Index 0 is never used: the tree is rooted at 1 and node m has children 2m and 2m+1,
            // matching Init's loop from 1.
            Models = new RangeBitDecoder[1 << numBitLevels];
        }

        public void Init()
        {
            for (uint i = 1; i < (1 << NumBitLevels); i++)
            {
                Models[i].Init();
            }
        }

        public uint Decode(RangeDecoder rangeDecoder)
        {
            uint m = 1;
            for (int bitIndex = NumBitLevels; bitIndex > 0; bitIndex--)
            {
                m = (m << 1) + Models[m].Decode(rangeDecoder);
            }
            // Strips the leading 1; with three levels and bits 1,0,1, m goes 1,3,6,13 and 13 - 8
            // gives 5.
            return m - ((uint)1 << NumBitLevels);
        }

        public uint ReverseDecode(RangeDecoder rangeDecoder)
        {
            uint m = 1;
            uint symbol = 0;
            for (int bitIndex = 0; bitIndex < NumBitLevels; bitIndex++)
            {
                uint bit = Models[m].Decode(rangeDecoder);
                m <<= 1;
                m += bit;
                // The first bit lands at the lowest position, so bits 1,1,0 give 3 here rather
                // than 6.
                symbol |= (bit << bitIndex);
            }
            return symbol;
        }

        public static uint ReverseDecode(RangeBitDecoder[] Models,
            uint startIndex, RangeDecoder rangeDecoder, int NumBitLevels)
        {
            uint m = 1;
            uint symbol = 0;
            for (int bitIndex = 0; bitIndex < NumBitLevels; bitIndex++)
            {
                uint bit = Models[startIndex + m].Decode(rangeDecoder);
                m <<= 1;
                m += bit;
                symbol |= (bit << bitIndex);
            }
            return symbol;
        }
    }
}

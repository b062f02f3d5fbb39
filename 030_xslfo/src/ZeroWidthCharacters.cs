using System;
using xslfo.collections;

/// <summary>
/// Characters given zero advance in width calculation even if the font gives them width.
/// </summary>
class ZeroWidthCharacters
{
    private static GenericMap zeroWidthChars;
    static ZeroWidthCharacters()
    {
        zeroWidthChars = new GenericMap();
        zeroWidthChars.Add((char)0x200B, (char)0x200B);	//   zero width white space    <ZW>
		zeroWidthChars.Add((char)0x200C, (char)0x200C);	//   zero width non-joiner     <ZWNJ>
		zeroWidthChars.Add((char)0x200D, (char)0x200D);	//   zero width joiner         <ZWJ>
		zeroWidthChars.Add((char)0x200E, (char)0x200E);	//   left-to-right mark        <L>    
		zeroWidthChars.Add((char)0x200F, (char)0x200F);	//   right-to-left mark        <R>
		zeroWidthChars.Add((char)0x202A, (char)0x202A);	//   left-to-right embedding   <LRE>
		zeroWidthChars.Add((char)0x202B, (char)0x202B);	//   right-to-left embedding   <RLE>
		zeroWidthChars.Add((char)0x202C, (char)0x202C);	//   pop directional format    <PDF>
		zeroWidthChars.Add((char)0x202D, (char)0x202D);	//   left-to-right override    <LRO>
		zeroWidthChars.Add((char)0x202E, (char)0x202E);	//   right-to-left override    <RLO>
	}
		public static bool IsZeroWidth(char c)
		{
		    return zeroWidthChars.Contains(c);
		}
}

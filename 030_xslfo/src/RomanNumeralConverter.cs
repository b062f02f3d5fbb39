/*
 * Converts an integer to Roman numerals one decimal digit at a time. Each digit is looked up in
 * the table for its place value, and the pieces are joined from the highest place down.
 */
using System.Collections;
using System.Text;
using torbera.exceptions;

internal class RomanNumeralConverter {
    private static readonly string[] Units = new string[]{ "", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX" };
    private static readonly string[] Tens = new string[]{ "", "X", "XX", "XXX", "XL", "L", "LX", "LXX", "LXXX", "XC" };
    private static readonly string[] Hundreds = new string[]{ "", "C", "CC", "CCC", "CD", "D", "DC", "DCC", "DCCC", "CM" };
    private static readonly string[] Thousands = new string[]{ "", "M", "MM", "MMM", "MMMM" };
    public static string ToRoman(int number) {
        StringBuilder digits = new StringBuilder();
        digits.Append(number);
        string text = digits.ToString();
        Stack parts = new Stack();
        // Digits are read right to left and pushed onto a stack, so popping yields the thousands
        // first. For example, 1994 pushes IV, XC, CM and M, and the result is MCMXCIV.
        for (int position = 0; position < text.Length; position++) {
            int index = text.Length - position - 1;
            string digitText = text.Substring(index, 1);
            int digit = System.Convert.ToInt32(digitText);
            string[] symbols = Units;
            int place = position;
            switch (place) {
            case 0:
                symbols = Units;
                break;
            case 1:
                symbols = Tens;
                break;
            case 2:
                symbols = Hundreds;
                break;
            case 3:
                symbols = Thousands;
                break;
            }

            // The thousands table only goes up to MMMM, so a thousands digit from 5 to 9 yields
            // ERR in its place. Zero gives an empty string.
            if (digit >= 0 && digit < symbols.Length) {
                parts.Push(symbols[digit]);
            } else {
                parts.Push("ERR");
            }
        }

        StringBuilder result = new StringBuilder();
        while (parts.Count != 0) {
            string part = (string)parts.Pop();
            result.Append(part);
        }

        return result.ToString();
    }
}

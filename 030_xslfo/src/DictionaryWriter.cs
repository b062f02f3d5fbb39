/*
 * Serializes the dictionary entries as PDF text: a start token, one "key value" line per entry,
 * and an end token, turned into bytes by PdfStreamWriter.GetAsciiBytes.
 */
using System;
using System.Collections;
using System.Text;

/// <summary>
/// Writes the entries of a dictionary as PDF text.
/// </summary>
class DictionaryWriter : PdfDictionary2, IPdfWritable
{

	public byte[] ToBytes()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(PdfTokens.DictionaryStart);
		foreach (DictionaryEntry entry in entries)
		{
			// Keys and values must already be formatted strings; any other type makes these casts
			// throw InvalidCastException.
			String key = (String) entry.Key;
			String value = (String) entry.Value;

			sb.Append(key).Append(PdfTokens.Space).Append(value).Append(PdfTokens.SpaceNewline);
		}
		sb.Append(PdfTokens.DictionaryEnd);

		return PdfStreamWriter.GetAsciiBytes(sb);
	}
}

/*
 * Treats a string as delimiter-separated fields and computes selections over it. Setting TextValue
 * re-splits the text, so the field list always matches the last value set. Callers pass a
 * selection start; the helper counts delimiters before it to find the current field and returns
 * the start and length of the neighboring field, wrapping at both ends.
 */
using System;
using System.Linq;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	public class FieldValueSelectionHelper
	{
		private string m_textValue;
		private char m_delimiter;
		string[] m_fields;

		public FieldValueSelectionHelper(string textValue, char delimiter)
		{
			m_delimiter = delimiter;
			this.TextValue = textValue;
		}

		public string TextValue
		{
			get { return m_textValue; }
			set
			{
				m_textValue = value;
				m_fields = m_textValue.Split(new char[] { m_delimiter });
			}
		}

		/// <summary>
		/// True when the selection holds no delimiter and each side touches a delimiter or a string
		/// end: in "12.34.56" with '.', start 3 length 2 gives true, length 1 gives false; an empty
		/// selection in "1..2" at 2 gives true.
		/// </summary>
		public bool IsFieldFullySelected(int selectionStart, int selectionLength)
		{
			string selectedString = m_textValue.Substring(selectionStart, selectionLength);
			if (!selectedString.Contains(m_delimiter.ToString()))
			{
				int startIndex = selectionStart - 1;
				int stopIndex = selectionStart + selectionLength;
				if (startIndex < 0 || m_textValue.Substring(startIndex, 1) == m_delimiter.ToString())
				{
					if (stopIndex >= m_textValue.Length || m_textValue.Substring(stopIndex, 1) == m_delimiter.ToString())
					{
						return true;
					}
				}
			}
			return false;
		}

		public void SelectNextFieldOnRight(int currentSelectionStart, out int newSelectionStart, out int newSelectionLenght)
		{
			string stringBeforeSelectedField = this.TextValue.Substring(0, currentSelectionStart);
			int currentFieldNumber = stringBeforeSelectedField.Split(new char[] { m_delimiter }).Length - 1;
			// With "12.34.56" and start 6, the prefix "12.34." splits into three parts, field 2,
			// and (2+1)%3 wraps to field 0.
			int newFieldNumber = (currentFieldNumber + 1) % m_fields.Length;
			this.SelectField(newFieldNumber, out newSelectionStart, out newSelectionLenght);
		}

		public void SelectNextFieldOnLeft(int currentSelectionStart, out int newSelectionStart, out int newSelectionLenght)
		{
			string stringBeforeSelectedField = this.TextValue.Substring(0, currentSelectionStart);
			int currentFieldNumber = stringBeforeSelectedField.Split(new char[] { m_delimiter }).Length - 1;
			int newFieldNumber = currentFieldNumber - 1;
			if (newFieldNumber < 0)
			{
				newFieldNumber = m_fields.Length - 1;
			}
			this.SelectField(newFieldNumber, out newSelectionStart, out newSelectionLenght);
		}

		/// <summary>
		/// Start is the sum of earlier field lengths plus one per delimiter: field 2 of "12.34.56"
		/// starts at 2+2+2=6 with length 2; a field number past the last throws on the array index.
		/// </summary>
		public void SelectField(int fieldNumber, out int selectionStart, out int selectionLenght)
		{
			int count = 0;

			for (int index = 0; index < fieldNumber; index++)
			{
				count += m_fields[index].Length;
			}
			count += fieldNumber;

			selectionStart = count;
			selectionLenght = m_fields[fieldNumber].Length;
		}
	}
}

/*
 * Maps key codes to the characters each key can produce, so that one key can stand for several
 * characters, and keeps a single ordered list of every character that can be stepped through up or
 * down. Each map keeps two structures, filled together by AddCharacter or by the XML-loading
 * constructor: a dictionary from KeysCode to a KeypadKey holding that key's characters, and a
 * CircularList of KeypadKeyInfo entries giving the scrolling order. Static properties build preset
 * layouts on first access and then hand out the same cached instance. The internal methods share
 * m_currentKeypadKey. A key press through GetNextKeypadCharacter or AppendNextCharacter moves the
 * ordered list to the chosen character. A scroll through GetNextCharacter, GetPreviousCharacter or
 * SetCurrentKey makes the entry's key current and sets that key's character, so each path leaves
 * the other on the same key and character.
 */
namespace Ralsanex.Kernos.Windows.Controls
{
	/// <summary>
	/// Holds one character layout plus a position in it. An instance can be changed: besides the
	/// two lookup structures it carries the key in use and the last character returned, so callers
	/// reading the same instance share that position. The static presets each hand out one shared
	/// instance, so every user of, say, KeypadMap.Numeric shares its scrolling position unless it
	/// builds or loads a map of its own.
	/// </summary>
	public class KeypadMap
	{
		/// <summary>
		/// Name of the XML element read by the file-loading constructor. The constant has the same
		/// name as the KeypadKey type; ReadToFollowing(KeypadKey) resolves to this string, while
		/// new KeypadKey(...) and the dictionary's value type resolve to the type, because C#
		/// considers only types where a type is expected.
		/// </summary>
		private const string KeypadKey = "keypadkey";

		/// <summary>
		/// Attribute that supplies the character; its value goes through Convert.ToChar(string), so
		/// it has to be exactly one character long.
		/// </summary>
		private const string AttributeCharacter = "character";

		/// <summary>
		/// Attribute that supplies the key; it is read as an integer with Convert.ToInt32 and cast
		/// to KeysCode, so the file stores the enum's numeric values, not member names.
		/// </summary>
		private const string AttributeKey = "key";

		/// <summary>
		/// Caches for the static preset properties below. Each stays null until its property is
		/// first read, is then filled once and never replaced. Anything done through one caller's
		/// reference, such as scrolling or further AddCharacter calls, is therefore seen by every
		/// other caller of that property.
		/// </summary>
		private static KeypadMap m_sAlphaNumeric;

		private static KeypadMap m_sAlphaNumericCobra;

		private static KeypadMap m_sLowerCaseAlphaNumeric;

		private static KeypadMap m_sUpperCaseAlphaNumeric;

		private static KeypadMap m_sNumeric;

		private static KeypadMap m_sFullKeyboardNumpad;

		private static KeypadMap m_sSignedNumeric;

		private static KeypadMap m_sFloating;

		private static KeypadMap m_sSignedFloating;

		private static KeypadMap m_sBinary;

		private static KeypadMap m_sHexaDecimal;

		private static KeypadMap m_sUrl;

		private static KeypadMap m_sFilename;

		private static KeypadMap m_sFilePath;

		private static KeypadMap m_sIpv4Address;

		private static KeypadMap m_sIpv6Address;

		private static KeypadMap m_sMacAddress;

		private static KeypadMap m_sTime;

		/// <summary>
		/// Character returned by GetNextKeypadCharacter when the pressed key has no entry in the
		/// map. It starts as a space and only GetNextKeypadCharacter updates it, so on a fresh
		/// Numeric map a press of KeysCode.Right returns ' ' and changes nothing else.
		/// </summary>
		private char m_lastValidChar;

		/// <summary>
		/// Key whose character list is in use; every internal method that reads or writes a key's
		/// scrolling state goes through it. It starts at D1. GetNextKeypadCharacter indexes the
		/// dictionary with it before switching keys, so by then it has to name a mapped key; every
		/// preset below maps D1.
		/// </summary>
		private KeysCode m_currentKeypadKey;

		/// <summary>
		/// Per-key character lists keyed by KeysCode. An entry is created the first time a
		/// character for that key is added and afterwards only extended; nothing in this class
		/// removes one.
		/// </summary>
		private System.Collections.Generic.Dictionary<KeysCode, KeypadKey> m_keypadKeyList;

		/// <summary>
		/// Scrolling order of (character, key) pairs used by GetNextCharacter,
		/// GetPreviousCharacter, Reset and SetCurrentKey. It can hold fewer entries than the key
		/// lists together, because AddCharacter skips entries whose UpAndDownControl is false. It
		/// can also hold the same character under different keys.
		/// </summary>
		private Ralsanex.Selnerix.Windows.Controls.CircularList<KeypadKeyInfo> m_orderKeypadKeyList;

		/// <summary>
		/// Returns the dictionary field itself. Internal callers that modify it change this map,
		/// and for a preset that means every user of that preset.
		/// </summary>
		internal System.Collections.Generic.Dictionary<KeysCode, KeypadKey> KeypadKeys
		{
			get
			{
				return m_keypadKeyList;
			}
		}

		/// <summary>
		/// Returns the ordered list field itself. Reset reads element 0 through this property and
		/// AddCharacter appends through it, so both act on this map's own list.
		/// </summary>
		internal Ralsanex.Selnerix.Windows.Controls.CircularList<KeypadKeyInfo> OrderKeypadKeys
		{
			get
			{
				return m_orderKeypadKeyList;
			}
		}

		/// <summary>
		/// KeypadKey for the key in use, or null when m_currentKeypadKey has no entry. A new empty
		/// KeypadMap, for example, returns null here until characters are added for D1 or a mapped
		/// key becomes current.
		/// </summary>
		public KeypadKey CurrentScrollingKey
		{
			get
			{
				KeypadKey result = null;
				// ContainsKey guards the lookup because the dictionary indexer throws
				// KeyNotFoundException for an absent key; this getter reports that case as null
				// instead.
				if (m_keypadKeyList.ContainsKey(m_currentKeypadKey))
				{
					result = m_keypadKeyList[m_currentKeypadKey];
				}
				return result;
			}
		}

		/// <summary>
		/// Full alphanumeric layout. Letters sit on D2 to D9 in the usual phone-keypad grouping,
		/// lower case before upper case on each key, and the digit after both. A space is on Right,
		/// '.' and '*' on OEMPERIOD, '#', '+' and '-' on OEMQUESTION. D0 holds '0' followed by a
		/// long run of punctuation and Latin-1 symbols. The scrolling order follows the order of
		/// the AddCharacter calls exactly.
		/// </summary>
		public static KeypadMap AlphaNumeric
		{
			get
			{
				// Lazy creation with a plain null test. The field is assigned before the
				// AddCharacter calls run, so the cached instance is the one being filled, and
				// later reads skip straight to the return.
				if (m_sAlphaNumeric == null)
				{
					m_sAlphaNumeric = new KeypadMap();
					// The space goes in first, so it is element 0 of the ordered list and Reset
					// positions this map on the Right key. Right carries only this character.
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo(' ', KeysCode.Right));
					// Lower-case letters come first; D2's dictionary entry is created here with
					// 'a', and 'b' and 'c' follow. Each key gets three letters except D7 and D9,
					// which get four (p to s and w to z).
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('a', KeysCode.D2));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('b', KeysCode.D2));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('c', KeysCode.D2));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('d', KeysCode.D3));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('e', KeysCode.D3));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('f', KeysCode.D3));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('g', KeysCode.D4));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('h', KeysCode.D4));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('i', KeysCode.D4));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('j', KeysCode.D5));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('k', KeysCode.D5));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('l', KeysCode.D5));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('m', KeysCode.D6));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('n', KeysCode.D6));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('o', KeysCode.D6));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('p', KeysCode.D7));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('q', KeysCode.D7));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('r', KeysCode.D7));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('s', KeysCode.D7));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('t', KeysCode.D8));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('u', KeysCode.D8));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('v', KeysCode.D8));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('w', KeysCode.D9));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('x', KeysCode.D9));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('y', KeysCode.D9));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('z', KeysCode.D9));
					// Upper-case letters reuse the same keys, so each key's list continues after
					// its lower-case letters. D2 is handed 'a', 'b', 'c', 'A', 'B', 'C' and then
					// '2' from the digit block below, in that order.
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('A', KeysCode.D2));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('B', KeysCode.D2));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('C', KeysCode.D2));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('D', KeysCode.D3));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('E', KeysCode.D3));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('F', KeysCode.D3));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('G', KeysCode.D4));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('H', KeysCode.D4));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('I', KeysCode.D4));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('J', KeysCode.D5));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('K', KeysCode.D5));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('L', KeysCode.D5));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('M', KeysCode.D6));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('N', KeysCode.D6));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('O', KeysCode.D6));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('P', KeysCode.D7));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('Q', KeysCode.D7));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('R', KeysCode.D7));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('S', KeysCode.D7));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('T', KeysCode.D8));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('U', KeysCode.D8));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('V', KeysCode.D8));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('W', KeysCode.D9));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('X', KeysCode.D9));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('Y', KeysCode.D9));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('Z', KeysCode.D9));
					// Digits come after the letters, so on D2 to D9 the digit is the last
					// character of its key. D0's list starts with '0', and D1 holds only '1',
					// since no letter or symbol goes to D1 in this map.
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					// OEMPERIOD is given '.' then '*'; the Cobra preset puts the same pair on
					// Decimal instead.
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('.', KeysCode.OEMPERIOD));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('*', KeysCode.OEMPERIOD));
					// OEMQUESTION is given '#', '+' and '-' in that order, so its list has three
					// characters.
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('#', KeysCode.OEMQUESTION));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('+', KeysCode.OEMQUESTION));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('-', KeysCode.OEMQUESTION));
					// From here on every character goes to D0, after '0'. D0's list becomes by far
					// the longest in this map, and its entries make up most of the tail of the
					// scrolling order.
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('=', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('_', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('(', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo(')', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo(',', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('@', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('/', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('\'', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('$', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo(':', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo(';', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('&', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('!', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('?', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('^', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('{', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('}', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('[', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo(']', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('|', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('`', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('~', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('"', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('<', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('>', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('%', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('´', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('÷', KeysCode.D0));
					// Characters added earlier, such as '*' (first placed on OEMPERIOD) and later
					// the apostrophe and '÷', are added again. AddCharacter does no duplicate
					// check, so each such call takes one more slot in D0's list and one more place
					// in the scrolling order.
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('*', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('\'', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('÷', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('€', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('„', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('†', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('‡', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('ˆ', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('‰', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('Œ', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('‘', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('’', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('“', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('”', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('•', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('“', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('–', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('—', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('™', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('œ', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¡', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¢', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('£', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¤', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¥', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¦', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('§', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¨', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('©', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('«', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('®', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¬', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('\u00AD', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('®', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¯', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('°', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('±', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('²', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('³', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('µ', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¶', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('•', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¸', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¹', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('º', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('»', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¼', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('½', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¾', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('¿', KeysCode.D0));
					m_sAlphaNumeric.AddCharacter(new KeypadKeyInfo('×', KeysCode.D0));
				}
				return m_sAlphaNumeric;
			}
		}

		/// <summary>
		/// Alphanumeric variant with a short symbol set on other keys. '.' and '*' are on Decimal;
		/// '+', '-' and '#' are on Plus; '-' is on Minus as well; '@', '&amp;', '$' and '%' follow
		/// '0' on D0. Nothing is placed on OEMPERIOD or OEMQUESTION, so in this map those keys are
		/// unmapped: GetNextKeypadCharacter returns the last character and AppendNextCharacter
		/// leaves the text alone.
		/// </summary>
		public static KeypadMap AlphaNumericCobraPlatform
		{
			get
			{
				if (m_sAlphaNumericCobra == null)
				{
					m_sAlphaNumericCobra = new KeypadMap();
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo(' ', KeysCode.Right));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('a', KeysCode.D2));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('b', KeysCode.D2));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('c', KeysCode.D2));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('d', KeysCode.D3));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('e', KeysCode.D3));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('f', KeysCode.D3));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('g', KeysCode.D4));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('h', KeysCode.D4));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('i', KeysCode.D4));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('j', KeysCode.D5));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('k', KeysCode.D5));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('l', KeysCode.D5));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('m', KeysCode.D6));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('n', KeysCode.D6));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('o', KeysCode.D6));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('p', KeysCode.D7));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('q', KeysCode.D7));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('r', KeysCode.D7));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('s', KeysCode.D7));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('t', KeysCode.D8));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('u', KeysCode.D8));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('v', KeysCode.D8));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('w', KeysCode.D9));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('x', KeysCode.D9));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('y', KeysCode.D9));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('z', KeysCode.D9));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('A', KeysCode.D2));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('B', KeysCode.D2));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('C', KeysCode.D2));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('D', KeysCode.D3));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('E', KeysCode.D3));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('F', KeysCode.D3));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('G', KeysCode.D4));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('H', KeysCode.D4));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('I', KeysCode.D4));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('J', KeysCode.D5));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('K', KeysCode.D5));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('L', KeysCode.D5));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('M', KeysCode.D6));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('N', KeysCode.D6));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('O', KeysCode.D6));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('P', KeysCode.D7));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('Q', KeysCode.D7));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('R', KeysCode.D7));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('S', KeysCode.D7));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('T', KeysCode.D8));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('U', KeysCode.D8));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('V', KeysCode.D8));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('W', KeysCode.D9));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('X', KeysCode.D9));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('Y', KeysCode.D9));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('Z', KeysCode.D9));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					// Decimal carries '.' then '*'.
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('.', KeysCode.Decimal));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('*', KeysCode.Decimal));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('+', KeysCode.Plus));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('-', KeysCode.Plus));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('#', KeysCode.Plus));
					// '-' on Minus after the one on Plus. Both key lists contain '-', and the
					// ordered list holds two '-' entries, one per key, in this order.
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('-', KeysCode.Minus));
					// D0's list here is '0', '@', '&', '$', '%', so on D0 the digit comes first,
					// while on D2 to D9 it comes last.
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('@', KeysCode.D0));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('&', KeysCode.D0));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('$', KeysCode.D0));
					m_sAlphaNumericCobra.AddCharacter(new KeypadKeyInfo('%', KeysCode.D0));
				}
				return m_sAlphaNumericCobra;
			}
		}

		/// <summary>
		/// Lower-case-only layout: AlphaNumeric without the upper-case block. D2 receives 'a', 'b',
		/// 'c', '2', and the space, OEMPERIOD, OEMQUESTION and D0 entries match AlphaNumeric's.
		/// </summary>
		public static KeypadMap LowerCaseAlphaNumeric
		{
			get
			{
				if (m_sLowerCaseAlphaNumeric == null)
				{
					m_sLowerCaseAlphaNumeric = new KeypadMap();
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(' ', KeysCode.Right));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('a', KeysCode.D2));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('b', KeysCode.D2));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('c', KeysCode.D2));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('d', KeysCode.D3));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('e', KeysCode.D3));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('f', KeysCode.D3));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('g', KeysCode.D4));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('h', KeysCode.D4));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('i', KeysCode.D4));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('j', KeysCode.D5));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('k', KeysCode.D5));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('l', KeysCode.D5));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('m', KeysCode.D6));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('n', KeysCode.D6));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('o', KeysCode.D6));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('p', KeysCode.D7));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('q', KeysCode.D7));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('r', KeysCode.D7));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('s', KeysCode.D7));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('t', KeysCode.D8));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('u', KeysCode.D8));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('v', KeysCode.D8));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('w', KeysCode.D9));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('x', KeysCode.D9));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('y', KeysCode.D9));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('z', KeysCode.D9));
					// With no upper-case block, each digit lands straight after its key's
					// lower-case letters.
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('.', KeysCode.OEMPERIOD));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('*', KeysCode.OEMPERIOD));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('#', KeysCode.OEMQUESTION));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('+', KeysCode.OEMQUESTION));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('-', KeysCode.OEMQUESTION));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('=', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('_', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('(', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(')', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(',', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('@', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('/', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('\'', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('$', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(':', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(';', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('&', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('!', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('?', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('^', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('{', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('}', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('[', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(']', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('|', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('`', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('~', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('"', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('<', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('>', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('%', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('´', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('÷', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('*', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('\'', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('÷', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('€', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('„', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('†', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('‡', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('ˆ', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('‰', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('Œ', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('‘', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('’', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('“', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('”', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('•', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('“', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('–', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('—', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('™', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('œ', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¡', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¢', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('£', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¤', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¥', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¦', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('§', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¨', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('©', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('«', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('®', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¬', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('\u00AD', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('®', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¯', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('°', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('±', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('²', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('³', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('µ', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¶', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('•', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¸', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¹', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('º', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('»', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¼', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('½', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¾', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¿', KeysCode.D0));
					m_sLowerCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('×', KeysCode.D0));
				}
				return m_sLowerCaseAlphaNumeric;
			}
		}

		/// <summary>
		/// Upper-case-only counterpart. D2 receives 'A', 'B', 'C', '2'; the space, digits and
		/// symbols match LowerCaseAlphaNumeric.
		/// </summary>
		public static KeypadMap UpperCaseAlphaNumeric
		{
			get
			{
				if (m_sUpperCaseAlphaNumeric == null)
				{
					m_sUpperCaseAlphaNumeric = new KeypadMap();
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(' ', KeysCode.Right));
					// 'A' creates D2's entry in this map, so upper-case letters head each letter
					// key's list here.
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('A', KeysCode.D2));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('B', KeysCode.D2));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('C', KeysCode.D2));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('D', KeysCode.D3));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('E', KeysCode.D3));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('F', KeysCode.D3));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('G', KeysCode.D4));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('H', KeysCode.D4));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('I', KeysCode.D4));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('J', KeysCode.D5));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('K', KeysCode.D5));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('L', KeysCode.D5));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('M', KeysCode.D6));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('N', KeysCode.D6));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('O', KeysCode.D6));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('P', KeysCode.D7));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('Q', KeysCode.D7));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('R', KeysCode.D7));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('S', KeysCode.D7));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('T', KeysCode.D8));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('U', KeysCode.D8));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('V', KeysCode.D8));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('W', KeysCode.D9));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('X', KeysCode.D9));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('Y', KeysCode.D9));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('Z', KeysCode.D9));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('.', KeysCode.OEMPERIOD));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('*', KeysCode.OEMPERIOD));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('#', KeysCode.OEMQUESTION));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('+', KeysCode.OEMQUESTION));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('-', KeysCode.OEMQUESTION));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('=', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('_', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('(', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(')', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(',', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('@', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('/', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('\'', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('$', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(':', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(';', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('&', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('!', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('?', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('^', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('{', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('}', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('[', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo(']', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('|', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('`', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('~', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('"', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('<', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('>', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('%', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('´', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('÷', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('*', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('\'', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('÷', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('€', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('„', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('†', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('‡', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('ˆ', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('‰', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('Œ', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('‘', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('’', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('“', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('”', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('•', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('“', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('–', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('—', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('™', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('œ', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¡', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¢', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('£', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¤', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¥', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¦', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('§', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¨', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('©', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('«', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('®', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¬', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('\u00AD', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('®', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¯', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('°', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('±', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('²', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('³', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('µ', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¶', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('•', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¸', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¹', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('º', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('»', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¼', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('½', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¾', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('¿', KeysCode.D0));
					m_sUpperCaseAlphaNumeric.AddCharacter(new KeypadKeyInfo('×', KeysCode.D0));
				}
				return m_sUpperCaseAlphaNumeric;
			}
		}

		/// <summary>
		/// Digits only, each on its own key, so every key list has one character and the ordered
		/// list runs '0' to '9'. Reset positions this map on D0.
		/// </summary>
		public static KeypadMap Numeric
		{
			get
			{
				if (m_sNumeric == null)
				{
					m_sNumeric = new KeypadMap();
					m_sNumeric.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sNumeric.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sNumeric.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sNumeric.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sNumeric.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sNumeric.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sNumeric.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sNumeric.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sNumeric.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sNumeric.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
				}
				return m_sNumeric;
			}
		}

		/// <summary>
		/// Digits plus '.', '+' and '-', with '+' on Plus and '-' on Minus rather than on
		/// OEMQUESTION.
		/// </summary>
		public static KeypadMap FullKeyboardNumpad
		{
			get
			{
				if (m_sFullKeyboardNumpad == null)
				{
					m_sFullKeyboardNumpad = new KeypadMap();
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					// '.' is reachable from both OEMPERIOD and Decimal. Both entries use the same
					// two-argument constructor as the digits, unlike Floating, where the OEMPERIOD
					// entry passes false.
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('.', KeysCode.OEMPERIOD));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('.', KeysCode.Decimal));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('+', KeysCode.Plus));
					m_sFullKeyboardNumpad.AddCharacter(new KeypadKeyInfo('-', KeysCode.Minus));
				}
				return m_sFullKeyboardNumpad;
			}
		}

		/// <summary>
		/// Built as a SignedNumericKeypadMap, so the virtual AppendNextCharacter and
		/// CanAppendCharacter calls go to that type's versions wherever it overrides them; the
		/// field and property stay typed as KeypadMap.
		/// </summary>
		public static KeypadMap SignedNumeric
		{
			get
			{
				if (m_sSignedNumeric == null)
				{
					m_sSignedNumeric = new SignedNumericKeypadMap();
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					// The minus sign is on OEMQUESTION and is the only entry in this map given a
					// third constructor argument, false. AddCharacter leaves an entry out of the
					// ordered list when its UpAndDownControl is false.
					m_sSignedNumeric.AddCharacter(new KeypadKeyInfo('-', KeysCode.OEMQUESTION, false));
				}
				return m_sSignedNumeric;
			}
		}

		/// <summary>
		/// Digits plus the current culture's currency decimal separator, built as a
		/// FloatingKeypadMap. The separator is read once, on first access; a later change of
		/// CurrentCulture does not alter the cached map.
		/// </summary>
		public static KeypadMap Floating
		{
			get
			{
				if (m_sFloating == null)
				{
					m_sFloating = new FloatingKeypadMap();
					m_sFloating.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sFloating.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sFloating.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sFloating.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sFloating.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sFloating.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sFloating.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sFloating.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sFloating.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sFloating.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					// Convert.ToChar(string) needs a string of exactly one character and throws
					// FormatException otherwise, so a culture whose separator is longer makes this
					// getter throw. Under the invariant culture the separator is '.', so both
					// entries below would carry '.'.
					char selectedChar = System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
					// The same separator goes on two keys. The OEMPERIOD entry passes false as
					// third argument and the Decimal one does not, so AddCharacter's
					// UpAndDownControl test can treat them differently while both keys still type
					// the separator.
					m_sFloating.AddCharacter(new KeypadKeyInfo(selectedChar, KeysCode.OEMPERIOD, false));
					m_sFloating.AddCharacter(new KeypadKeyInfo(selectedChar, KeysCode.Decimal));
				}
				return m_sFloating;
			}
		}

		/// <summary>
		/// Floating and SignedNumeric combined: digits, the culture separator on OEMPERIOD (third
		/// argument false) and Decimal, and '-' on OEMQUESTION (third argument false). It is built
		/// as a SignedFloatingKeypadMap.
		/// </summary>
		public static KeypadMap SignedFloating
		{
			get
			{
				if (m_sSignedFloating == null)
				{
					m_sSignedFloating = new SignedFloatingKeypadMap();
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					// Same one-character requirement on the culture's currency decimal separator
					// as in Floating, read once when this map is first built.
					char selectedChar = System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo(selectedChar, KeysCode.OEMPERIOD, false));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo(selectedChar, KeysCode.Decimal));
					m_sSignedFloating.AddCharacter(new KeypadKeyInfo('-', KeysCode.OEMQUESTION, false));
				}
				return m_sSignedFloating;
			}
		}

		/// <summary>
		/// Only '0' on D0 and '1' on D1; every other key is unmapped in this map.
		/// </summary>
		public static KeypadMap Binary
		{
			get
			{
				if (m_sBinary == null)
				{
					m_sBinary = new KeypadMap();
					m_sBinary.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sBinary.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
				}
				return m_sBinary;
			}
		}

		/// <summary>
		/// Digits, then 'A' to 'F' on D2 and D3. Because the digits are added first, D2's list is
		/// '2', 'A', 'B', 'C' and D3's is '3', 'D', 'E', 'F', the reverse of the alphanumeric
		/// presets, where the digit comes last.
		/// </summary>
		public static KeypadMap HexaDecimal
		{
			get
			{
				if (m_sHexaDecimal == null)
				{
					m_sHexaDecimal = new KeypadMap();
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('A', KeysCode.D2));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('B', KeysCode.D2));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('C', KeysCode.D2));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('D', KeysCode.D3));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('E', KeysCode.D3));
					m_sHexaDecimal.AddCharacter(new KeypadKeyInfo('F', KeysCode.D3));
				}
				return m_sHexaDecimal;
			}
		}

		/// <summary>
		/// URL layout. Letters, digits, the space and the OEMPERIOD and OEMQUESTION sets are as in
		/// AlphaNumeric. D0 gets a shorter symbol set that ends in 'ˆ' and '–' and leaves out most
		/// Latin-1 symbols.
		/// </summary>
		public static KeypadMap Url
		{
			get
			{
				if (m_sUrl == null)
				{
					m_sUrl = new KeypadMap();
					m_sUrl.AddCharacter(new KeypadKeyInfo(' ', KeysCode.Right));
					m_sUrl.AddCharacter(new KeypadKeyInfo('a', KeysCode.D2));
					m_sUrl.AddCharacter(new KeypadKeyInfo('b', KeysCode.D2));
					m_sUrl.AddCharacter(new KeypadKeyInfo('c', KeysCode.D2));
					m_sUrl.AddCharacter(new KeypadKeyInfo('d', KeysCode.D3));
					m_sUrl.AddCharacter(new KeypadKeyInfo('e', KeysCode.D3));
					m_sUrl.AddCharacter(new KeypadKeyInfo('f', KeysCode.D3));
					m_sUrl.AddCharacter(new KeypadKeyInfo('g', KeysCode.D4));
					m_sUrl.AddCharacter(new KeypadKeyInfo('h', KeysCode.D4));
					m_sUrl.AddCharacter(new KeypadKeyInfo('i', KeysCode.D4));
					m_sUrl.AddCharacter(new KeypadKeyInfo('j', KeysCode.D5));
					m_sUrl.AddCharacter(new KeypadKeyInfo('k', KeysCode.D5));
					m_sUrl.AddCharacter(new KeypadKeyInfo('l', KeysCode.D5));
					m_sUrl.AddCharacter(new KeypadKeyInfo('m', KeysCode.D6));
					m_sUrl.AddCharacter(new KeypadKeyInfo('n', KeysCode.D6));
					m_sUrl.AddCharacter(new KeypadKeyInfo('o', KeysCode.D6));
					m_sUrl.AddCharacter(new KeypadKeyInfo('p', KeysCode.D7));
					m_sUrl.AddCharacter(new KeypadKeyInfo('q', KeysCode.D7));
					m_sUrl.AddCharacter(new KeypadKeyInfo('r', KeysCode.D7));
					m_sUrl.AddCharacter(new KeypadKeyInfo('s', KeysCode.D7));
					m_sUrl.AddCharacter(new KeypadKeyInfo('t', KeysCode.D8));
					m_sUrl.AddCharacter(new KeypadKeyInfo('u', KeysCode.D8));
					m_sUrl.AddCharacter(new KeypadKeyInfo('v', KeysCode.D8));
					m_sUrl.AddCharacter(new KeypadKeyInfo('w', KeysCode.D9));
					m_sUrl.AddCharacter(new KeypadKeyInfo('x', KeysCode.D9));
					m_sUrl.AddCharacter(new KeypadKeyInfo('y', KeysCode.D9));
					m_sUrl.AddCharacter(new KeypadKeyInfo('z', KeysCode.D9));
					m_sUrl.AddCharacter(new KeypadKeyInfo('A', KeysCode.D2));
					m_sUrl.AddCharacter(new KeypadKeyInfo('B', KeysCode.D2));
					m_sUrl.AddCharacter(new KeypadKeyInfo('C', KeysCode.D2));
					m_sUrl.AddCharacter(new KeypadKeyInfo('D', KeysCode.D3));
					m_sUrl.AddCharacter(new KeypadKeyInfo('E', KeysCode.D3));
					m_sUrl.AddCharacter(new KeypadKeyInfo('F', KeysCode.D3));
					m_sUrl.AddCharacter(new KeypadKeyInfo('G', KeysCode.D4));
					m_sUrl.AddCharacter(new KeypadKeyInfo('H', KeysCode.D4));
					m_sUrl.AddCharacter(new KeypadKeyInfo('I', KeysCode.D4));
					m_sUrl.AddCharacter(new KeypadKeyInfo('J', KeysCode.D5));
					m_sUrl.AddCharacter(new KeypadKeyInfo('K', KeysCode.D5));
					m_sUrl.AddCharacter(new KeypadKeyInfo('L', KeysCode.D5));
					m_sUrl.AddCharacter(new KeypadKeyInfo('M', KeysCode.D6));
					m_sUrl.AddCharacter(new KeypadKeyInfo('N', KeysCode.D6));
					m_sUrl.AddCharacter(new KeypadKeyInfo('O', KeysCode.D6));
					m_sUrl.AddCharacter(new KeypadKeyInfo('P', KeysCode.D7));
					m_sUrl.AddCharacter(new KeypadKeyInfo('Q', KeysCode.D7));
					m_sUrl.AddCharacter(new KeypadKeyInfo('R', KeysCode.D7));
					m_sUrl.AddCharacter(new KeypadKeyInfo('S', KeysCode.D7));
					m_sUrl.AddCharacter(new KeypadKeyInfo('T', KeysCode.D8));
					m_sUrl.AddCharacter(new KeypadKeyInfo('U', KeysCode.D8));
					m_sUrl.AddCharacter(new KeypadKeyInfo('V', KeysCode.D8));
					m_sUrl.AddCharacter(new KeypadKeyInfo('W', KeysCode.D9));
					m_sUrl.AddCharacter(new KeypadKeyInfo('X', KeysCode.D9));
					m_sUrl.AddCharacter(new KeypadKeyInfo('Y', KeysCode.D9));
					m_sUrl.AddCharacter(new KeypadKeyInfo('Z', KeysCode.D9));
					m_sUrl.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sUrl.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sUrl.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sUrl.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sUrl.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sUrl.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sUrl.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sUrl.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sUrl.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					m_sUrl.AddCharacter(new KeypadKeyInfo('.', KeysCode.OEMPERIOD));
					m_sUrl.AddCharacter(new KeypadKeyInfo('*', KeysCode.OEMPERIOD));
					m_sUrl.AddCharacter(new KeypadKeyInfo('#', KeysCode.OEMQUESTION));
					m_sUrl.AddCharacter(new KeypadKeyInfo('+', KeysCode.OEMQUESTION));
					m_sUrl.AddCharacter(new KeypadKeyInfo('-', KeysCode.OEMQUESTION));
					m_sUrl.AddCharacter(new KeypadKeyInfo('=', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('_', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('(', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo(')', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo(',', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('@', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('/', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('\'', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('$', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo(':', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo(';', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('&', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('!', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('?', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('^', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('{', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('}', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('[', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo(']', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('|', KeysCode.D0));
					// The apostrophe is added to D0 a second time, giving D0 two entries for it
					// and the scrolling order two places for it.
					m_sUrl.AddCharacter(new KeypadKeyInfo('\'', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('~', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('"', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('<', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('>', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('ˆ', KeysCode.D0));
					m_sUrl.AddCharacter(new KeypadKeyInfo('–', KeysCode.D0));
				}
				return m_sUrl;
			}
		}

		/// <summary>
		/// File-name layout: like AlphaNumeric, but with only '.' on OEMPERIOD and a D0 set that
		/// contains none of / \ : * ? " &lt; &gt; |.
		/// </summary>
		public static KeypadMap Filename
		{
			get
			{
				if (m_sFilename == null)
				{
					m_sFilename = new KeypadMap();
					m_sFilename.AddCharacter(new KeypadKeyInfo(' ', KeysCode.Right));
					m_sFilename.AddCharacter(new KeypadKeyInfo('a', KeysCode.D2));
					m_sFilename.AddCharacter(new KeypadKeyInfo('b', KeysCode.D2));
					m_sFilename.AddCharacter(new KeypadKeyInfo('c', KeysCode.D2));
					m_sFilename.AddCharacter(new KeypadKeyInfo('d', KeysCode.D3));
					m_sFilename.AddCharacter(new KeypadKeyInfo('e', KeysCode.D3));
					m_sFilename.AddCharacter(new KeypadKeyInfo('f', KeysCode.D3));
					m_sFilename.AddCharacter(new KeypadKeyInfo('g', KeysCode.D4));
					m_sFilename.AddCharacter(new KeypadKeyInfo('h', KeysCode.D4));
					m_sFilename.AddCharacter(new KeypadKeyInfo('i', KeysCode.D4));
					m_sFilename.AddCharacter(new KeypadKeyInfo('j', KeysCode.D5));
					m_sFilename.AddCharacter(new KeypadKeyInfo('k', KeysCode.D5));
					m_sFilename.AddCharacter(new KeypadKeyInfo('l', KeysCode.D5));
					m_sFilename.AddCharacter(new KeypadKeyInfo('m', KeysCode.D6));
					m_sFilename.AddCharacter(new KeypadKeyInfo('n', KeysCode.D6));
					m_sFilename.AddCharacter(new KeypadKeyInfo('o', KeysCode.D6));
					m_sFilename.AddCharacter(new KeypadKeyInfo('p', KeysCode.D7));
					m_sFilename.AddCharacter(new KeypadKeyInfo('q', KeysCode.D7));
					m_sFilename.AddCharacter(new KeypadKeyInfo('r', KeysCode.D7));
					m_sFilename.AddCharacter(new KeypadKeyInfo('s', KeysCode.D7));
					m_sFilename.AddCharacter(new KeypadKeyInfo('t', KeysCode.D8));
					m_sFilename.AddCharacter(new KeypadKeyInfo('u', KeysCode.D8));
					m_sFilename.AddCharacter(new KeypadKeyInfo('v', KeysCode.D8));
					m_sFilename.AddCharacter(new KeypadKeyInfo('w', KeysCode.D9));
					m_sFilename.AddCharacter(new KeypadKeyInfo('x', KeysCode.D9));
					m_sFilename.AddCharacter(new KeypadKeyInfo('y', KeysCode.D9));
					m_sFilename.AddCharacter(new KeypadKeyInfo('z', KeysCode.D9));
					m_sFilename.AddCharacter(new KeypadKeyInfo('A', KeysCode.D2));
					m_sFilename.AddCharacter(new KeypadKeyInfo('B', KeysCode.D2));
					m_sFilename.AddCharacter(new KeypadKeyInfo('C', KeysCode.D2));
					m_sFilename.AddCharacter(new KeypadKeyInfo('D', KeysCode.D3));
					m_sFilename.AddCharacter(new KeypadKeyInfo('E', KeysCode.D3));
					m_sFilename.AddCharacter(new KeypadKeyInfo('F', KeysCode.D3));
					m_sFilename.AddCharacter(new KeypadKeyInfo('G', KeysCode.D4));
					m_sFilename.AddCharacter(new KeypadKeyInfo('H', KeysCode.D4));
					m_sFilename.AddCharacter(new KeypadKeyInfo('I', KeysCode.D4));
					m_sFilename.AddCharacter(new KeypadKeyInfo('J', KeysCode.D5));
					m_sFilename.AddCharacter(new KeypadKeyInfo('K', KeysCode.D5));
					m_sFilename.AddCharacter(new KeypadKeyInfo('L', KeysCode.D5));
					m_sFilename.AddCharacter(new KeypadKeyInfo('M', KeysCode.D6));
					m_sFilename.AddCharacter(new KeypadKeyInfo('N', KeysCode.D6));
					m_sFilename.AddCharacter(new KeypadKeyInfo('O', KeysCode.D6));
					m_sFilename.AddCharacter(new KeypadKeyInfo('P', KeysCode.D7));
					m_sFilename.AddCharacter(new KeypadKeyInfo('Q', KeysCode.D7));
					m_sFilename.AddCharacter(new KeypadKeyInfo('R', KeysCode.D7));
					m_sFilename.AddCharacter(new KeypadKeyInfo('S', KeysCode.D7));
					m_sFilename.AddCharacter(new KeypadKeyInfo('T', KeysCode.D8));
					m_sFilename.AddCharacter(new KeypadKeyInfo('U', KeysCode.D8));
					m_sFilename.AddCharacter(new KeypadKeyInfo('V', KeysCode.D8));
					m_sFilename.AddCharacter(new KeypadKeyInfo('W', KeysCode.D9));
					m_sFilename.AddCharacter(new KeypadKeyInfo('X', KeysCode.D9));
					m_sFilename.AddCharacter(new KeypadKeyInfo('Y', KeysCode.D9));
					m_sFilename.AddCharacter(new KeypadKeyInfo('Z', KeysCode.D9));
					m_sFilename.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sFilename.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sFilename.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sFilename.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sFilename.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sFilename.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sFilename.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sFilename.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sFilename.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					m_sFilename.AddCharacter(new KeypadKeyInfo('.', KeysCode.OEMPERIOD));
					m_sFilename.AddCharacter(new KeypadKeyInfo('#', KeysCode.OEMQUESTION));
					m_sFilename.AddCharacter(new KeypadKeyInfo('+', KeysCode.OEMQUESTION));
					m_sFilename.AddCharacter(new KeypadKeyInfo('-', KeysCode.OEMQUESTION));
					m_sFilename.AddCharacter(new KeypadKeyInfo('=', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('_', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('(', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo(')', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo(',', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('@', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('$', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo(';', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('&', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('!', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('^', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('{', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('}', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('[', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo(']', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('`', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('~', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('´', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('÷', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('\'', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('÷', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('€', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('„', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('†', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('‡', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('ˆ', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('‰', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('Œ', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('‘', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('’', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('“', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('”', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('•', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('“', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('–', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('—', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('™', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('œ', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¡', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¢', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('£', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¤', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¥', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¦', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('§', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¨', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('©', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('«', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('®', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¬', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('\u00AD', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('®', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¯', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('°', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('±', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('²', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('³', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('µ', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¶', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('•', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¸', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¹', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('º', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('»', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¼', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('½', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¾', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('¿', KeysCode.D0));
					m_sFilename.AddCharacter(new KeypadKeyInfo('×', KeysCode.D0));
				}
				return m_sFilename;
			}
		}

		/// <summary>
		/// File-path layout: the Filename set plus '/', '\' and '*' on D0; ':', '?', '"', '&lt;',
		/// '&gt;' and '|' are still absent.
		/// </summary>
		public static KeypadMap FilePath
		{
			get
			{
				if (m_sFilePath == null)
				{
					m_sFilePath = new KeypadMap();
					m_sFilePath.AddCharacter(new KeypadKeyInfo(' ', KeysCode.Right));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('a', KeysCode.D2));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('b', KeysCode.D2));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('c', KeysCode.D2));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('d', KeysCode.D3));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('e', KeysCode.D3));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('f', KeysCode.D3));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('g', KeysCode.D4));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('h', KeysCode.D4));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('i', KeysCode.D4));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('j', KeysCode.D5));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('k', KeysCode.D5));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('l', KeysCode.D5));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('m', KeysCode.D6));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('n', KeysCode.D6));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('o', KeysCode.D6));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('p', KeysCode.D7));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('q', KeysCode.D7));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('r', KeysCode.D7));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('s', KeysCode.D7));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('t', KeysCode.D8));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('u', KeysCode.D8));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('v', KeysCode.D8));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('w', KeysCode.D9));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('x', KeysCode.D9));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('y', KeysCode.D9));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('z', KeysCode.D9));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('A', KeysCode.D2));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('B', KeysCode.D2));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('C', KeysCode.D2));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('D', KeysCode.D3));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('E', KeysCode.D3));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('F', KeysCode.D3));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('G', KeysCode.D4));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('H', KeysCode.D4));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('I', KeysCode.D4));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('J', KeysCode.D5));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('K', KeysCode.D5));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('L', KeysCode.D5));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('M', KeysCode.D6));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('N', KeysCode.D6));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('O', KeysCode.D6));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('P', KeysCode.D7));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('Q', KeysCode.D7));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('R', KeysCode.D7));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('S', KeysCode.D7));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('T', KeysCode.D8));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('U', KeysCode.D8));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('V', KeysCode.D8));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('W', KeysCode.D9));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('X', KeysCode.D9));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('Y', KeysCode.D9));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('Z', KeysCode.D9));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('.', KeysCode.OEMPERIOD));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('#', KeysCode.OEMQUESTION));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('+', KeysCode.OEMQUESTION));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('-', KeysCode.OEMQUESTION));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('=', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('_', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('(', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo(')', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo(',', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('@', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('$', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo(';', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('&', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('!', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('^', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('{', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('}', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('[', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo(']', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('`', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('~', KeysCode.D0));
					// Both path separators sit on D0, after '~' and before the Latin-1 run.
					m_sFilePath.AddCharacter(new KeypadKeyInfo('/', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('\\', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('´', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('÷', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('*', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('\'', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('÷', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('€', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('„', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('†', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('‡', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('ˆ', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('‰', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('Œ', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('‘', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('’', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('“', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('”', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('•', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('“', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('–', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('—', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('™', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('œ', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¡', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¢', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('£', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¤', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¥', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¦', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('§', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¨', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('©', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('«', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('®', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¬', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('\u00AD', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('®', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¯', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('°', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('±', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('²', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('³', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('µ', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¶', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('•', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¸', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¹', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('º', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('»', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¼', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('½', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¾', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('¿', KeysCode.D0));
					m_sFilePath.AddCharacter(new KeypadKeyInfo('×', KeysCode.D0));
				}
				return m_sFilePath;
			}
		}

		/// <summary>
		/// Digits plus '.', reachable from both OEMPERIOD and Decimal. Nothing here limits how many
		/// digits or dots are entered; the map only says which keys produce which characters.
		/// </summary>
		public static KeypadMap Ipv4Address
		{
			get
			{
				if (m_sIpv4Address == null)
				{
					m_sIpv4Address = new KeypadMap();
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('.', KeysCode.OEMPERIOD));
					m_sIpv4Address.AddCharacter(new KeypadKeyInfo('.', KeysCode.Decimal));
				}
				return m_sIpv4Address;
			}
		}

		/// <summary>
		/// Hex digits laid out as in HexaDecimal (digit before letters on D2 and D3) plus ':' on
		/// OEMPERIOD and Decimal. Only upper-case 'A' to 'F' are offered.
		/// </summary>
		public static KeypadMap Ipv6Address
		{
			get
			{
				if (m_sIpv6Address == null)
				{
					m_sIpv6Address = new KeypadMap();
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('A', KeysCode.D2));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('B', KeysCode.D2));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('C', KeysCode.D2));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('D', KeysCode.D3));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('E', KeysCode.D3));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo('F', KeysCode.D3));
					// ':' goes on the same two keys that carry '.' in Ipv4Address.
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo(':', KeysCode.OEMPERIOD));
					m_sIpv6Address.AddCharacter(new KeypadKeyInfo(':', KeysCode.Decimal));
				}
				return m_sIpv6Address;
			}
		}

		/// <summary>
		/// Same content as Ipv6Address, but a separate cached instance, so the two maps keep
		/// separate scrolling state.
		/// </summary>
		public static KeypadMap MacAddress
		{
			get
			{
				if (m_sMacAddress == null)
				{
					m_sMacAddress = new KeypadMap();
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('A', KeysCode.D2));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('B', KeysCode.D2));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('C', KeysCode.D2));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('D', KeysCode.D3));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('E', KeysCode.D3));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo('F', KeysCode.D3));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo(':', KeysCode.OEMPERIOD));
					m_sMacAddress.AddCharacter(new KeypadKeyInfo(':', KeysCode.Decimal));
				}
				return m_sMacAddress;
			}
		}

		/// <summary>
		/// Digits plus ':' on OEMPERIOD and Decimal. Like the other presets, it limits which
		/// characters can be entered, not the shape of the value.
		/// </summary>
		public static KeypadMap Time
		{
			get
			{
				if (m_sTime == null)
				{
					m_sTime = new KeypadMap();
					m_sTime.AddCharacter(new KeypadKeyInfo('0', KeysCode.D0));
					m_sTime.AddCharacter(new KeypadKeyInfo('1', KeysCode.D1));
					m_sTime.AddCharacter(new KeypadKeyInfo('2', KeysCode.D2));
					m_sTime.AddCharacter(new KeypadKeyInfo('3', KeysCode.D3));
					m_sTime.AddCharacter(new KeypadKeyInfo('4', KeysCode.D4));
					m_sTime.AddCharacter(new KeypadKeyInfo('5', KeysCode.D5));
					m_sTime.AddCharacter(new KeypadKeyInfo('6', KeysCode.D6));
					m_sTime.AddCharacter(new KeypadKeyInfo('7', KeysCode.D7));
					m_sTime.AddCharacter(new KeypadKeyInfo('8', KeysCode.D8));
					m_sTime.AddCharacter(new KeypadKeyInfo('9', KeysCode.D9));
					m_sTime.AddCharacter(new KeypadKeyInfo(':', KeysCode.OEMPERIOD));
					m_sTime.AddCharacter(new KeypadKeyInfo(':', KeysCode.Decimal));
				}
				return m_sTime;
			}
		}

		/// <summary>
		/// Creates an empty map that callers fill with AddCharacter, as the presets do. Until then
		/// every key is unmapped, CurrentScrollingKey is null and the ordered list has no element 0
		/// for Reset to read.
		/// </summary>
		public KeypadMap()
		{
			m_lastValidChar = ' ';
			// D1 is the starting key. GetNextKeypadCharacter indexes the dictionary with it before
			// switching to another key, so a map used that way needs characters on D1 before the
			// first press of a different key. Every preset here provides '1' on D1.
			m_currentKeypadKey = KeysCode.D1;
			m_keypadKeyList = new System.Collections.Generic.Dictionary<KeysCode, KeypadKey>();
			m_orderKeypadKeyList = new Ralsanex.Selnerix.Windows.Controls.CircularList<KeypadKeyInfo>();
		}

		/// <summary>
		/// Loads a map from an XML resource embedded in the assembly of the runtime type. The
		/// resource name is that type's namespace plus "." plus fileName. For example, a type in
		/// Ralsanex.Kernos.Windows.Controls with fileName "map.xml" loads
		/// "Ralsanex.Kernos.Windows.Controls.map.xml". A subclass in another namespace looks up its
		/// own namespace instead.
		/// </summary>
		public KeypadMap(string fileName)
		{
			m_lastValidChar = ' ';
			m_currentKeypadKey = KeysCode.D1;
			m_keypadKeyList = new System.Collections.Generic.Dictionary<KeysCode, KeypadKey>();
			m_orderKeypadKeyList = new Ralsanex.Selnerix.Windows.Controls.CircularList<KeypadKeyInfo>();
			// Whitespace and comments are skipped, and the input must be a complete document
			// rather than a fragment.
			System.Xml.XmlReaderSettings xmlReaderSettings = new System.Xml.XmlReaderSettings();
			xmlReaderSettings.ConformanceLevel = System.Xml.ConformanceLevel.Document;
			xmlReaderSettings.IgnoreWhitespace = true;
			xmlReaderSettings.IgnoreComments = true;
			// Namespace part of the runtime type's full name, meaning everything before the last
			// '.'. With a derived map, the runtime type rather than KeypadMap decides both this
			// prefix and which assembly is searched.
			string text = this.GetType().FullName.Substring(0, this.GetType().FullName.LastIndexOf("."));
			// GetManifestResourceStream returns null when no resource has the computed name, and
			// XmlReader.Create then throws ArgumentNullException, so a wrong fileName fails here
			// rather than giving an empty map. The using block disposes the reader when reading
			// ends or throws.
			using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(this.GetType().Module.Assembly.GetManifestResourceStream(string.Format("{0}.{1}", text, fileName)), xmlReaderSettings))
			{
				// ReadToFollowing moves to the next element with the constant's name anywhere
				// later in the document, whatever its nesting, and returns false at the end; each
				// pass handles one element.
				while (xmlReader.ReadToFollowing(KeypadKey))
				{
					// Convert.ToInt32 throws FormatException on non-numeric text. Any integer it
					// returns is cast to KeysCode without checking that the enum defines it.
					KeysCode keysCode = (KeysCode)System.Convert.ToInt32(xmlReader.GetAttribute(AttributeKey));
					// Built with the two-argument constructor, so entries from a file never carry
					// the third argument some presets pass.
					KeypadKeyInfo keypadKeyInfo = new KeypadKeyInfo(System.Convert.ToChar(xmlReader.GetAttribute(AttributeCharacter)), keysCode);
					// Unlike AddCharacter, this path keeps repeats out of the ordered list, and it
					// adds entries without any UpAndDownControl test. Whether two entries count as
					// equal is decided by Contains and KeypadKeyInfo.
					if (!m_orderKeypadKeyList.Contains(keypadKeyInfo))
					{
						m_orderKeypadKeyList.Add(keypadKeyInfo);
					}
					// The first character for a key creates its KeypadKey; later ones reuse it.
					if (!m_keypadKeyList.ContainsKey(keysCode))
					{
						m_keypadKeyList.Add(keysCode, new KeypadKey(keysCode));
					}
					// The character is appended to its key's list for every element, including
					// repeats that the ordered list skipped, so a file that lists one character
					// twice for the same key gives that key two entries.
					m_keypadKeyList[keysCode].CharacterList.Add(keypadKeyInfo.Character);
				}
			}
		}

		/// <summary>
		/// Key-press path: returns the character for a press of key and moves the ordered list to
		/// that character, so a later scroll continues from it. An unmapped key changes nothing and
		/// returns m_lastValidChar, which holds the result of the last mapped press, or a space
		/// before any.
		/// </summary>
		internal char GetNextKeypadCharacter(KeysCode key)
		{
			if (m_keypadKeyList.ContainsKey(key))
			{
				// When a different key is pressed, the previous key's scrolling is reset before
				// switching. This index uses the old m_currentKeypadKey, so that key must be in
				// the dictionary or the indexer throws KeyNotFoundException. Pressing the same key
				// again skips this block and keeps the key's state.
				if (m_currentKeypadKey != key)
				{
					m_keypadKeyList[m_currentKeypadKey].ResetKeyScrolling();
					m_currentKeypadKey = key;
				}
				// The character comes from the key's CurrentCharacter. This method does not choose
				// among the key's characters itself, so any change on repeated presses comes from
				// KeypadKey.
				m_lastValidChar = m_keypadKeyList[key].CurrentCharacter;
				// A KeypadKeyInfo carrying only the character goes to SetNextPosition, so the
				// ordered list is positioned by character, not by key. Where one character sits
				// under two keys, the KeypadKeyInfo and CircularList code decides which entry is
				// picked.
				m_orderKeypadKeyList.SetNextPosition(new KeypadKeyInfo(m_lastValidChar));
			}
			return m_lastValidChar;
		}

		/// <summary>
		/// Resets scrolling on the current key only, and does nothing when that key is unmapped,
		/// unlike the switch inside GetNextKeypadCharacter.
		/// </summary>
		internal void ResetKeyScrolling()
		{
			if (m_keypadKeyList.ContainsKey(m_currentKeypadKey))
			{
				m_keypadKeyList[m_currentKeypadKey].ResetKeyScrolling();
			}
		}

		/// <summary>
		/// Returns the map to the start of the scrolling order: the current key becomes the key of
		/// the first ordered entry, then the ordered list is reset. For AlphaNumeric that entry is
		/// the space on Right; for Numeric it is '0' on D0. The key's own character state is not
		/// touched here.
		/// </summary>
		internal void Reset()
		{
			// Element 0 is the entry from the first AddCharacter call that passed the
			// UpAndDownControl test, or the first entry read from XML.
			m_currentKeypadKey = OrderKeypadKeys[0].Key;
			OrderKeypadKeys.Reset();
		}

		/// <summary>
		/// Scroll-forward path: takes the next ordered entry, makes its key current and tells that
		/// key which character is showing, so a following press of that key continues from this
		/// character. The character is returned even when the entry's key is unmapped.
		/// </summary>
		internal char GetNextCharacter()
		{
			KeypadKeyInfo keypadKeyInfo = m_orderKeypadKeyList.Next;
			// For entries added by AddCharacter or the XML constructor this test holds, since both
			// create the dictionary entry for every key they handle; it matters only for entries
			// placed in the list by other code through OrderKeypadKeys.
			if (m_keypadKeyList.ContainsKey(keypadKeyInfo.Key))
			{
				m_currentKeypadKey = keypadKeyInfo.Key;
				m_keypadKeyList[m_currentKeypadKey].SetCurrentChar(keypadKeyInfo.Character);
			}
			return keypadKeyInfo.Character;
		}

		/// <summary>
		/// Scroll-backward mirror of GetNextCharacter using the list's Previous entry, with the
		/// same key and character synchronisation.
		/// </summary>
		internal char GetPreviousCharacter()
		{
			KeypadKeyInfo keypadKeyInfo = m_orderKeypadKeyList.Previous;
			if (m_keypadKeyList.ContainsKey(keypadKeyInfo.Key))
			{
				m_currentKeypadKey = keypadKeyInfo.Key;
				m_keypadKeyList[m_currentKeypadKey].SetCurrentChar(keypadKeyInfo.Character);
			}
			return keypadKeyInfo.Character;
		}

		/// <summary>
		/// Key-press path that edits text. It puts the key's current character at currentSelection
		/// in displayText, either replacing the character there or appending at the end, and moves
		/// the ordered list to that character. It is virtual, so a derived map type such as the
		/// ones SignedNumeric or Floating build can substitute its own version. An unmapped key
		/// leaves the text unchanged.
		/// </summary>
		internal virtual bool AppendNextCharacter(KeysCode key, int currentSelection, ref System.Text.StringBuilder displayText)
		{
			if (m_keypadKeyList.ContainsKey(key))
			{
				// The order differs from GetNextKeypadCharacter: here the new key becomes current
				// first, and it is the new key whose scrolling is reset, while the key left behind
				// keeps its state. Only mapped keys reach this block, so the lookup cannot miss.
				if (m_currentKeypadKey != key)
				{
					m_currentKeypadKey = key;
					m_keypadKeyList[m_currentKeypadKey].ResetKeyScrolling();
				}
				char currentCharacter = m_keypadKeyList[key].CurrentCharacter;
				// At the end of the text the character is inserted. StringBuilder.Insert accepts
				// an index equal to Length but throws ArgumentOutOfRangeException beyond it or
				// below zero, so callers must keep currentSelection between 0 and
				// displayText.Length. Example: "ab" with currentSelection 2 and character 'd'
				// becomes "abd".
				if (currentSelection >= displayText.Length)
				{
					displayText.Insert(currentSelection, currentCharacter.ToString());
				}
				else
				{
					// Inside the text, the character at currentSelection is replaced by removing
					// one and inserting one. Example: "ab" with currentSelection 1 and character
					// 'd' gives "a" and then "ad", so the length stays the same.
					displayText.Remove(currentSelection, 1);
					displayText.Insert(currentSelection, currentCharacter.ToString());
				}
				// Same character-based positioning of the ordered list as in
				// GetNextKeypadCharacter, so scrolling afterwards starts from the character just
				// written.
				m_orderKeypadKeyList.SetNextPosition(new KeypadKeyInfo(currentCharacter));
			}
			// This base version returns true on every path, including an unmapped key that left
			// the text as it was.
			return true;
		}

		/// <summary>
		/// Base rule: any character except a space may be appended; currentString is not consulted
		/// here. Being virtual, it can be overridden by derived map types to look at the text
		/// already entered.
		/// </summary>
		internal virtual bool CanAppendCharacter(System.Text.StringBuilder currentString, char newChar)
		{
			return newChar != ' ';
		}

		/// <summary>
		/// Positions both structures on a given character, for example one already in the text. The
		/// ordered list is moved by character, the current key is read back from the entry it lands
		/// on, and that key is told which character is showing; the caller does not pass a key.
		/// </summary>
		internal void SetCurrentKey(char selectedChar)
		{
			m_orderKeypadKeyList.SetNextPosition(new KeypadKeyInfo(selectedChar));
			KeypadKeyInfo current = m_orderKeypadKeyList.Current;
			m_currentKeypadKey = current.Key;
			// If the entry the list lands on has a key that is not in the dictionary, this indexer
			// throws KeyNotFoundException; for entries added by this class's own methods the key
			// is present.
			m_keypadKeyList[m_currentKeypadKey].SetCurrentChar(selectedChar);
		}

		/// <summary>
		/// Adds one (character, key) pair: to the ordered list when UpAndDownControl is set, and in
		/// every case to that key's character list, creating the KeypadKey on first use. The order
		/// of calls sets both the scrolling order and each key's character order. Repeats are not
		/// filtered here, unlike in the XML constructor.
		/// </summary>
		public void AddCharacter(KeypadKeyInfo keypadKeyInfo)
		{
			// An entry with UpAndDownControl false is still produced by its key but is skipped
			// when scrolling, since it never enters the ordered list.
			if (keypadKeyInfo.UpAndDownControl)
			{
				OrderKeypadKeys.Add(keypadKeyInfo);
			}
			// Key entries are created only here and in the XML constructor, when a character
			// arrives, so a key with no characters never appears in the dictionary; the
			// ContainsKey checks elsewhere rely on this to tell mapped from unmapped keys.
			if (!m_keypadKeyList.ContainsKey(keypadKeyInfo.Key))
			{
				m_keypadKeyList.Add(keypadKeyInfo.Key, new KeypadKey(keypadKeyInfo.Key));
			}
			// Characters are handed to the key's CharacterList in call order, so for D2 in
			// AlphaNumeric the seven calls give 'a', 'b', 'c', 'A', 'B', 'C', '2'.
			m_keypadKeyList[keypadKeyInfo.Key].CharacterList.Add(keypadKeyInfo.Character);
		}
	}
}

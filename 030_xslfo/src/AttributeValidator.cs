/*
 * Validates attribute values. Only property 94 is checked, against the pattern
 * auto|before|after|center, with a warning logged on failure. Every other property is accepted.
 */
using torbera.logging;

internal class AttributeValidator
{
	private AttributeValidator()
	{
	}

	public static bool isValidAttributeValue(int name, string value)
	{
		if (name == 94)
		{
			return isValidPlacement(value);
		}
		return true;
	}

	public static bool isValidPlacement(string value)
	{
		RegexMatcher matcher = new RegexMatcher("auto|before|after|center");
		if (!matcher.IsMatch(value))
		{
			Logger logger = Logger.getLogger();
			logger.warning("Attribute " + PropertyNames.Names[94] + " has invalid value '" + value + "'");
			return false;
		}
		return true;
	}
}

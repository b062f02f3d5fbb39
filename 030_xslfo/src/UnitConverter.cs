/// <summary>
/// Multiplies by 2834.467 in float and truncates, so 2 gives 5668.
/// </summary>
internal class UnitConverter
{
    public static int ConvertToMillipoints(int a)
    {
        return (int)(a * 2834.467f);
    }
}

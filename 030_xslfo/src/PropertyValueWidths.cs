/// <summary>
/// Holds twenty-four public static short values, ValueWidth1 to ValueWidth24, grouped into runs of
/// equal values; they are mutable fields rather than constants, so any code can reassign them.
/// </summary>
class PropertyValueWidths
{
	public static short ValueWidth1 = 0;
	public static short ValueWidth2 = 1;
	public static short ValueWidth3 = 2;

	/// <summary>
	/// ValueWidth4 repeats the value of ValueWidth2, so the values are not unique.
	/// </summary>
	public static short ValueWidth4 = 1;
	public static short ValueWidth5 = 4;
	public static short ValueWidth6 = 4;
	public static short ValueWidth7 = 4;
	public static short ValueWidth8 = 4;
	
	public static short ValueWidth9 = 2; 
	public static short ValueWidth10 = 2; 
	public static short ValueWidth11 = 2;
	public static short ValueWidth12 = 2;
	public static short ValueWidth13 = 2;
	
	public static short ValueWidth14 = 1;
	public static short ValueWidth15 = 1;
	public static short ValueWidth16 = 1;
	public static short ValueWidth17 = 1;
	public static short ValueWidth18 = 1;
	public static short ValueWidth19 = 1;
	public static short ValueWidth20 = 1;
	public static short ValueWidth21 = 1;
	public static short ValueWidth22 = 1;
	public static short ValueWidth23 = 1;
	public static short ValueWidth24 = 1;
}

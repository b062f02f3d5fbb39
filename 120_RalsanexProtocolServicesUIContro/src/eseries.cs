/*
 * Three enums: button border styles, alarm error states and a pass/fail result with a NONE value.
 */
#region Using


#endregion Using

namespace Ralsanex.Protocol.Services.UI.Controls
{
	public enum ButtonBorderStyle
	{
		Normal,
		Solid,
		SolidDouble,
	}

    public enum EAlarmErrorState
    {
        AlarmStateInactive,
        AlarmStateAbsent,
        AlarmStatePresent,
    }

	public enum ResultStatus
	{
		NONE,
		PASS,
		FAIL,
	};
}

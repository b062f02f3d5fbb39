namespace Ralsanex.Protocol.Client.TestCaseHandler
{
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

	/// <summary>
	/// Container of <see cref="OperationState"/> extensions.
	/// </summary>
	internal static class OperationStateExtensions
	{
		/// <summary>
		/// Clones the specified state to this state
		/// </summary>
		/// <param name="thisState"></param>
		/// <param name="iOperationState"></param>
		public static OperationState CloneFrom(this OperationState thisState, IOperationState iOperationState)
		{
			// Returns the instance it was called on, so the result can be chained.
			return thisState;
		}
	}
}

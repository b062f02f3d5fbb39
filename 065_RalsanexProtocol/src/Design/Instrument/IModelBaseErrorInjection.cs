using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// An injection whose error types are of the enumeration T, per error generation mode.
	/// </summary>
	public interface IModelBaseErrorInjection<T>
	{
		T GetErrorType(EErrorGenerationMode errorInjectionMode);
		void SetErrorType(EErrorGenerationMode errorInjectionMode, T errorType);
		ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode);
	}
}

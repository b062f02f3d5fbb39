/*
 * Declares a translation service that registers and unregisters alarm and error enum types by
 * generic argument, then turns an enum type name plus an int value into a string or a membership
 * test.
 */
namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public interface IAlarmErrorEnumTranslationService
    {
        void RegisterAlarm<Generic>();

        void UnRegisterAlarm<Generic>();

        string GetAlarmEnumValueAsString(string alarmEnumTypeAsString, int value);
 
        void RegisterError<Generic>();

        void UnRegisterError<Generic>();

        string GetErrorEnumValueAsString(string errorEnumTypeAsString, int value);

        bool ContainsAlarm(string alarmEnumTypeAsString,int value);
        
        bool ContainsError(string errorEnumTypeAsString, int value);
    }
}

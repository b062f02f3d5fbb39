/*
 * Saves option status from, or loads it into, an OptionCollection; loading returns a boolean.
 */
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolOptionsInformationStorage
    {
        bool LoadOptionStatus(OptionCollection optionCollection);

        void SaveOptionStatus(OptionCollection optionCollection);
    }
}

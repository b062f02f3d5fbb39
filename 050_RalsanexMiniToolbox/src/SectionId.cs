using Ralsanex.EepromSections;

namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// Ids of the platform EEPROM sections the toolbox reads.
    /// </summary>
    public static class SectionId
    {
        public const int Identification = IdentificationEepromSection.DefaultSectionId;
    }
}

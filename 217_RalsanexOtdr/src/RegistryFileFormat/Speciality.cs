/*
 * Five integer tags, 0x00 to 0x04, each naming one entry kind.
 */
namespace Ralsanex.Otdr.RegistryFileFormat
{
    enum Speciality : int
    {
        Folder = 0x00,
        Long = 0x01,
        Byte = 0x02,
        Double = 0x03,
        Unicode = 0x04
    }
}

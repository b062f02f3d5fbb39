// Namespaces that the files import but that hold no type of this part.
namespace Ralsanex.Ppm.BLE.PacketHandlers
{
}

/*
 * Numeric save-format codes used by the converter interface; Bellcore and Bellcore200 share the
 * value 1.
 */
using System.Text;

namespace Ralsanex.Otdr
{
    enum ESaveFormat
    {
        Ascii = 6,
        AsciiPlus = 7,
        Bellcore = 1,
        Bellcore100 = 4,
        Bellcore200 = 1,
        BellcoreOthers = 8,
        Ftb100 = 2,
        Ftb300 = 3,
        Ftb400 = 0,
        GNNettest = 9,
        LaserPrecision = 11,
        OtdrDataFormat = 5,
        Tektronix = 10
    }
}

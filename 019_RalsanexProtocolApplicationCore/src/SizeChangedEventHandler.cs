/*
 * Size change handler that receives only the new size.
 */
using System.Drawing;

namespace Ralsanex.Protocol.Application.Core
{
    public delegate void SizeChangedEventHandler(Size newSize);
}

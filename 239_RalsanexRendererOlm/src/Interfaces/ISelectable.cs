/*
 * Internal contract for any object carrying a readable and writable selection flag.
 */
namespace Ralsanex.Renderer.Olm.Interfaces
{
    interface ISelectable
    {
        bool Selected
        {
            get;
            set;
        }
    }
}

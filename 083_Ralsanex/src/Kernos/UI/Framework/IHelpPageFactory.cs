/*
 * Creates help pages either by numeric topic ID or by a resource identifier string.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IHelpPageFactory
    {
        IHelpPage CreateHelpPage( int topicID );
        IHelpPage CreateHelpPage( string resourceId );
    }
}

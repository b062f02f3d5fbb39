namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The DSn/PDH layout organizer as the scenarios see it for the Both direction.
    /// </summary>
    public interface IDsnPdhLayoutOrganizerBoth : IDsnPdhLayoutOrganizer
    {
    }
}

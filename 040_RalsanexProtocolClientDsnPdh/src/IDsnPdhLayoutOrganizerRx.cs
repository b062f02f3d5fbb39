namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The DSn/PDH layout organizer as the scenarios see it for the Rx direction.
    /// </summary>
    public interface IDsnPdhLayoutOrganizerRx : IDsnPdhLayoutOrganizer
    {
    }
}

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The DSn/PDH layout organizer as the scenarios see it for the Tx direction.
    /// </summary>
    public interface IDsnPdhLayoutOrganizerTx : IDsnPdhLayoutOrganizer
    {
    }
}

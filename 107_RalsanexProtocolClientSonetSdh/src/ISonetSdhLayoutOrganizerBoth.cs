namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; the layout organizer of the pages that show both directions (SonetSdhLayoutOrganizer), which
    // also serves the trace label pages' layout parameters.
    public interface ISonetSdhLayoutOrganizerBoth : ISonetSdhLayoutOrganizer, ITraceLabelTxRxLayoutParam
    {
    }
}

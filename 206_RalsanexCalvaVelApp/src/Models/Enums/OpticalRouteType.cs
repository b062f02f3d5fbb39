namespace Ralsanex.CalvaVel.App.Models.Enums
{
    public enum OpticalRouteType
    {
        OpticalRoute,
        PonOpticalRoute
    }
}

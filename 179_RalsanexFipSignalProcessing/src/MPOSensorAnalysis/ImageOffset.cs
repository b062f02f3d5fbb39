namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    /// <summary>
    /// Shift in pixels between two fields of a multi-fibre capture: a point at (x, y) in the second field lies at
    /// (x + deltaX, y + deltaY) in the first. reliableResult is false when the registration found no clear shift.
    /// </summary>
    public class ImageOffset
    {
        public int deltaX;
        public int deltaY;
        public bool reliableResult;
    }
}

namespace Ralsanex.Kernos.UI.Automation 
{
    /// <summary>
    /// Represents a delegate with no parameters
    /// </summary>
    public delegate void AvsNoParameterDelegate();
}

namespace Ralsanex.Kernos.Plc.Plc.Interop
{
    /// <summary>
    /// Base of IUnit2, which repeats its members; the unit collections hand units out as IUnit.
    /// Its GUID is not in the tree.
    /// </summary>
    public interface IUnit
    {
    }
}

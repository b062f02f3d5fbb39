/*
 * Whether a result is Active or Inactive; Active is the default.
 */
namespace Com.Dorlerex.Models.Opm
{
    public enum ResultState
    {
        Active,
        Inactive
    }
}

/// <summary>
/// Has only a private constructor, so it cannot be created from outside.
/// </summary>
internal class PrivateHelper
{
    private PrivateHelper()
    {
    }
}

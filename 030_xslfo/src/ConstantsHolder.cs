/// <summary>
/// Has only a private constructor and no members, so it cannot be instantiated from outside.
/// </summary>
internal class ConstantsHolder {
    private ConstantsHolder() {
    }
}

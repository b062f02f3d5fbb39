namespace Ralsanex.Sdk.Common
{
    /// <summary>
    /// Stage of an SdkReferenceAttribute.
    /// </summary>
    // Declared nowhere; the files name only Development.
    public enum ReferenceStage
    {
        Development
    }
}

/// <summary>
/// Plain holder for a color profile file path and its descriptive strings.
/// </summary>
internal class ColorProfileSettings {
    public string ProfilePath;
    public string ProfileName;
    public string ProfileDescription;
    public string ProfileCopyright;
    public string ProfileRegistry;
}

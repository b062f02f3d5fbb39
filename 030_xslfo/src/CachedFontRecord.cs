/// <summary>
/// A TrueType font loaded from a file and cached under its unique name: its metrics, its kerning
/// pairs and the reader holding the font program for embedding.
/// </summary>
internal class CachedFontRecord : KerningFontBase
{
    private FontDefinition definition = new FontDefinition();
    private TtfFontReader reader;
    private string windowsName;

    public FontDefinition GetDefinition()
    {
        return definition;
    }

    public void SetReader(TtfFontReader value)
    {
        reader = value;
        definition.SetReader(value);
    }

    public TtfFontReader GetReader()
    {
        return reader;
    }

    public override int getWidthOf(char ch, float size)
    {
        return definition.getWidthOf(ch, size);
    }

    public override string getBaseFont()
    {
        return definition.getBaseFont();
    }

    public override bool isUnicode()
    {
        return true;
    }

    public override string getSourceFileName()
    {
        return definition.getSourceFileName();
    }

    public override void setWindowsName(string name)
    {
        windowsName = name;
        definition.setWindowsName(name);
    }

    public override string getWindowsName()
    {
        return windowsName;
    }
}

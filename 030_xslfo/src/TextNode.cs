/*
 * Holds a node's character data in a StringBuilder that stays null until text is set or a
 * character is appended. The trimming and appending methods edit that builder in place, and
 * CollectCharacters feeds each character with its bidi class into two parallel lists.
 */
using System;
using System.Text;
using xslfo.collections;

class TextNode:ContentNode,ICloneable
{
    private bool preserveSpace;
    protected StringBuilder Text;

    public TextNode(PdfWriter rc):base(rc)
    {
    }

    public TextNode(PdfWriter rc, string s):base(rc)
    {
        SetText(s);
    }
		
    /// <summary>
    /// Copies the builder, so trimming or appending on the clone leaves the original's text intact.
    /// </summary>
    public override object Clone()
    {
        TextNode o=(TextNode)base.Clone();
        if (Text != null)
        {
            o.Text=new StringBuilder(Text.ToString());
        }
        return o;
    }
		
    /// <summary>
    /// A null argument leaves any earlier text in place.
    /// </summary>
    public void SetText(string s)
    {
        if (s==null) {
            return;
        }
        Text=new StringBuilder(s);
    }

    public virtual string getText(PdfWriter rc)
    {
        if (Text==null) {
            return null;
        }
        return Text.ToString();
    }

    /// <summary>
    /// Returns the live builder, so changes made through it edit this node directly.
    /// </summary>
    public StringBuilder GetTextBuilder()
    {
        return Text;
    }

    public virtual bool hasAnyText()
    {
        return Text!=null && Text.Length>0;
    }

    public void TrimLeadingSpaces()
    {
        if (Text!=null)
        {
            while (Text.Length>0 && Text[0]==' ')
            {
                Text.Remove(0,1);
            }
        }
    }

    public virtual void removeTrailingSpaces()
    {
        if (Text!=null)
        {
            while (Text.Length>0 && Text[Text.Length-1]==' ')
            {
                Text.Remove(Text.Length-1,1);
            }
        }
    }

    public void setPreserveSpace(bool value)
    {
        preserveSpace=value;
    }

		public bool IsPreserveSpace()
		{
				return preserveSpace;
		}

		/// <summary>
		/// Counts only characters above the space code, so "a b\n" gives 2.
		/// </summary>
		public virtual int getEstimatedCharCount()
		{
				if (Text!=null)
				{
						int charCount=0;
						for (int i=0; i<Text.Length; i++)
						{
								if (Text[i]>' ')
								{
										charCount++;
								}
						}
						return charCount;
				}
				return 0;
		}

		public override void dumpPosition()
		{
		}
		
		/// <summary>
		/// Adds one class and one character per text character, keeping the two lists aligned by
		/// index.
		/// </summary>
		public void CollectCharacters(PdfWriter rc, VisitableList types, VisitableList chars)
		{
		    if (Text==null || Text.Length==0) {
		        return;
		    }
		    CharacterClassifier classifier=rc.GetRenderContext();
		    for (int i=0; i<Text.Length; i++) {
		        char ch=Text[i];
		        BidiClass bidiClass=classifier.GetBidiClass(ch);
		        types.Add(bidiClass);
		        chars.Add(ch);
		    }
		}

		public void AppendChar(char c)
		{
				if (Text==null)
				{
					Text=new StringBuilder();
				}
				Text.Append(c);
		}

		public virtual bool isLineBreak()
		{
				return false;
		}

		public override bool canContainCharacterData()
		{
				return true;
		}

		/// <summary>
		/// Unlike the space-only trims above, string.Trim also strips tabs and line breaks before
		/// the length is taken.
		/// </summary>
		public int GetTrimmedLength()
		{
				int len=0;
				if (Text!=null && Text.Length>0)
				{
						string s=Text.ToString();
						len=s.Trim().Length;
				}
				return len;
		}
}

/*
 * Pairs a display name with the element it opens; ToString returns the name, so a Mode appears as
 * its name wherever it is turned into text.
 */
namespace Ralsanex.Catalog.Optical.Model.Elements
{
    public class Mode
    {
        public Mode(string name, IElement element)
        {
            Name = name;
            Element = element;
        }
        
        public string Name { get; private set; }
        public IElement Element { get; private set; }

        public override string ToString()
        {
            return Name;
        }

    }
}

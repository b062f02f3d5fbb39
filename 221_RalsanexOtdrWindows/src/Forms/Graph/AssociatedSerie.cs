namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>A trace whose span start and end a span list draws.</summary>
    public class AssociatedSerie
    {
        public AssociatedSerie(FastLineCustom fastLineCustom)
        {
            this.FastLineCustom = fastLineCustom;
        }

        public FastLineCustom FastLineCustom { get; private set; }
    }
}

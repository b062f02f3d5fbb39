/*
 * Result row of the distinct-label query, whose SQL aliases Measure's Label column as Name.
 */
namespace Ralsanex.Mpc.Instruments.Database
{
    public class Label
    {
        public string Name { get; set; }
    }
}

/*
 * Count is inclusive: Start 5 and End 7 gives 3 names, Prefix5 through Prefix7.
 */
namespace Ralsanex.Opm.Jobs
{
    public class TestPointNaming
    {
        public string Prefix { get; set; }
        public int Start { get; set; }
        public int End { get; set; }

        public int Count => End - Start + 1;

        public string GetNameAtIndex(int index)
        {
            return $"{Prefix}{Start + index}";
        }
    }
}

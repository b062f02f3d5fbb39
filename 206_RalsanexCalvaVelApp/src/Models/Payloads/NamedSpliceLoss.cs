/*
 * Pairs a name with a Value, which holds an Applicable flag and a double Fail value.
 */
namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    public class NamedSpliceLoss
    {
        public string Name { get; set; }
        public Value Value { get; set; }
    }
}

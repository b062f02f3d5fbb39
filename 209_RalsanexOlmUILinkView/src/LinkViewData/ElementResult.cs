/*
 * A Result that also carries reflectance. The parameterless constructor uses double.MinValue as
 * the wavelength and new DataEntity objects for loss and reflectance. Reflectance can only be set
 * from inside this assembly.
 */
namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    using Ralsanex.FastReporter.LinkViewData;
    using Ralsanex.FastReporter.LinkViewData.LinkViewData;

    public class ElementResult : Result
    {
        public DataEntity Reflectance { get; internal set; }

        public ElementResult()
            : this(double.MinValue, new DataEntity(), new DataEntity())
        {
        }
        public ElementResult(double waveLength, DataEntity loss, DataEntity reflectance)
            : base(waveLength, loss)
        {
            this.Reflectance = reflectance;
        }
    }
}

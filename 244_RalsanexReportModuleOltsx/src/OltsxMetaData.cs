namespace Ralsanex.Report.Module.Oltsx
{
    using Ralsanex.Kernos;
    using Ralsanex.Report.Module.Common.Metadata;

    /// <summary>
    /// Metadata of the OLTS report: the common report options and the reference unit of FasTesT results.
    /// </summary>
    public class OltsxMetaData : MetaData
    {
        public Unit FasTesTReferenceUnit
        {
            get { return GetField("FasTesTReferenceUnit", Unit.None); }
            set { SetField("FasTesTReferenceUnit", value); }
        }
    }
}

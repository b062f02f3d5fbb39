using System.Xml;

namespace Ralsanex.Compliance.Probe
{
    /// <summary>
    /// A template's defect or scratch criterion: the size range it counts (minimum inclusive, maximum exclusive,
    /// "∞" for none) and how many may be found.
    /// </summary>
    public class BaseCriteria
    {
        public double MinimumSize { get; set; }

        public double MaximumSize { get; set; }

        public int ToleranceCount { get; set; }

        internal static T Read<T>(T criteria, XmlNode node) where T : BaseCriteria
        {
            string maximum = node["MaximumSize"]?.InnerText;
            criteria.MaximumSize = maximum == "∞" ? double.PositiveInfinity : XmlConvert.ToDouble(maximum);
            criteria.MinimumSize = XmlConvert.ToDouble(node["MinimumSize"]?.InnerText);
            criteria.ToleranceCount = XmlConvert.ToInt32(node["ToleranceCount"]?.InnerText);
            return criteria;
        }
    }

    /// <summary>
    /// A template zone's defect criterion.
    /// </summary>
    public class DefectCriteria : BaseCriteria
    {
    }

    /// <summary>
    /// A template zone's scratch criterion.
    /// </summary>
    public class ScratchCriteria : BaseCriteria
    {
    }
}

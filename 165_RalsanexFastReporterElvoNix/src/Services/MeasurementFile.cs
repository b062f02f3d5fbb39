using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// One test file of the EC server's file list, bound from its snake_case JSON: the file's identity, its
    /// check-out state and permissions, the identifiers, and the results of its measurement type.
    /// </summary>
    public class MeasurementFile
    {
        public string testinstanceids { get; set; }
        public string FileName { get; set; }
        public string TestType { get; set; }
        public string direction { get; set; }
        public string jobid { get; set; }
        public string timestamp { get; set; }
        public string operator_name { get; set; }
        public string customername { get; set; }
        public string contractorname { get; set; }
        public string check_out_to { get; set; }
        public string modified_by { get; set; }
        public string check_in_comments { get; set; }
        public string business_unit { get; set; }
        public List<Permissions> permission { get; set; }
        public string cable_id { get; set; }
        public string fiber_id { get; set; }
        public string location_a { get; set; }
        public string location_b { get; set; }
        public string custom_id_1 { get; set; }
        public string custom_id_2 { get; set; }
        public string custom_id_3 { get; set; }
        public string custom_id_4 { get; set; }
        public string custom_id_5 { get; set; }
        public string global_status { get; set; }
        public List<GlobalStatus> otdr_global_status { get; set; }
        public List<GlobalStatus> iolm_global_status { get; set; }
        public List<GlobalStatus> il_global_status { get; set; }
        public List<GlobalStatus> orl_global_status { get; set; }
        public List<OtdrResults> otdr_results { get; set; }
        public List<OtdrEvent> otdr_events { get; set; }
        public List<IolmLinkDetail> iolm_link_details { get; set; }
        public List<IolmLinkLength> iolm_link_length { get; set; }
        public List<IolmElementDetail> iolm_element_details { get; set; }
        public List<CdResult> cd_results { get; set; }
        public List<PmdResult> pmd_results { get; set; }
        public List<OpmResult> opm_results { get; set; }
        public List<IlResult> il_results { get; set; }
        public List<OrlResult> orl_results { get; set; }
        public List<FastestResult> fastest_results { get; set; }
    }
}

/*
 * Data shapes that Json.NET fills from a business-unit list reply: a count and a list of units,
 * wrapped under data beside the status fields inherited from ResponseBase.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    public class BUDetails
    {
        public String access { get; set; }
        public String id { get; set; }
        public String bu_name { get; set; }
        public String member_count { get; set; }
        public String equipment_count { get; set; }
        /// <summary>
        /// Typed Object so that any JSON value, number, string or null, deserializes without a type
        /// error.
        /// </summary>
        public Object file_size { get; set; }
        public String floating_options_count { get; set; }
        public String account_number { get; set; }
        public String modify_date { get; set; }
        public String modify_by { get; set; }
    }

    public class BUListReponse
    {
        public int count { get; set; }
        public List<BUDetails> list { get; set; }
    }
    public class BUListReponseInfo: ResponseBase
    {
        public BUListReponse data { get; set; }
    }
}

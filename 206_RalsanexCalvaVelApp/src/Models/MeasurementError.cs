/*
 * Public fields carrying an error code, a message key, message text and a list of string
 * parameters; nothing here fills or checks them.
 */
using System.Collections.Generic;

namespace Ralsanex.CalvaVel.App.Models
{
    public class MeasurementError
    {
        public int ErrorCode;
        public string ErrorMessageKey;
        public string ErrorMessage;
        public List<string> parameters;
    }
}

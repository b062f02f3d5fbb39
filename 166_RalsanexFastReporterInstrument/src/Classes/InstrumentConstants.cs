/*
 * String keys for job configuration values, each a camel-case literal. CUSTOM_PROPERTY_PREFIX ends
 * in an underscore and is a prefix rather than a whole key, so a suffix has to be added to it to
 * form a key.
 */
namespace Ralsanex.FastReporter.Instrument.Classes
{
    static class InstrumentConstants
    {
        // Job config properties
        public const string COMPANY = "company";
        public const string COMPANY_NAME = "companyName";
        public const string CUSTOMER = "customer";
        public const string CUSTOMER_NAME = "customerName";
        public const string LOCATION_A = "locationA";
        public const string LOCATION_B = "locationB";
        public const string OPERATOR_A = "operatorA";
        public const string OPERATOR_B = "operatorB";
        public const string DUE_DATE = "dueDate";
        public const string CUSTOM_PROPERTY_PREFIX = "customProperty_";
    }
}

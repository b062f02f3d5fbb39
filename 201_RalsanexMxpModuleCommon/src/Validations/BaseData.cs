using System;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    /// <summary>
    /// Base validation data that each validator uses.
    /// </summary>
    public class BaseData
    {
        private string testName;
        private string majorNumber;

        /// <summary>
        /// Initialize validation data.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="majorName">The major drilling number.</param>
        /// <param name="fileName">The name of the data file to validate.</param>
        public BaseData(String testName, String majorName, String fileName)
        {
            // Goes through the property setters, so a null test name or major number throws here
            // as well.
            TestName = testName;
            MajorNumber = majorName;
            FileName = fileName;
        }

        public String TestName
        {
            get { return testName; }
            set
            {
                if (value == null) throw new ArgumentException("Test name is null.");

                testName = value;
            }
        }

        public String MajorNumber
        {
            get { return majorNumber; }
            set
            {
                if (value == null) throw new ArgumentException("The major number is null.");

                majorNumber = value;
            }
        }

        /// <summary>
        /// Unlike the other two properties, this one accepts null.
        /// </summary>
        public string FileName { get; set; }
    }
}

/*
 * Records which kind of test is selected plus three separate active flags for the CD, PMD and
 * combined tests. The flags and KindOfTest are independent fields: setting one never updates the
 * others, so callers keep them consistent.
 */
namespace Ralsanex.Otdr.Seda.AppModel
{
    public class TestType
    {
        /// <summary>
        /// Stored as ushort; a new TestType reports CD_TEST because the field defaults to 0.
        /// </summary>
        public enum kindOfTest : ushort
        {
            CD_TEST = 0,
            PMD_TEST = 1,
            CD_PMD_TEST = 2
        }
        private bool cdTestActive;
        private bool pmdTestActive;
        private bool cdPmdTestActive;

        private kindOfTest test;

        public TestType()
        {
        }

        public kindOfTest KindOfTest
        {
            get
            {
                return test;
            }
            set
            {
                test = value;
            }
        }

        public bool CdTestActive
        {
            get
            {
                return cdTestActive;
            }
            set
            {
                cdTestActive = value;
            }
        }

        public bool PmdTestActive
        {
            get
            {
                return pmdTestActive;
            }
            set
            {
                pmdTestActive = value;
            }
        }

        public bool CdPmdTestActive
        {
            get
            {
                return cdPmdTestActive;
            }
            set
            {
                cdPmdTestActive = value;
            }
        }
    }
}

/*
 * A fiber section whose Length is never null. Both the constructors and the setter route values
 * through Validate, which swaps null for a new DataEntity.
 */
namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    using Ralsanex.FastReporter.LinkViewData;
    using Ralsanex.FastReporter.LinkViewData.LinkViewData;

    public class FiberSection : IFiberSection
    {
        private DataEntity length;
        public DataEntity Length { get { return length; } set { length = Validate(value); } }

        public FiberSection()
        {
            length = new DataEntity();
        }

        public FiberSection(DataEntity length)
        {
            this.length = Validate(length); ;
        }

        /// <summary>
        /// Returns the same instance when it is non-null.
        /// </summary>
        private DataEntity Validate(DataEntity data)
        {
            if (data != null)
                return data;
            else
                return new DataEntity();
        }


    }
}

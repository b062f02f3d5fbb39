/*
 * An IOpticalVisitor that reports itself as the Merger type and holds the source file given at
 * construction, exposed read-only through SourceFile. Every Visit overload returns without doing
 * anything, so visiting any node with it changes nothing and reads nothing from the source file.
 */
namespace Ralsanex.Umm.Visitors {
    internal class OpticalMergeVisitor
        : IOpticalVisitor {

        #region fields...

        private IOpticalFile sourceFile;

        #endregion

        #region constructor...

        /// <summary>
        /// A null source file is accepted and stored as is.
        /// </summary>
        public OpticalMergeVisitor(IOpticalFile pSourceFile) {
            sourceFile = pSourceFile;
        }

        #endregion

        #region public members...

        public IOpticalFile SourceFile {
            get {
                return sourceFile;
            }
        }

        /// <summary>
        /// Return the visitor type
        /// </summary>
        public OpticalVisitorType OpticalVisitorType {
            get {
                // Fixed, and does not depend on the source file.
                return OpticalVisitorType.Merger;
            }
        }

        public void Visit(IOpticalFile pObj) {
            // nop
        }

        public void Visit(IMeasure pObj) {
            // nop
        }

        public void Visit(IMeasureData pObj) {
            // nop
        }

        public void Visit(ICableInformation pObj) {
            // nop
        }

        public void Visit(IJobInformation pObj) {
            // nop
        }

        public void Visit(IFiberInformation pObj) {
            // nop
        }

        public void Visit(IUnitInformation pObj) {
            // nop
        }

        public void Visit(IUnitOperator pObj) {
            // nop
        }

        public void Visit(IThresholdGroup pObj) {
            // nop
        }

        #endregion
    }
}

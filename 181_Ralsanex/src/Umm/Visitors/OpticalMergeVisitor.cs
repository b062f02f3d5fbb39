namespace Ralsanex.Umm.Visitors
{
    /// <summary>
    /// A run-once visitor which merges elements of one file into another.
    /// </summary>
    public class OpticalMergeVisitor : IOpticalVisitor
    {
        /// <summary>
        /// The source file is held by reference and never copied.
        /// </summary>
        private IOpticalFile sourceFile;

        /// <summary>
        /// Creates an optical merge visitor that is set to merge the source file
        /// object into any target file it visits.
        /// </summary>
        /// <param name="pSourceFile">The <see cref="IOpticalFile"/> that contains the files to be merged.</param>
        public OpticalMergeVisitor(IOpticalFile pSourceFile)
        {
            sourceFile = pSourceFile;
        }

        /// <summary>
        /// Gets the <see cref="IOpticalFile"/> that contains all the files to merge.
        /// </summary>
        public IOpticalFile SourceFile
        {
            get { return sourceFile; }
        }

        /// <summary>
        /// Gets the type of <see cref="IOpticalVisitor"/>.
        /// </summary>
        public OpticalVisitorType OpticalVisitorType
        {
            // Always reports Merger, whatever the source file holds.
            get { return OpticalVisitorType.Merger; }
        }

        /// <summary>
        /// Visits an <see cref="IOpticalFile"/> object.
        /// </summary>
        /// <param name="pObj">The object to visit.</param>
        public void Visit(IOpticalFile pObj)
        {
        }

        /// <summary>
        /// Visits an <see cref="IMeasure"/> object.
        /// </summary>
        /// <param name="pObj">The object to visit.</param>
        public void Visit(IMeasure pObj)
        {
        }

        /// <summary>
        /// Visits an <see cref="IMeasureData"/> object.
        /// </summary>
        /// <param name="pObj">The object to visit.</param>
        public void Visit(IMeasureData pObj)
        {
        }

        /// <summary>
        /// Visits an <see cref="ICableInformation"/> object.
        /// </summary>
        /// <param name="pObj">The object to visit.</param>
        public void Visit(ICableInformation pObj)
        {
        }

        /// <summary>
        /// Visits an <see cref="IJobInformation"/> object.
        /// </summary>
        /// <param name="pObj">The object to visit.</param>
        public void Visit(IJobInformation pObj)
        {
        }

        /// <summary>
        /// Visits an <see cref="IFiberInformation"/> object.
        /// </summary>
        /// <param name="pObj">The object to visit.</param>
        public void Visit(IFiberInformation pObj)
        {
        }

        /// <summary>
        /// Visits an <see cref="IUnitInformation"/> object.
        /// </summary>
        /// <param name="pObj">The object to visit.</param>
        public void Visit(IUnitInformation pObj)
        {
        }

        /// <summary>
        /// Visits an <see cref="IUnitOperator"/> object.
        /// </summary>
        /// <param name="pObj">The object to visit.</param>
        public void Visit(IUnitOperator pObj)
        {
        }

        /// <summary>
        /// Visits an <see cref="IThresholdGroup"/> object.
        /// </summary>
        /// <param name="pObj">The object to visit.</param>
        public void Visit(IThresholdGroup pObj)
        {
        }
    }
}

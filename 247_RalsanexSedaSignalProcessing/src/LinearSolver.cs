namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Abstract class to solve linear system.
    /// </summary>
    public abstract class LinearSolver
    {

        #region protected field declarations

        /// <summary>
        /// For clarity: dimension 0 for vector = row
        /// </summary>
        protected internal const int RowDimension = 0;

        /// <summary>
        /// For clarity: dimension 1 for vector = column
        /// </summary>
        protected internal const int ColumnDimension = 1;

        #endregion

        #region private field declarations

        /// <summary>
        /// A in Ax=b; rows are equations, columns unknowns.
        /// </summary>
        private double[,] designMatrix;

        /// <summary>
        /// Vector of results, b in Ax=b
        /// </summary>
        private double[] resultVector;

        /// <summary>
        /// Solution of the linear system: Ax=b.
        /// x is the solution vector.
        /// </summary>
        private double[] solutionVector;

        #endregion

        #region public abstract methods

        /// <summary>
        /// Start solving the linear system: Ax=b.
        /// A is the design matrix, x is the solution vector and b is the result vector.
        /// A and b are given to the solver as arguments.
        /// The calling implementation should provide protected accessors for A, b and x.
        /// </summary>
        public abstract void SolveLinearSystem();

        #endregion

        #region public and protected members

        /// <summary>
        /// Gets or sets the design matrix.
        /// </summary>
        /// <value>The design matrix.</value>
        public double[,] DesignMatrix
        {
            // Returned by reference; solvers read it without copying.
            get { return designMatrix; }
            set { designMatrix = value; }
        }

        /// <summary>
        /// Gets or sets the result vector.
        /// </summary>
        /// <value>The result vector.</value>
        public double[] ResultVector
        {
            // Must have as many entries as DesignMatrix has rows.
            get { return resultVector; }
            set { resultVector = value; }
        }

        /// <summary>
        /// Gets the solution vector.
        /// </summary>
        /// <value>The solution vector.</value>
        public double[] SolutionVector
        {
            get { return solutionVector; }
            // Set only by the solver once SolveLinearSystem has run.
            protected internal set { solutionVector = value; }
        }

        #endregion

    }
}

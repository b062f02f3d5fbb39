using System;
using System.Linq;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Class to solve RALVONO problem by transforming it into a system of normal equation.
    /// </summary>
    internal class RalvonoNormalEquationSolver : LinearSolver
    {

        #region private field declarations

        /// <summary>
        /// Square least squares solver, derived from the design matrix from the solved linear 
        /// system: A*X=B -> ATA*X=ATB -> Ax=b
        /// </summary>
        private double[,] ralvonoMatrix;

        /// <summary>
        /// Least squares result vector.
        /// </summary>
        private double[] ralvonoResultVector;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the RalvonoNormalEquationSolver class.
        /// </summary>
        public RalvonoNormalEquationSolver()
        {
        }

        #endregion

        /// <summary>
        /// Solve linear system using RALVONO
        /// </summary>
        public override void SolveLinearSystem()
        {
            // Order matters: the solve step reads the normal matrix and vector built here.
            BuildRalvonoMatrix();
            SolveLeastSquaresSystem();
        }

        #region protected methods

        /// <summary>
        /// Build the square matrix and resulting vector from the design matrix.
        /// </summary>
        protected void BuildRalvonoMatrix()
        {
            // Normal matrix AᵀA is N by N for an M by N design matrix.
            ralvonoMatrix = ComputeAtaMatrixProduct(DesignMatrix);
            // Throws ArgumentException when ResultVector length differs from the row count of
            // DesignMatrix.
            ralvonoResultVector = ComputeATVectProduct(DesignMatrix, ResultVector);
        }

        /// <summary>
        /// Solve the least squares system of equations
        /// In order to do that, we use the Cholesky Decomposition.
        /// M = R x (t*R) A is symetric and definite positive
        /// with R triangular, t*R: transposed R
        /// First we solve R*z = ATB for z using forward substitution
        /// Then, we solve (t*R)*x = z for x using back substitution
        /// </summary>
        protected void SolveLeastSquaresSystem()
        {
            if (ralvonoMatrix == null)
            {
                // Reached when SolveLeastSquaresSystem runs before BuildRalvonoMatrix.
                throw new InvalidDataException("ralvonoMatrix", ralvonoMatrix);
            }
            if (ralvonoMatrix.Rank != 2)
            {
                throw new InvalidDataException("ralvonoMatrix.Rank", ralvonoMatrix.Rank);
            }
            if (ralvonoResultVector.Rank != 1)
            {
                throw new InvalidDataException("ralvonoResultVector.Rank", ralvonoResultVector.Rank);
            }

            // Cholesky needs a square matrix.
            if (ralvonoMatrix.GetLength(RowDimension) != ralvonoMatrix.GetLength(ColumnDimension))
            {
                throw new InvalidDataException("ralvonoMatrix.GetLength(RowDimension)", ralvonoMatrix.GetLength(RowDimension));
            }

            if (ralvonoResultVector.GetLength(RowDimension) != ralvonoMatrix.GetLength(ColumnDimension))
            {
                throw new InvalidDataException("ralvonoResultVector.GetLength(0)", ralvonoResultVector.GetLength(RowDimension));
            }

            // Cholesky decomposition
            DoCholeskyDecomposition();

            // Must follow the decomposition, which overwrites ralvonoMatrix with L in place.
            DoBackSubstitution();
        }

        /// <summary>
        /// Cholesky decomposition for an Hermitian matrix: A = L x L(t).
        /// Except that here, the matrices are not complex, so t* is equivalent to t (transpose).
        /// Normally, we should also be able to compute determinant analytically.
        /// </summary>
        protected void DoCholeskyDecomposition()
        {
            // Cholesky decomposition
            for (int i = 0; i < ralvonoMatrix.GetLength(RowDimension); i++)
            {
                // Only j >= i is visited: writes go to the lower triangle, reads of the upper
                // triangle give the original values.
                for (int j = i; j < ralvonoMatrix.GetLength(ColumnDimension); j++)
                {
                    // Compute: A[i,j] = A[j,i] - [sum(k=0..i-1)A[i,k]xA[i,k]]=ralvonoMatrix[i,j]
                    // We actually use the i and j loop to compute the i'th column and jth rows.
                    double diff = ralvonoMatrix[i,j];
                    for (int k = i - 1; k >= 0; k--)			// k=0..i-1
                    {
                        // Uses columns of L already computed for k < i.
                        diff -= ralvonoMatrix[i,k] * ralvonoMatrix[j,k];	// Contribution for Ai.th column				
                    }

                    // Set diag. element L(i, i) = sqrt[ A(i, i) - sum(k=0..i-1)L(i,k)xL(i,k) ]
                    if (i == j)	// If we're on the diognal
                    {
                        // A negative pivot means the matrix is not positive definite.
                        if (diff < 0.0)
                        {
                            throw new RalvonoNotHermitianMatrixException();
                        }
                        ralvonoMatrix[i,i] = Math.Sqrt(diff);
                    }
                    else		// If out of diagonal
                    {
                        // Compute: L(i,j) = (1/L(i, i)[A(i,j) - sum(k=0..i-1)L(i,k)xL(j,k)]]
                        if (ralvonoMatrix[i,i] == 0.0)
                        {
                            // A zero pivot would divide by zero; reported as its own error.
                            throw new RalvonoNullDiagonalElementException();
                        }
                        // Stored below the diagonal; upper triangle keeps the original entries.
                        ralvonoMatrix[j,i] = diff / ralvonoMatrix[i,i];
                    }
                }
            }
        }


        /// <summary>
        /// Back substitution algorithm to solve the normal system of equations.
        /// Using the Cholesky's decomposition of the square matrix, the
        /// normal system Ax=b is equivalent to: Ax=LL(t)x=b which has two steps:
        /// we first solve for y in: Ly=b, then for x: L(t)x=y.
        /// </summary>
        protected void DoBackSubstitution()
        {
            // SolutionVector holds y after the forward pass, then is overwritten with x.
            SolutionVector = new double[ralvonoMatrix.GetLength(RowDimension)];
            // Forward substitution algorithm to solve for y in: Ly=b
            for (int i = 0; i < ralvonoMatrix.GetLength(RowDimension); i++)	// i = 0..N-1
            {
                double result = ralvonoResultVector[i];
                for (int k = i - 1; k >= 0; k--)    // k = i-1..0
                {
                    // Reads only the lower triangle L.
                    result -= ralvonoMatrix[i, k] * SolutionVector[k];
                }
                if (ralvonoMatrix[i, i] == 0.0)
                {
                    throw new RalvonoNullDiagonalElementException();
                }
                SolutionVector[i] = result / ralvonoMatrix[i, i];	// y(i) = result/M[i,i]
            }


            // Back substitution algorithm to solve for Ax=y
            for (int i = ralvonoMatrix.GetLength(ColumnDimension) - 1; i >= 0; i--)	// i = N-1..0
            {
                double result = SolutionVector[i];
                for (int k = i + 1; k < ralvonoMatrix.GetLength(RowDimension); k++)		// k = i+1..N-1
                {
                    // Uses L[k, i] as the transpose, so the upper triangle holding the original
                    // values is never read.
                    result -= ralvonoMatrix[k, i] * SolutionVector[k];
                }
                if (ralvonoMatrix[i, i] == 0.0)
                {
                    throw new RalvonoNullDiagonalElementException();
                }
                SolutionVector[i] = result / ralvonoMatrix[i, i];	// x(i) = result/M[i,i]
            }


        }

        /// <summary>
        /// Cholesky decomposition + matrix inverse using computation of matrix inverse from:
        /// Nash - Compact numerical methods for computers: Linear algebra and function minimisation
        /// IOP Publishing Ltd. 1990.
        /// </summary>
        protected void ComputeMatrixInverse()
        {
            // Inverse of L is built in a separate array; ralvonoMatrix then receives the inverse of
            // the full matrix.
            double[,] invlToCompute = new double[ralvonoMatrix.GetLength(RowDimension), ralvonoMatrix.GetLength(ColumnDimension)];

            // Compute L matrix inverse
            ComputeLMatrixInverse(ralvonoMatrix, invlToCompute);
            // Compute M matrix inverse: Minv = invl*invl(t)
            ComputeLTLMatrixProduct(invlToCompute, ralvonoMatrix);
        }


        /// <summary>
        /// Standalone method to compute the inverse of a diagonal matrix.
        /// In order to produce code re-usable also by standalone methods, we implement a static method.
        /// Whenever possible, static methods should be called by non-static ones, first, with the correct arguments,
        /// then post-processing the output (e.g. single column to many etc.).
        /// </summary>
        /// <param name="matrix">the input matrix - size N*N</param>
        /// <param name="matrixInv">the resulting inverse matrix - size N*N</param>
        protected static void ComputeLMatrixInverse(double[,] matrix, double[,] matrixInv)
        {
            // Calculate L(-1) by forward substitution
            // from L * L(-1) = Identity Matrix
            for (int j = 0; j < matrix.GetLength(RowDimension); j++)
            {
                // Compute: L*X = identity
                if (matrix[j, j] == 0.0)
                {
                    throw new RalvonoNullDiagonalElementException();
                }
                // The diagonal of L⁻¹ is the reciprocal of the diagonal of L.
                matrixInv[j, j] = 1/matrix[j, j];	// The (j, j) diagonal element
                for (int i = j + 1; i < matrix.GetLength(ColumnDimension); i++)
                {
                    double diff = 0.0;
                    // Column j of L⁻¹ below the diagonal comes from rows above i already solved.
                    for (int k = j; k < i; k++)
                    {
                        diff -= matrix[i, k] * matrixInv[k, j];
                    }
                    if (matrix[i, i] == 0.0)
                    {
                        throw new RalvonoNullDiagonalElementException();
                    }
                    matrixInv[i, j] = diff / matrix[i, i];
                }
            }
        }

        /// <summary>
        /// Standalone method to compute the product of a triangular matrix by its transposed
        /// Simple matrix symetry: A = [A(t)]
        /// </summary>
        /// <param name="matrix">input (decomposed) matrix</param>
        /// <param name="productMatrix">resulting product of input matrix by its transpose</param>
        protected static void ComputeLTLMatrixProduct(double[,] matrix, double[,] productMatrix)
        {
            for (int i = 0; i < matrix.GetLength(ColumnDimension); i++)
            {
                // From this point: take advantage of matrix product symetries
                for (int j = i; j < matrix.GetLength(RowDimension); j++)
                {
                    double diff = 0.0;
                    // Starts at k = j because L⁻¹ is lower triangular, so earlier rows contribute
                    // zero.
                    for (int k = j; k < matrix.GetLength(RowDimension); k++)
                    {
                        diff += matrix[k, j] * matrix[k, i];
                    }
                    productMatrix[j, i] = diff;
                    if (i != j)
                    {
                        // Mirrors the entry to keep the result symmetric.
                        productMatrix[i, j] = diff;
                    }
                }
            }
        }

        /// <summary>
        /// Compute the matrix L(t)*L for the RALVONO computation of dimension N x N
        /// This algorithm is highly symmetric so it is much faster than the generalized one.
        /// </summary>
        /// <param name="matrix">the input matrix being computed - size N*N</param>
        /// <returns>the square matrix resulting from the computation.</returns>
        protected static double[,] ComputeAtaMatrixProduct(double[,] matrix)
        {
            // Output is N by N from an M by N input; e.g. a 2 by 4 input gives 4 by 4.
            double[,] ralvonoMatrixOut = new double[matrix.GetLength(ColumnDimension), matrix.GetLength(ColumnDimension)];

            // Calculate only for upper right corner, as the matrix is symmetric:
            // ralvonoMatrix[n, n] is the added squared sum for each solved vector
            for (int j = 0; j < matrix.GetLength(ColumnDimension); j++)	// j = 0..N-1
            {
                // Compute ralvonoMatrix[j, m] = Sum(i=0..M-1, Al[i, n]*Al[i, j])
                for (int k = j; k < matrix.GetLength(ColumnDimension); k++)	// k = j..N-1
                {
                    double ralvonoMatrixSum = 0;    // Acting as a temp variable
                    for (int i = 0; i < matrix.GetLength(RowDimension); i++)	// i=0..M-1
                    {
                        ralvonoMatrixSum += matrix[i, k] * matrix[i, j];
                    }
                    // Both halves are filled, so later code can read either triangle.
                    ralvonoMatrixOut[k, j] = ralvonoMatrixSum;
                    ralvonoMatrixOut[j, k] = ralvonoMatrixSum;
                }
            }

            return ralvonoMatrixOut;
        }


        /// <summary>
        /// Compute the product of the transposed of a G matrix of dimension (M,N) with the vector b
        /// of dimension (M). Essential part for the RALVONO computation, where Gt represent the matrix
        /// of factor for a set of equations and b the "known results" from said equations.
        /// </summary>
        protected static double[] ComputeATVectProduct(double[,] matrix, double[] vector)
        {
            // b must have one entry per row of A.
            if (matrix.GetLength(RowDimension) != vector.GetLength(RowDimension))
            {
                throw new ArgumentException("Invalid matrix/vector size.");
            }

            double[] retVector = new double[matrix.GetLength(ColumnDimension)];

            // Computation of the A(t) x b vector product
            for (int i = 0; i < matrix.GetLength(ColumnDimension); i++)	// i=0...N-1
            {
                double vectorResult = 0;     // Sum result temporary stored here
                for (int j = 0; j < matrix.GetLength(RowDimension); j++)	// j=0..M-1
                {
                    // Column i of A dotted with b.
                    vectorResult += matrix[j, i] * vector[j];
                }
                retVector[i] = vectorResult;
            }
            return retVector;
        }

        /// <summary>
        /// Check that all algorithms used to solve the RALVONO system of equations are working as they should.
        /// In particular, tests the various matrix inverse algorithms.
        /// </summary>
        public void DoAlgoTests()
        {
            // Exceptions are only written to the console; callers see no failure.
            try
            {
                // Create an L matrix and store its transposed
                ComputeAtaMatrixProduct(new double[,]{{1, 2, 3, 4},
													  {2, 4, 6, 8}});

                // Create a test (symetric)
                ralvonoMatrix = new double[,]{{1.0, 1.0,  1.0,  1.0,  1.0},
                {1.0,  2.0,  3.0,  4.0,  5.0},
                {1.0,  3.0,  6.0, 10.0, 15.0},
                {1.0,  4.0, 10.0, 20.0, 35.0},
                {1.0,  5.0, 15.0, 35.0, 70.0}};

                // Compute the decomposed matrix
                DoCholeskyDecomposition();

                // Copy back results
                ralvonoResultVector = new double[] { 10.0, 37.0, 96.0, 204.0, 381.0 };

                // Compute forward and back substitution
                DoBackSubstitution();

                // Test the unitary matrix computation
                ComputeMatrixInverse();
            }
            catch (Exception e)
            {
                Console.WriteLine("Caught an exception : {0}", e.ToString());
            }
        }

        #endregion

    }
}

using System;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Simplex algorithm developped by NELDER and MEAD called downhill simplex method.
    /// It's based on CENTROIDE und WEIGHT CENTROIDE method.
    /// </summary>
    public class SimplexNelderMead
    {
        public delegate double FunctionToMinimise(double[] values);
        private const double TINY = 1.0e-10;

        double[,] simplex;
        int numberOfDimension;
        double[] vectSum;
        double[] vectTry;
        double[] vectY;
        int numberOfVertex;
        long numberOfFunctionCall;
        double rtol;
        FunctionToMinimise functionToMinimise;

        #region Constructor

        /// <summary>
        /// Constructor for simplex object.
        /// </summary>
        /// <param name="function">Generic method qui return the function value.</param>
        /// <param name="nDim">Degree of freedom.</param>
        public SimplexNelderMead(FunctionToMinimise function, int nDim)
        {
            this.numberOfDimension = nDim;
            this.numberOfVertex = this.numberOfDimension + 1;

            this.vectSum = new double[this.numberOfDimension];
            this.vectTry = new double[this.numberOfDimension];
            this.vectY = new double[this.numberOfVertex];
            this.simplex = new double[this.numberOfVertex, this.numberOfDimension];
            this.numberOfFunctionCall = 0;

            this.functionToMinimise = new FunctionToMinimise(function);
        }

        #endregion

        /// <summary>
        /// Initialization of simplex.
        /// </summary>
        /// <param name="pVStart">Array represented the vertex of simplex</param>
        public void Initialize(double[,] pVStart)
        {
            // pVStart must have at least nDim+1 rows and nDim columns. The coordinates are copied
            // in.
            for (int j = 0; j < this.numberOfVertex; j++)
                for (int i = 0; i < this.numberOfDimension; i++)
                    this.simplex[j, i] = pVStart[j, i];
        }

        /// <summary>
        /// Find minimum value of function
        /// </summary>
        /// <param name="ftol">Fractional tolerance to achieving to optimum.</param>
        /// <param name="maximumNumberOfIteration">Max number of iteration (call of evaluation function).</param>
        public long FindMinimum(double ftol, long maximumNumberOfIteration)
        {
            int ilo, ihi, inhi;
            #region Initialization of simplex
            /// Rename to local variable named pp.
            double[,] pp = this.simplex;
            this.numberOfFunctionCall = 0;

            /// Evaluate function for each vertex.
            for (int j = 0; j < this.numberOfVertex; j++)
            {
                // A fresh array per vertex keeps the function from writing into the simplex.
                double[] values = new double[this.numberOfDimension];
                for (int i = 0; i < this.numberOfDimension; i++)
                    values[i] = this.simplex[j, i];
                this.vectY[j] = this.functionToMinimise(values);
            }

            Centroid();
            #endregion

            while (true)
            {
                ilo = 0;
                /// Detect low and high value.
                if (this.vectY[0] > this.vectY[1])
                {
                    ihi = 1;
                    inhi = 0;
                }
                else
                {
                    ihi = 0;
                    inhi = 1;
                }

                for (int i = 0; i < this.numberOfVertex; i++)
                {
                    if (this.vectY[i] <= this.vectY[ilo])
                        ilo = i;

                    // Each new largest value moves into inhi and hands the previous one to ihi. So
                    // inhi is the vertex moved below, and ihi is the one the trial is compared
                    // against.
                    if (this.vectY[i] > this.vectY[inhi])
                    {
                        ihi = inhi;
                        inhi = i;
                    }
                    else
                    {
                        if ((this.vectY[i] > this.vectY[ihi]) && (i != inhi))
                            ihi = i;
                    }
                }

                // This is the relative spread between the inhi and ilo values. For example, 1.02
                // and 1.00 give 2*0.02/2.02, about 0.0198. TINY keeps the divisor non-zero when
                // both values are zero.
                this.rtol = 2.0 * Math.Abs(this.vectY[inhi] - this.vectY[ilo]) / (Math.Abs(this.vectY[inhi]) + Math.Abs(this.vectY[ilo]) + TINY);
                if (this.rtol < ftol)
                {
                    // pp refers to the simplex itself, so the best vertex and its value end up in
                    // slot 0.
                    Swap(ref this.vectY[0], ref this.vectY[ilo]);
                    for (int i = 0; i < this.numberOfDimension; i++)
                        Swap(ref pp[0, i], ref pp[ilo, i]);

                    break;
                }

                // The cap is only checked here, and one pass can make up to two counted calls, so
                // the count may pass the maximum.
                if (this.numberOfFunctionCall >= maximumNumberOfIteration)
                    break;

                double ysave;
                double ytry;
                #region Simplex algorithm optimization
                // This reflects the inhi vertex through the other vertices. If the result is as
                // low as the best, line 137 tries twice as far.
                ytry = Amotry(inhi, -1.0);
                if (ytry <= this.vectY[ilo])
                    ytry = Amotry(inhi, 2.0);
                else if (ytry >= this.vectY[ihi])
                {
                    ysave = this.vectY[inhi];
                    // This is a one-dimensional contraction halfway toward the other vertices. If
                    // it is no better, every vertex except ilo shrinks halfway toward it.
                    ytry = Amotry(inhi, 0.5);
                    if (ytry >= ysave)
                    {
                        for (int i = 0; i < this.numberOfVertex; i++)
                        {
                            if (i != ilo)
                            {
                                for (int j = 0; j < this.numberOfDimension; j++)
                                    pp[i, j] = this.vectSum[j] = 0.5 * (pp[i, j] + pp[ilo, j]);
                                this.vectY[i] = this.functionToMinimise(this.vectSum);
                            }
                        }

                        // The choice of weighted centroid only applies after a shrink. The first
                        // sum is always the plain one.
                        if (this.wcm)
                            WeightedCentroid(inhi);
                        else
                            Centroid();
                    }
                }
                #endregion
            }

            return this.numberOfFunctionCall;
        }

        /// <summary>
        /// Get Final simplex
        /// </summary>
        /// <param name="ppResult">Array which represent simplex points coordinates in dimension nDim.
        /// 
        /// </param>
        public void GetFinalSimplex(double[,] ppResult)
        {
            for (int j = 0; j < this.numberOfVertex; j++)
                for (int i = 0; i < this.numberOfDimension; i++)
                    ppResult[j, i] = this.simplex[j, i];
        }

        /// <summary>
        /// Get value return by function.
        /// </summary>
        /// <param name="pResult">Coordinates of optimum.</param>
        public double GetFinalValue(double[] pResult)
        {
            int ilo;
            double fmin = vectY[0];

            ilo = 0;
            // On ties, the first lowest vertex is kept.
            for (int i = 1; i < this.numberOfVertex; i++)
            {
                if (fmin > vectY[i])
                {
                    fmin = vectY[i];
                    ilo = i;
                }
            }

            for (int i = 0; i < this.numberOfDimension; i++)
                pResult[i] = this.simplex[ilo, i];

            return fmin;
        }

        /// <summary>
        /// Determine le centroide du simplex.
        /// </summary>
        void Centroid()
        {
            double sum;

            for (int j = 0; j < this.numberOfDimension; j++)
            {
                sum = 0.0;
                for (int i = 0; i < this.numberOfVertex; i++)
                    sum += this.simplex[i, j];
                this.vectSum[j] = sum;
            }
        }

        /// <summary>
        /// Determine le weighted centroide autour du vertex pObject[ihi]
        /// </summary>
        /// <param name="ihi">Thé high vertex of the simplex.</param>
        void WeightedCentroid(int ihi)
        {
            double valueTemp;
            double temp = 0.0;
            double[] scale = new double[this.numberOfVertex];

            for (int i = 0; i < this.numberOfVertex; i++)
            {
                // Vertex ihi gets weight zero, and lower vertices get negative weights.
                scale[i] = vectY[i] - vectY[ihi];
                temp += scale[i];
            }

            for (int j = 0; j < this.numberOfDimension; j++)
            {
                valueTemp = 0.0;
                for (int i = 0; i < this.numberOfVertex; i++)
                    valueTemp += simplex[i, j] * scale[i];
                vectSum[j] = valueTemp / temp;
            }
        }

        /// <summary>
        /// Extrapolate by factor fac and moves the vertex ihi in direction of othe vertices.
        /// </summary>
        /// <param name="ihi">The high vertex</param>
        /// <param name="fac">Factor to determine the direction of vertex in simplex.</param>
        /// <returns>The value return by function.</returns>
        double Amotry(int ihi, double fac)
        {
            // vectSum holds the coordinate sum of all vertices, not their mean. The trial point is
            // (1-fac) times the mean of the other vertices plus fac times vertex ihi. For example,
            // with nDim=2 and fac=-1, fac11=1 and fac22=2, so the trial is the sum minus twice
            // vertex ihi. For vertices (0,0),(1,0),(0,1) with ihi at (0,0), that gives (1,1).
            double fac11 = (1.0 - fac) / this.numberOfDimension;
            double fac22 = fac11 - fac;

            for (int i = 0; i < this.numberOfDimension; i++)
                this.vectTry[i] = this.vectSum[i] * fac11 - this.simplex[ihi, i] * fac22;
            /// Evalaute function for vectTry.
            double ytry = this.functionToMinimise(this.vectTry);
            this.numberOfFunctionCall++;

            // A trial point only replaces vertex ihi if it is strictly lower. Otherwise the
            // simplex and sum are left unchanged.
            if (ytry < this.vectY[ihi])
            {
                this.vectY[ihi] = ytry;
                for (int i = 0; i < this.numberOfDimension; i++)
                {
                    // This updates the running sum in step with the replaced vertex, so it need
                    // not be rebuilt after each move.
                    this.vectSum[i] += this.vectTry[i] - this.simplex[ihi, i];
                    this.simplex[ihi, i] = this.vectTry[i];
                }
            }

            return ytry;
        }

        /// <summary>
        /// Swap the value between a and b.
        /// </summary>
        private void Swap(ref double a, ref double b)
        {
            double temp = a;
            a = b;
            b = temp;
        }

        #region Properties
        public double Erreur
        {
            get
            {
                return this.rtol;
            }
        }

        public long NumberOfFunctionCall
        {
            get
            {
                return this.numberOfFunctionCall;
            }
        }

        bool wcm;
        /// <summary>
        /// true to use weighted centroide algorithm and false to use coentroide algorithm.
        /// </summary>
        public bool WCM
        {
            get
            {
                return this.wcm;
            }
            set
            {
                this.wcm = value;
            }
        }
        #endregion
    }
}

/*
 * Minimises a caller-supplied function of nDim variables with the Nelder–Mead downhill simplex
 * method. It keeps nDim+1 vertices, their function values and a running per-dimension sum of the
 * vertex coordinates. The caller builds the object, fills the starting simplex with Initialize,
 * then calls FindMinimum. FindMinimum repeatedly reflects, expands or contracts the worst vertex
 * through Amotry, and otherwise shrinks every vertex toward the best one. The vertex sum is shared
 * state: Amotry updates it when it accepts a point, and Centroid or WeightedCentroid rebuild it
 * after a shrink. GetFinalValue, GetFinalSimplex and Erreur read the outcome afterwards.
 */
using System;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public class SimplexNelderMead
    {
        /// <summary>
        /// Added to the denominator of the relative spread so that rtol stays finite when the
        /// highest and lowest values are both zero.
        /// </summary>
        private const double TINY = 1.0e-10;

        private double[,] simplex;
        private int numberOfDimension;
        /// <summary>
        /// Per-dimension sum of all vertex coordinates as built by Centroid, or the weighted value
        /// from WeightedCentroid; Amotry builds its trial points from it and keeps it in step when
        /// it replaces a vertex.
        /// </summary>
        private double[] vectSum;
        private double[] vectTry;
        /// <summary>
        /// Function value at each vertex, in the same row order as simplex.
        /// </summary>
        private double[] vectY;
        private int numberOfVertex;
        /// <summary>
        /// Counts only evaluations made in Amotry; the initial evaluations and the shrink
        /// evaluations in FindMinimum are not added.
        /// </summary>
        private long numberOfFunctionCall;
        private double rtol;
        private FunctionToMinimise functionToMinimise;
        private bool wcm;


        /// <summary>
        /// nDim must be at least 1, because FindMinimum reads vectY[0] and vectY[1].
        /// </summary>
        public SimplexNelderMead(FunctionToMinimise function, int nDim)
        {
            numberOfDimension = nDim;
            numberOfVertex = numberOfDimension + 1;
            vectSum = new double[numberOfDimension];
            vectTry = new double[numberOfDimension];
            vectY = new double[numberOfVertex];
            simplex = new double[numberOfVertex, numberOfDimension];
            numberOfFunctionCall = 0;
            functionToMinimise = function.Invoke;
        }

        /// <summary>
        /// Expects an (nDim+1) by nDim array with one vertex per row; FindMinimum evaluates
        /// whatever the simplex holds, so this must run first.
        /// </summary>
        public void Initialize(double[,] pVStart)
        {

            for (int i = 0; i < numberOfVertex; i++)
            {
                for (int j = 0; j < numberOfDimension; j++)
                {
                    simplex[i, j] = pVStart[i, j];
                }
            }
        }


        /// <summary>
        /// Returns the number of counted evaluations. The loop stops when the relative spread
        /// between the highest and lowest vertex values drops below ftol, leaving the best vertex
        /// in row 0, or when the counted evaluations reach maximumNumberOfIteration. A second call
        /// continues from the current simplex.
        /// </summary>
        public long FindMinimum(double ftol, long maximumNumberOfIteration)
        {

            int nxt = 0, i, mpts = numberOfVertex;

            // p is the same array as simplex, not a copy, so swaps and shrinks through p change
            // the stored simplex.
            double[,] p = simplex;


            numberOfFunctionCall = 0;
            // FirstStep

            // Evaluation of function

            for (i = 0; i < mpts; i++)
            {
                double[] arg = new double[numberOfDimension];
                for (int j = 0; j < numberOfDimension; ++j)
                {
                    arg[j] = simplex[i, j];
                } //--> The using of Arg is imposed because 
                //    a value in a row is not contiguous in memory
                //    and therefore points can't be used;

                vectY[i] = functionToMinimise(arg);

            }

            // The sum must exist before the first Amotry call builds a trial point from it.
            Centroid();

            for (; ; )
            {
                // Determine lo, hi, nxt

                int ilo = 0;
                int ihi;
                // Seeds the highest and next-highest from the first two vertices; the scan below
                // then corrects them.
                if (vectY[0] > vectY[1])
                {
                    ihi = 0;
                    nxt = 1;
                }
                else
                {
                    ihi = 1;
                    nxt = 0;
                }



                // ilo uses <= so among equal lowest values the last index wins; when a vertex
                // beats the current highest, the old highest is demoted to next-highest.
                for (i = 0; i < mpts; i++)
                {
                    if (vectY[i] <= vectY[ilo]) ilo = i;

                    if (vectY[i] > vectY[ihi])
                    {

                        nxt = ihi;

                        ihi = i;
                    }
                    else if (vectY[i] > vectY[nxt] && i != ihi)
                        nxt = i;
                }

                // End Of Determine lo, hi, nxt

                rtol = 2 * (Math.Abs(vectY[ihi] - vectY[ilo]) / (Math.Abs(vectY[ihi]) + Math.Abs(vectY[ilo]) + TINY));


                // Test for termination

                if (rtol < ftol)
                {
                    // Reached when rtol is below ftol; for example, a highest value of 1.0 and a
                    // lowest of 0.9 give 2*0.1/1.9 ≈ 0.105. The best value and its vertex are
                    // moved to index 0.
                    Swap(ref vectY[0], ref vectY[ilo]);
                    for (i = 0; i < numberOfDimension; i++)
                    {
                        Swap(ref p[0, i], ref p[ilo, i]);
                    }
                    break;
                }


                if (numberOfFunctionCall >= maximumNumberOfIteration)
                    break; //Inserted because last statement is out of simplex


                // Begin a new iteration. First, extrapolate by a factor -1 through the face of the simplex across
                // from the high point, i.e reflect
                //   evaluate at reflected point 

                double ynhi = Amotry(ihi, -1.0);


                // Factor 2 is applied to the current high row, which holds the reflected point if
                // Amotry accepted it, and lands one more step beyond it along the same line.
                if (ynhi <= vectY[ilo]) // Give a result better than best point, so extend
                    ynhi = Amotry(ihi, 2.0);

                else if (ynhi >= vectY[nxt])
                {

                    // The reflected point is worse than the second-highest;
                    // Look for an intermediate lower point, i.e., do a one-dimensional contraction

                    double ysave = vectY[ihi];

                    // Factor 0.5 tries the point halfway between the highest vertex and the
                    // centroid of the other vertices.
                    ynhi = Amotry(ihi, 0.5);
                    if (ynhi >= ysave)
                    {
                        // Can't seem to get rid of high point;
                        // better contract around the lowest (best) point


                        for (i = 0; i < numberOfVertex; i++)
                            if (i != ilo)
                            {
                                // Each non-best vertex moves halfway toward the best one. vectSum
                                // is reused as a scratch buffer to pass each new vertex to the
                                // function, so it no longer holds a sum after this loop and is
                                // rebuilt below.
                                for (int j = 0; j < numberOfDimension; j++)
                                    p[i, j] = vectSum[j] = 0.5 * (p[i, j] + p[ilo, j]);

                                // Evaluation of function 

                                vectY[i] = functionToMinimise(vectSum);


                            }


                        // WCM selects the weighted rebuild instead of the plain vertex sum.
                        if (wcm)
                            WeightedCentroid(ihi);
                        else
                            Centroid();

                    }

                }

            }

            return numberOfFunctionCall;
        }


        /// <summary>
        /// ppResult must be at least (nDim+1) by nDim.
        /// </summary>
        public void GetFinalSimplex(double[,] ppResult)
        {
            for (int i = 0; i < numberOfVertex; ++i)
            {
                for (int j = 0; j < numberOfDimension; ++j)
                {
                    ppResult[i, j] = simplex[i, j];
                }
            }
        }



        /// <summary>
        /// Scans all stored values for the smallest, keeping the first index on ties. It copies
        /// that vertex into pResult, which needs nDim elements, and returns its value. It does not
        /// rely on FindMinimum having moved the best vertex to row 0.
        /// </summary>
        public double GetFinalValue(double[] pResult)
        {
            int minIndex;
            double result = vectY[0];

            minIndex = 0;

            for (int i = 1; i < numberOfVertex; ++i)
            {

                if (result > vectY[i])
                {
                    result = vectY[i];
                    minIndex = i;
                }
            }

            for (int i = 0; i < numberOfDimension; ++i)
            {
                pResult[i] = simplex[minIndex, i];
            }
            return result;

        }

        private void Centroid()
        {
            //vectSum = the sum of vertices.
            double sum;
            int i, j;
            for (j = 0; j < numberOfDimension; j++)
            {
                sum = 0.0;
                for (i = 0; i < numberOfVertex; i++) sum += simplex[i, j];
                vectSum[j] = sum;
            }
        }
        /// <summary>
        /// Weights each vertex by its value minus the value at row ihi, so row ihi gets weight 0,
        /// and divides by the sum of all vertex values.
        /// </summary>
        private void WeightedCentroid(int ihi)
        {
            double sum;

            double denominateur = 0;

            double[] vectC = new double[numberOfVertex];

            int i = 0;

            //Computing vectC and denominateur           
            for (; i < numberOfVertex; i++)
            {
                vectC[i] = vectY[i] - vectY[ihi];

                denominateur += vectY[i];
            }


            //Computing vectSum[j]   
            for (int j = 0; j < numberOfDimension; ++j)
            {
                sum = 0.0;
                for (i = 0; i < numberOfVertex; ++i) sum += simplex[i, j] * vectC[i];
                vectSum[j] = sum / denominateur;
            }
        }

        /// <summary>
        /// Builds vectSum*fac1 - x_hi*fac2, which equals (1-fac)*c + fac*x_hi when vectSum is the
        /// plain vertex sum and c is the centroid of the other vertices. For n=2 and fac=-1, fac1=1
        /// and fac2=2. With (0,0) as the highest vertex and (1,0), (0,1) as the others, the sum is
        /// (1,1) and the trial point is (1,1), the mirror of (0,0) through (0.5,0.5).
        /// </summary>
        private double Amotry(int ihi, double fac)
        {
            int j;

            double fac1 = (1.0 - fac) / numberOfDimension;
            double fac2 = fac1 - fac;

            for (j = 0; j < numberOfDimension; j++)
                vectTry[j] = vectSum[j] * fac1 - simplex[ihi, j] * fac2;

            //Evaluate the function at the trial point.

            double result = functionToMinimise(vectTry); ++numberOfFunctionCall;

            // The incremental update adds the new row and subtracts the old one, so vectSum stays
            // equal to the vertex sum without a full recomputation.
            if (result < vectY[ihi])
            {
                // If it's better than the highest, then replace the 
                // highest.



                vectY[ihi] = result;


                for (j = 0; j < numberOfDimension; j++)
                {
                    vectSum[j] += vectTry[j] - simplex[ihi, j];
                    simplex[ihi, j] = vectTry[j];
                }


            }

            return result;

        }

        private void Swap(ref double a, ref double b)
        {
            double dum = a;
            a = b;
            b = dum;
        }

        /// <summary>
        /// Relative spread from the last pass of FindMinimum.
        /// </summary>
        public double Erreur => rtol;
        public long NumberOfFunctionCall => numberOfFunctionCall;
        public bool WCM
        {
            get { return wcm; }
            set { wcm = value; }
        }

        /// <summary>
        /// Receives a vertex as an array of nDim coordinates and returns the value to be minimised.
        /// </summary>
        public delegate double FunctionToMinimise(double[] values);
    }
}

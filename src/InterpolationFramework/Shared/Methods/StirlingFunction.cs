/*
 * Evaluates Stirling's central-difference interpolation over the container's equidistant grid.
 * Each call finds the nearest node, requires MethodOrder nodes on both sides of it, and adds
 * MethodOrder pairs of odd- and even-order difference terms, using a fresh DeltasContainer every
 * time.
 */
using System;
using GraphEntities;

namespace NumericalData.Interpolation.Data.Methods
{
    public class StirlingFunction : InterpolatedFunction
    {
        private double _h;
        public StirlingFunction(ExpressionContainer exp): base(exp)
        {
            // Needs a container whose grid has a Step value; reading an empty nullable throws.
            _h = exp.Grid.Step.Value;
        }

        public override double Invoke(double x)
        {
            var N = _container.MethodOrder;
            var pts = _container.Grid.Values;
            var zeroPointIndex = CalculateClosestPoint(x);
            var startPointX = pts[zeroPointIndex].X;
            var startPointY = pts[zeroPointIndex].Y;

            if (zeroPointIndex - N < 0 || zeroPointIndex + N > pts.Count - 1)
                throw new Exception("Can't calculate interpolation function with this order in this point");
            double q = (x - startPointX)/_h;
            var funcValue = startPointY; 

            var deltas = new DeltasContainer(_container.Grid, zeroPointIndex);
            for (var i = 1; i <= N; ++i )
            {
                Console.WriteLine(String.Format("iteration {0}",i));
                var qe = q*Ei(q,i);
                // For i = 1, Ei is q/2, so the pair is q times the mean of the first differences
                // at -1 and 0, plus q squared over 2 times the second difference at -1.
                var oddTerm = 2*i*Ei(q,i)*(deltas.GetDelta(-i, 2*i - 1) + deltas.GetDelta(-i + 1, 2*i - 1))/2;
                var evenTerm = qe*deltas.GetDelta(-i,2*i);
                funcValue += oddTerm + evenTerm;
            }
            return funcValue;
        }

        /// <summary>
        /// Walks forward while the next node is strictly closer, so ties go left: on nodes 0, 1, 2,
        /// x = 1.4 gives 1 and x = 0.5 gives 0.
        /// </summary>
        private int CalculateClosestPoint(double x)
        {
            if (x > _container.IntervalStop + double.Epsilon || x < _container.IntervalStart - double.Epsilon)
            {
                throw new Exception("CalculateClosestPoint: x is out of range");
            }
            int i = 0;
            double oldValue = Math.Abs(x - _container.Grid.Values[i].X);

            while (oldValue > Math.Abs(x - _container.Grid.Values[++i].X))
            {
                oldValue = Math.Abs(x - _container.Grid.Values[i].X);
            }

            return i - 1;
        }

        /// <summary>
        /// Computes q/2 times the product of (q² - j²)/((2j+1)(2j+2)) for j from 1 to i - 1; for
        /// example, Ei(q,2) = q(q² - 1)/24.
        /// </summary>
        private double Ei(double q, int i)
        {
            var res = q / 2.0;
            for ( var j = 1; j<= i-1; j++ )
            {
                res *= ((q*q) - (j*j))/((1 + 2*j)*(2 + 2*j));
            }
            return res;
        }
    }
}

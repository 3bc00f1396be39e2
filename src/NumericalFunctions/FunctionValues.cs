/*
 * Produces evenly spaced x values from start toward stop at a given step.
 */
using System;

namespace NumericalFunctions
{
    public static class FunctionValues
    {
        public static double[] SplitIntervalWithPresicion(double start, double stop, double precision)
        {
            // Rounding absorbs floating error. For 0 to 1 with precision 0.1, 10.000… rounds to 10
            // steps, giving 11 points.
            var count = (int)Math.Round((stop - start) / precision) + 1;
            var xValues = new double[count];
            for (int i = 0; i < count; i++)
            {
                xValues[i] = start + i * precision;
            }
            return xValues;
        }
    }
}

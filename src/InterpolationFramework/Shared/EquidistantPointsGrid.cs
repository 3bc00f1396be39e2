/*
 * Builds point grids with uniform x spacing, either by sampling a parsed expression across an
 * interval or by reading two numbers per line from a text file. Both factories gather Points and
 * hand them to the Points constructor, which stores them through PointsGrid and then checks the
 * spacing with IsEquidistant. An unevenly spaced set does not raise an error: the stored points
 * become null and Step stays null, so callers must check Values or Count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using info.lundin.math;
using NumericalFunctions;
using GraphEntities;

namespace NumericalData.Interpolation.Data
{
    public class EquidistantPointsGrid : PointsGrid
    {
        private double? _step;

        public EquidistantPointsGrid()
        {
            _step = null;
        }
        
        public EquidistantPointsGrid(double[][] values) : base(values)
        {
            // A second Points is built from the same arrays for the check; the base constructor
            // already stored its own.
            Points pts = new Points(values);
            if (!IsEquidistant(pts))
            {
                pointsGrid = null;
                _step = null;
            }
            else
                _step = GetStep(pts);
        }

        public EquidistantPointsGrid(Points pts)
            : base(pts)
        {
            if (!IsEquidistant(pts))
            {
                pointsGrid = null;
                _step = null;
            }
            else
                _step = GetStep(pts);
        }


        public double? Step
        {
            get
            {
                if (_step.HasValue)
                {
                    return _step.Value;
                }
                return null;
            }
        }
        /// <summary>
        /// Zero when the points were rejected, so a failed grid reads as empty.
        /// </summary>
        public Int32 Count
        {
            get
            {
                if (pointsGrid != null)
                {
                    return pointsGrid.Count;
                }
                return 0;
            }
        }
        
        public static EquidistantPointsGrid ExecuteFromFunction(String expression, String variableName, double startX, double stopX, Int32 pointsNum)
        {
            if (startX > stopX)
            {
                throw new Exception("Start coordinate shouldn't be greater than stop");
            }
            double totalLength = stopX - startX;
            // For n points there are n - 1 gaps: 0 to 2 with 5 points gives a step of 0.5.
            double precision = totalLength / (pointsNum - 1);
            double[] xPoints = FunctionValues.SplitIntervalWithPresicion(startX, stopX, precision);
            Points pts = CalculateValues(expression, variableName, xPoints);
            return new EquidistantPointsGrid(pts);
        }

        public static EquidistantPointsGrid ExecuteFromFile(String path)
        {
            using (StreamReader sr = new StreamReader(path))
            {
                Points pts = new Points();
                char[] separators = new char[] { ' ', '\t', ';' };
                var line = "";
                while (!sr.EndOfStream)
                {
                    // Each line is split on space, tab or semicolon, and its first two tokens are
                    // parsed as x and y; a blank line, repeated separators or a non-numeric token
                    // all fail, and the cause is replaced by one generic message.
                    try
                    {
                        line = sr.ReadLine();
                        string[] tokens = line.Split(separators);
                        var xVal = double.Parse(tokens[0]);
                        var yVal = double.Parse(tokens[1]);
                        pts.Add(new Point(xVal, yVal));
                    }
                    catch (Exception)
                    {
                        throw new Exception("File has wrong format");
                    }
                }
                // The file's points are kept only if equally spaced; otherwise the returned grid
                // has null Values.
                return new EquidistantPointsGrid(pts);
            }
        }

        /// <summary>
        /// Evaluates the expression once per x with the variable bound to that x, unbinding it
        /// before the next point; a NaN result aborts the whole grid and names the x.
        /// </summary>
        private static Points CalculateValues(String expression, String variableName, double[] xPoints)
        {
            ExpressionParser parser = new ExpressionParser();

            var results = new List<double>(xPoints.Length);
            foreach (var x in xPoints)
            {
                parser.Values.Add(variableName, x);
                var res = parser.Parse(expression);
                if(double.IsNaN(res))
                {
                    throw new Exception(string.Format("Function can't be calculated in {0}", x));
                }
                results.Add(res);
                parser.Values.Remove(variableName);
            }
            Points pts = new Points();
            for (int i = 0; i < xPoints.Length; i++)
            {
                pts.Add(new Point(xPoints[i], results[i]));
            }
            return pts;
        }


        /// <summary>
        /// Compares each signed gap against the absolute first gap with a tolerance of 1e-7, so x
        /// must increase: 0, 0.5, 1.0 passes with step 0.5, while 1.0, 0.5, 0 fails because its
        /// gaps are -0.5. Two or fewer points are always accepted.
        /// </summary>
        private bool IsEquidistant(Points values)
        {
            if (values.Count <= 2)
            {
                return true;
            }
            double step = GetStep(values);
            for (int i = 1; i < values.Count; i++)
            {
                double currentStep = values[i].X - values[i - 1].X;
                if (Math.Abs(currentStep - step) > 0.0000001)
                {
                    return false;
                }
            }
            return true;
        }

        private double GetStep(Points values)
        {
            return Math.Abs(values[1].X - values[0].X);
        }
    }
}

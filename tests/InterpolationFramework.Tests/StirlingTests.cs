/*
 * Tests Stirling interpolation on a 31-node grid over [0, 3], which has step 0.1. They check
 * accuracy on a quartic, the errors for unusable points, and the difference table.
 */
using System;
using NumericalData.Interpolation.Data;
using NumericalData.Interpolation.Data.Methods;
using Xunit;

namespace InterpolationFramework.Tests
{
    public class StirlingTests
    {
        private static InterpolatedFunction Interpolate(string expression, int order)
        {
            var container = new ExpressionContainer(expression, "x", 0, 3, 31, order);
            return new StirlingMethod().ExecuteFunction(container);
        }

        [Fact]
        public void PolynomialOfDegreeTwiceTheOrderIsExactBetweenNodes()
        {
            // The test's premise is that order 2 reproduces a degree-4 polynomial, here to 9
            // decimals at points between nodes.
            var values = Interpolate("x^4 - x", 2).CalculateValues(new[] { 1.23, 2.04 });

            Assert.Equal(2, values.Count);
            Assert.Equal(1.23, values[0].X);
            Assert.Equal(Math.Pow(1.23, 4) - 1.23, values[0].Y, 9);
            Assert.Equal(2.04, values[1].X);
            Assert.Equal(Math.Pow(2.04, 4) - 2.04, values[1].Y, 9);
        }

        [Fact]
        public void PointsTheOrderOrTheIntervalCanNotServeAreRefused()
        {
            var function = Interpolate("x^2", 2);

            // The nearest node to 0.11 is 0.1, which has only one node to its left. 3.5 lies
            // beyond the interval's end.
            var nearEdge = Assert.Throws<Exception>(() => function.Invoke(0.11));
            var outside = Assert.Throws<Exception>(() => function.Invoke(3.5));

            Assert.Equal("Can't calculate interpolation function with this order in this point", nearEdge.Message);
            Assert.Equal("CalculateClosestPoint: x is out of range", outside.Message);
        }

        [Fact]
        public void DeltasAreForwardDifferencesAroundTheCenter()
        {
            // Samples y = x² at x = 0..4, with x = 2 (index 2) as the center for offsets.
            var grid = new EquidistantPointsGrid(new[] { new[] { 0.0, 0 }, new[] { 1.0, 1 }, new[] { 2.0, 4 }, new[] { 3.0, 9 }, new[] { 4.0, 16 } });
            var deltas = new DeltasContainer(grid, 2);

            // GetDelta(k, n) is the n-th forward difference starting k nodes from the center. So
            // (0,0) = 4, (-1,1) = 4 − 1 = 3, (0,1) = 9 − 4 = 5, (-2,2) = 4 − 2 + 0 = 2, and (-2,3)
            // = 9 − 12 + 3 − 0 = 0.
            Assert.Equal(4, deltas.GetDelta(0, 0));
            Assert.Equal(3, deltas.GetDelta(-1, 1));
            Assert.Equal(5, deltas.GetDelta(0, 1));
            Assert.Equal(2, deltas.GetDelta(-2, 2));
            Assert.Equal(2, deltas.GetDelta(0, 2));
            Assert.Equal(0, deltas.GetDelta(-2, 3));
        }
    }
}

/*
 * Tests EquidistantPointsGrid built from a formula, from a file and from arrays. They also cover
 * ExpressionContainer's validation messages and how non-equidistant points are reported.
 */
using System;
using System.IO;
using NumericalData.Interpolation.Data;
using Xunit;

namespace InterpolationFramework.Tests
{
    public class GridTests
    {
        [Fact]
        public void FormulaIsTabulatedOnTheGrid()
        {
            // Five points on [0, 2] give step (2 − 0) / (5 − 1) = 0.5, so node 3 sits at x = 1.5
            // with y = 2.25.
            var grid = EquidistantPointsGrid.ExecuteFromFunction("x^2", "x", 0, 2, 5);

            Assert.Equal(5, grid.Count);
            Assert.Equal(0.5, grid.Step.Value, 12);
            Assert.Equal(1.5, grid.Values[3].X, 12);
            Assert.Equal(2.25, grid.Values[3].Y, 12);
        }

        [Fact]
        public void ContainerReportsFormulaErrors()
        {
            var reversed = new ExpressionContainer("x^2", "x", 2, 0, 5, 1);
            var notANumber = new ExpressionContainer("sqrt(x)", "x", -1, 1, 5, 1);

            Assert.False(reversed.IsValid);
            Assert.Equal("Start coordinate shouldn't be greater than stop", reversed.Status);
            Assert.False(notANumber.IsValid);
            // The status appends the failing start point, so the expected text is built from -1.0
            // to match its formatting.
            Assert.Equal("Function can't be calculated in " + (-1.0), notANumber.Status);
            Assert.NotEqual(reversed.GetHashCode(), notANumber.GetHashCode());
        }

        [Fact]
        public void GridIsLoadedFromFile()
        {
            // Space, tab and semicolon separators are all accepted within one file, and the step
            // is derived from the x values.
            var path = WriteFile("0 1", "0.5\t3", "1;5");

            var grid = EquidistantPointsGrid.ExecuteFromFile(path);

            Assert.Equal(3, grid.Count);
            Assert.Equal(0.5, grid.Step.Value, 12);
            Assert.Equal(0.5, grid.Values[1].X);
            Assert.Equal(3, grid.Values[1].Y);
            Assert.Equal(5, grid.Values[2].Y);
        }

        [Fact]
        public void FileLineThatIsNotTwoNumbersIsRejected()
        {
            // One malformed line is enough to make the whole load throw.
            var path = WriteFile("0 1", "0.5");

            var error = Assert.Throws<Exception>(() => EquidistantPointsGrid.ExecuteFromFile(path));

            Assert.Equal("File has wrong format", error.Message);
        }

        [Fact]
        public void PointsThatAreNotEquidistantGiveNoGridAndNoStep()
        {
            // Gaps of 1 then 2, and of 1 then 0.5, both break equidistance. The grid then exposes
            // null Values and Step rather than throwing.
            var widerGap = EquidistantPointsGrid.ExecuteFromFile(WriteFile("0 1", "1 2", "3 3"));
            var narrowerGap = new EquidistantPointsGrid(new[] { new[] { 0.0, 1 }, new[] { 1.0, 2 }, new[] { 1.5, 3 }, new[] { 2.0, 4 } });

            Assert.Null(widerGap.Values);
            Assert.Null(widerGap.Step);
            Assert.Null(narrowerGap.Values);
            Assert.Null(narrowerGap.Step);
            // A container built on such a grid is invalid.
            Assert.False(new ExpressionContainer("", "x", 0, 3, widerGap, 1).IsValid);
        }

        private static string WriteFile(params string[] lines)
        {
            // GetTempFileName creates an empty file that WriteAllLines then overwrites.
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }
    }
}

/*
 * Runs Stirling interpolation from the command line and prints one "x y" line per requested point.
 * The input is either a formula with its variable, interval, point count and order, or a file of
 * tabulated points followed by an order. Both forms build an ExpressionContainer. Its validity is
 * checked before StirlingMethod turns it into a function, which is then evaluated at the remaining
 * arguments. The program returns 0 on success and 1 when loading or validation fails.
 */
using System;
using System.Linq;
using GraphEntities;
using NumericalData.Interpolation.Data;
using NumericalData.Interpolation.Data.Methods;

namespace StirlingExample
{
    public static class Program
    {
        // StirlingExample "<expression>" <variable> <start> <stop> <points> <order> <x>...
        // StirlingExample --file <path> <order> <x>...
        public static int Main(string[] args)
        {
            ExpressionContainer container;
            string[] xArgs;
            // In file mode the order is args[2] and the x values start at args[3]. In formula mode
            // they are args[5] and args[6] onward.
            if (args.Length > 0 && args[0] == "--file")
            {
                EquidistantPointsGrid grid;
                try
                {
                    // Load failures are printed and end the run with code 1. Per the tests, a line
                    // that is not two numbers gives "File has wrong format".
                    grid = EquidistantPointsGrid.ExecuteFromFile(args[1]);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    return 1;
                }
                if (grid.Count == 0)
                {
                    Console.WriteLine("The points in the file are not equidistant");
                    return 1;
                }
                // The interval comes from the first and last loaded nodes, and the variable name
                // is fixed to "x".
                container = new ExpressionContainer(args[1], "x", grid.Values[0].X, grid.Values[grid.Count - 1].X, grid, int.Parse(args[2]));
                container.LoadedFromFile = true;
                xArgs = args.Skip(3).ToArray();
            }
            else
            {
                // double.Parse follows the current culture, so the decimal separator in the
                // arguments must match it.
                container = new ExpressionContainer(args[0], args[1], double.Parse(args[2]), double.Parse(args[3]), int.Parse(args[4]), int.Parse(args[5]));
                xArgs = args.Skip(6).ToArray();
            }
            // Per the tests, a reversed interval or a start point where the formula can't be
            // evaluated makes the container invalid, and Status carries the message.
            if (!container.IsValid)
            {
                Console.WriteLine(container.Status);
                return 1;
            }
            // Evaluation exceptions are not caught here. Per the tests, these are points too near
            // an edge for the order, or points outside the interval.
            Points values = new StirlingMethod().ExecuteFunction(container).CalculateValues(xArgs.Select(double.Parse).ToArray());
            foreach (Point p in values)
            {
                Console.WriteLine("{0} {1}", p.X, p.Y);
            }
            return 0;
        }
    }
}

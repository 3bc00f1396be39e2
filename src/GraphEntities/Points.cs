/*
 * List of points built empty or from rows of numbers.
 */
using System.Collections.Generic;

namespace GraphEntities
{
    public class Points : List<Point>
    {
        public Points()
        {
        }

        public Points(double[][] values)
        {
            foreach (var v in values)
            {
                // Entries past the second are ignored, and a shorter row throws
                // IndexOutOfRangeException.
                Add(new Point(v[0], v[1]));
            }
        }
    }
}

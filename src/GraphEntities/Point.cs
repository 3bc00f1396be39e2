/*
 * Pair of double coordinates that can only be set through the constructor.
 */
namespace GraphEntities
{
    public class Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }

        public double Y { get; private set; }
    }
}

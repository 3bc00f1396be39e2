/*
 * Abstract interpolant: subclasses implement Invoke, and CalculateValues samples it at each given
 * x into Points, keeping input order.
 */
using GraphEntities;

namespace NumericalData.Interpolation.Data.Methods
{
    public abstract class InterpolatedFunction
    {
        public abstract double Invoke(double x);

        public ExpressionContainer ExpressionContainer { set; get; }

        public InterpolatedFunction(){}
        public InterpolatedFunction(ExpressionContainer exp)
        {
            // An invalid container is stored as null; the ExpressionContainer property is separate
            // and not set here.
            _container = exp.IsValid ? exp : null;
        }

        public Points CalculateValues(double[] xValues)
        {
            Points pts = new Points();
            foreach (var value in xValues)
            {
                pts.Add(new Point(value, this.Invoke(value)));
            }
            return pts;
        }

        protected ExpressionContainer _container;
    }
}

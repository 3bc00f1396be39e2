/*
 * Factory that wraps an ExpressionContainer in a new StirlingFunction on each call.
 */
namespace NumericalData.Interpolation.Data.Methods
{
    public class StirlingMethod : InterpolationMethod
    {
        public override InterpolatedFunction ExecuteFunction(ExpressionContainer exp)
        {
            return new StirlingFunction(exp);
        }
    }
}

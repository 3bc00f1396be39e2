/*
 * Non-generic method base: each subclass builds an InterpolatedFunction from an
 * ExpressionContainer.
 */
namespace NumericalData.Interpolation.Data.Methods
{
    public abstract class InterpolationMethod : AbstractInterpolationMethod<InterpolatedFunction>
    {
        public abstract InterpolatedFunction ExecuteFunction(ExpressionContainer exp);
    }
}

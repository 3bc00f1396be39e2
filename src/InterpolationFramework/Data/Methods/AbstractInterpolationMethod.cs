/*
 * Empty generic base whose type parameter T must derive from InterpolatedFunction.
 */
namespace NumericalData.Interpolation.Data.Methods
{
    public abstract class AbstractInterpolationMethod<T> where T: InterpolatedFunction
    {
    }
}

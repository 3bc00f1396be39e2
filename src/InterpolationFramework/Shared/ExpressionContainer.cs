/*
 * Bundles an expression, its interval, a sampled equidistant grid and an interpolation order, plus
 * a validity flag and status text that interpolants rely on. One constructor accepts a ready grid;
 * the other samples the expression itself and turns any sampling exception into an invalid state
 * carrying that exception's message instead of letting it propagate.
 */
using System;

namespace NumericalData.Interpolation.Data
{
    public class ExpressionContainer
    {
        private double _intervalStart;
        private double _intervalStop;
        private EquidistantPointsGrid _ptsGrid;
        private string _expression;
        private string _variableName;
        private string _status;
        private bool _expressionIsValid;

        private int _methodOrder;


        public ExpressionContainer(string exp, string name, double start, double stop, EquidistantPointsGrid grid, int methodOrder)
        {
            _expression = exp;
            _intervalStart = start;
            _intervalStop = stop;
            _ptsGrid = grid;
            _variableName = name;

            // A grid whose points were rejected as unequally spaced has null Values, so it counts
            // as missing here too.
            if (_ptsGrid == null || _ptsGrid.Values == null)
            {
                _status = "Grid is null";
                _expressionIsValid = false;
            }
            else
            {
                _status = "Expression is Valid";
                _expressionIsValid = true;
            }
            _methodOrder = methodOrder;
        }

        public ExpressionContainer(string exp, string name, double start, double stop, int numberOfPoints, int methodOrder)
        {
            _expression = exp;
            _intervalStart = start;
            _intervalStop = stop;
            _variableName = name;
            // Start, stop and point count go straight to the grid factory; a reversed interval or
            // a NaN function value ends up here as the Status text.
            try
            {
                _ptsGrid = EquidistantPointsGrid.ExecuteFromFunction(exp, name, start, stop, numberOfPoints);
                _status = "Expression is Valid";
                _expressionIsValid = true;
            }
            catch (Exception e)
            {
                _ptsGrid = null;
                _status = e.Message;
                _expressionIsValid = false;
            }
            _methodOrder = methodOrder;
        }

        public String Expression
        {
            get
            {
                return _expression;
            }
        }
        public double IntervalStart
        {
            get
            {
                return _intervalStart;
            }
        }

        public double IntervalStop
        {
            get
            {
                return _intervalStop;
            }
        }

        public EquidistantPointsGrid Grid
        {
            get
            {
                return _ptsGrid;
            }
        }

        public String VariableName
        {
            get
            {
                return _variableName;
            }
        }

        public String Status
        {
            get
            {
                return _status;
            }
        }

        public bool IsValid
        {
            get
            {
                return _expressionIsValid;
            }
        }

        /// <summary>
        /// Read by the Stirling interpolant as the number of difference-term pairs it adds around
        /// the nearest node.
        /// </summary>
        public int MethodOrder
        {
            get
            {
                return _methodOrder;
            }
        }

        /// <summary>
        /// Neither constructor sets this, so it stays false until a caller assigns it.
        /// </summary>
        public bool LoadedFromFile { set; get; }

        /// <summary>
        /// Sums truncated parts: 5 points, start 1.5, stop 10 and order 2 give 5 + 3 + 1 + 2 plus
        /// the expression hash; a null expression throws.
        /// </summary>
        public override int GetHashCode()
        {
            return (_ptsGrid == null ? 0 : _ptsGrid.Count) + (int)Math.Abs(_intervalStart * 2) + (int)Math.Abs(_intervalStop * 0.1) + _methodOrder + _expression.GetHashCode();
        }
    }
}

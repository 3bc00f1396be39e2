/*
 * Forward finite differences of a grid's y values, memoized by point index relative to a center
 * node and by order. Index 0 reads the center node's y, and negative indexes reach to its left.
 * Each higher order is computed recursively on demand as the next lower-order difference minus the
 * current one, caching every intermediate result.
 */
using System;
using System.Collections.Generic;

namespace NumericalData.Interpolation.Data
{
    public class DeltasContainer
    {
        private PointsGrid _grid;
        private Int32 _offset;
        private Dictionary<SearchPair, Double> _deltas;

        public DeltasContainer(PointsGrid grid, Int32 centerIndex)
        {
            _grid = grid;
            // With this offset, relative index i reads grid node centerIndex + i.
            _offset = centerIndex - 1;
            _deltas = new Dictionary<SearchPair, Double>();
        }

        public Double GetDelta(Int32 pointIndex, Int32 order)
        {
            SearchPair key = new SearchPair { Index = pointIndex, Order = order };
            Double value;
            if (!_deltas.TryGetValue(key, out value))
            {
                return CalculateDelta(key);
            }else
                return value;
        }
        
        private Double CalculateDelta(SearchPair pair)
        {
            Int32 pointIndex = pair.Index;
            Int32 order = pair.Order;
            if (order == 0)
            {
                Int32 upperIndex = _offset + pointIndex + 1;

                Double result = _grid.Values[upperIndex].Y;
                Save(pointIndex, 0, result);
                return result;
            }
            // For y = 1, 4, 9 centered on index 1: delta(-1,1) = 4 - 1 = 3 and delta(-1,2) = (9 -
            // 4) - 3 = 2.
            Double res = GetDelta(pointIndex + 1, order - 1) - GetDelta(pointIndex, order - 1);
            Save(pointIndex, order, res);
            return res;
        }

        private void Save(Int32 index, Int32 order, Double value)
        {
            SearchPair pair = new SearchPair { Index = index, Order = order };
            _deltas[pair] = value;
        }

        private class SearchPair
        {
            public Int32 Index { get; set; }
            public Int32 Order { get; set; }

            public override bool Equals(object obj)
            {
                var tmp = obj as SearchPair;
                if(tmp == null)
                    return false;
                return tmp.Index == Index && tmp.Order == Order;
            }

            /// <summary>
            /// Unequal pairs can share a hash, such as (1,0) and (-1,0); Equals tells them apart.
            /// </summary>
            public override int GetHashCode()
            {
                return Math.Abs(Index*10) + Math.Abs(Order);
            }
        }
    }
}

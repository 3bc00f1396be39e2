/*
 * Holds a Points collection behind read-only access and non-generic enumeration; subclasses may
 * replace the protected field, and Values exposes a null collection as-is.
 */
using System.Collections;
using GraphEntities;

namespace NumericalData.Interpolation.Data
{
    public class PointsGrid:IEnumerable
    {
        public PointsGrid()
        {
            pointsGrid = null;
        }

        public PointsGrid(double[][] values)
        {
            pointsGrid = new Points(values);
        }


        public PointsGrid(Points pts)
        {
            pointsGrid = pts;
        }


        public Points Values
        {
            get
            {
                return pointsGrid;
            }
        }

        public Point Item(int index)
        {
            return pointsGrid[index];
        }

        /// <summary>
        /// This is null after the default constructor, so Item and GetEnumerator need a populated
        /// grid.
        /// </summary>
        protected Points pointsGrid;

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return pointsGrid.GetEnumerator();
        }

        #endregion
    }
}

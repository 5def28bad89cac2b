/*
 * Named list of points with public X and Y minimum and maximum fields, which nothing here
 * computes.
 */
using System.Collections.Generic;
using System.Windows;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    public class PointSeries
    {
        public double MinX, MaxX, MinY, MaxY;

        public string Name;

        public List<Point> Points = new List<Point>();
    }
}

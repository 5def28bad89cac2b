/*
 * Pairs a name with bar points in a list that starts empty.
 */
using System.Collections.Generic;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs {
    public class BarDataSeries {
        public string Name;
        public List<BarDataPoint> Points = new List<BarDataPoint>();
    }
}

/*
 * Holds one named numeric value, set through public fields or the two-argument constructor.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs {
    public class BarDataPoint {
        public double Value;
        public string Name;

        public BarDataPoint() { }
        public BarDataPoint(double value, string name) {
            Value = value;
            Name = name;
        }
    }
}

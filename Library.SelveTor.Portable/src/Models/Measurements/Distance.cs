/*
 * Stores one length in both units through two factories. For example, FromCentimeters(250) gives
 * Meters 2.5, and FromMeters(3) gives Centimeters 300.
 */
namespace Library.SelveTor.Portable.Models.Measurements
{
    public class Distance
    {
        public double Meters { get; private set; }
        public double Centimeters { get; private set; }

        public static Distance FromCentimeters(double centimeters)
        {
            return new Distance {Centimeters = centimeters, Meters = centimeters / 100};
        }

        public static Distance FromMeters(double meters)
        {
            return new Distance {Meters = meters, Centimeters = meters * 100};
        }
    }
}

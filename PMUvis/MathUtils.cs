/*
 * Static conversions between degrees and radians; the private constructor stops instances being
 * created.
 */
namespace PMUvis
{
    public class MathUtils
    {
        private MathUtils() { }

        public static double DegreeToRadian(double angle)
        {
            return System.Math.PI * angle / 180.0;
        }
        public static double RadianToDegree(double angle)
        {
            return angle * (180.0 / System.Math.PI);
        }

    }

}

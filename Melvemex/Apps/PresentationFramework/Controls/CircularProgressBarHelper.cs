namespace Melvemex.Apps.PresentationFramework.Controls
{
    using System;
    using System.Windows;

    internal static class CircularProgressBarHelper
    {
        /// <summary>
        /// Calculate percentage angle.
        /// </summary>
        /// <param name="percentage">Calculating percentage.</param>
        /// <returns>Angle.</returns>
        internal static double CalculateAngle(double percentage)
        {
            // Maps 0 to 100 percent onto 0 to 360 degrees; e.g. 25 gives 90.
            return percentage * 360 / 100;
        }

        /// <summary>
        /// Calculate a point based on its radius and angle.
        /// </summary>
        /// <param name="angle">Angle to calculate.</param>
        /// <param name="radius">Radius to calculate.</param>
        /// <returns>Calculated point.</returns>
        private static Point CalculatePoint(double angle, double radius)
        {
            // Degrees to radians, shifted by 90 so angle 0 points up; with a downward y axis
            // angles grow clockwise.
            double rad = 0.017453292519943295 * (angle - 90);
            double x = radius * Math.Cos(rad);
            double y = radius * Math.Sin(rad);
            return new Point(x, y);
        }

        /// <summary>
        /// Calculate a point based on its radius and angle and center point circle.
        /// </summary>
        /// <param name="angle">Angle to calculate.</param>
        /// <param name="radius">Radius to calculate.</param>
        /// <returns>Calculated point.</returns>
        internal static Point CalculatePointInCircle(double angle, int radius)
        {
            Point point = CalculatePoint(angle, radius);
            // Moves the origin from the circle centre to the top-left of its bounding box; e.g.
            // angle 0, radius 50 gives (50, 0).
            point.X += radius;
            point.Y += radius;

            return point;
        }
    }
}

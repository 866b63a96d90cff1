/*
 * A brick joins two points, is written as "{x;y},{x;y}", and compares equal regardless of which
 * point comes first.
 */
using System.Collections.Generic;

namespace _cymevio
{
    public class Brick
    {
        public Point FirstPoint { get; set; }
        public Point SecondPoint { get; set; }

        public Brick() { }

        public Brick(Point firstPoint, Point secondPoint)
        {
            this.FirstPoint = firstPoint;
            this.SecondPoint = secondPoint;
        }

        /// <summary>
        /// Coordinates go through Point's wrapping setters, so a value of -1 or Board.Size lands on
        /// the opposite edge.
        /// </summary>
        public Brick(int x1, int y1, int x2, int y2)
        {
            FirstPoint = new Point { X = x1, Y = y1 };
            SecondPoint = new Point { X = x2, Y = y2 };
        }

        /// <summary>
        /// Splits on the single comma between the two points, and Point's string constructor parses
        /// each half.
        /// </summary>
        public Brick(string sbrick)
        {
            string[] p = sbrick.Split(new[] { ',' });
            FirstPoint = new Point(p[0]);
            SecondPoint = new Point(p[1]);
        }

        public override string ToString()
        {
            return $"{FirstPoint.ToString()},{SecondPoint.ToString()}";
        }

        public override bool Equals(object obj)
        {
            Brick other = (Brick)obj;

            // Matches when both points agree in the same order or swapped, so (0,0)-(1,0) equals
            // (1,0)-(0,0).
            return (other.FirstPoint.Equals(this.FirstPoint) && other.SecondPoint.Equals(SecondPoint)) ||
                (other.FirstPoint.Equals(this.SecondPoint) && other.SecondPoint.Equals(FirstPoint));
        }

        public override int GetHashCode()
        {
            var hashCode = -2044268978;
            hashCode = hashCode * -1521134295 + EqualityComparer<Point>.Default.GetHashCode(FirstPoint);
            hashCode = hashCode * -1521134295 + EqualityComparer<Point>.Default.GetHashCode(SecondPoint);
            return hashCode;
        }

    }
}

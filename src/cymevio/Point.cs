/*
 * A grid coordinate whose property setters wrap values onto the board and whose text form is
 * "{x;y}".
 */
using System.Text.RegularExpressions;

namespace _cymevio
{
    public class Point
    {
        private readonly char[] separators = new char[] { '{', '}', ';' };
        private int x;
        private int y;

        public Point() { }

        public Point(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public Point(string s)
        {
            // The fields are written directly, so parsed values skip the wrapping in X and Y; a
            // string that does not match leaves the groups empty and int.Parse throws.
            Match match = Regex.Match(s, @"^(\{([0-9]+)\;([0-9]+)\})$");
            x = int.Parse(match.Groups[2].Value);
            y = int.Parse(match.Groups[3].Value);
        }

        public int X
        {
            get { return x; }
            // Any value at or above Board.Size becomes 0 and any negative value becomes Size-1, so
            // with Size 4, 4 gives 0 and -1 gives 3.
            set { x = (value < Board.Size) ? ((value > -1) ? value : Board.Size - 1) : 0; }
        }

        public int Y
        {
            get { return y; }
            set { y = (value < Board.Size) ? ((value > -1) ? value : Board.Size - 1) : 0; }
        }

        public override string ToString()
        {
            return $"{{{x};{y}}}";
        }

        public override bool Equals(object obj)
        {
            Point tmp = (Point)obj;
            return tmp.X == X && tmp.Y == Y;
        }

        public override int GetHashCode()
        {
            var hashCode = 1502939027;
            hashCode = hashCode * -1521134295 + x.GetHashCode();
            hashCode = hashCode * -1521134295 + y.GetHashCode();
            return hashCode;
        }
    }
}

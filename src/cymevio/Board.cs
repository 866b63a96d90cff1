/*
 * Builds every brick for an n-by-n board and passes the set to a TreeBuilder. Each cell adds one
 * horizontal and one vertical brick, and Point's setters wrap coordinates, so a 3-by-3 board
 * yields 18 bricks.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace _cymevio
{
    public class Board
    {
        public TreeBuilder MainTree { get; private set; }
        public static int Size { get; private set; }

        public Board(int n)
        {
            // Size is static and read by every Point setter, so it must be set before any brick is
            // created.
            Size = n;
            HashSet<Brick> availableBricks = new HashSet<Brick>();
            for(int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    Brick a = new Brick
                    {
                        FirstPoint = new Point { X = j, Y = i },
                        SecondPoint = new Point { X = j + 1, Y = i }
                    };

                    Brick b = new Brick
                    {
                        FirstPoint = new Point { X = j, Y = i },
                        SecondPoint = new Point { X = j, Y = i + 1 }
                    };

                    availableBricks.Add(a);
                    availableBricks.Add(b);
                }
            }
            MainTree = new TreeBuilder(availableBricks);
        }
    }
}

/*
 * Holds the bricks still playable and the static search-tree root shared by every builder and the
 * client. Placing a brick removes every brick touching either of its points. After each played
 * brick, Root moves to the matching child.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace _cymevio
{
    public class TreeBuilder
    {
        public HashSet<Brick> AvailableBricks { get; set; }
        public static Node Root { get; set; }

        public TreeBuilder()
        {

        }

        public TreeBuilder(HashSet<Brick> availableBricks)
        {
            AvailableBricks = availableBricks;
        }

        public void BuildChildren(Node parent)
        {
            foreach (Brick brick in AvailableBricks)
            {
                // Each child gets its own copy of the set, so one sibling's move does not change
                // another's.
                parent.Children.Add(new Node(parent, brick, new TreeBuilder(new HashSet<Brick>(AvailableBricks))));
            }
        }

        public static void Build()
        {
            Task.Run(() => { Root.Search(); });
        }

        public Brick GetNextStep()
        {
            if (Root.Children == null || Root.Children.Count == 0)
            {
                Console.WriteLine("Nie ma dzieci");
            }
            return Utilities.GetMin(Root.Children);
        }
        public void PutBrick(Brick brick)
        {
            MakePointUnavailable(brick.FirstPoint);
            MakePointUnavailable(brick.SecondPoint);
        }
        public void PutBrickInTree(Brick brick)
        {
            foreach (Node child in Root.Children)
            {
                if (child.Brick.Equals(brick))
                {
                    // If no child matches the brick, Root stays where it was.
                    Root = child;
                    return;
                }
            }
        }

        public void MakePointUnavailable(Point point)
        {
            int left = point.X - 1;
            int right = point.X + 1;
            int down = point.Y - 1;
            int up = point.Y + 1;

            // Removes the four bricks touching the point; the coordinates wrap, so with Size 4 the
            // point (0,2) also removes (3,2)-(0,2).
            AvailableBricks.Remove(new Brick(point.X, point.Y, right, point.Y));
            AvailableBricks.Remove(new Brick(point.X, point.Y, point.X, up));
            AvailableBricks.Remove(new Brick(point.X, down, point.X, point.Y));
            AvailableBricks.Remove(new Brick(left, point.Y, point.X, point.Y));
        }

    }
}

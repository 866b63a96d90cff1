/*
 * Exercises the bot's own types directly rather than through a process: Point and Brick parsing,
 * printing and equality, the bricks a Board makes available, and a tree search on a small
 * hand-built position.
 */
using System.Collections.Generic;
using Xunit;

namespace _cymevio.Tests
{
    public class RuleTests
    {
        [Fact]
        public void PointAndBrickReadAndWriteTheJudgesFormInEitherCellOrder()
        {
            new Board(15); // sets Board.Size, which the points wrap at
            Point point = new Point("{12;7}");
            Assert.Equal((12, 7), (point.X, point.Y));
            Assert.Equal("{14;3},{0;3}", new Brick("{14;3},{0;3}").ToString());
            // The test expects x 15 to wrap to 0 on the 15 board, and cell order not to affect
            // equality.
            Assert.Equal(new Brick(14, 3, 15, 3), new Brick("{0;3},{14;3}"));
            Assert.NotEqual(new Brick(14, 3, 0, 3), new Brick(14, 3, 14, 4));
        }

        [Fact]
        public void BoardHoldsEveryBrickOfTheTorusAndAPointTakesTheFourTouchingIt()
        {
            TreeBuilder tree = new Board(5).MainTree;
            // Each of the 25 cells is the left or top end of one horizontal and one vertical
            // brick: 50.
            Assert.Equal(50, tree.AvailableBricks.Count);
            Assert.Contains(new Brick(4, 2, 0, 2), tree.AvailableBricks);
            Assert.Contains(new Brick(2, 4, 2, 0), tree.AvailableBricks);

            Point corner = new Point(0, 0);
            tree.MakePointUnavailable(corner);
            // A cell belongs to four bricks, one toward each neighbour, so 50 - 4 = 46.
            Assert.Equal(46, tree.AvailableBricks.Count);
            Assert.DoesNotContain(tree.AvailableBricks, b => b.FirstPoint.Equals(corner) || b.SecondPoint.Equals(corner));
        }

        [Fact]
        public void SearchAnswersWithTheMoveThatLeavesTheOpponentNothing()
        {
            new Board(5); // sets Board.Size, which the points wrap at
            // left and middle share (1,0), and middle and right share (2,0), so taking middle
            // removes both others and leaves no brick, while taking either end leaves the other
            // end.
            Brick left = new Brick(0, 0, 1, 0), middle = new Brick(1, 0, 2, 0), right = new Brick(2, 0, 3, 0);
            Brick opponents = new Brick(0, 2, 1, 2);
            TreeBuilder tree = new TreeBuilder(new HashSet<Brick> { left, middle, right, opponents });
            TreeBuilder.Root = new Node(new Brick(3, 3, 4, 3), tree);
            TreeBuilder.Root.Search();
            // The opponent's brick is given in reverse cell order.
            tree.PutBrickInTree(new Brick(1, 2, 0, 2));
            Assert.True(TreeBuilder.Root.Value < 0); // an opponent's brick that leaves a winning answer scores low, as a win does
            Assert.Equal(middle, tree.GetNextStep());
        }
    }
}

/*
 * Drives the bot as a child process through Judge: the board size and then the obstacle list are
 * each answered with ok, and then the bot either opens on start or answers an opponent's brick.
 * Each brick it returns goes through Judge.Place, which fails the test unless the brick covers two
 * free neighbouring cells. Tests run one at a time, since RuleTests set static state such as
 * TreeBuilder.Root.
 */
using System;
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace _cymevio.Tests
{
    public class JobTests
    {
        // {4;4} blocks the brick the bot takes first on an empty 5x5 board, {4;4},{4;0} across the edge.
        private const string Obstacles = "{0;1},{2;2},{4;4}";

        [Fact]
        public void SettingUpAGameAnswersOkToSizeAndObstacles()
        {
            using var judge = new Judge(5);
            // The size has to come before the obstacles; SetUp sends them in the same order.
            Assert.Equal("ok", judge.Send("5"));
            Assert.Equal("ok", judge.Send(Obstacles));
        }

        [Fact]
        public void OpeningAsFirstPlayerPlacesABrickOnFreeNeighbours()
        {
            using var judge = new Judge(5);
            judge.SetUp(Obstacles);
            judge.Place(judge.Send("start"));
        }

        [Fact]
        public void AnsweringAsSecondPlayerTakesTheOpponentsBrickInEitherCellOrder()
        {
            using var judge = new Judge(5);
            judge.SetUp(Obstacles);
            // the last free brick, the one the bot would take, written in reverse order
            judge.Place("{3;0},{3;4}");
            // The judge's brick is placed first, so Place also fails if the bot's answer reuses
            // either of its cells.
            judge.Place(judge.Send("{3;0},{3;4}"));
        }

        [Fact]
        public void EarlyPhaseAnswersEachOpponentBrickWithAFreeOne()
        {
            using var judge = new Judge(15);
            judge.SetUp(Obstacles);
            judge.Place(judge.Send("start"));
            for (int i = 0; i < 6; i++)
            {
                List<string> free = judge.FreeBricks();
                // In FreeBricks order the last free brick is the vertical one at the bottom-right
                // corner while it is free, here {14;14},{14;0} on the 15x15 board.
                judge.Place(free[free.Count - 1]);
                judge.Place(judge.Send(free[free.Count - 1]));
            }
        }

        [Fact]
        public void TreePhaseAnswersLegallyToTheEndOfTheGame()
        {
            // seed 3 fails when the bot hands over to the tree search with 14 bricks left
            var random = new Random(3);
            using var judge = new Judge(15);
            var obstacles = new SortedSet<string>();
            // Random cells can repeat; the set drops duplicates, so the loop runs until there are
            // 22 distinct obstacles.
            while (obstacles.Count < 22)
                obstacles.Add($"{{{random.Next(15)};{random.Next(15)}}}");
            judge.SetUp(string.Join(",", obstacles));
            string answer = judge.Send("start");
            while (true)
            {
                judge.Place(answer);
                List<string> free = judge.FreeBricks();
                if (free.Count == 0)
                    break;
                string brick = free[random.Next(free.Count)];
                judge.Place(brick);
                // When the opponent's brick fills the board, the game ends here without asking the
                // bot for a move.
                if (judge.FreeBricks().Count == 0)
                    break;
                answer = judge.Send(brick);
            }
        }
    }
}

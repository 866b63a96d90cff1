/*
 * Runs one game over the console. It reads the board size and the blocked start points, answering
 * "ok" to each, then trades bricks with the opponent one line per move. While more than seven
 * bricks remain, moves come straight from the shared set; after that, a background tree search
 * supplies them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace _cymevio
{
    public class Client
    {
        public TreeBuilder MainTree { get; set; }
        Stopwatch sw = new Stopwatch();

        public Client()
        {
            MainTree = new Board(GetBoardSize()).MainTree;
        }

        public void Play()
        {
            PutStartPoints();
            EarlyPhase();
            TreePhase();
        }

        private void PutStartPoints()
        {
            foreach (Point p in GetStartPoints())
                MainTree.MakePointUnavailable(p);
            Console.WriteLine("ok");
        }

        private void EarlyPhase()
        {
            string sbrick = Console.ReadLine();
            Brick brick = null;
            // "start" means this side moves first; any other line is the opponent's opening brick.
            if (sbrick.Equals("start"))
            {
                brick = NextStep();
                Console.WriteLine(brick);
                MainTree.PutBrick(brick);
            }
            else
            {
                MainTree.PutBrick(new Brick(sbrick));

                brick = NextStep();
                Console.WriteLine(brick);
                MainTree.PutBrick(brick);
            }

            // The loop always runs once, then repeats while more than seven bricks remain, each
            // pass answering one opposing move.
            do
            {
                MainTree.PutBrick(new Brick(Console.ReadLine()));
                brick = NextStep();
                Console.WriteLine(brick);
                MainTree.PutBrick(brick);

            } while (MainTree.AvailableBricks.Count > 7);

            // The root's builder gets the same set object as MainTree, not a copy, and Build then
            // searches from it on a background task.
            TreeBuilder.Root = new Node(brick, new TreeBuilder(MainTree.AvailableBricks));
            TreeBuilder.Build();

        }

        private Brick NextStep()
        {
            // Takes whichever brick the set enumerates last; no scoring is applied.
            return MainTree.AvailableBricks.Last();
        }

        public void TreePhase()
        {
            Thread.Sleep(50);
            while (true)
            {
                MainTree.PutBrickInTree(new Brick(Console.ReadLine()));
                // Leaves the background search time to fill Root's children before GetNextStep
                // reads them.
                Thread.Sleep(400);
                Brick ret = MainTree.GetNextStep();
                Console.WriteLine(ret.ToString());
                MainTree.PutBrickInTree(ret);
            }
        }

        public int GetBoardSize()
        {
            int size = int.Parse(Console.In.ReadLine());
            Console.Out.WriteLine("ok");
            return size;
        }

        public Point[] GetStartPoints()
        {
            string[] strpoints = Console.ReadLine().Split(new char[] { ',' });
            Point[] points = new Point[strpoints.Length];
            for (int i = 0; i < strpoints.Length; i++)
                points[i] = new Point(strpoints[i]);
            return points;
        }
    }
}

/*
 * SetUp has to run first: it sends the size and obstacles through Send and marks the obstacle
 * cells, and after that Place records each move while FreeBricks lists the bricks still playable
 * on the same grid. Each Send writes one line and waits for exactly one reply line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace _cymevio.Tests
{
    // Plays the judge's part: runs the built bot as a child process over its pipes and keeps the used cells of the torus.
    public sealed class Judge : IDisposable
    {
        private readonly Process bot;
        /// <summary>
        /// Indexed [x, y] with both in 0..size-1; true for obstacles and for the cells of placed
        /// bricks.
        /// </summary>
        private readonly bool[,] used;

        public Judge(int size)
        {
            // Runs cymevio.dll from the test output directory through dotnet, redirecting only
            // standard input and output.
            bot = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "cymevio.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            used = new bool[size, size];
        }

        public string Send(string line)
        {
            bot.StandardInput.WriteLine(line);
            // Reading asynchronously lets the wait below give up after 10 seconds instead of
            // hanging if the bot never replies.
            var answer = bot.StandardOutput.ReadLineAsync();
            Assert.True(answer.Wait(TimeSpan.FromSeconds(10)), $"no answer to {line}");
            return answer.Result;
        }

        public void SetUp(string obstacles)
        {
            Assert.Equal("ok", Send(used.GetLength(0).ToString()));
            Assert.Equal("ok", Send(obstacles));
            foreach (int[] cell in Cells(obstacles))
                used[cell[0], cell[1]] = true;
        }

        public List<string> FreeBricks()
        {
            int n = used.GetLength(0);
            var free = new List<string>();
            // Each cell is paired with its right and its lower neighbour, wrapping with % n, so
            // each of the 2n² bricks is checked once, row by row, horizontal before vertical; on a
            // 5 board, cell (4,2) pairs with (0,2).
            for (int y = 0; y < n; y++)
                for (int x = 0; x < n; x++)
                    foreach (var (x2, y2) in new[] { ((x + 1) % n, y), (x, (y + 1) % n) })
                        if (!used[x, y] && !used[x2, y2])
                            free.Add($"{{{x};{y}}},{{{x2};{y2}}}");
            return free;
        }

        // Marks a brick's cells used, after checking that they are free neighbours on the torus.
        public void Place(string brick)
        {
            int n = used.GetLength(0);
            int[][] cells = Cells(brick);
            int dx = Math.Abs(cells[0][0] - cells[1][0]), dy = Math.Abs(cells[0][1] - cells[1][1]);
            // Neighbours share a row or column and differ by 1, or by n-1 across the edge:
            // {14;3},{0;3} on a 15 board gives dx 14.
            Assert.True(cells.Length == 2 && (dx == 0 || dy == 0) && (dx + dy == 1 || dx + dy == n - 1), $"not a brick: {brick}");
            foreach (int[] cell in cells)
            {
                Assert.False(used[cell[0], cell[1]], $"used cell in {brick}");
                used[cell[0], cell[1]] = true;
            }
        }

        private static int[][] Cells(string line)
        {
            // "{12;7},{13;7}" becomes [[12,7],[13,7]]; int.Parse throws on anything that is not a
            // number.
            return line.Split(',').Select(cell => cell.Trim('{', '}').Split(';').Select(int.Parse).ToArray()).ToArray();
        }

        public void Dispose()
        {
            if (!bot.HasExited)
                bot.Kill();
            bot.Dispose();
        }
    }
}

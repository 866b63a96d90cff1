/*
 * A game-tree node applies its brick to its own builder's set, adds one child per remaining brick,
 * and searches the children depth-first. Turns alternate from the root, which has MyTurn set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace _cymevio
{
    public class Node
    {
        public List<Node> Children { get; set; }
        public TreeBuilder Builder { get; set; }
        public Queue<Node> Path { get; set; }
        public int Value { get; set; }
        public Node Parent { get; set; }
        public Brick Brick { get; set; }
        public bool MyTurn { get; set; }

        public Node(Brick brick, TreeBuilder builder)
        {
            this.Brick = brick;
            Builder = builder;
            Children = new List<Node>();
            MyTurn = true;
        }
        public Node(Node parent, Brick brick, TreeBuilder builder)
        {
            Parent = parent;
            this.Brick = brick;
            Builder = builder;
            MyTurn = !parent.MyTurn;
            Children = new List<Node>();
        }

        public int Search()
        {
            // The brick is applied first, so the children are built from the set after this move.
            Builder.PutBrick(Brick);
            if (Builder.AvailableBricks.Count == 0)
            {
                Value = MyTurn ? -100 : 100;
                // With no bricks left the game is over: on MyTurn the node scores -100 and returns
                // 1, otherwise it scores 100 and returns -1.
                return MyTurn ? 1 : -1;
            }
            Evaluate();
            Builder.BuildChildren(this);
            int data = 0;
            int ret = MyTurn ? 1 : -1;
            foreach(Node child in Children)
            {
                data = child.Search();
                // Each child returning -1 on MyTurn adds 100 and sets the result to -1; on the
                // other turn, a child returning 1 subtracts 100 and sets the result to 1.
                if (data == -1 && MyTurn)
                {
                    Value += 100;
                    ret = -1;
                }
                else if(data == 1 && !MyTurn)
                {
                    Value -= 100;
                    ret = 1;
                }
            }
            return ret;
        }

        private void Evaluate()
        {
            // Subtracts one when the count is even, so 6 gives 5 and 7 stays 7.
            Value = Builder.AvailableBricks.Count - (1 + Builder.AvailableBricks.Count) % 2;
        }
    }
}

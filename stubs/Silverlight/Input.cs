// Stand-in for Silverlight's input types: mouse and keyboard event arguments and cursors.
using System;
using System.Windows;

namespace System.Windows.Input
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void KeyboardEventHandler(object sender, KeyboardEventArgs e);

    public class MouseEventArgs : EventArgs
    {
        private readonly Point position;

        public MouseEventArgs(Point position)
        {
            this.position = position;
        }

        // The position relative to the element given, or to the root for null.
        public Point GetPosition(UIElement relativeTo)
        {
            if (relativeTo == null)
                return position;
            // Only the Canvas.Left and Canvas.Top offsets are subtracted in this stub, while
            // Silverlight's GetPosition also takes render transforms into account.
            Point offset = relativeTo.Offset();
            return new Point(position.X - offset.X, position.Y - offset.Y);
        }
    }

    public class KeyboardEventArgs : EventArgs
    {
        public KeyboardEventArgs(int key, int platformKeyCode, bool shift)
        {
            Key = key;
            PlatformKeyCode = platformKeyCode;
            Shift = shift;
        }

        public int Key { get; private set; }
        public int PlatformKeyCode { get; private set; }
        public bool Shift { get; private set; }
    }

    public sealed class Cursor
    {
        internal Cursor(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public static class Cursors
    {
        public static Cursor Arrow { get; } = new Cursor("Arrow");
        public static Cursor Hand { get; } = new Cursor("Hand");
    }
}

using System;
using System.Windows;
using System.Windows.Input;

namespace Mellelix.Silverlight.Mouse
{
    public delegate void MouseMoveHandler(object sender, MouseMoveArgs e);

    /// <summary>
    /// The mouse position during a drag, relative to the dragged element.
    /// </summary>
    public class MouseMoveArgs : EventArgs
    {
        public MouseMoveArgs(Point point)
        {
            Point = point;
        }

        public Point Point { get; private set; }
    }

    /// <summary>
    /// Turns the mouse events of an element into a drag: the left button down on it starts one and
    /// captures the mouse, each move while it is down raises DragMove, the button up ends it.
    /// </summary>
    public class MouseEventManager
    {
        private readonly UIElement element;
        private bool dragging;

        public MouseEventManager(UIElement element)
        {
            this.element = element;
            element.MouseLeftButtonDown += new MouseEventHandler(element_MouseLeftButtonDown);
            element.MouseMove += new MouseEventHandler(element_MouseMove);
            element.MouseLeftButtonUp += new MouseEventHandler(element_MouseLeftButtonUp);
        }

        public event MouseMoveHandler DragStart;
        public event MouseMoveHandler DragMove;

        private void element_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            element.CaptureMouse();
            if (DragStart != null)
                DragStart(element, new MouseMoveArgs(e.GetPosition(element)));
        }

        private void element_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging && DragMove != null)
                DragMove(element, new MouseMoveArgs(e.GetPosition(element)));
        }

        private void element_MouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            dragging = false;
            element.ReleaseMouseCapture();
        }
    }
}

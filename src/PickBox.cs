using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrjPrinter
{
    /// <summary>
    /// Eight sizing handles around the selected item of the canvas. Dragging a handle resizes the
    /// item through SetBounds; moving the item stays with the form's own mouse handlers.
    /// </summary>
    internal class PickBox
    {
        const int BoxSize = 7;
        // Top-left, top, top-right, right, bottom-right, bottom, bottom-left, left.
        static readonly int[] DX = { -1, 0, 1, 1, 1, 0, -1, -1 };
        static readonly int[] DY = { -1, -1, -1, 0, 1, 1, 1, 0 };
        readonly Label[] lblHandles = new Label[8];
        Control ctlCurrent;
        Point pntStart;
        Rectangle rctStart;

        /// <summary>
        /// Raised with the resized item when a handle is released, so the form can save it.
        /// </summary>
        public event EventHandler Resized;

        public PickBox()
        {
            Cursor[] cursors = { Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE, Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE };
            for (int i = 0; i < 8; i++)
            {
                // Plain labels with no Name, so no field lookup or PrnLabel loop ever finds them.
                lblHandles[i] = new Label { Size = new Size(BoxSize, BoxSize), BackColor = Color.Black, Cursor = cursors[i], Visible = false };
                lblHandles[i].MouseDown += Handle_MouseDown;
                lblHandles[i].MouseMove += Handle_MouseMove;
                lblHandles[i].MouseUp += (sender, e) => Resized?.Invoke(ctlCurrent, e);
            }
        }

        /// <summary>
        /// The next click on the control selects it. Safe to call again for the same control.
        /// </summary>
        public void WireControl(Control ctl)
        {
            ctl.Click -= SelectControl;
            ctl.Click += SelectControl;
        }

        public void SelectControl(object sender, EventArgs e)
        {
            ctlCurrent = sender as Control;
            if (ctlCurrent == null || ctlCurrent.Parent == null)
            {
                return;
            }
            // The canvas drops all its children when a profile is reloaded, so the handles are
            // added back on every selection.
            foreach (Label lbl in lblHandles)
            {
                lbl.Parent = ctlCurrent.Parent;
                lbl.Visible = true;
                lbl.BringToFront();
            }
            MoveHandles();
        }

        public void MoveHandles()
        {
            if (ctlCurrent == null || ctlCurrent.Parent == null)
            {
                return;
            }
            Rectangle r = ctlCurrent.Bounds;
            for (int i = 0; i < 8; i++)
            {
                lblHandles[i].Location = new Point(Edge(DX[i], r.Left, r.Width), Edge(DY[i], r.Top, r.Height));
            }
        }

        // Before, centred on or after the item's side, so the handles never cover the item.
        private static int Edge(int d, int start, int length)
        {
            return d < 0 ? start - BoxSize : d > 0 ? start + length : start + (length - BoxSize) / 2;
        }

        public void HideHandles()
        {
            foreach (Label lbl in lblHandles)
            {
                lbl.Visible = false;
            }
        }

        private void Handle_MouseDown(object sender, MouseEventArgs e)
        {
            if (ctlCurrent != null)
            {
                pntStart = Control.MousePosition;
                rctStart = ctlCurrent.Bounds;
            }
        }

        /// <summary>
        /// A left or top handle moves that edge and keeps the opposite one in place. The control's
        /// own size limits (lines are fixed on one axis, text items size themselves) still apply.
        /// </summary>
        private void Handle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || ctlCurrent == null)
            {
                return;
            }
            int i = Array.IndexOf(lblHandles, sender);
            int dx = Control.MousePosition.X - pntStart.X, dy = Control.MousePosition.Y - pntStart.Y;
            int w = Math.Max(1, rctStart.Width + DX[i] * dx), h = Math.Max(1, rctStart.Height + DY[i] * dy);
            ctlCurrent.SetBounds(DX[i] == -1 ? rctStart.Right - w : rctStart.Left, DY[i] == -1 ? rctStart.Bottom - h : rctStart.Top, w, h);
            MoveHandles();
        }
    }
}

using System;
using System.Windows.Forms;

namespace ServiceController
{
    /// <summary>
    /// A ListView that raises Scroll when its rows or columns scroll, so an editor placed over a
    /// cell can be hidden.
    /// </summary>
    public class ListViewWithOnScroll : ListView
    {
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;
        private const int WM_MOUSEWHEEL = 0x020A;

        public event EventHandler Scroll;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_VSCROLL || m.Msg == WM_HSCROLL || m.Msg == WM_MOUSEWHEEL)
            {
                Scroll?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

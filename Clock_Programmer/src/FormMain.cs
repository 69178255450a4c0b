using System;
using System.Drawing;
using System.Windows.Forms;

namespace Clock_Programmer
{
    /// <summary>
    /// The main window: it hosts the panel of the document's active view and takes its size from
    /// that view.
    /// </summary>
    public class FormMain : Form
    {
        private IDocument doc;
        private IView hostedView;

        public FormMain(IDocument doc)
        {
            this.doc = doc;
            this.Text = "Clock Programmer";
            this.StartPosition = FormStartPosition.CenterScreen;
            doc.SetMainForm(this);
        }

        public IDocument GetDocument()
        {
            return doc;
        }

        /// <summary>
        /// Gives the panel of the view shown so far back to its own form and shows the panel of
        /// view here. A sizeable view gets the size kept in the document, any other (and a sizeable
        /// one the first time) the size of its own form.
        /// </summary>
        public void ShowView(IView view)
        {
            if (hostedView == view)
                return;
            SuspendLayout();
            if (hostedView != null)
                hostedView.ConnectViewToForm(hostedView.GetNativeForm());
            hostedView = view;
            view.ConnectViewToForm(this);
            Size min = view.GetMinSize();
            if (view.IsSizeable())
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                MaximizeBox = true;
                MinimumSize = new Size(0, 0);
                if (doc.GetSizeableViewWidth() > 0)
                    ClientSize = new Size(Math.Max(min.Width, doc.GetSizeableViewWidth()),
                                          Math.Max(min.Height, doc.GetSizeableViewHeight()));
                else
                    ClientSize = view.GetNativeForm().ClientSize;
                MinimumSize = Size - ClientSize + min;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.FixedSingle;
                MaximizeBox = false;
                MinimumSize = new Size(0, 0);
                ClientSize = view.GetNativeForm().ClientSize;
            }
            ResumeLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (hostedView != null && hostedView.IsSizeable() && WindowState == FormWindowState.Normal)
            {
                doc.CacheSizeableViewWidth(ClientSize.Width);
                doc.CacheSizeableViewHeight(ClientSize.Height);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            doc.actDisconnectPort();
            base.OnFormClosed(e);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Calleno.MMICommon;

namespace SystemAgent.Page
{
    /// <summary>
    /// One page of the window, with Back and Next buttons that the window hands to the current
    /// operation's DoBack and DoNext.
    /// </summary>
    public class PageBase : Panel
    {
        protected Button btnBack;
        protected Button btnNext;
        protected Label lblPageHint;

        public event EventHandler BackClick;
        public event EventHandler NextClick;

        public PageBase(EPageId pgIndex)
        {
            PageId = pgIndex;
            Dock = DockStyle.Fill;
            Visible = false;
        }

        public EPageId PageId { get; private set; }

        /// <summary>
        /// Creates the page's controls; called once after construction.
        /// </summary>
        public virtual void InitializeComponent()
        {
            btnBack = new Button();
            btnBack.Location = new Point(440, 520);
            btnBack.Size = new Size(160, 40);
            btnBack.Text = "上一步(Back)";
            btnBack.Font = UIUtility._Font.Arial_12;
            btnBack.Click += delegate { if (BackClick != null) BackClick(this, EventArgs.Empty); };
            Controls.Add(btnBack);

            btnNext = new Button();
            btnNext.Location = new Point(620, 520);
            btnNext.Size = new Size(160, 40);
            btnNext.Text = "下一步(Next)";
            btnNext.Font = UIUtility._Font.Arial_12;
            btnNext.Click += delegate { if (NextClick != null) NextClick(this, EventArgs.Empty); };
            Controls.Add(btnNext);
        }

        /// <summary>
        /// Shows the data that the operation hands to the page.
        /// </summary>
        public new virtual void Layout(EOperation OpMode, object[] data)
        {
        }
    }
}

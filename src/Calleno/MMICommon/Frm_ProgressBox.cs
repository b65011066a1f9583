/*
 * A small progress window that shows itself as soon as it is built and can be fed a caption and a
 * percentage from any thread. Update moves calls from other threads onto the form's own thread
 * through Invoke, then sets both labels and the bar, repaints, and closes the form half a second
 * after the value reaches 100. OnResize puts back the fixed client size and screen position on
 * every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Calleno.MMICommon
{
    /// <summary>
    /// Small progress window showing a caption, a progress bar and a percentage.
    /// </summary>
    public class Frm_ProgressBox : Form
    {
        // Delegate used to invoke the callback method:
        private delegate void SetUpdateCallback(string szContext, int nPercent);

        private Label m_lblInfo;
        private Label m_lblPercent;
        private ProgressBar m_GenProgressBar;

        public Frm_ProgressBox()
        {
            InitializeComponent();        
        }

        public void Update(string szContext, int nPercent)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                SetUpdateCallback sb = new SetUpdateCallback(this.Update);
                this.Invoke(sb, new object[] { szContext, nPercent }); 
            }
            else
            {
                m_lblInfo.Text = szContext;
                m_lblPercent.Text = (nPercent.ToString() + "%");
                // The bar keeps its default 0 to 100 range, so a percentage outside it throws
                // here.
                m_GenProgressBar.Value = nPercent;
                base.Update();

                if (nPercent >= 100)
                {             
                    // This sleep blocks the UI thread, so the full bar stays visible briefly
                    // before the window closes.
                    Thread.Sleep(500); 
                    this.Close();
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {            
            this.ClientSize = new System.Drawing.Size(300, 100);
            this.Location = new Point(250,300);
            base.OnResize(e);
        }

        private void InitializeComponent()
        {
            this.m_lblInfo = new Label();
            this.m_GenProgressBar = new ProgressBar();
            this.m_lblPercent = new Label();
            this.SuspendLayout();

            //
            // ProgressBar
            //
            this.m_lblInfo.Location = new Point(4, 24);
            this.m_lblInfo.Name = "Lab_Caption";
            this.m_lblInfo.Size = new System.Drawing.Size(this.Size.Width - 40, 36);
            this.m_lblInfo.Text = "Progress ...";

            this.m_GenProgressBar.Location = new Point(12, 66);
            this.m_GenProgressBar.Name = "m_GenProgressBar";
            this.m_GenProgressBar.Size = new System.Drawing.Size(240, 21);

            this.m_lblPercent.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular);
            this.m_lblPercent.Location = new Point(255, 66);
            this.m_lblPercent.Name = "Lab_TxtContext";
            this.m_lblPercent.Size = new System.Drawing.Size(40, 19);
            this.m_lblPercent.Text = "0%";
            //
            // Frm_ProgressBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.m_lblPercent);
            this.Controls.Add(this.m_GenProgressBar);
            this.Controls.Add(this.m_lblInfo);
            
            this.ClientSize = new System.Drawing.Size(300, 100);
            this.Name = "ProgressBar";
            this.Location = new Point(250, 300);
            this.Text = "Progress";
            this.Show();
            this.ResumeLayout(false);
        }
    }
}

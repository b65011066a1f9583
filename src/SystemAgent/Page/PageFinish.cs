/*
 * Shows an operation's result text, which Layout takes from data[0] as a string; callers must pass
 * data with at least one entry.
 */
using System.Drawing;
using System.Windows.Forms;
using Calleno.MMICommon;

namespace SystemAgent.Page
{
    /// <summary>
    /// The result of an operation: shows the text data[0].
    /// </summary>
    public class PageFinish : PageBase
    {
        Label m_lblResult;

        public PageFinish(EPageId pgIndex) : base(pgIndex) { }

        public override void InitializeComponent()
        {
            base.InitializeComponent();

            lblPageHint = new Label();
            lblPageHint.Location = new Point(30, 30);
            lblPageHint.Size = new Size(650, 25);
            lblPageHint.Text = "執行結果(Result):";
            lblPageHint.Font = UIUtility._Font.Arial_14;
            Controls.Add(lblPageHint);

            m_lblResult = new Label();
            m_lblResult.Location = new Point(40, 80);
            m_lblResult.Size = new Size(700, 300);
            m_lblResult.Font = UIUtility._Font.Arial_12;
            Controls.Add(m_lblResult);
        }

        public override void Layout(EOperation OpMode, object[] data)
        {
            m_lblResult.Text = (string)data[0];
        }
    }
}

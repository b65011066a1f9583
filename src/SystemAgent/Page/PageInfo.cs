/*
 * Shows the controller's information text, read from Settings.GetInfo each time the page is laid
 * out, so it is fresh on every visit.
 */
using System.Drawing;
using System.Windows.Forms;
using Calleno.MMICommon;

namespace SystemAgent.Page
{
    /// <summary>
    /// The controller's information, as GET_INFO writes it.
    /// </summary>
    public class PageInfo : PageBase
    {
        Label m_lblInfo;

        public PageInfo(EPageId pgIndex) : base(pgIndex) { }

        public override void InitializeComponent()
        {
            base.InitializeComponent();

            lblPageHint = new Label();
            lblPageHint.Location = new Point(30, 30);
            lblPageHint.Size = new Size(650, 25);
            lblPageHint.Text = "系統資訊(System Information):";
            lblPageHint.Font = UIUtility._Font.Arial_14;
            Controls.Add(lblPageHint);

            m_lblInfo = new Label();
            m_lblInfo.Location = new Point(40, 60);
            m_lblInfo.Size = new Size(700, 440);
            m_lblInfo.Font = UIUtility._Font.Arial_12;
            Controls.Add(m_lblInfo);
        }

        public override void Layout(EOperation OpMode, object[] data)
        {
            m_lblInfo.Text = Settings.GetInfo();
        }
    }
}

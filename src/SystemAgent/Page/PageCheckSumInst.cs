/*
 * A page with two radio choices. SelectType returns NOW for the second choice and OFF_TOOL_CHECK
 * for anything else. Layout moves focus to whichever choice is checked.
 */
using System.Windows.Forms;
using System.Drawing;
using Calleno.MMICommon;

namespace SystemAgent.Page
{
    public class PageCheckSumInst : PageBase
    {
        RadioButton RBtn_Ch1;
        RadioButton RBtn_Ch2;

        public PageCheckSumInst(EPageId pgIndex) : base(pgIndex) { }

        public EOffNow SelectType
        {
            get
            {
                // With neither radio checked, the result is OFF_TOOL_CHECK.
                if (RBtn_Ch2.Checked)
                    return EOffNow.NOW;
                else
                    return EOffNow.OFF_TOOL_CHECK; 
            }
        }

        public override void InitializeComponent()
        {
            base.InitializeComponent();

            lblPageHint = new Label();
            lblPageHint.Location = new System.Drawing.Point(30, 30);
            lblPageHint.Size = new System.Drawing.Size(650, 25);
            lblPageHint.Text = "請選擇操作模式(Please select the opeartion mode):";
            lblPageHint.Font = UIUtility._Font.Arial_14;
            Controls.Add(lblPageHint);

            // Radio Buttons
            RBtn_Ch1 = new RadioButton();
            RBtn_Ch1.Location = new Point(40, 95);
            RBtn_Ch1.Size = new Size(400, 23);
            RBtn_Ch1.Text = "關機後工具安裝";
            RBtn_Ch1.Font = new Font("Arial", 14, FontStyle.Regular);
            Controls.Add(RBtn_Ch1);

            RBtn_Ch2 = new RadioButton();
            RBtn_Ch2.Location = new Point(40, 145);
            RBtn_Ch2.Size = new Size(400, 23);
            RBtn_Ch2.Text = "重新啟動工具安裝";
            RBtn_Ch2.Font = new Font("Arial", 14, FontStyle.Regular);
            Controls.Add(RBtn_Ch2);
        }

        public override void Layout(EOperation OpMode, object[] data)
        {
            // With neither radio checked, focus is left where it is.
            if (RBtn_Ch1.Checked)
                RBtn_Ch1.Focus();
            else if (RBtn_Ch2.Checked)
                RBtn_Ch2.Focus();
        }
    }
}

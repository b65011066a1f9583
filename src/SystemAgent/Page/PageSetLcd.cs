/*
 * An LCD resolution page with three radios, in the order 1024x768, 800x600, 800x480. Each radio's
 * position is its ELcdDpi value. OperationSetLcd reads SelectLcdDpi to apply the choice. Layout
 * puts focus on the radio matching the current Platform.ScrResolution, and focusing a radio shows
 * its explanation.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Calleno.MMICommon;
using PlatformEnum = Calleno.MMICommon.PlatformEnum;

namespace SystemAgent.Page
{
    public class PageSetLcd : PageBase
    {
        Label m_lblExplain;
        List<RadioButton> m_LCDItemList = new List<RadioButton>();
        /// <summary>
        /// The order must match the ELcdDpi values and m_szLCDItemExplain, because all three are
        /// indexed by position.
        /// </summary>
        string[] m_szLCDItem = new string[] { "1024x768", 
                                              "800x600",
                                              "800x480"
                                            };
        string[] m_szLCDItemExplain = new string[] { "設定LCD解析度為1024x768\n(Set LCD Resolution to 1024x768)",  
                                                     "設定LCD解析度為800x600\n(Set LCD Resolution to 800x600)",
                                                     "設定LCD解析度為800x480\n(Set LCD Resolution to 800x480)"
                                                    };
        public PageSetLcd(EPageId pgIndex) : base(pgIndex) { }

        public ELcdDpi SelectLcdDpi
        {
            get
            {
                for (int i = 0; i < m_LCDItemList.Count; i++)
                {
                    if (m_LCDItemList[i].Checked)
                        return (ELcdDpi)i;
                }
                // With nothing checked, this returns MAX_LCDCOUNT, which OperationSetLcd treats as
                // not supported.
                return ELcdDpi.MAX_LCDCOUNT;
            }
        }

        public override void InitializeComponent()
        {
            base.InitializeComponent();

            m_lblExplain = new Label();
            m_lblExplain.Location = new System.Drawing.Point(40, 280);
            m_lblExplain.Size = new System.Drawing.Size(650, 100);
            m_lblExplain.Text = "說明(instruction):";
            m_lblExplain.Font = UIUtility._Font.Arial_12;
            Controls.Add(m_lblExplain);

            lblPageHint = new Label();
            lblPageHint.Location = new System.Drawing.Point(30, 30);
            lblPageHint.Size = new System.Drawing.Size(650, 25);
            lblPageHint.Text = "請選擇操作模式(Please select the opeartion mode):";
            lblPageHint.Font = UIUtility._Font.Arial_14;
            Controls.Add(lblPageHint);

            for (int i = 0; i < m_szLCDItem.Length; i++)
            {
                RadioButton tmpRB = new RadioButton();
                tmpRB.Text = m_szLCDItem[i];
                tmpRB.Size = new Size(400, 23);
                tmpRB.Font = new Font("Arial", 14, FontStyle.Regular);
                tmpRB.GotFocus += RadioBtn_GotFocus;
                m_LCDItemList.Add(tmpRB);
            }

            for (int i = 0; i < m_LCDItemList.Count; i++)
            {
                m_LCDItemList[i].Location = new Point(40, 95 + i * 50);
                this.Controls.Add(this.m_LCDItemList[i]);
            }
        }

        public override void Layout(EOperation OpMode, object[] data)
        {
            if (data == null)
            {
                for (int i = 0; i < m_LCDItemList.Count; i++)
                {
                    if (m_LCDItemList[i].Checked)
                        m_LCDItemList[i].Focus();
                }
            }
            // Runs after the loop, so when the current resolution is one of the three, its radio
            // takes the focus.
            SetLcdDefaultFocus();
        }
        void RadioBtn_GotFocus(object sender, System.EventArgs e)
        {
            RadioButton rdbtn = (RadioButton)sender;
            for (int i = 0; i < m_LCDItemList.Count; i++)
            {
                if (rdbtn == m_LCDItemList[i])
                {
                    // Example: focusing the second radio shows the 800x600 explanation.
                    m_lblExplain.Text = "說明(instruction):" + "\n\n" + m_szLCDItemExplain[i];
                }
            }
        }
        void SetLcdDefaultFocus()
        {
            switch (Platform.ScrResolution)
            {
                case PlatformEnum.ScrResolution.E1024x768:
                    m_LCDItemList[(int)(ELcdDpi.LCD_1024x768)].Focus();
                    break;
                case PlatformEnum.ScrResolution.E800x600:
                    m_LCDItemList[(int)(ELcdDpi.LCD_800x600)].Focus();
                    break;
                case PlatformEnum.ScrResolution.E800x480:
                    m_LCDItemList[(int)(ELcdDpi.LCD_800x480)].Focus();
                    break;
                // An unlisted resolution leaves focus wherever Layout's loop put it.
                default:
                    break;
            }
        }
    }
}

/*
 * Builds the main menu page with one radio button per operation, and relabels the Back button as
 * Exit. SelectOperation maps the checked button back to its operation through a parallel array,
 * and OperationMain reads it on Next. Layout is not overridden, so the check stays from one visit
 * to the next.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calleno.MMICommon;

namespace SystemAgent.Page
{
    /// <summary>
    /// The main menu: one radio button for each operation.
    /// </summary>
    public class PageMain : PageBase
    {
        List<RadioButton> m_OperationItemList = new List<RadioButton>();
        /// <summary>
        /// Parallel to m_szOperationItem: entry i of each belongs to the same button, so both
        /// arrays must keep the same order and length.
        /// </summary>
        EOperation[] m_Operations = new EOperation[] { EOperation.INFO,
                                                       EOperation.SYSTEM_BACKUP,
                                                       EOperation.SYSTEM_RESTORE,
                                                       EOperation.SOFTWARE_REINSTALL,
                                                       EOperation.OCRES_REMOVE,
                                                       EOperation.PRDMMIRES_REMOVE,
                                                       EOperation.SET_LCD,
                                                       EOperation.CALLENO_EAGLE_EYE,
                                                       EOperation.AB_RESTORE
                                                     };
        string[] m_szOperationItem = new string[] { "系統資訊(System Information)",
                                                    "系統備份(System Backup)",
                                                    "系統還原(System Restore)",
                                                    "軟體重新安裝(Software Reinstall)",
                                                    "移除人機客製檔案(Remove OCRes)",
                                                    "移除準系統檔案(Remove PrdMMIRes)",
                                                    "設定LCD解析度(Set LCD Resolution)",
                                                    "遠端協助(Calleno Eagle Eye)",
                                                    "自動備份還原(Auto-backup Restore)"
                                                  };
        public PageMain(EPageId pgIndex) : base(pgIndex) { }

        /// <summary>
        /// The checked operation; NULL when nothing is checked.
        /// </summary>
        public EOperation SelectOperation
        {
            get
            {
                // The first checked button wins; before any click none is checked and NULL is
                // returned.
                for (int i = 0; i < m_OperationItemList.Count; i++)
                {
                    if (m_OperationItemList[i].Checked)
                        return m_Operations[i];
                }
                return EOperation.NULL;
            }
        }

        /// <summary>
        /// Buttons sit 45 pixels apart from y=80, so the ninth is at 80+8*45=440, above the Back
        /// and Next buttons at 520.
        /// </summary>
        public override void InitializeComponent()
        {
            base.InitializeComponent();
            btnBack.Text = "離開(Exit)";

            lblPageHint = new Label();
            lblPageHint.Location = new Point(30, 30);
            lblPageHint.Size = new Size(650, 25);
            lblPageHint.Text = "請選擇操作模式(Please select the opeartion mode):";
            lblPageHint.Font = UIUtility._Font.Arial_14;
            Controls.Add(lblPageHint);

            for (int i = 0; i < m_szOperationItem.Length; i++)
            {
                RadioButton tmpRB = new RadioButton();
                tmpRB.Text = m_szOperationItem[i];
                tmpRB.Location = new Point(40, 80 + i * 45);
                tmpRB.Size = new Size(500, 30);
                tmpRB.Font = UIUtility._Font.Arial_14;
                m_OperationItemList.Add(tmpRB);
                Controls.Add(tmpRB);
            }
        }
    }
}

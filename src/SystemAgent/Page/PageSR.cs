/*
 * Lists the three restore sources as radio buttons, shows the explanation of whichever button has
 * focus, and enables the two internal sources from SBUtility's flags. InitializeComponent builds
 * the controls once. Layout runs each time the page is shown and ends with CheckSRRestoreStatus,
 * which moves focus to the first enabled source. SelectRestoreItem turns the checked button's
 * position into an ESelectRestore value.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Calleno.MMICommon;
using Calleno.MMICommon.Install_Backup;

namespace SystemAgent.Page
{
    /// <summary>
    /// Restore source page; the button order must match ESelectRestore, because indexes are cast
    /// to it.
    /// </summary>
    public class PageSR : PageBase
    {
        /// <summary>
        /// Its text is replaced by RadioBtn_GotFocus each time a restore button gets focus.
        /// </summary>
        Label m_lblExplain;
        List<RadioButton> m_RestoreItemList = new List<RadioButton>();
        /// <summary>
        /// One radio button is built per string, so position i here is button i and ESelectRestore
        /// value i.
        /// </summary>
        string[] m_szRestoreItem = new string[] { "從內部備份還原DiskC(Restore DiskC from Internal Backup)",
                                                  "從內部備份還原DiskA(Restore DiskA from Internal Backup)",
                                                  "從外部檔案還原(Restore from External File)"
                                                };
        /// <summary>
        /// Must keep the same length and order as m_szRestoreItem, because RadioBtn_GotFocus
        /// indexes this array by button position.
        /// </summary>
        string[] m_szRestoreItemExplain = new string[] { "以DiskA上最新的備份檔還原DiskC的系統資料、使用者設定檔以及操作紀錄\n(Restore system data, Registry.dat, and OPLog of diskC from the newest backup on diskA)",
                                                         "以DiskC上最新的備份檔還原DiskA的系統資料、使用者設定檔以及操作紀錄\n(Restore system data, Registry.dat, and OPLog of diskA from the newest backup on diskC)",
                                                         "以USBDisk上選擇的備份檔還原系統資料、使用者設定檔以及操作紀錄\n(Restore system data, Registry.dat, and OPLog from a backup file chosen on USBdisk)"
                                                       };
        public PageSR(EPageId pgIndex) : base(pgIndex) { }

        /// <summary>
        /// With nothing checked this returns MAX_RESTORESELECT.
        /// </summary>
        public ESelectRestore SelectRestoreItem
        {
            get
            {
                // The first checked button wins; with all three unchecked the loop falls through
                // to MAX_RESTORESELECT.
                for (int i = 0; i < m_RestoreItemList.Count; i++)
                {
                    if (m_RestoreItemList[i].Checked)
                        return (ESelectRestore)i;
                }
                return ESelectRestore.MAX_RESTORESELECT;
            }
        }

        /// <summary>
        /// Must run once per page, as PageManager.Add does: each call appends three more buttons to
        /// m_RestoreItemList, and the index casts would then no longer line up.
        /// </summary>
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

            for (int i = 0; i < m_szRestoreItem.Length; i++)
            {
                RadioButton tmpRB = new RadioButton();
                tmpRB.Text = m_szRestoreItem[i];
                tmpRB.Size = new Size(650, 30);
                tmpRB.Font = UIUtility._Font.Arial_14;
                tmpRB.GotFocus += RadioBtn_GotFocus;
                tmpRB.Location = new Point(40, 95 + i * 50);
                m_RestoreItemList.Add(tmpRB);
                this.Controls.Add(tmpRB);
            }
        }

        /// <summary>
        /// With data null, focus first returns to the checked button. CheckSRRestoreStatus then
        /// moves it again, so it ends on the first enabled source.
        /// </summary>
        public override void Layout(EOperation OpMode, object[] data)
        {
            if (data == null)
            {
                for (int i = 0; i < m_RestoreItemList.Count; i++)
                {
                    if (m_RestoreItemList[i].Checked)
                        m_RestoreItemList[i].Focus();
                }
            }
            CheckSRRestoreStatus();
        }

        void RadioBtn_GotFocus(object sender, System.EventArgs e)
        {
            // The handler is attached only to buttons in m_RestoreItemList, so i is their
            // position. For example, the third button (i = 2) shows the USB-file explanation.
            int i = m_RestoreItemList.IndexOf((RadioButton)sender);
            m_lblExplain.Text = "說明(instruction):" + "\n\n" + m_szRestoreItemExplain[i];
        }

        /// <summary>
        /// A disk's restore is enabled only when the other disk keeps a backup of it; focus goes to
        /// the first enabled source.
        /// </summary>
        void CheckSRRestoreStatus()
        {
            // The RESTORE_FILE button is never disabled here. For example, with bCanRestoreDiskC
            // false and bCanRestoreDiskA true, the DiskC button is disabled and focus lands on
            // DiskA; with both false it lands on the file source.
            m_RestoreItemList[(int)ESelectRestore.RESTORE_DISKC].Enabled = SBUtility.bCanRestoreDiskC;
            m_RestoreItemList[(int)ESelectRestore.RESTORE_DISKA].Enabled = SBUtility.bCanRestoreDiskA;
            if (SBUtility.bCanRestoreDiskC) m_RestoreItemList[(int)ESelectRestore.RESTORE_DISKC].Focus();
            else if (SBUtility.bCanRestoreDiskA) m_RestoreItemList[(int)ESelectRestore.RESTORE_DISKA].Focus();
            else m_RestoreItemList[(int)ESelectRestore.RESTORE_FILE].Focus();
        }
    }
}

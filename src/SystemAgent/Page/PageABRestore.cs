/*
 * Lets the user pick where an auto-backup restore comes from, using four radio buttons whose index
 * is cast to ESelectRestore. A check confirms that the chosen source has a backup before going on.
 * Layout only moves focus back to the checked button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calleno.MMICommon;

namespace SystemAgent.Page
{
    /// <summary>
    /// Auto-backup restore source page; the button order must match ESelectRestore, because
    /// indexes are cast to it.
    /// </summary>
    public class PageABRestore : PageBase
    {
        List<RadioButton> m_RestoreItemList = new List<RadioButton>();
        /// <summary>
        /// Order matters: entry i becomes ESelectRestore value i, so the third item is read as
        /// value 2.
        /// </summary>
        string[] m_szRestoreItem = new string[] { "還原DiskC自動備份(Restore DiskC Auto-backup)",
                                                  "還原DiskA自動備份(Restore DiskA Auto-backup)",
                                                  "還原USBDisk上的備份檔(Restore Backup File on USBDisk)",
                                                  "重新安裝軟體(Reinstall Software)"
                                                };
        public PageABRestore(EPageId pgIndex) : base(pgIndex) { }

        /// <summary>
        /// With nothing checked this returns MAX_RESTORESELECT.
        /// </summary>
        public ESelectRestore SelectRestoreItem
        {
            get
            {
                // Returns the first checked button's index; radio buttons sharing this panel allow
                // at most one check at a time.
                for (int i = 0; i < m_RestoreItemList.Count; i++)
                {
                    if (m_RestoreItemList[i].Checked)
                        return (ESelectRestore)i;
                }
                return ESelectRestore.MAX_RESTORESELECT;
            }
        }

        /// <summary>
        /// True when the chosen source has a backup; otherwise a message box says so.
        /// </summary>
        public bool CheckABRestoreFile()
        {
            string szPath = "";
            string szComment = "";
            // An empty szPath after the call is the only sign of a missing backup; szComment is
            // not used here.
            SA.GetABFileInfo(SelectRestoreItem, ref szPath, ref szComment);
            if (szPath.Length == 0)
            {
                MessageBox.Show("找不到備份檔案(No backup file found)");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Buttons stack 50 pixels apart from y=95, so the fourth sits at 95+3*50=245.
        /// </summary>
        public override void InitializeComponent()
        {
            base.InitializeComponent();

            lblPageHint = new Label();
            lblPageHint.Location = new Point(30, 30);
            lblPageHint.Size = new Size(650, 25);
            lblPageHint.Text = "請選擇還原來源(Please select the restore source):";
            lblPageHint.Font = UIUtility._Font.Arial_14;
            Controls.Add(lblPageHint);

            for (int i = 0; i < m_szRestoreItem.Length; i++)
            {
                RadioButton tmpRB = new RadioButton();
                tmpRB.Text = m_szRestoreItem[i];
                tmpRB.Location = new Point(40, 95 + i * 50);
                tmpRB.Size = new Size(650, 30);
                tmpRB.Font = UIUtility._Font.Arial_14;
                m_RestoreItemList.Add(tmpRB);
                Controls.Add(tmpRB);
            }
        }

        public override void Layout(EOperation OpMode, object[] data)
        {
            // Only a page change with no data moves focus to the checked button; with data nothing
            // changes.
            if (data == null)
            {
                for (int i = 0; i < m_RestoreItemList.Count; i++)
                {
                    if (m_RestoreItemList[i].Checked)
                        m_RestoreItemList[i].Focus();
                }
            }
        }
    }
}

/*
 * A backup-destination page. Two radios are built from the parallel text arrays, and each radio's
 * position equals its ESelectBackup value. That value is used to read the choice, pick the
 * explanation and enable items. Focusing a radio shows its explanation. Layout enables the
 * internal option only when SBUtility allows it and focuses it, otherwise it focuses the external
 * option.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Calleno.MMICommon;
using Calleno.MMICommon.Install_Backup;

namespace SystemAgent.Page
{
    public class PageSB : PageBase
    {
        Label m_lblExplain;
        /// <summary>
        /// The order follows m_szBackupItem: index 0 is internal and index 1 is external, as the
        /// (ESelectBackup) casts and CheckSBBackupStatus expect.
        /// </summary>
        List<RadioButton> m_BackupItemList = new List<RadioButton>();
        string[] m_szBackupItem = new string[] { "備份至內部裝置(Backup to Internal Disk)", 
                                                 "備份至外部裝置(Backup to External Disk)"                                                
                                              };
        /// <summary>
        /// Must keep the same length and order as m_szBackupItem, because RadioBtn_GotFocus indexes
        /// it by radio position.
        /// </summary>
        string[] m_szBackupItemExplain = new string[] { "備份系統資料、使用者設定檔以及操作紀錄至DiskC和DiskA(不包含驅動器參數)\n(Backup system data, Registry.dat, and OPLog to diskC and diskA, except driver parameter)",  
                                                        "備份系統資料、使用者設定檔以及操作紀錄至USBDisk(不包含驅動器參數)\n(Backup system data, Registry.dat, and OPLog to USBdisk, except driver parameter)"
                                                    };
        public PageSB(EPageId pgIndex) : base(pgIndex) { }

        public ESelectBackup SelectBackupItem
        {
            get
            {
                // The first checked radio wins. With none checked, MAX_BACKUPSELECT is returned
                // and passed as is to SBUtility.Backup.
                for (int i = 0; i < m_BackupItemList.Count; i++)
                {
                    if (m_BackupItemList[i].Checked)
                        return (ESelectBackup)i;
                }
                return ESelectBackup.MAX_BACKUPSELECT;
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

            for (int i = 0; i < m_szBackupItem.Length; i++)
            {
                RadioButton tmpRB = new RadioButton();
                tmpRB.Text = m_szBackupItem[i];
                tmpRB.Size = new Size(400, 30);
                tmpRB.Font = new Font("Arial", 14, FontStyle.Regular);
                tmpRB.GotFocus += RadioBtn_GotFocus;
                m_BackupItemList.Add(tmpRB);
            }

            for (int i = 0; i < m_BackupItemList.Count; i++)
            {
                m_BackupItemList[i].Location = new Point(40, 95 + i * 50);
                this.Controls.Add(this.m_BackupItemList[i]);
            }
        }

        public override void Layout(EOperation OpMode, object[] data)
        {
            // The focus set here is overridden right after, because CheckSBBackupStatus moves
            // focus again.
            if (data == null)
            {
                for (int i = 0; i < m_BackupItemList.Count; i++)
                {
                    if (m_BackupItemList[i].Checked)
                        m_BackupItemList[i].Focus();
                }
            }
            CheckSBBackupStatus();
        }
        void RadioBtn_GotFocus(object sender, System.EventArgs e)
        {
            RadioButton rdbtn = (RadioButton)sender;
            for (int i = 0; i < m_BackupItemList.Count; i++)
            {
                if (rdbtn == m_BackupItemList[i])
                {
                    // Example: focusing the second radio shows the USB-disk explanation.
                    m_lblExplain.Text = "說明(instruction):" + "\n\n" + m_szBackupItemExplain[i];
                }
            }
        }

        void CheckSBBackupStatus()
        {
            // When internal backup is not allowed, that radio is disabled and focus goes to the
            // external option.
            m_BackupItemList[(int)(ESelectBackup.BACKUP_INTERNAL)].Enabled = SBUtility.bCanInternalBackup;
            if (SBUtility.bCanInternalBackup) m_BackupItemList[(int)ESelectBackup.BACKUP_INTERNAL].Focus();
            else m_BackupItemList[(int)ESelectBackup.BACKUP_EXTERNAL].Focus();
        }
    }
}

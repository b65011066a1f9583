/*
 * Builds the confirmation page shown before an operation runs. Layout turns the mode and its data
 * into a summary text and exposes FilePath, FileName and the comment for the operation to read
 * afterwards. Each mode expects its own data. Backup, restore, OCRes removal and PrdMMIRes removal
 * read a path at data[0], and restore may add a file name at data[1]. Auto-backup restore reads a
 * file and a comment, and reinstall reads the whole text.
 */
using System.Drawing;
using System.Windows.Forms;
using Calleno.MMICommon;
using Calleno.MMICommon.Install_Backup;

namespace SystemAgent.Page
{
    /// <summary>
    /// Shows what the operation is about to do; each operation hands it other data. The backup
    /// also takes a comment here.
    /// </summary>
    public class PageConfirm : PageBase
    {
        Label m_lblContent;
        Label m_lblComment;
        TextBox m_txtComment;

        public PageConfirm(EPageId pgIndex) : base(pgIndex) { }

        public string FilePath { get; private set; }

        public string FileName { get; private set; }

        /// <summary>
        /// Only the backup mode shows the box; Layout never clears it, so the text is kept between
        /// visits.
        /// </summary>
        public string FileComment { get { return m_txtComment.Text; } }

        public override void InitializeComponent()
        {
            base.InitializeComponent();

            lblPageHint = new Label();
            lblPageHint.Location = new Point(30, 30);
            lblPageHint.Size = new Size(700, 25);
            lblPageHint.Text = "請確認後按下一步執行(Please confirm, then press Next):";
            lblPageHint.Font = UIUtility._Font.Arial_14;
            Controls.Add(lblPageHint);

            m_lblContent = new Label();
            m_lblContent.Location = new Point(40, 80);
            m_lblContent.Size = new Size(700, 200);
            m_lblContent.Font = UIUtility._Font.Arial_12;
            Controls.Add(m_lblContent);

            m_lblComment = new Label();
            m_lblComment.Location = new Point(40, 300);
            m_lblComment.Size = new Size(700, 25);
            m_lblComment.Text = "備註(Comment):";
            m_lblComment.Font = UIUtility._Font.Arial_12;
            Controls.Add(m_lblComment);

            m_txtComment = new TextBox();
            m_txtComment.Location = new Point(40, 330);
            m_txtComment.Size = new Size(700, 30);
            m_txtComment.Font = UIUtility._Font.Arial_12;
            Controls.Add(m_txtComment);
        }

        public override void Layout(EOperation OpMode, object[] data)
        {
            // Cleared on every visit, so a mode that sets no path, such as AB_RESTORE or
            // SOFTWARE_REINSTALL, keeps none from an earlier visit.
            FilePath = "";
            FileName = "";
            bool bComment = false;
            string szContent = "";
            switch (OpMode)
            {
                case EOperation.SYSTEM_BACKUP:
                    // The backup target type comes from the backup page's current choice, not from
                    // data.
                    ESelectBackup eBackup = ((PageSB)PageManager.GetPage(EPageId.SYSTEM_BACKUP)).SelectBackupItem;
                    FilePath = (string)data[0];
                    FileName = SBUtility.BackupFileName(eBackup);
                    // An external target names one file in the chosen folder; otherwise the same
                    // file name goes to both the DiskA and DiskC backup folders.
                    szContent = "備份至(Backup to):\n" + (eBackup == ESelectBackup.BACKUP_EXTERNAL
                        ? FilePath + "\\" + FileName
                        : SBUtility.Dir_DiskA + FileName + "\n" + SBUtility.Dir_DiskC + FileName);
                    bComment = true;
                    break;
                case EOperation.SYSTEM_RESTORE:
                    FilePath = (string)data[0];
                    // The file name is optional; without it FileName stays empty.
                    FileName = data.Length > 1 ? (string)data[1] : "";
                    // Any choice other than these three leaves the summary empty.
                    switch (((PageSR)PageManager.GetPage(EPageId.SYSTEM_RESTORE)).SelectRestoreItem)
                    {
                        case ESelectRestore.RESTORE_DISKC:
                            szContent = "以DiskA上最新的備份檔還原DiskC\n(Restore DiskC from the newest backup in " + SBUtility.Dir_DiskA + ")";
                            break;
                        case ESelectRestore.RESTORE_DISKA:
                            szContent = "以DiskC上最新的備份檔還原DiskA\n(Restore DiskA from the newest backup in " + SBUtility.Dir_DiskC + ")";
                            break;
                        case ESelectRestore.RESTORE_FILE:
                            szContent = "還原檔案(Restore from file):\n" + FilePath + "\\" + FileName;
                            break;
                    }
                    break;
                case EOperation.AB_RESTORE:
                    szContent = "備份檔(Backup file): " + data[0] + "\n備註(Comment): " + data[1];
                    break;
                case EOperation.OCRES_REMOVE:
                    FilePath = (string)data[0];
                    szContent = "移除人機客製檔案(Remove all files in) \\DiskC\\OCRes";
                    break;
                case EOperation.PRDMMIRES_REMOVE:
                    FilePath = (string)data[0];
                    szContent = "移除準系統檔案(Remove all files in) " + FilePath;
                    break;
                case EOperation.SOFTWARE_REINSTALL:
                    szContent = (string)data[0];
                    break;
            }
            m_lblContent.Text = szContent;
            // Modes not handled above show an empty summary, and the comment box is hidden in
            // every mode but backup.
            m_lblComment.Visible = bComment;
            m_txtComment.Visible = bComment;
        }
    }
}

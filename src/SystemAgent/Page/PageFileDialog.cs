/*
 * Lists choices for three modes: folders under \USBDISK as a backup target, zip files under
 * \USBDISK for restore, or folders under \DiskC\PrdMMIRes for removal. Layout rebuilds the list on
 * each visit and tries to reselect the earlier choice. FilePath and FileName split the selected
 * entry according to whether a file is being chosen.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calleno.MMICommon;
using Calleno.MMICommon.Tools;

namespace SystemAgent.Page
{
    /// <summary>
    /// Chooses a folder (backup target, PrdMMIRes folder) or a zip file (restore source) from a
    /// list of a disk's folders.
    /// </summary>
    public class PageFileDialog : PageBase
    {
        ListBox m_lstItems;
        /// <summary>
        /// Set only for SYSTEM_RESTORE; it decides whether entries are read as files or folders.
        /// </summary>
        bool m_bChooseFile;

        public PageFileDialog(EPageId pgIndex) : base(pgIndex) { }

        /// <summary>
        /// The chosen folder, or the chosen file's folder; "" when nothing is chosen.
        /// </summary>
        public string FilePath
        {
            get
            {
                string szItem = (string)m_lstItems.SelectedItem ?? "";
                // For a file, the folder is everything before the last backslash, e.g.
                // \USBDISK\bk\a.zip gives \USBDISK\bk.
                return m_bChooseFile && szItem.Length > 0 ? szItem.Substring(0, szItem.LastIndexOf('\\')) : szItem;
            }
        }

        /// <summary>
        /// The chosen file's name; "" when no file is chosen.
        /// </summary>
        public string FileName
        {
            get
            {
                string szItem = (string)m_lstItems.SelectedItem ?? "";
                // In folder modes the name is always "", so callers take the folder from FilePath
                // alone.
                return m_bChooseFile ? Disk.File.NameAndExt(szItem) : "";
            }
        }

        public override void InitializeComponent()
        {
            base.InitializeComponent();

            lblPageHint = new Label();
            lblPageHint.Location = new Point(30, 30);
            lblPageHint.Size = new Size(700, 25);
            lblPageHint.Font = UIUtility._Font.Arial_14;
            Controls.Add(lblPageHint);

            m_lstItems = new ListBox();
            m_lstItems.Location = new Point(40, 70);
            m_lstItems.Size = new Size(700, 420);
            m_lstItems.Font = UIUtility._Font.Arial_12;
            Controls.Add(m_lstItems);
        }

        public override void Layout(EOperation OpMode, object[] data)
        {
            // The selection is read before the list is cleared, so it can be set again afterwards.
            string szSelected = (string)m_lstItems.SelectedItem;
            List<string> items = new List<string>();
            m_bChooseFile = OpMode == EOperation.SYSTEM_RESTORE;
            // Other modes leave the hint unchanged and the list empty.
            switch (OpMode)
            {
                case EOperation.SYSTEM_BACKUP:
                    lblPageHint.Text = "請選擇備份資料夾(Please select the backup folder):";
                    AddFolders(items, @"\USBDISK", null);
                    break;
                case EOperation.SYSTEM_RESTORE:
                    lblPageHint.Text = "請選擇還原檔案(Please select the file to restore):";
                    AddFolders(items, @"\USBDISK", "*.zip");
                    break;
                case EOperation.PRDMMIRES_REMOVE:
                    lblPageHint.Text = "請選擇要移除的準系統資料夾(Please select the PrdMMIRes folder to remove):";
                    AddFolders(items, @"\DiskC\PrdMMIRes", null);
                    break;
            }
            m_lstItems.Items.Clear();
            m_lstItems.Items.AddRange(items.ToArray());
            m_lstItems.SelectedItem = szSelected;
            m_lstItems.Focus();
        }

        /// <summary>
        /// Adds szDir and its sub-folders, or with a filter the files in them that match it.
        /// </summary>
        static void AddFolders(List<string> items, string szDir, string szFilter)
        {
            // A missing folder, e.g. when no USB disk is present, adds nothing.
            if (!Directory.Exists(szDir)) return;
            // Without a filter the folder itself is an entry; with one, only the matching files
            // are.
            if (szFilter == null)
            {
                items.Add(szDir);
            }
            else
            {
                string[] files = Directory.GetFiles(szDir, szFilter);
                System.Array.Sort(files);
                foreach (string szFile in files)
                {
                    items.Add(szDir + "\\" + Disk.File.NameAndExt(szFile));
                }
            }
            string[] dirs = Directory.GetDirectories(szDir);
            // Sorting keeps the list in name order, with a folder's files before its sub-folders:
            // \USBDISK\a.zip, then \USBDISK\bk\b.zip.
            System.Array.Sort(dirs);
            foreach (string szSub in dirs)
            {
                AddFolders(items, szDir + "\\" + Disk.File.NameAndExt(szSub), szFilter);
            }
        }
    }
}

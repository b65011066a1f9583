/*
 * Runs the system backup wizard: choose internal or external backup, pick a folder in the file
 * dialog for external, confirm, then back up and show the result. DoNext and DoBack route by the
 * active page id. The backup type chosen on PageSB decides whether the file dialog is visited in
 * both directions. The confirm page supplies the path, name and comment to SA.DoBackupSysData,
 * whose empty message is the only success test.
 */
using Calleno.MMICommon;
using Calleno.MMICommon.BackupRestore;
using Calleno.MMICommon.Tools;

using SystemAgent.Page;

namespace SystemAgent
{
    public class OperationSB : OperationBase
    {
        //Class Members
        PageSB m_PageSB;
        PageFileDialog m_PageFileDialog;
        PageConfirm m_PageConfirm;
        PageFinish m_PageFinish;

        //Initial
        public OperationSB()
        {
            m_Operation = EOperation.SYSTEM_BACKUP;

            m_PageSB = (PageSB)PageManager.GetPage(EPageId.SYSTEM_BACKUP);
            m_PageFileDialog = (PageFileDialog)PageManager.GetPage(EPageId.FILE_DIALOG);
            m_PageConfirm = (PageConfirm)PageManager.GetPage(EPageId.CONFIRM);
            m_PageFinish = (PageFinish)PageManager.GetPage(EPageId.FINISH);

            //Link the pages
            m_FirstPageId = EPageId.SYSTEM_BACKUP;
            m_LastPageId = EPageId.FINISH;
            m_NextOperation = EOperation.MAIN;

        }

        //Overrides
        public override void Enter()
        {
            // The success flag is cleared on every entry so a previous run does not carry over.
            m_bProcessSuccess = false;
            firePageChange(m_FirstPageId, new object[] { true });
        }

        public override void DoNext()
        {
            if (isLastPage() == true)
            {
                // The finish page leads back to the main operation.
                fireModeChange(m_NextOperation);
            }
            else
            {
                switch (m_ActivePageId)
                {
                    case EPageId.SYSTEM_BACKUP:
                        SBSelectToNextPage();
                        break;
                    case EPageId.FILE_DIALOG:
                        FileDialogToConfirmPage();

                        break;
                    case EPageId.CONFIRM:
                        ConfirmToFinishPage();
                        break;
                    default:
                        break;
                }

            }
        }

        public override void DoBack()
        {
            if (isFirstPage() == true)
            {
                fireModeChange(m_NextOperation);
            }
            else
            {
                switch (m_ActivePageId)
                {
                    case EPageId.FILE_DIALOG:
                        firePageChange(EPageId.SYSTEM_BACKUP, null);
                        break;
                    case EPageId.CONFIRM:
                        ConfirmToPreviousPage();
                        break;
                    default:
                        break;
                }
            }
        }
        #region Functions
        private void SBSelectToNextPage()
        {
            if(m_PageSB != null)
            {
                #region External Backup
                // Only external backups need a folder choice; the others jump straight to confirm
                // with an empty path.
                if(m_PageSB.SelectBackupItem == ESelectBackup.BACKUP_EXTERNAL)
                {
                    firePageChange(EPageId.FILE_DIALOG, null);                    
                }
                #endregion External Backup
                else
                {
                    firePageChange(EPageId.CONFIRM, new object[] {""});
                }
            }            
        }
        private void FileDialogToConfirmPage()
        {
            if (m_PageFileDialog != null)
            {
                // The chosen folder becomes the confirm page's argument and is read back later as
                // m_PageConfirm.FilePath.
                firePageChange(EPageId.CONFIRM, new object[] { m_PageFileDialog.FilePath});
            }     
        }
        private void ConfirmToFinishPage()
        {
            string sMsg = "";
            if(m_PageConfirm != null)
            {
                #region Process Result Check
                // The backup type still comes from PageSB, so confirm must have been reached
                // through the selection page.
                SA.DoBackupSysData(m_PageConfirm.FilePath,
                                                   m_PageConfirm.FileName,
                                                   m_PageConfirm.FileComment,
                                                   m_PageSB.SelectBackupItem,
                                                   out sMsg);
                #endregion
                // Any message text counts as failure and is shown without the write-back wait.
                if (sMsg.Length > 0)
                {
                    firePageChange(EPageId.TEXT, new object[] { sMsg });
                    return;
                }
                else
                {
                    sMsg = "系統備份完成(System backup process has finished.)";
                }
                // Data is flushed to disk before success is reported.
                Disk.WaitFileWriteBackDisk();
                firePageChange(EPageId.TEXT, new object[] { sMsg });
            }
        }
        private void ConfirmToPreviousPage()
        {
            #region External
            // Back from confirm retraces the route Next took, so external backups return to the
            // file dialog.
            if (m_PageSB.SelectBackupItem == ESelectBackup.BACKUP_EXTERNAL)
            {
                firePageChange(EPageId.FILE_DIALOG, null);                
            }
            #endregion External
            else
            {
                firePageChange( EPageId.SYSTEM_BACKUP, null);
            }   
        }
        #endregion Functions
    }
}

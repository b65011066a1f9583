/*
 * Runs the restore-from-auto-backup wizard over the AB_RESTORE, CONFIRM and FINISH pages. Enter
 * clears the success flag and opens the selection page. On the selection page DoNext either hands
 * over to software reinstall or checks the chosen backup and fills the confirm page. On CONFIRM it
 * checks free space on the target disk, runs the restore through SA and shows the result text on
 * FINISH. From FINISH, success exits the application and failure returns to the main operation.
 */
using System;
using System.Windows.Forms;
using SystemAgent.Page;
using System.IO;
using Calleno.MMICommon.Tools;

namespace SystemAgent
{
    public class OperationABRestore : OperationBase
    {
        private PageABRestore m_PageABRestore;
        private PageConfirm m_PageConfirm;
        private PageFinish m_PageFinish;

        /// <summary>
        /// Path, name and comment are set when leaving the selection page and read again on
        /// CONFIRM, so they carry state between two DoNext calls.
        /// </summary>
        private string m_szFilePath = "";
        private string m_szFileName = "";        
        private string m_szFileComment = "";

        public OperationABRestore()
        {
            m_Operation = EOperation.AB_RESTORE;
            m_PageABRestore = (PageABRestore)PageManager.GetPage(EPageId.AB_RESTORE);
            m_PageConfirm = (PageConfirm)PageManager.GetPage(EPageId.CONFIRM);
            m_PageFinish = (PageFinish)PageManager.GetPage(EPageId.FINISH);            
            m_FirstPageId = EPageId.AB_RESTORE;
            m_LastPageId = EPageId.FINISH;
            m_NextOperation = EOperation.MAIN;
        }

        public override void Enter()
        {
            // Cleared on every entry so an earlier run's success can't make FINISH exit the
            // application.
            m_bProcessSuccess = false;
            base.firePageChange(m_FirstPageId, new object[] { true });            
        }

        public override void DoNext()
        {
            if (isLastPage())
            {
                //Operation main trigger    
                if (m_bProcessSuccess)
                {
                    // Success ends the whole application rather than returning to the main
                    // operation.
                    Application.Exit();
                    return;
                }
                else
                {
                    fireModeChange(m_NextOperation);
                    return;
                }
            }

            switch (m_ActivePageId)
            {
                case EPageId.AB_RESTORE:
                    {
                        // Reinstall is not a file restore: control moves to the software-reinstall
                        // operation and no confirm page is shown.
                        if (m_PageABRestore.SelectRestoreItem == ESelectRestore.RESTORE_REINSTALLSOFTWARE)
                        {
                            fireModeChange(EOperation.SOFTWARE_REINSTALL);
                            break;
                        }
                        ABSelectToNextPage();
                        break;
                    }
                case EPageId.CONFIRM:
                    {
                        ConfirmToFinishPage();
                        break;
                    }
                // Next on FILE_DIALOG or any other page does nothing.
                case EPageId.FILE_DIALOG:
                    {                       
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        public override void DoBack()
        {
            if (isFirstPage())
            {
                fireModeChange(m_NextOperation);
                return;
            }
            switch (m_ActivePageId)
            {
                case EPageId.CONFIRM:
                    {
                        firePageChange(EPageId.AB_RESTORE, null);
                        break;
                    }
                case EPageId.FINISH:
                    {
                        // Back is ignored on FINISH; only Next leaves it.
                        break;
                    }
            }
        }

        private void ABSelectToNextPage()
        {
            if (m_PageABRestore == null) return;
            //Check target file, if vaild file --> jump confirm page
            if (m_PageABRestore.CheckABRestoreFile())
            {
                // SA fills path and comment by reference for the chosen item; if the file check
                // fails nothing changes and the selection page stays.
                SA.GetABFileInfo(m_PageABRestore.SelectRestoreItem, ref m_szFilePath, ref m_szFileComment);
                // Every Z is removed from the comment before display, so "AZB" is shown as "AB".
                m_szFileComment = m_szFileComment.Replace("Z", "");
                // Only the bare file name is shown on the confirm page, while the full path is
                // kept for the space check and the restore.
                m_szFileName = Path.GetFileName(m_szFilePath);
                firePageChange(EPageId.CONFIRM, new object[] { m_szFileName, m_szFileComment });
            }   
        }

        private void ConfirmToFinishPage()
        {
            string szErr = "";
            
            // If the confirm page could not be fetched, Next does nothing and the page stays.
            if (m_PageConfirm != null)
            {
                bool bSpaceFree;

                // Space is checked on the disk matching the source: DiskC for DiskC and file
                // restores, DiskA for DiskA. Any other selection counts as no space and fails
                // without running the restore.
                switch (m_PageABRestore.SelectRestoreItem)
                {
                    case ESelectRestore.RESTORE_DISKC:
                    case ESelectRestore.RESTORE_FILE:
                        {
                            bSpaceFree = Disk.CheckSpace("\\DiskC", m_szFilePath);
                            break;
                        }
                    case ESelectRestore.RESTORE_DISKA:
                        {
                            bSpaceFree = Disk.CheckSpace("\\DiskA", m_szFilePath);
                            break;
                        }
                    default:
                        {
                            bSpaceFree = false;
                            break;
                        }
                }
                
                if (bSpaceFree)
                {
                    m_bProcessSuccess = SA.RunABRestore(m_PageABRestore.SelectRestoreItem, m_szFilePath, m_szFileName, ref szErr);
                }
                else
                {
                    m_bProcessSuccess = false;
                    szErr = "磁碟空間不足(Not enough disk space.)";
                }
                
                // A failure shows its error; success shows the pre-process-finished message.
                if (!m_bProcessSuccess)
                {
                    firePageChange(EPageId.FINISH, new object[] { szErr });
                }
                else
                {
                    //Exit SA for executing unzip program. @2014.10.09
                    szErr = "自動備份還原前置程序完成(The pre-process of restoring auto-backup data has finished.)";
                    //Ask FW doing sync if restore for store or from network disk
                    Disk.WaitFileWriteBackDisk();
                    firePageChange(EPageId.FINISH, new object[] { szErr });
                }
            }            
        }
    }
}

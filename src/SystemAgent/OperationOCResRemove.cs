/*
 * Drives a confirm-then-finish wizard that asks SA to remove the \DiskC\OCRes folder and then
 * shows the outcome on a text page. Enter opens the confirm page with an empty message. Next on
 * the confirm page performs the removal request. Next on the last page, or Back on the first page,
 * returns to the main operation.
 */
using Calleno.MMICommon;
using Calleno.MMICommon.Tools;

using SystemAgent.Page;
using OpenNETCF.Win32;

namespace SystemAgent
{
    public class OperationOCResRemove : OperationBase
    {
        //Class Members
        PageConfirm m_PageConfirm;
        PageFinish m_PageFinish;

        //Initial
        public OperationOCResRemove()
        {
            m_Operation = EOperation.OCRES_REMOVE;

            m_PageConfirm = (PageConfirm)PageManager.GetPage(EPageId.CONFIRM);
            m_PageFinish = (PageFinish)PageManager.GetPage(EPageId.FINISH);

            //Link the pages
            m_FirstPageId = EPageId.CONFIRM;
            m_LastPageId = EPageId.FINISH;
            m_NextOperation = EOperation.MAIN;

        }

        //Overrides
        public override void Enter()
        {
            firePageChange(m_FirstPageId, new object[] { "" });
        }

        public override void DoNext()
        {
            if (isLastPage() == true)
            {
                fireModeChange(m_NextOperation);
            }
            else
            {
                string sMsg;
                switch (m_ActivePageId)
                {
                    case EPageId.CONFIRM:
                        sMsg = "";
                        SA.RemoveResDir("\\DiskC\\OCRes", out sMsg);
                        // A non-empty message means the request failed, and that message is shown
                        // as is.
                        if (sMsg.Length > 0)
                        {
                            firePageChange(EPageId.TEXT, new object[] { sMsg });
                        }
                        else
                        {
                            // Pending writes are flushed before the instructions appear, so the
                            // request is on disk before the user leaves SA and reboots.
                            Disk.WaitFileWriteBackDisk();
                            sMsg = "請務必先按\"下一步\"回到SA畫面，再按\"離開\"鍵結束SA程序 進入開機程序，此時人機客製檔案才會完整被移除。\r\n"
                                 + "(Please press \"NEXT\" return to SA main screen, then press \"EXIT\" return to system booting, and OCRES contains will be removed during system booting.)";
                            firePageChange(EPageId.TEXT, new object[] { sMsg });
                        }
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
                // No page between the first and last handles Back, so Back does nothing there.
                switch (m_ActivePageId)
                {
                    default:
                        break;
                }
            }
        }
    }
}

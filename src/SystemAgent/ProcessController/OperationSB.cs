/*
 * A system backup flow. Enter shows the destination page. Next runs SBUtility.Backup with the
 * selected item and shows the returned message on the result page. Next on the last page returns
 * to the main operation. Back acts only on the first page.
 */
using SystemAgent.Page;
using Calleno.MMICommon.Install_Backup;

namespace SystemAgent.ProcessController
{
    public class OperationSB : OperationBase
    {
        PageSB m_PageSB;
        PageFinish m_PageFinish;

        public OperationSB()
        {
            m_Operation = EOperation.SYSTEM_BACKUP;
            m_PageSB = (PageSB)PageManager.GetPage(EPageId.SYSTEM_BACKUP);
            m_PageFinish = (PageFinish)PageManager.GetPage(EPageId.FINISH);
            m_FirstPageId = EPageId.SYSTEM_BACKUP;
            m_LastPageId = EPageId.FINISH;
            m_NextOperation = EOperation.MAIN;
        }

        public override void Enter()
        {
            m_bProcessSuccess = false;
            firePageChange(m_FirstPageId, new object[] { true });
        }

        public override void DoNext()
        {
            if (isLastPage())
            {
                fireModeChange(m_NextOperation);
                return;
            }

            //執行系統備份
            if (m_PageSB != null)
            {
                string szErrMsg = "";
                // Backup fills szErrMsg, which is shown whether or not the backup succeeded;
                // m_bProcessSuccess keeps the outcome.
                m_bProcessSuccess = SBUtility.Backup(m_PageSB.SelectBackupItem, ref szErrMsg);
                firePageChange(EPageId.RESULT, new string[] { szErrMsg });
                return;
            }
        }

        public override void DoBack()
        {
            // Back is ignored on every page except the first.
            if (isFirstPage())
            {
                fireModeChange(m_NextOperation);
            }
        }
    }
}

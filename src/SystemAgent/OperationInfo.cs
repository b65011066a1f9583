/*
 * Single-page operation for the INFO page: because its first and last page are the same, both Next
 * and Back return to the main operation.
 */
using System.Windows.Forms;
using SystemAgent.Page;
using Calleno.MMICommon.Tools;
namespace SystemAgent
{
    public class OperationInfo: OperationBase
    {
        private PageInfo m_PageInfo;

        public OperationInfo()
        {
            m_Operation = EOperation.INFO;
            m_PageInfo = (PageInfo)PageManager.GetPage(EPageId.INFO);
            m_FirstPageId = EPageId.INFO;
            m_LastPageId = EPageId.INFO;
            m_NextOperation = EOperation.MAIN;
        }

        public override void DoNext()
        {
            if (isLastPage())
            {
                fireModeChange(m_NextOperation);
            }           
        }
        public override void DoBack()
        {
            if (isFirstPage())
            {
                fireModeChange(m_NextOperation);
            }
        }
    }
}

/*
 * Drives the remote-assist screen by exchanging ASCII text with another party over two named
 * point-to-point queues. Commands "status", "start" and "close" are sent on "StationRead", and
 * replies are read from "StationWrite". Enter shows the page, starts a background receive loop and
 * requests the current status. The loop turns each reply into a status or a password and refreshes
 * the page. DoBack stops the loop and returns to the main operation; it depends on the thread that
 * Enter creates.
 */
using SystemAgent.Page;
using Calleno.MMICommon;
using System;
using System.Windows.Forms;
using System.Threading;
using System.MessagingCE;
using Microsoft.Win32;
using Message = System.MessagingCE.Message;


namespace SystemAgent
{
    public class OperationCallenoEagleEye : OperationBase
    {
        /// <summary>
        /// The last status reported by a reply; it stays Unready until the first reply arrives.
        /// </summary>
        E_ST_Status m_eST_Status;
        /// <summary>
        /// Any reply that is not one of the four status words is stored here as the password.
        /// </summary>
        string m_szPassword;
        P2PMessageQueue m_msgQSend;
        P2PMessageQueue m_msgQRead;
        Thread m_threadRecvMsg;
        /// <summary>
        /// Checked by the receive loop before each 500 ms receive wait; DoBack sets it to end the
        /// loop.
        /// </summary>
        bool m_bRecvStop;         

        public OperationCallenoEagleEye()
        {
            m_Operation = EOperation.CALLENO_EAGLE_EYE;
            m_eST_Status = E_ST_Status.Unready;
            m_szPassword = "----";
            // The queues are opened once per operation object, not on each Enter.
            InitStationMsgQ();
        }

        public override void Enter()
        {
            firePageChange(EPageId.CALLENO_EAGLE_EYE, new object[] { m_eST_Status, m_szPassword });
            // Cleared before the thread starts, so entering again after DoBack restarts the loop.
            m_bRecvStop = false;
            m_threadRecvMsg = new Thread(new ThreadStart(MsgRecvThread));
            m_threadRecvMsg.Start();
            Message msg = new Message(System.Text.Encoding.ASCII.GetBytes("status"));
            m_msgQSend.Send(msg);
        }

        public override void DoNext()
        {
            // Only Unready offers enabling ("start"); Preparing, Ready and Connected offer
            // disabling ("close"). This matches the Next caption that PageCallenoEagleEye sets.
            if (m_eST_Status == E_ST_Status.Unready)
            {
                //詢問alarm
                if (MessageBox.Show("是否開啟遠端協助?\n(Are you sure to enable SEE)\n\n(OK:Enter, Cancel:Esc)", "確認(Confirm)", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;
                Message msg = new Message(System.Text.Encoding.ASCII.GetBytes("start"));
                m_msgQSend.Send(msg);
            }
            else
            {
                //詢問alarm
                if (MessageBox.Show("是否關閉遠端協助?\n(Are you sure to disable SEE)\n\n(OK:Enter, Cancel:Esc)", "確認(Confirm)", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;
                Message msg = new Message(System.Text.Encoding.ASCII.GetBytes("close"));
                m_msgQSend.Send(msg);
            }
        }

        public override void DoBack()
        {
            m_bRecvStop = true;
            // Blocks the caller until the loop notices the flag, which takes at most about one 500
            // ms receive wait.
            m_threadRecvMsg.Join();
            fireModeChange(EOperation.MAIN);
        }

        void InitStationMsgQ()
        {
            m_msgQSend = new P2PMessageQueue(false, "StationRead");
            m_msgQRead = new P2PMessageQueue(true, "StationWrite");
        }

        void MsgRecvThread()
        {
            while (!m_bRecvStop)
            {
                Message msg = new Message();
                ReadWriteResult rtnResult = m_msgQRead.Receive(msg, 500);
                // Every result other than Timeout is decoded as a reply.
                if (rtnResult != ReadWriteResult.Timeout)
                {
                    byte[] btMsg = msg.MsgContent;
                    String szMsg = System.Text.Encoding.ASCII.GetString(btMsg, 0, btMsg.Length);
                    // The comparison is exact and case-sensitive. For example, "Ready" sets the
                    // status, while "1234" becomes the password and leaves the status unchanged.
                    if (String.Compare(szMsg, "Unready") == 0) m_eST_Status = E_ST_Status.Unready;
                    else if (String.Compare(szMsg, "Preparing") == 0) m_eST_Status = E_ST_Status.Preparing;
                    else if (String.Compare(szMsg, "Ready") == 0) m_eST_Status = E_ST_Status.Ready;
                    else if (String.Compare(szMsg, "Connected") == 0) m_eST_Status = E_ST_Status.Connected;
                    else m_szPassword = szMsg;
                    // The page is refreshed after every reply, including replies that only carry a
                    // password.
                    firePageChange(EPageId.CALLENO_EAGLE_EYE, new object[] { m_eST_Status, m_szPassword });
                }
            }
        }

    } // class
} // namespace

/*
 * Recognises a fixed key sequence typed one key at a time: each key given to StateMachine is
 * compared with the key expected at the current position. A match moves one step forward, and the
 * last key runs the handler and starts over. A mismatch resets progress, except that a mismatching
 * key equal to the first key counts as a fresh start.
 */
using System.Windows.Forms;

namespace Calleno.MMICommon.Tools
{
    class CmdKeys
    {
        //------------------------------------
        private Keys[] m_Keys;
        private int m_nKeyState;
        private Handler m_Cmd;


        public CmdKeys(Handler cmd, Keys[] keys)
        {
            this.m_nKeyState = 0;
            this.m_Cmd = cmd;
            this.m_Keys = keys;
        }


        public void StateMachine(KeyEventArgs e)
        {

            if (e.KeyCode == this.m_Keys[this.m_nKeyState])
            {
                this.ProNext(e);
            }
            else
            {
                this.ProError(e);
            }
        }


        private void ProNext(KeyEventArgs e)
        {
            // jump into last key.
            if (this.m_nKeyState == this.m_Keys.Length - 1)
            {
                this.m_Cmd();
                this.m_nKeyState = 0;
                return;
            }

            this.m_nKeyState++;
           
        }


        private void ProError(KeyEventArgs e)
        {
            // For sequence A,B,C, typing A,A leaves the state at 1, so B then C still completes
            // the command.
            if (e.KeyCode == this.m_Keys[0])
            {
                this.m_nKeyState = 1;
                return;
            }

            this.m_nKeyState = 0;
        }


       
        public delegate void Handler();
    }
}

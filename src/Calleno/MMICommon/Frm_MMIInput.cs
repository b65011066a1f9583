/*
 * A small modal text-entry dialog. The caller fills the prompt, title, default text and position
 * with SetLayout, may mask the text with SetPasswordChar, and reads InputValue after the dialog
 * closes. The OK and Cancel buttons close it through btn_Click. The Enter/F1 and Esc/F2 keys close
 * it through btn_KeyUp, and only when the key went down and came up on one of the dialog's own
 * controls. Key-ups that arrive within 500 ms of ActionArriveTimeTick are ignored. The Load
 * handler resets DialogResult to None.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calleno.MMICommon
{
    internal class Frm_MMIInput : Form
    {
        #region
        Label m_labPrompt;
        Button m_btnOk, m_btnCancel;
        TextBox m_txtInputValue;
        /// <summary>
        /// Tick count masked to a non-negative value. CreateScreen sets it to the creation time,
        /// and the ActionArriveTimeTick setter can replace it. btn_KeyUp measures its 500 ms window
        /// from this value.
        /// </summary>
        int m_nActionArriveTimeTick;
        /// <summary>
        /// Set by a key-down on the text box or either button, and cleared once a key-up outside
        /// the 500 ms window is handled. A key-up with no earlier key-down on these controls is
        /// therefore ignored.
        /// </summary>
        bool m_bkeyDownOnly;
        #endregion


        #region
        public Frm_MMIInput()
        {
            InitializeComponent();
            CreateScreen();
        }
        /// <summary>
        /// 鍵盤動作到達時才觸發按鍵事件
        /// 此值由MMIInput._InputBox進行設定
        /// </summary>
        public int ActionArriveTimeTick { set { m_nActionArriveTimeTick = value; } }

        /// <summary>
        /// The constructor places the form at (150,150); the nX, nY given here replace that
        /// position.
        /// </summary>
        public void SetLayout(string szPrompt, string szTitle, string szDefault, int nX, int nY)
        {
            m_labPrompt.Text = szPrompt;
            m_txtInputValue.Text = szDefault;
            Text = szTitle;
            Location = new Point(nX, nY);
        }
        /// <summary>
        /// 繼MMIInput._InputBox之後可取得InputValue
        /// </summary>
        public string InputValue
        {
            get
            {
                return m_txtInputValue.Text;
            }
            set
            {
                m_txtInputValue.Text = value;
            }
        }

        /// <summary>
        /// 設定密碼字元
        /// </summary>
        public char SetPasswordChar(char PChar)
        {
            // Returns the previous mask character so the caller can put it back later; in
            // WinForms, '\0' means the text is shown unmasked.
            char OldPWD = m_txtInputValue.PasswordChar;
            m_txtInputValue.PasswordChar = PChar;
            return OldPWD;
        }
        #endregion


        #region  
        /// <summary>
        /// Runs before CreateScreen, which later replaces the 292x273 client size with 292x123.
        /// </summary>
        void InitializeComponent()
        {
            ClientSize = new System.Drawing.Size(292, 273);
            Text = "Title";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }
        #endregion


        #region
        void CreateScreen()
        {
            // Clearing the sign bit keeps this value and the key-up reading in the same
            // non-negative range, so their difference can be compared with 500.
            m_nActionArriveTimeTick = Environment.TickCount & int.MaxValue;

            m_labPrompt = new Label();
            m_txtInputValue = new TextBox();
            m_btnOk = new Button();
            m_btnCancel = new Button();
            //
            //MMI_LabelText m_labPrompt
            //
            m_labPrompt.Location = new System.Drawing.Point(16, 8);
            m_labPrompt.Size = new System.Drawing.Size(260, 24);
            m_labPrompt.Font = new System.Drawing.Font("Times New Roman", 12, FontStyle.Regular);
            m_labPrompt.Text = "Prompt";
            //
            //MMI_InputBox m_txtInputValue
            //
            m_txtInputValue.Location = new System.Drawing.Point(16, 48);
            m_txtInputValue.Size = new System.Drawing.Size(260, 27);
            m_txtInputValue.Font = new System.Drawing.Font("Times New Roman", 12, FontStyle.Regular);
            m_txtInputValue.Text = "";
            // The text box shares the key handlers, so pressing Enter while typing confirms the
            // input.
            m_txtInputValue.KeyDown += new KeyEventHandler(btn_KeyDown);
            m_txtInputValue.KeyUp += new KeyEventHandler(btn_KeyUp);
            //
            //MMI_Button m_btnOk
            //
            m_btnOk.Location = new System.Drawing.Point(140, 90);
            m_btnOk.Size = new System.Drawing.Size(60, 27);
            m_btnOk.Text = "OK";
            // Both buttons share btn_Click, which tells them apart by their caption.
            m_btnOk.Click += new EventHandler(btn_Click);
            m_btnOk.KeyDown += new KeyEventHandler(btn_KeyDown);
            m_btnOk.KeyUp += new KeyEventHandler(btn_KeyUp);
            //
            //MMI_Button m_btnCancel
            //
            m_btnCancel.Location = new System.Drawing.Point(216, 90);
            m_btnCancel.Size = new System.Drawing.Size(60, 27);
            m_btnCancel.Text = "Cancel";
            m_btnCancel.Click += new EventHandler(btn_Click);
            m_btnCancel.KeyDown += new KeyEventHandler(btn_KeyDown);
            m_btnCancel.KeyUp += new KeyEventHandler(btn_KeyUp);
            //
            //MMI_Input_KeyPad
            //
            ClientSize = new System.Drawing.Size(292, 123);
            Location = new System.Drawing.Point(150, 150);
            Controls.Add(m_txtInputValue);
            Controls.Add(m_btnCancel);
            Controls.Add(m_btnOk);
            Controls.Add(m_labPrompt);
            // 三種IME 改變都會觸發Load
            Load += new EventHandler(MMI_Input_Load);
        }

        /// <summary>
        /// Clears any result left from earlier, so the outcome reflects only what happens while the
        /// dialog is shown.
        /// </summary>
        private void MMI_Input_Load(object sender, EventArgs e)
        {
            DialogResult = DialogResult.None;
        }
        /// <summary>
        /// 防止鍵產自己開啟的Dialog KeyUp造成無限loop為備案　正常操作的判斷為event procedure 的參數 e.KeyCode 　
        /// </summary>
        void btn_KeyDown(object sender, KeyEventArgs e)
        {
            m_bkeyDownOnly = true;
        }

        void btn_KeyUp(object sender, KeyEventArgs e)
        {
            //        強制導到此form的event - IME壞得不一樣時會有不同的狀況
            //        ex:新注音會觸發2次(因為組鍵碼需時故close慢半拍)
            //        故把Tick小於某時間的不process,差到微時秒了　還有 (key down+key up) 只能觸發(key up)
            //        不管IME or 直接Enter, 所以真的是客戶端才意圖操控UI的才會進入button event handler

            int ActionTime = Environment.TickCount & int.MaxValue;
            // Example: arrive tick 10000, key-up at 10400 gives 400, so the key-up is ignored and
            // the key-down flag stays set; a key-up at 10600 gives 600 and is processed.
            if ((ActionTime - m_nActionArriveTimeTick) > 500)
            {
                if (m_bkeyDownOnly)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Return: //Enter 
                        case Keys.F1:
                            DialogResult = DialogResult.OK;
                            Close();
                            break;
                        case Keys.Escape:
                        case Keys.F2:
                            DialogResult = DialogResult.Cancel;
                            Close();
                            break;
                        default:
                            break;
                    }
                }
                // Cleared for every processed key-up, unhandled keys included, so each action
                // needs a fresh key-down.
                m_bkeyDownOnly = false;
            }
            return;
        }


        void btn_Click(object sender, EventArgs e)
        {
            // Captions other than "OK" and "Cancel" leave DialogResult unchanged, but the form
            // still closes.
            if (((Button)sender).Text == "OK")
                DialogResult = DialogResult.OK;
            else if (((Button)sender).Text == "Cancel")
                DialogResult = DialogResult.Cancel;

            Close();
        }


        /// <summary>
        /// Handles on-screen keypad buttons by caption. "&lt;-" deletes the last character, and any
        /// other caption is appended. The caret is then moved to the end and focus returns to the
        /// text box.
        /// </summary>
        void m_btnKeypad_Click(object sender, EventArgs e)
        {
            string sTemp = ((Button)sender).Text;
            if (sTemp == "<-")
            {
                try
                {
                    // On empty text, Substring(0, -1) throws; the empty catch turns the backspace
                    // into a no-op.
                    m_txtInputValue.Text = m_txtInputValue.Text.Substring(0, (m_txtInputValue.Text.Length - 1));
                    m_txtInputValue.SelectionStart = m_txtInputValue.Text.Length;
                }
                catch { }
            }
            else
            {
                try
                {
                    m_txtInputValue.Text += sTemp;
                    m_txtInputValue.SelectionStart = m_txtInputValue.Text.Length;
                }
                catch { }
            }

            m_txtInputValue.Focus();
        }
        #endregion
    }

}

/*
 * The remote-assist page. It has fixed labels for the serial number, the connection status and the
 * password, and two stacked panels behind them. Layout receives [status, password] from
 * OperationCallenoEagleEye and from these sets the status text and color, the Next caption and the
 * password shown.
 */
using Calleno.MMICommon;
using System.Drawing;
using System.Windows.Forms;
using SystemAgent.plugin;
namespace SystemAgent.Page
{
	public class PageCallenoEagleEye : PageBase
    {
        /// <summary>
        /// Controls added earlier stay in front, so the labels sit over m_panBackUp, which sits 2
        /// px inside the larger blue m_panBackDown and leaves a blue frame around it.
        /// </summary>
        Panel m_panBackDown;
        Panel m_panBackUp;
        Label m_lblSerialNo;
        Label m_lblSerialNoText;
        Label m_lblSEEStatus;
        Label m_lblSEEStatusText;
        Label m_lblSEEPassword;
        Label m_lblSEEPasswordText;
        /// <summary>
        /// The password currently shown; it starts as "----".
        /// </summary>
        string m_szPassword = "----";
        public PageCallenoEagleEye(EPageId pgIndex)
            : base(pgIndex)
        {
        }

        override public void InitializeComponent()
        {
            base.InitializeComponent();
            //=======================================
            btnBack.Text = "離開(Exit)";

            lblPageHint = new Label();
            lblPageHint.Location = new Point(90, 30);
            lblPageHint.Size = new Size(400, 30);
            lblPageHint.Text = "遠端協助(Calleno Eagle Eye)";
            lblPageHint.Font = UIUtility._Font.Arial_16B;
            lblPageHint.ForeColor = Color.RoyalBlue;
            lblPageHint.TextAlign = ContentAlignment.TopCenter;
            this.Controls.Add(lblPageHint);

            m_lblSerialNo = new Label();
            m_lblSerialNo.Location = new Point(60, 80);
            m_lblSerialNo.Size = new Size(250, 25);
            m_lblSerialNo.Text = "控制器序號(Serial No.):";
            m_lblSerialNo.Font = UIUtility._Font.Arial_14;
            this.Controls.Add(m_lblSerialNo);

            m_lblSerialNoText = new Label();
            m_lblSerialNoText.Location = new Point(320, 80);
            m_lblSerialNoText.Size = new Size(200, 25);
            m_lblSerialNoText.Font = UIUtility._Font.Arial_14;
            this.Controls.Add(m_lblSerialNoText);

            m_lblSEEStatus = new Label();
            m_lblSEEStatus.Location = new Point(60, 130);
            m_lblSEEStatus.Size = new Size(250, 25);
            m_lblSEEStatus.Text = "連線狀態(SEE Status):";
            m_lblSEEStatus.Font = UIUtility._Font.Arial_14;
            this.Controls.Add(m_lblSEEStatus);

            m_lblSEEStatusText = new Label();
            m_lblSEEStatusText.Location = new Point(320, 130);
            m_lblSEEStatusText.Size = new Size(200, 25);            
            m_lblSEEStatusText.Font = UIUtility._Font.Arial_14;
            this.Controls.Add(m_lblSEEStatusText);

            m_lblSEEPassword = new Label();
            m_lblSEEPassword.Location = new Point(60, 180);
            m_lblSEEPassword.Size = new Size(250, 25);
            m_lblSEEPassword.Text = "連線密碼(SEE Password):";
            m_lblSEEPassword.Font = UIUtility._Font.Arial_14;
            this.Controls.Add(m_lblSEEPassword);

            m_lblSEEPasswordText = new Label();
            m_lblSEEPasswordText.Location = new Point(320, 180);
            m_lblSEEPasswordText.Size = new Size(200, 25);
            m_lblSEEPasswordText.Font = UIUtility._Font.Arial_14;
            this.Controls.Add(m_lblSEEPasswordText);

            m_panBackUp = new Panel();
            m_panBackUp.Location = new Point(32, 44);
            m_panBackUp.Size = new Size(696, 196);
            m_panBackUp.BackColor = UIUtility._Color.PageBack;
            this.Controls.Add(m_panBackUp);


            m_panBackDown = new Panel();
            m_panBackDown.Location = new Point(30, 42);
            m_panBackDown.Size = new Size(700, 200);
            m_panBackDown.BackColor = Color.Blue;
            this.Controls.Add(m_panBackDown);
        }

        public override void Layout(EOperation OpMode, object[] data)
        {
            // The serial number is read again on every Layout.
            m_lblSerialNoText.Text = SystemInfo.SerialNo;

            // data[0] must be a boxed E_ST_Status, or the unboxing cast throws; data[1] is read
            // only for Ready and Connected.
            switch ((E_ST_Status)data[0])
            {//design for negation.
                case E_ST_Status.Unready:
                    m_lblSEEStatusText.Text = "無法接受連線(Unready)";
                    m_lblSEEStatusText.ForeColor = Color.Gray;
                    // Only Unready shows "Enable", which matches the "start" command
                    // OperationCallenoEagleEye sends in that state.
                    btnNext.Text = "開啟(Enable)";
                    // The password is shown only in Ready and Connected; other states display
                    // "----" whatever text is passed.
                    m_szPassword = "----";
                    break;
                case E_ST_Status.Preparing:
                    m_lblSEEStatusText.Text = "連線準備中(Preparing)...";
                    m_lblSEEStatusText.ForeColor = Color.Gray;
                    btnNext.Text = "關閉(Disable)";
                    m_szPassword = "----";
                    break;
                case E_ST_Status.Ready:
                    m_lblSEEStatusText.Text = "可接受連線(Ready)";
                    m_lblSEEStatusText.ForeColor = Color.DarkOrange;
                    btnNext.Text = "關閉(Disable)";
                    m_szPassword = data[1].ToString();
                    break;
                case E_ST_Status.Connected:
                    m_lblSEEStatusText.Text = "已連線(Connected)";
                    m_lblSEEStatusText.ForeColor = Color.Green;
                    btnNext.Text = "關閉(Disable)";
                    m_szPassword = data[1].ToString();
                    break;         
            }
            // A status outside the four cases leaves the previous status text and password in
            // place.
            m_lblSEEPasswordText.Text = m_szPassword;
        }
    }
}

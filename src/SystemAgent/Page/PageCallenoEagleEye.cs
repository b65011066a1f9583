using Calleno.MMICommon;
using Calleno.MMICommon.Install_Backup;
using System.Windows.Forms;
using System.Drawing;

namespace SystemAgent.Page
{
    public class PageCallenoEagleEye : PageBase
    {
        E_ST_Status m_eST;
        string m_szPassword = "----";
        Label lab_State;
        Label lab_Password;        

        public PageCallenoEagleEye(EPageId pgIndex)
            : base(pgIndex)
        {

        }

        #region overrides
        public override void InitializeComponent()
        {
            base.InitializeComponent();
            lab_State = new Label();
            lab_State.BackColor = System.Drawing.SystemColors.Control;
            lab_State.Location = new System.Drawing.Point(30, 77);
            lab_State.Size = new System.Drawing.Size(640, 100);
            lab_State.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Controls.Add(lab_State);

            lab_Password = new Label();
            lab_Password.BackColor = System.Drawing.SystemColors.Control;
            lab_Password.Location = new System.Drawing.Point(30, 200);
            lab_Password.Size = new System.Drawing.Size(640, 60);
            lab_Password.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Controls.Add(lab_Password);
        }

        /// <summary>
        /// data must hold a status at index 0 and a string at index 1; a missing element throws.
        /// </summary>
        public override void Layout(EOperation OpMode, object[] data)
        {
            E_ST_Status st = (E_ST_Status)data[0];
            string szPass = (string)data[1];

            switch (st)
            {
                case E_ST_Status.Unready:
                    lab_State.Text =  EST_MSG_QueueName.szStatus + "\nUnready\n"+ EST_Name.szUnready;
                    // The access code is shown only in Ready and Connected; other states display
                    // "----" whatever text is passed.
                    m_szPassword = "----";
                    break;
                case E_ST_Status.Preparing:
                    lab_State.Text = EST_MSG_QueueName.szStatus + "\nPreparing\n"+ EST_Name.szPreparing;
                    m_szPassword = "----";
                    break;
                case E_ST_Status.Ready:
                    lab_State.Text = EST_MSG_QueueName.szStatus + "\nReady\n"+ EST_Name.szReady;
                    m_szPassword = szPass;
                    break;
                case E_ST_Status.Connected:
                    lab_State.Text = EST_MSG_QueueName.szStatus + "\nConnected";
                    m_szPassword = szPass;
                    break;
                // An unknown status leaves the label and the last code as they were.
                default:
                    break;
            }
            lab_Password.Text = EST_MSG_QueueName.szPassword + ":\n" + m_szPassword;
        }
        #endregion
    }
}

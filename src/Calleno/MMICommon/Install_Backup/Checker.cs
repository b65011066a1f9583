/*
 * Replaces the checker executable with a newer staged copy, then runs it and reports its exit
 * code. Call Update before Execute so the run uses whichever copy has the higher version.
 * ErrorMessage is filled only when Execute sees a positive exit code and the message file exists.
 */
using System.Diagnostics;
using System.IO;


namespace Calleno.MMICommon.Install_Backup
{
    public class Checker
    {

        /// <summary>
        /// Exit codes map onto these values: 0 is success, and any code above 0 makes Execute load
        /// the message file.
        /// </summary>
        public enum Err
        {
            Success = 0,
            UnzipFail,
            Unknow
        }

        private const string m_szChecker       = @"DiskC\Shared\Dotnet\Checker.exe";
        private const string m_szCheckerNew     = @"DiskC\Shared\Dotnet\Checker.new";
        private const string m_szCheckerMsg     = @"CheckerMsg.txt";

        /// <summary>
        /// Assigned only in ReadErrorMsg and never reset, so a later successful run still reports
        /// the earlier text.
        /// </summary>
        private string m_szErrMsg               = "";

        public string NewName
        {
            get
            {
                return m_szCheckerNew;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return m_szErrMsg;
            }
        }

        public Checker()
        {

        }

        public void Update()
        {
            //Update Checker
            System.Version Ver1 =
                Calleno.MMICommon.Tools.Disk.File.GetVersion(m_szChecker);

            System.Version Ver2 =
                Calleno.MMICommon.Tools.Disk.File.GetVersion(m_szCheckerNew);
       
            // For example, a staged 1.2 against a current 1.1 replaces the executable. An equal or
            // older staged copy is deleted so it is not compared again.
            if (Ver2 > Ver1)
                Tools.Disk.File.SafeRename(m_szCheckerNew, m_szChecker);
            else
                Tools.Disk.File.CheckAndRemove(m_szCheckerNew);
        }

        public int Execute()
        {
            Process pstart = Tools.Disk.File.CheckAndExecute(m_szChecker, null);

            // ExitCode is only valid after the process has ended, so this blocks until the checker
            // finishes.
            pstart.WaitForExit();

            int result = pstart.ExitCode;

            // Zero and negative codes skip the message file.
            if (result > (int)Err.Success)
                ReadErrorMsg();

            return result;
        }

        private void ReadErrorMsg()
        {
            if (!System.IO.File.Exists(m_szCheckerMsg))
                return;

            StreamReader txtReader = new StreamReader(m_szCheckerMsg);
            
            m_szErrMsg = txtReader.ReadToEnd();
        
            txtReader.Close();
        }


    }
}

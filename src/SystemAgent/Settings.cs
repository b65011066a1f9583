/*
 * Carries out one command-line action taken from a USB disk and appends its result to
 * \USBDISK\Setting0.out. USB_Start reads up to three positional arguments (action, parameter,
 * extra). DoAction dispatches on the action name to SA backup, restore and install calls, a
 * process launch, an information dump or a network change. Only SET_IP asks for a soft reboot, and
 * the log is written before that reboot.
 */
using System;
using System.Diagnostics;
using System.IO;

using OpenNETCF.Win32;

using Calleno.MMICommon;

namespace SystemAgent
{
    class Settings
    {
        public static void USB_Start(string[] szArgs)
        {
            /*檢查有沒有USB硬碟*/
            if (Directory.Exists("USBDISK") == false)
            {
                return;
            }

            string szAction = "";
            string szParameter = "";
            string szEXT = "";

            // Missing arguments stay empty strings, and anything after the third is ignored.
            for (int i = 0; i < szArgs.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        szAction = szArgs[i];
                        break;
                    case 1:
                        szParameter = szArgs[i];
                        break;
                    case 2:
                        szEXT = szArgs[i];
                        break;
                }
            }

            string filename = "\\USBDISK\\Setting0.out";
            string szOutputMSG = "";
            bool bReBoot = false;

            /*執行指令*/
            bReBoot = DoAction(szAction, szParameter, szEXT, out szOutputMSG);

            /*由於執行程序可能會檔案遺失，因此log輸出要擺在最後*/
            OutputLOG(filename, szOutputMSG);

            /*在OutputLOG寫入資料後再進行開機*/
            if (bReBoot)
            {
                // The reboot comes only after the log is closed, so the SET_IP result is kept.
                Platform.SoftReboot();
            }

        }

        /// <summary>
        /// Returns true only for SET_IP. For EXE, szParameter is the program path and szEXT its
        /// arguments; for SET_IP, szParameter is the field list and szEXT the network adapter name.
        /// </summary>
        private static bool DoAction(string szAction, string szParameter, string szEXT, out string szOutputMSG)
        {
            bool bReBoot = false;
            string strCNO;
            string strBackupName;
            szOutputMSG = "";

            // Action names must match exactly, including case.
            switch (szAction)
            {
                case "EXE":
                    szOutputMSG = StartProcess(szParameter, szEXT);
                    break;

                case "GET_INFO":
                    szOutputMSG = GetInfo();
                    break;

                case "SET_IP":
                    szOutputMSG = SetIPInfo(szParameter, szEXT);
                    bReBoot = true;
                    break;

                case "SB_BACKUP":
                    strCNO = (string)Registry.LocalMachine.GetCNCKeyValue("SerialNo");
                    // This gives <SerialNo>_yyyyMMdd.zip, without the SB_ part that
                    // SBUtility.BackupFileName adds.
                    strBackupName = strCNO + "_" + DateTime.Today.ToString("yyyyMMdd") + ".zip";
                    SA.DoBackupSysData(@"\usbdisk", strBackupName, "", ESelectBackup.BACKUP_EXTERNAL, out szOutputMSG);
                    break;
                case "SB_RESTORE":
                    SA.DoRestoreSysData(@"\usbdisk", szParameter, ESelectRestore.RESTORE_FILE, out szOutputMSG);
                    break;

                case "SW_INSTALL":
                    SA.InstallSoftware(@"\usbdisk", szParameter, true, out szOutputMSG);
                    break;

                case "IMG_INSTALL":
                    SA.InstallImage(@"\usbdisk", szParameter, out szOutputMSG);
                    break;

                default:
                    // szOutputMSG is empty at this point, so this simply sets the text.
                    szOutputMSG += "UNKNOWN ACTION";
                    break;
            }

            return bReBoot;
        }

        private static void OutputLOG(string filename, string msg)
        {
            // Opening in append mode means every run adds a timestamp line, the message and a
            // newline after earlier entries.
            using(StreamWriter sW = new StreamWriter(filename, true))
            {
                sW.WriteLine( DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sW.Write(msg);
                sW.Write("\n");
            }
        }

        private static string StartProcess(string filePath, string parameters)
        {
            string szMSG = "";
            try
            {
                // Blocks until the launched program ends. Success is reported whatever its exit
                // code, and only start or wait failures reach the catch.
                Process process = Process.Start(filePath, parameters);
                process.WaitForExit();                

                szMSG = "Process " + filePath + " Success!";
            }
            catch (Exception ex)
            {
                szMSG = "Error occured : " + ex.Message;
            }

            return szMSG;
        }

        internal static string GetInfo()
        {
            return (ReadWindowsReg() + "\n" + GetIPInfo());
        }

        private static string ReadWindowsReg()
        {
            string strCNO = (string)Registry.LocalMachine.GetCNCKeyValue("SerialNo");
            string strModule = (string)Registry.LocalMachine.GetCNCKeyValue("MachineModule");
            string strMType = (string)Registry.LocalMachine.GetCNCKeyValue("MachineType");
            string strProdVer = (string)Registry.LocalMachine.GetCNCKeyValue("ProductVersion");
            string strKernelVer = (string)Registry.LocalMachine.GetCNCKeyValue("KernelVersion");
            string strImageVer = Platform.NKVer;

            return ("\nSerialNo : " + strCNO
                    + "\nMachineModule : " + strModule
                    + "\nMachineType : " + strMType
                    + "\nProductVersion : " + strProdVer
                    + "\nKernelVersion : " + strKernelVer
                    + "\nImageVersion : " + strImageVer);
        }

        private static string GetIPInfo()
        {
            Calleno.MMICommon.Tools.NetWork net = new Calleno.MMICommon.Tools.NetWork();
            string szMSG = "";

            szMSG += "\nDHCP : " + net.EnableDHCP.ToString();

            // A value of 1 reports the DHCP-assigned settings, anything else the static ones; only
            // the first entry of each list is printed.
            if (net.EnableDHCP == 1)
            {
                szMSG += "\nDHCP IP : " + net.DHCPIPAddress[0];
                szMSG += "\nDHCP Subnet Mask : " + net.DHCPSubnetMask[0];
                szMSG += "\nDHCP DNS : " + net.DHCPDNS[0];
                szMSG += "\nDHCP Default GateWay : " + net.DHCPDefaultGateway[0];
                szMSG += "\nDHCP WINS : " + net.DHCPWINS[0];
            }
            else
            {
                szMSG += "\nIP : " + net.IPAddress[0];
                szMSG += "\nSubnet Mask : " + net.SubnetMask[0];
                szMSG += "\nDNS : " + net.DNS[0];
                szMSG += "\nDefault GateWay : " + net.DefaultGateway[0];
                szMSG += "\nWINS : " + net.WINS[0];
            }

            return szMSG;
        }

        private static string SetIPInfo(string content, string szLAN)
        {   
            string szMSG = "";
            if (content == null) return szMSG;
            
            Calleno.MMICommon.Tools.NetWork net = new Calleno.MMICommon.Tools.NetWork(szLAN);

            // Comma-separated positional fields: DHCP flag, IP, subnet mask, DNS, gateway, WINS.
            // For example, "1" alone sets only DHCP, and fields past the sixth are ignored.
            string[] arrIp = content.Split(',');
            
            szMSG += string.Format("\n Set Network {0}", szLAN);

            for (int i = 0; i < arrIp.Length; i++)
            {
                // Each field is applied on its own, so a bad value such as a non-numeric DHCP flag
                // is logged and the remaining fields are still applied.
                try
                {
                    switch (i)
                    {
                        case 0:
                            net.EnableDHCP = Convert.ToInt32(arrIp[0]);
                            szMSG += "\n Set Enable DHCP = " + net.EnableDHCP.ToString();
                            break;
                        case 1:
                            net.IPAddress = new string[] { arrIp[1] };
                            szMSG += "\n Set IP = " + net.IPAddress[0];
                            break;
                        case 2:
                            net.SubnetMask = new string[] { arrIp[2] };
                            szMSG += "\n Set Subnet Mask = " + net.SubnetMask[0];
                            break;
                        case 3:
                            net.DNS = new string[] { arrIp[3] };
                            szMSG += "\n Set DNS = " + net.DNS[0];
                            break;
                        case 4:
                            net.DefaultGateway = new string[] { arrIp[4] };
                            szMSG += "\n Set Default GateWay = " + net.DefaultGateway[0];
                            break;
                        case 5:
                            net.WINS = new string[] { arrIp[5] };
                            szMSG += "\n Set WINS = " + net.WINS[0];
                            break;
                    }
                }
                catch (Exception ex)
                {
                    szMSG += string.Format("\n Set Failed = {0} ({1})", arrIp[i], ex.Message);
                }
            }
            return szMSG;
        }
    }

}

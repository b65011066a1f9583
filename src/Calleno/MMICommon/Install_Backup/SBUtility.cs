/*
 * Builds the lists of files a system backup collects from DiskC/DiskC2 and from DiskA, pairing
 * each source path with its path inside the zip. It also holds the folders and name patterns used
 * to find restore archives. ProcessDiskCFileList and ProcessDiskAFileList append to the caller's
 * list through the per-type Process helpers and the shared CheckAndAddtoList/GetAllSubFiles
 * helpers. Building the DiskC list has side effects: it writes OpenInstaller.new and SB.new copies
 * beside the originals so they are archived under those names, and DeleteTempFiles later removes
 * SB.new. Backup and BackupFileName produce the dated default archive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;


using Calleno.MMICommon;
using Calleno.MMICommon.BackupRestore;
using Calleno.MMICommon.Tools;
using SystemAgent;
using SystemAgent.plugin;

namespace Calleno.MMICommon.Install_Backup
{
    class SBUtility
    {
        private static string m_Dir_DiskC   = @"\DiskC\SB\";
        private static string m_Dir_DiskA   = @"\DiskA\SB\";
        /// <summary>
        /// Each '?' matches one character, so the eight of them take the yyyyMMdd day written by
        /// BackupFileName.
        /// </summary>
        private static string m_FileFilter = "SB_????????.zip";
        /// <summary>
        /// External archives carry a serial-number prefix and an underscore before the same SB_
        /// name.
        /// </summary>
        private static string m_ExFileFilter = "*_SB_????????.zip";
        private static string m_PackageXML = "OpenInstallerConfigurationFile.xml";


        #region property
        public static string Dir_DiskC
        {
            get
            {
                return m_Dir_DiskC;
            }
        }

        public static string Dir_DiskA
        {
            get
            {
                return m_Dir_DiskA;
            }
        }

        public static string FileFilter
        {
            get
            {
                return m_FileFilter;
            }
        }

        public static string ExFileFilter
        {
            get
            {
                return m_ExFileFilter;
            }
        }

        public static string PackageXML
        {
            get
            {
                return m_PackageXML;
            }
        }

        /// <summary>
        /// Internal backups go to DiskA, so they are offered only when that folder exists.
        /// </summary>
        public static bool bCanInternalBackup
        {
            get
            {
                return Directory.Exists(@"\DiskA");
            }
        }

        /// <summary>
        /// The folders cross over: restoring DiskC looks for archives in DiskA\SB, and restoring
        /// DiskA looks in DiskC\SB.
        /// </summary>
        public static bool bCanRestoreDiskC
        {
            get
            {
                return ExistRestoreFile(Dir_DiskA);
            }
        }


        public static bool bCanRestoreDiskA
        {
            get
            {
                return ExistRestoreFile(Dir_DiskC);
            }
        }


        #endregion property


        #region Function

        /// <summary>
        /// List order is the order of the calls below. Files under \DiskC\Shared\Windows end up
        /// listed twice: once stripped to \Windows... by the Windows pass, and once at their full
        /// path by the Shared pass.
        /// </summary>
        public static void ProcessDiskCFileList(List<PathPair> DiskC_Files)
        {
            ProcessWindowsFileList(DiskC_Files);
            ProcessSharedFileList(DiskC_Files);
            ProcessOpenCNCFileList(DiskC_Files);

            GetAllSubFiles(DiskC_Files, @"\DiskC\OCRes");
            GetAllSubFiles(DiskC_Files, @"\DiskC\StdMMIRes");
            GetAllSubFiles(DiskC_Files, @"\DiskC\PrdMMIRes");
            
            CheckAndAddtoList(@"\DiskC\CEINIT.XML", DiskC_Files);
            
            CheckAndAddtoList(@"\DiskC\OCUp.exe", DiskC_Files);
            CheckAndAddtoList(@"\DiskC\OCDown.exe", DiskC_Files);

            CheckAndAddtoList(@"\DiskC\welock.exe", DiskC_Files);

            // SB.exe is archived as its SB.new copy rather than under its own name.
            ProcessSBFile(DiskC_Files);
            CheckAndAddtoList(@"\DiskC2\OpenCNC\User\Registry.Dat", DiskC_Files);
            // OPLog files from DiskC and DiskC2 get distinct zip names through the disk prefix, so
            // they do not collide.
            ProcessOPLogFileList(DiskC_Files, @"\DiskC");
            ProcessOPLogFileList(DiskC_Files, @"\DiskC2");
            ProcessBootPictureFileList(DiskC_Files);
            //MMI data
            GetAllSubFiles(DiskC_Files, @"\DiskC\SysData");
            GetAllSubFiles(DiskC_Files, @"\DiskC2\SysData");
            GetAllSubFiles(DiskC_Files, @"\DiskC\MakerData");
            GetAllSubFiles(DiskC_Files, @"\DiskC2\MakerData");
            GetAllSubFiles(DiskC_Files, @"\DiskC\MachineData");
            GetAllSubFiles(DiskC_Files, @"\DiskC2\MachineData");

            // Only subfolders of Fonts are collected, not files lying directly in \DiskC\Fonts.
            // Directory.GetDirectories throws DirectoryNotFoundException if \DiskC\Fonts is
            // missing.
            string[] dirList = Directory.GetDirectories(@"\DiskC\Fonts");
            for (int i = 0; i < dirList.Length; ++i)
            {
                GetAllSubFiles(DiskC_Files, dirList[i]);
            }
        }

        public static void ProcessDiskAFileList(List<PathPair> DiskA_Files)
        {
            CheckAndAddtoList(@"\DiskA\OpenCNC\User\Registry.Dat", DiskA_Files);
            ProcessOPLogFileList(DiskA_Files, @"\DiskA");
            GetAllSubFiles(DiskA_Files, @"\DiskA\SysData");
            GetAllSubFiles(DiskA_Files, @"\DiskA\MachineData");
        }

        /// <summary>
        /// Returns true when the folder exists and holds at least one file matching FileFilter. The
        /// serial-prefixed external pattern is not tested here.
        /// </summary>
        private static bool ExistRestoreFile(string strDir)
        {
            if (Directory.Exists(strDir) == false)
            {
                return false;
            }

            string[] files = Directory.GetFiles(strDir, FileFilter);

            if (files.Length > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Backs up to the default file (external: in \USBDISK); true when it succeeded.
        /// </summary>
        public static bool Backup(ESelectBackup eSelect, ref string szErrMsg)
        {
            // An internal backup passes an empty path. Success is judged only by an empty error
            // message from SA.DoBackupSysData.
            string szPath = eSelect == ESelectBackup.BACKUP_EXTERNAL ? @"\USBDISK" : "";
            SA.DoBackupSysData(szPath, BackupFileName(eSelect), "", eSelect, out szErrMsg);
            return szErrMsg.Length == 0;
        }

        /// <summary>
        /// The default backup name of the day: SB_yyyyMMdd.zip (FileFilter), external
        /// &lt;SerialNo&gt;_SB_yyyyMMdd.zip (ExFileFilter).
        /// </summary>
        public static string BackupFileName(ESelectBackup eSelect)
        {
            // DateTime.Today means every backup made on the same day gets the same name.
            string szName = "SB_" + DateTime.Today.ToString("yyyyMMdd") + ".zip";
            return eSelect == ESelectBackup.BACKUP_EXTERNAL ? SystemInfo.SerialNo + "_" + szName : szName;
        }

        public static void DeleteTempFiles()
        {
            Tools.Disk.File.CheckAndRemove(@"\DiskC\SB.new");
        }

        public static void DeleteTempDirs(string szDirPath)
        {
            Tools.Disk.Dir.CheckAndRemove(Path.Combine(szDirPath, "SystemInfoTxt"));
            Tools.Disk.Dir.CheckAndRemove(Path.Combine(szDirPath, "DriverParam"));
        }
        #endregion Function

        #region Process One File Type
        /// <summary>
        /// Windows 資料夾內的檔案全部備份
        /// </summary>
        /// <param name="Disk_Files"></param>
        private static void ProcessWindowsFileList(List<PathPair> Disk_Files)
        {
            List<string> lsPathFiles = new List<string>();
            #region get List All Files
            Tools.Disk.GetAllSubFiles(lsPathFiles, @"\DiskC\Shared\Windows");
            #endregion get List All Files

            #region Add To List
            for (int i = 0; i < lsPathFiles.Count; ++i)
            {
                string CNCPath = lsPathFiles[i];
                // For example, \DiskC\Shared\Windows\a.dll is stored as \Windows\a.dll. Replace is
                // case-sensitive, so a path listed in another case keeps its full form.
                string ZipPath = CNCPath.Replace(@"\DiskC\Shared", "");

                if (File.Exists(lsPathFiles[i]))
                    Disk_Files.Add(new PathPair(CNCPath, ZipPath));
            }
            #endregion Add To List
        }

        /// <summary>
        /// Shared 資料夾內的檔案全部備份, 除了 OpenInstaller.exe (改用新檔名備份)
        /// </summary>
        /// <param name="Disk_Files"></param>
        private static void ProcessSharedFileList(List<PathPair> Disk_Files)
        {
            List<string> lsPathFiles        = new List<string>();
            List<string> lsDeleteFiles      = new List<string>();
            // Both targets are lowered so the comparison below ignores case.
            string szOpenInstaller          = @"\DiskC\Shared\Dotnet\OpenInstaller.exe".ToLower();
            string szOpenInstallerNew       = @"\DiskC\Shared\Dotnet\OpenInstaller.new".ToLower();

            #region Get All Shared Files

            Tools.Disk.GetAllSubFiles(lsPathFiles, @"\DiskC\Shared");

            #endregion Get All Shared Files

            #region Remove OpenInstaller.exe
            //所有檔案夾內檔案去除OpenInstaller.exe
            for (int i = 0; i < lsPathFiles.Count; ++i)
            {
                string szPathFile = lsPathFiles[i];
                string szPathFileLower = szPathFile.ToLower();

                // Any existing .new copy is dropped along with the .exe; the .exe is added back
                // below as a fresh .new copy.
                if (szPathFileLower == szOpenInstaller || szPathFileLower == szOpenInstallerNew)
                    lsDeleteFiles.Add(szPathFile);
            }

            // Removal waits until the scan is done so the list is not shrunk while it is being
            // indexed.
            for (int i = 0; i < lsDeleteFiles.Count; ++i)
            {
                lsPathFiles.Remove(lsDeleteFiles[i]);
            }

            #endregion Remove OpenInstaller.exe

            #region Add To List
            for (int i = 0; i < lsPathFiles.Count; ++i)
            {
                Disk_Files.Add(new PathPair(lsPathFiles[i], lsPathFiles[i]));
            }

            //用新檔名塞入OPenInstaller.exe
            if (File.Exists(@"\DiskC\Shared\Dotnet\OpenInstaller.exe"))
            {
                // The copy overwrites any earlier .new file. If OpenInstaller.exe is missing, no
                // OpenInstaller entry is added at all, because an old .new file was excluded
                // above.
                File.Copy(@"\DiskC\Shared\Dotnet\OpenInstaller.exe", @"\DiskC\Shared\Dotnet\OpenInstaller.new", true);
                Disk_Files.Add(new PathPair(@"\DiskC\Shared\Dotnet\OpenInstaller.new", @"\DiskC\Shared\Dotnet\OpenInstaller.new"));
            }
            #endregion Add To List
        }

        /// <summary>
        /// OpenCNC 資料夾掃描.  除了OPLog 使用特別方式備份
        /// </summary>
        /// <param name="Disk_Files"></param>
        private static void ProcessOpenCNCFileList(List<PathPair> Disk_Files)
        {
            List<string> lsPathFiles = new List<string>();
            List<string> lsDeleteFiles = new List<string>();
            // Digits 0 to 2 are appended to this prefix in the loop below.
            string szOPLog = @"\DiskC\OpenCNC\User\OPLog.".ToLower();

            #region Get All OpenCNC Files

            Tools.Disk.GetAllSubFiles(lsPathFiles, @"\DiskC\OpenCNC");
            
            #endregion Get All OpenCNC Files

            #region Remove OPLog
            //所有檔案夾內檔案去除OPLog
            for (int i = 0; i < lsPathFiles.Count; ++i)
            {
                string szPathFile           = lsPathFiles[i];
                string szPathFileLower      = szPathFile.ToLower();
                // Only OPLog.0, OPLog.1 and OPLog.2 are removed here; ProcessOPLogFileList adds
                // those three back with renamed zip paths.
                for (int jj = 2; jj >= 0; --jj)
                {
                    if (szPathFileLower == szOPLog + jj)
                        lsDeleteFiles.Add(szPathFile);
                }
            }

            for (int i = 0; i < lsDeleteFiles.Count; ++i)
            {
                lsPathFiles.Remove(lsDeleteFiles[i]);
            }

            #endregion Remove OPLog

            #region Add To List
            for (int i = 0; i < lsPathFiles.Count; ++i)
            {
                Disk_Files.Add(new PathPair(lsPathFiles[i], lsPathFiles[i]));
            }
            #endregion Add To List
        }

        private static void ProcessSBFile(List<PathPair> Disk_Files)
        {
            string strSBIn = @"\DiskC\SB.exe";
            string strSBNew = @"\DiskC\SB.new";

            Tools.Disk.File.CopyFile(strSBIn, strSBNew, false, true);
            Disk_Files.Add(new PathPair(strSBNew, strSBNew));
        }

        private static void ProcessOPLogFileList(List<PathPair> Disk_Files, string srcDisk)
        {
            List<string> lsPathFiles = new List<string>();
            string szOPLog = srcDisk + @"\OpenCNC\User\OPLog.";

            // Checks OPLog.2, then OPLog.1, then OPLog.0, and adds only the files that exist.
            for (int jj = 2; jj >= 0; --jj)
            {
                string szFilePath = szOPLog + jj.ToString();
                string ZipPath;
                if (File.Exists(szFilePath))
                {
                    // The zip path is "\OPLog" + srcDisk + "_" + name. For
                    // \DiskC2\OpenCNC\User\OPLog.1, this gives \OPLog\DiskC2_OPLog.1 when
                    // NameAndExt yields OPLog.1.
                    ZipPath = @"\OPLog" + srcDisk + "_" + Tools.Disk.File.NameAndExt(szFilePath);
                    Disk_Files.Add(new PathPair(szFilePath, ZipPath));
                }
            }

        }

        private static void ProcessBootPictureFileList(List<PathPair> Disk_Files)
        {
            string filePath = @"\DiskC\Bootcepc.bmp";
            string ZipPath = @"\BootPicture\Bootcepc.bmp";  //還原時的路徑

            if (!Tools.Disk.File.Exist(filePath))
                return;

            Disk_Files.Add(new PathPair(filePath, ZipPath));
        }

        #endregion Process One File Type

        #region Process Common Part

        /// <summary>
        /// The file keeps its own path as the zip path, and nothing is added if it does not exist.
        /// </summary>
        private static void CheckAndAddtoList(string strFile, List<PathPair> Files)
        {
            if (File.Exists(strFile))
            {
                Files.Add(new PathPair(strFile, strFile));
            }
        }

        /// <summary>
        /// Every file found under strDir is stored in the zip at its original path.
        /// </summary>
        private static void GetAllSubFiles(List<PathPair> Files, string strDir)
        {
            List<string> lstStr = new List<string>();

            Disk.GetAllSubFiles(lstStr, strDir);

            foreach (string strfile in lstStr)
            {
                Files.Add(new PathPair(strfile, strfile));
            }
        }

        #endregion Process Common Part

    }

}

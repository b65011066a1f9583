using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

using Calleno.MMICommon.BackupRestore;
using Calleno.MMICommon.Install_Backup;
using Calleno.MMICommon.Tools;

namespace SystemAgent
{
    /// <summary>
    /// The system functions behind the operations and the USB command mode: backup and restore of
    /// the system data, software and image install, resource removal and reinstall. Backups and
    /// packages are zip files whose entries name the path that they are restored to.
    /// </summary>
    static class SA
    {
        private const string m_SWBackupDir = @"\DiskA\SWBackup";
        private const string m_NKImage = @"\DiskC\NK.bin";
        private static readonly StringCodec m_Codec = StringCodec.Default.WithZipArchiveCommentEncoding(Encoding.UTF8);

        #region Backup and restore
        /// <summary>
        /// Internal backup keeps each disk's files on the other disk; external backup writes one
        /// file to szPath. szMsg stays empty on success.
        /// </summary>
        public static void DoBackupSysData(string szPath, string szName, string szComment, ESelectBackup eSelect, out string szMsg)
        {
            szMsg = "";
            List<PathPair> DiskC_Files = new List<PathPair>();
            List<PathPair> DiskA_Files = new List<PathPair>();
            try
            {
                switch (eSelect)
                {
                    case ESelectBackup.BACKUP_INTERNAL:
                        SBUtility.ProcessDiskCFileList(DiskC_Files);
                        SBUtility.ProcessDiskAFileList(DiskA_Files);
                        Zip(SBUtility.Dir_DiskA + szName, szComment, DiskC_Files);
                        Zip(SBUtility.Dir_DiskC + szName, szComment, DiskA_Files);
                        break;
                    case ESelectBackup.BACKUP_EXTERNAL:
                        SBUtility.ProcessDiskCFileList(DiskC_Files);
                        SBUtility.ProcessDiskAFileList(DiskC_Files);
                        Zip(szPath + "\\" + szName, szComment, DiskC_Files);
                        break;
                    default:
                        szMsg = "請選擇備份位置(Please select where to backup.)";
                        break;
                }
            }
            catch (Exception ex)
            {
                szMsg = "系統備份失敗(System backup failed): " + ex.Message;
            }
            SBUtility.DeleteTempFiles();
        }

        /// <summary>
        /// Restores szPath\szName, or the newest internal backup of DiskC or DiskA.
        /// </summary>
        public static bool DoRestoreSysData(string szPath, string szName, ESelectRestore eSelect, out string szMsg)
        {
            string szFile = eSelect == ESelectRestore.RESTORE_FILE ? szPath + "\\" + szName : FindBackupFile(eSelect);
            if (szFile == null)
            {
                szMsg = "找不到備份檔(No backup file found.)";
                return false;
            }
            return Unpack(szFile, out szMsg);
        }

        /// <summary>
        /// The newest automatic backup of the source and its comment; "" for both when there is none.
        /// </summary>
        public static void GetABFileInfo(ESelectRestore eSelect, ref string szPath, ref string szComment)
        {
            szPath = FindBackupFile(eSelect) ?? "";
            szComment = "";
            if (szPath.Length > 0)
            {
                using (ZipFile zip = new ZipFile(szPath, m_Codec))
                {
                    szComment = zip.ZipFileComment;
                }
            }
        }

        public static bool RunABRestore(ESelectRestore eSelect, string szPath, string szName, ref string szErr)
        {
            return Unpack(szPath, out szErr);
        }
        #endregion Backup and restore

        #region Install
        /// <summary>
        /// Installs a package; with bKeep it also becomes the one package kept for reinstall.
        /// </summary>
        public static void InstallSoftware(string szPath, string szName, bool bKeep, out string szMsg)
        {
            string szFile = szPath + "\\" + szName;
            if (!Unpack(szFile, out szMsg)) return;
            if (bKeep)
            {
                Disk.Dir.CheckAndRemove(m_SWBackupDir);
                Disk.File.CopyFile(szFile, m_SWBackupDir + "\\" + szName, false, true);
            }
            szMsg = "軟體安裝完成(Software installation has finished.)";
        }

        /// <summary>
        /// Puts the image where the boot loader takes it at the next boot.
        /// </summary>
        public static void InstallImage(string szPath, string szName, out string szMsg)
        {
            try
            {
                File.Copy(szPath + "\\" + szName, m_NKImage, true);
                szMsg = "映像檔安裝完成(Image installation has finished.)";
            }
            catch (Exception ex)
            {
                szMsg = "映像檔安裝失敗(Image installation failed): " + ex.Message;
            }
        }

        /// <summary>
        /// The version (file name) of the package kept for reinstall; "" when none is kept.
        /// </summary>
        public static string GetBackupSoftwareVer()
        {
            string szFile = KeptPackage();
            return szFile == null ? "" : Path.GetFileNameWithoutExtension(Disk.File.NameAndExt(szFile));
        }

        public static bool ReInstallSoftware(ref string szErr)
        {
            string szFile = KeptPackage();
            if (szFile == null)
            {
                szErr = "沒有可重新安裝的軟體(No software package is kept for reinstall.)";
                return false;
            }
            if (!Unpack(szFile, out szErr)) return false;
            szErr = "軟體重新安裝完成(Software reinstallation has finished.)";
            return true;
        }
        #endregion Install

        #region Remove
        /// <summary>
        /// Removes everything inside szPath and keeps the folder.
        /// </summary>
        public static void RemoveResDir(string szPath, out string szMsg)
        {
            szMsg = "";
            RemoveResDir(szPath, false, ref szMsg);
        }

        /// <summary>
        /// Removes everything inside szPath, and the folder too with bRemoveFolder; szErr stays as
        /// it is on success.
        /// </summary>
        public static void RemoveResDir(string szPath, bool bRemoveFolder, ref string szErr)
        {
            try
            {
                foreach (string szFile in Directory.GetFiles(szPath))
                {
                    File.Delete(szFile);
                }
                foreach (string szDir in Directory.GetDirectories(szPath))
                {
                    Directory.Delete(szDir, true);
                }
                if (bRemoveFolder)
                {
                    Directory.Delete(szPath);
                }
            }
            catch (Exception ex)
            {
                szErr = "移除失敗(Remove failed): " + ex.Message;
            }
        }
        #endregion Remove

        #region Zip
        private static void Zip(string szFile, string szComment, List<PathPair> Files)
        {
            Directory.CreateDirectory(szFile.Substring(0, szFile.LastIndexOf('\\')));
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(szFile), m_Codec))
            {
                zip.SetComment(szComment);
                foreach (PathPair pair in Files)
                {
                    if (!File.Exists(pair.CNCPath)) continue;
                    ZipEntry entry = new ZipEntry(ZipEntry.CleanName(pair.ZipPath));
                    entry.DateTime = File.GetLastWriteTime(pair.CNCPath);
                    zip.PutNextEntry(entry);
                    using (FileStream fs = File.OpenRead(pair.CNCPath))
                    {
                        fs.CopyTo(zip);
                    }
                }
            }
        }

        /// <summary>
        /// Writes every entry of the zip file back to "\" + its name, overwriting.
        /// </summary>
        private static bool Unpack(string szFile, out string szMsg)
        {
            try
            {
                using (ZipFile zip = new ZipFile(szFile, m_Codec))
                {
                    foreach (ZipEntry entry in zip)
                    {
                        if (!entry.IsFile) continue;
                        string szTarget = "\\" + entry.Name;
                        int nSep = szTarget.LastIndexOfAny(new char[] { '\\', '/' });
                        if (nSep > 0) Directory.CreateDirectory(szTarget.Substring(0, nSep));
                        using (Stream input = zip.GetInputStream(entry))
                        using (FileStream output = File.Create(szTarget))
                        {
                            input.CopyTo(output);
                        }
                    }
                }
                szMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                szMsg = "解壓縮失敗(Unzip failed): " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The newest (by name) backup of the source: DiskC's is kept on DiskA, DiskA's on DiskC,
        /// and the external one in \USBDISK. Null when there is none.
        /// </summary>
        private static string FindBackupFile(ESelectRestore eSelect)
        {
            switch (eSelect)
            {
                case ESelectRestore.RESTORE_DISKC: return Newest(SBUtility.Dir_DiskA, SBUtility.FileFilter);
                case ESelectRestore.RESTORE_DISKA: return Newest(SBUtility.Dir_DiskC, SBUtility.FileFilter);
                case ESelectRestore.RESTORE_FILE: return Newest(@"\USBDISK\", SBUtility.ExFileFilter);
            }
            return null;
        }

        private static string Newest(string szDir, string szFilter)
        {
            if (!Directory.Exists(szDir)) return null;
            string[] files = Directory.GetFiles(szDir, szFilter);
            if (files.Length == 0) return null;
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            return szDir + Disk.File.NameAndExt(files[files.Length - 1]);
        }

        private static string KeptPackage()
        {
            if (!Directory.Exists(m_SWBackupDir)) return null;
            string[] files = Directory.GetFiles(m_SWBackupDir);
            return files.Length == 0 ? null : m_SWBackupDir + "\\" + Disk.File.NameAndExt(files[0]);
        }
        #endregion Zip
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Calleno.MMICommon.Tools
{
    /// <summary>
    /// File and folder helpers of the controller's disks. Paths are built with "\" so that callers
    /// can compare and replace them as written, e.g. \DiskC\OCRes\a.bmp.
    /// </summary>
    public static class Disk
    {
        /// <summary>
        /// Adds every file below strDir, recursively; a missing folder adds nothing.
        /// </summary>
        public static void GetAllSubFiles(List<string> lstFiles, string strDir)
        {
            if (!Directory.Exists(strDir)) return;

            foreach (string szFile in Directory.GetFiles(strDir))
            {
                lstFiles.Add(strDir + "\\" + File.NameAndExt(szFile));
            }
            foreach (string szDir in Directory.GetDirectories(strDir))
            {
                GetAllSubFiles(lstFiles, strDir + "\\" + File.NameAndExt(szDir));
            }
        }

        /// <summary>
        /// True when the volume that holds szDisk has room for the file szFile.
        /// </summary>
        public static bool CheckSpace(string szDisk, string szFile)
        {
            string szFull = Path.GetFullPath(szDisk.Replace('\\', Path.DirectorySeparatorChar));
            DriveInfo volume = null;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                string szRoot = drive.RootDirectory.FullName;
                if (szFull.StartsWith(szRoot) && (volume == null || szRoot.Length > volume.RootDirectory.FullName.Length))
                {
                    volume = drive;
                }
            }
            return volume != null && volume.AvailableFreeSpace >= new FileInfo(szFile).Length;
        }

        /// <summary>
        /// Asks the file system to write its cache back to the disks and waits until it has.
        /// </summary>
        public static void WaitFileWriteBackDisk()
        {
            using (Process sync = Process.Start(new ProcessStartInfo("sync") { UseShellExecute = false }))
            {
                sync.WaitForExit();
            }
        }

        public static class File
        {
            public static bool Exist(string szFile)
            {
                return System.IO.File.Exists(szFile);
            }

            public static void CheckAndRemove(string szFile)
            {
                if (System.IO.File.Exists(szFile))
                {
                    System.IO.File.Delete(szFile);
                }
            }

            /// <summary>
            /// Copies szSrc to szDst; makeFolder creates the target's folder first. False when the
            /// copy fails, e.g. a missing source, or an existing target with bFailIfExists.
            /// </summary>
            public static bool CopyFile(string szSrc, string szDst, bool bFailIfExists, bool bMakeFolder)
            {
                try
                {
                    int nSep = szDst.LastIndexOfAny(new char[] { '\\', '/' });
                    if (bMakeFolder && nSep > 0)
                    {
                        Directory.CreateDirectory(szDst.Substring(0, nSep));
                    }
                    System.IO.File.Copy(szSrc, szDst, !bFailIfExists);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// The last part of a path, e.g. OPLog.0 for \DiskC\OpenCNC\User\OPLog.0.
            /// </summary>
            public static string NameAndExt(string szPath)
            {
                return szPath.Substring(szPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            }
        }

        public static class Dir
        {
            public static void CheckAndRemove(string szDir)
            {
                if (Directory.Exists(szDir))
                {
                    Directory.Delete(szDir, true);
                }
            }
        }
    }
}

/*
 * Wraps one storage-device handle, opened by name, for formatting, dismounting and partitioning
 * through WinApi. Each operation returns false when the handle equals INVALID_HANDLE_VALUE.
 * CreatePartition reuses the sector count that FindPartition stored in m_pInfo, so FindPartition
 * should run first. CloseFormatDisk releases the handle.
 */
using System;
using System.Runtime.InteropServices;
using Calleno.MMICommon;
using Calleno.MMICommon.Tools;

using Calleno.MMICommon.BackupRestore;
namespace SystemAgent.Format
{
    public class FormatDisk
    {        
        private const int INVALID_HANDLE_VALUE = -1;
        private IntPtr m_hStore;
        /// <summary>
        /// Filled by FindPartition and read by CreatePartition for its sector count.
        /// </summary>
        private WinApiStruct.TPartInfo m_pInfo;
        public FormatDisk(string szDiskName)
        {
            m_hStore = WinApi.OpenStore(szDiskName);
        }

        public void CloseFormatDisk()
        {
            if (m_hStore != (IntPtr)INVALID_HANDLE_VALUE)
                WinApi.CloseHandle(m_hStore);
        }

        public bool FormatDiskStorage()
        {
            if (m_hStore == (IntPtr)INVALID_HANDLE_VALUE)
                return false;

            return WinApi.FormatStore(m_hStore);
        }

        public bool FindPartition()
        {
            IntPtr hP;
            bool bResult = false;

            if (m_hStore == (IntPtr)INVALID_HANDLE_VALUE)
                return bResult;

            // The size field is set to the marshalled structure size before the find call, as that
            // API expects.
            m_pInfo.cbSize = Marshal.SizeOf(typeof(WinApiStruct.TPartInfo));

            hP = WinApi.FindFirstPartition(m_hStore, ref m_pInfo);
            if (hP != (IntPtr)INVALID_HANDLE_VALUE)
            {
                bResult = true;
                // Only the search handle is closed; the partition details stay in m_pInfo.
                WinApi.FindClosePartition(hP);
            }

            return bResult;
        }

        public bool DismountDisk()
        {
            if (m_hStore == (IntPtr)INVALID_HANDLE_VALUE)
                return false;

            return WinApi.DismountStore(m_hStore);
        }

        public bool CreatePartition(string szPartitionName)
        {
            if (m_hStore == (IntPtr)INVALID_HANDLE_VALUE)
                return false;

            return WinApi.CreatePartition(m_hStore, szPartitionName, m_pInfo.snNumSectors);
        }

    }
}

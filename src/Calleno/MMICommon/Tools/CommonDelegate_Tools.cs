/*
 * Declares the per-step callback type for file copies.
 */
using System;
using System.IO;

namespace Calleno.MMICommon.Tools
{
    /// <summary>
    /// Its returned action steers the ongoing copy.
    /// </summary>
    public delegate Calleno.MMICommon.Tools.DiskEnum.CopyFileCallbackAction CopyFileCallback(FileInfo source, FileInfo destination,
                                                                                  Int64 totalFileSize, Int64 totalBytesTransferred);
}

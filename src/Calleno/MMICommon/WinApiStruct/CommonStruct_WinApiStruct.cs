using System.Runtime.InteropServices;
using Calleno.WinApiStructDef;

namespace Calleno.MMICommon.WinApiStruct
{
	#region WinApiStruct.FILETIME
	/// <summary>
	/// (WinApiStruct.FILETIME)
	/// </summary>
	public struct FILETIME
	{
		/// <summary>
		/// The two halves form one 64-bit count; combine as ((long)(uint)high &lt;&lt; 32) |
		/// (uint)low, since int fields go negative when bit 31 is set.
		/// </summary>
		public int dwLowDateTime;
		public int dwHighDateTime;
	}
	#endregion WinApiStruct.FILETIME

	#region WinApiStruct.TPartInfo
	/// <summary>
	/// CharSet.Auto selects Unicode on Windows, so each ByValTStr holds SizeConst characters, not
	/// bytes, and longer names are truncated.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct TPartInfo 
	{
		/// <summary>
		/// cbSize must be set to Marshal.SizeOf of this struct before the call so the native side
		/// accepts the layout.
		/// </summary>
		public int cbSize; /* structure size in bytes*/
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szPartitionName; /* name of partition */
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szFileSys; /* name of file system */
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string szVolumeName; /* name of the volume */
		public long snNumSectors; /* number of sectors */
		public SystemAgent.TFileTime ftCreated; /* partition creation time (UTC) */
		public SystemAgent.TFileTime ftLastModified; /* last time a file was changed in partition */
		public uint dwAttributes; /* attributes of the partition */
		public byte bPartType; /* partition type */
	}
	#endregion WinApiStruct.TPartInfo

	#region WinApiStruct.TStoreInfo
	/// <summary>
	/// Sequential layout makes field order part of the native contract; do not reorder or insert
	/// fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct TStoreInfo
	{
		public int cbSize; /* structure size in bytes*/
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
		public string szDeviceName; /* name for device */
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szStoreName; /* name for store media */
		public uint dwDeviceClass; /* device class */
		public uint dwDeviceType; /* device type */
		public WinApiStructDef.TStorageDeviceInfo sdi; /* (Storage) device's core information */
		public uint dwDeviceFlags; /* device flags */
		/// <summary>
		/// Sector counts are in 512-byte units, so total bytes is snNumSectors times 512, e.g.
		/// 2,000,000 sectors is 1,024,000,000 bytes.
		/// </summary>
		public ulong snNumSectors; /* number of sectors(512) that media can hold */
		public uint dwBytesPerSector; /* number of bytes per sector on the media */
		public ulong snFreeSectors; /* number of free sectors(512) on the media */
		/// <summary>
		/// Unlike the sector counts, this value is already in bytes.
		/// </summary>
		public ulong snBiggestPartCreatable; /* number of bytes in the largest free area on the media */
		public SystemAgent.TFileTime ftCreated; /* store creation time (UTC) */
		public SystemAgent.TFileTime ftLastModified; /* last time a file was changed on the store */
		public uint dwAttributes; /* attributes of the store */
		public uint dwPartitionCount; /* number of partitions */
		public uint dwMountCount; /* number of file systems mount on partitions on the store */
	}
	#endregion WinApiStruct.TStoreInfo
}

/*
 * Declares the parameter blocks for platform API calls. Every struct except the _In ones carries a
 * PAPI_STATUS field named hr. Some operations keep inputs, status and outputs in one struct;
 * others split them into an _In struct with only inputs and an _Out struct with hr and results.
 * Outputs are either plain value fields or unsafe pointers, and variable-length data uses an
 * IntPtr buffer paired with a uint length. No struct sets StructLayout, so C# lays out each one's
 * fields sequentially in declaration order, and reordering or retyping a field changes that
 * layout.
 */
using System;
using Calleno.MMICommon.PlatformApiEnum;

namespace Calleno.MMICommon.PlatformApiStruct
{
	#region PAP_FramWriteLongParams
	/// <summary>
	/// (PAP_FramWriteLongParams)
	/// </summary>
	public struct PAP_FramWriteLongParams
	{
		/// <summary>
		/// Inputs and status share one struct here, unlike the split _In/_Out pairs further down.
		/// </summary>
		public PAPI_STATUS hr;
		public uint nAddr;
		public uint nVal;
	}
	#endregion PAP_FramWriteLongParams

	#region PAP_GetBLVerParams
	/// <summary>
	/// (PAP_GetBLVerParams)
	/// </summary>
	public struct PAP_GetBLVerParams
	{
		public PAPI_STATUS hr;
        /// <summary>
        /// This is an unmanaged pointer field, so setting or reading it needs an unsafe context.
        /// The memory it points at must stay at a fixed address (a stack local, a fixed block or
        /// unmanaged memory) for as long as the struct is in use.
        /// </summary>
        public unsafe uint* lpnBLVersion;
    }
    #endregion PAP_GetBLVerParams

    #region PAP_GetBaseBoardIDParams
    /// <summary>
    /// (PAP_GetBaseBoardIDParams)
    /// </summary>
    public struct PAP_GetBaseBoardIDParams
    {
        public PAPI_STATUS hr;
        /// <summary>
        /// Only the address is stored, so the memory behind it must outlive every use of the
        /// struct, and nBufferLength must not claim more than that memory holds.
        /// </summary>
        public IntPtr lpBuffer;
        public uint nBufferLength;
        public unsafe uint* lpnLengthRead;
    }
    #endregion PAP_GetBaseBoardIDParams

    #region PAP_GetCpuClockParams
    /// <summary>
    /// (PAP_GetCpuClockParams)
    /// </summary>
    public struct PAP_GetCpuClockParams
    {
        public PAPI_STATUS hr;
        public unsafe uint* lpnCpuClock;
    }
    #endregion PAP_GetCpuClockParams

    #region PAP_GetCpuTempertureParams
    /// <summary>
    /// (PAP_GetCpuTempertureParams)
    /// </summary>
    public struct PAP_GetCpuTempertureParams
    {
        public PAPI_STATUS hr;
        public unsafe uint* lpnCpuTemperture;
    }
    #endregion PAP_GetCpuTempertureParams

    #region PAP_GetExtentionBoardIDParams
    /// <summary>
    /// (PAP_GetExtentionBoardIDParams)
    /// </summary>
    public struct PAP_GetExtentionBoardIDParams
    {
        public PAPI_STATUS hr;
        public IntPtr lpBuffer;
        public uint nBufferLength;
        public unsafe uint* lpnLengthRead;
    }
    #endregion PAP_GetExtentionBoardIDParams

    #region PAP_GetHW_IDParams
    /// <summary>
    /// (PAP_GetHW_IDParams)
    /// </summary>
    public struct PAP_GetHW_IDParams
    {
        public PAPI_STATUS hr;
        public unsafe uint* lpnHW_ID;
    }
    #endregion PAP_GetHW_IDParams

    #region PAP_IOBitArrayParams
    /// <summary>
    /// (PAP_IOBitArrayParams)
    /// </summary>
    public struct PAP_IOBitArrayParams_In
    {
        /// <summary>
        /// _In carries two uint words and _Out returns hr plus two more, so each direction moves 64
        /// bits as two 32-bit halves.
        /// </summary>
        public uint nObitArray1;
        public uint nObitArray2;
    }

    /// <summary>
    /// (PAP_IOBitArrayParams)
    /// </summary>
    public struct PAP_IOBitArrayParams_Out
    {
        public PAPI_STATUS hr;
        public uint nIbitArray1;
        public uint nIbitArray2;
    }
    #endregion PAP_IOBitArrayParams

    #region PAP_LEDSetStatusParams
    /// <summary>
    /// (PAP_LEDSetStatusParams)
    /// </summary>
    public struct PAP_LEDSetStatusParams
    {
        public PAPI_STATUS hr;
        public Int32 nID;
        public Int32 nMode;
    }
    #endregion PAP_LEDSetStatusParams

    #region PAP_PlatformApiVersionParams
    /// <summary>
    /// (PAP_PlatformApiVersionParams)
    /// </summary>
    public struct PAP_PlatformApiVersionParams
    {
        public PAPI_STATUS hr;
        public unsafe uint* lpnApiVersion;
    }
    #endregion PAP_PlatformApiVersionParams

    #region PAP_PlatformVersionParams
    /// <summary>
    /// (PAP_PlatformVersionParams)
    /// </summary>
    public struct PAP_PlatformVersionParams
    {
        public PAPI_STATUS hr;
        public unsafe uint* lpnVersion;
    }
    #endregion PAP_PlatformVersionParams

    #region PAP_RawMemReadByteParams 
    /// <summary>
    /// (PAP_RawMemReadByteParams)
    /// </summary>
    public struct PAP_RawMemReadByteParams_In
    {
        /// <summary>
        /// Only the address travels in _In, and the value comes back through _Out's pointer. The
        /// byte, word and long reads differ in the pointee width: 8, 16 and 32 bits.
        /// </summary>
        public uint nAddr;
    }
    /// <summary>
    /// (PAP_RawMemReadByteParams)
    /// </summary>
    public struct PAP_RawMemReadByteParams_Out
    {
        public PAPI_STATUS hr;
        public unsafe byte* lpnVal;
    }
    #endregion PAP_RawMemReadByteParams 

    #region PAP_RawMemReadLongParams 
    /// <summary>
    /// (PAP_RawMemReadLongParams )
    /// </summary>
    public struct PAP_RawMemReadLongParams
    {
        public PAPI_STATUS hr;
        /// <summary>
        /// Unlike the byte and word reads, the long read keeps address, status and result pointer
        /// in a single struct.
        /// </summary>
        public uint nAddr;
        public unsafe uint* lpnVal;
    }
    #endregion PAP_RawMemReadLongParams 

    #region PAP_RawMemReadWordParams 
    /// <summary>
    /// (PAP_RawMemReadWordParams)
    /// </summary>
    public struct PAP_RawMemReadWordParams_In
    {
        public uint nAddr;
    }
    /// <summary>
    /// (PAP_RawMemReadWordParams)
    /// </summary>
    public struct PAP_RawMemReadWordParams_Out
    {
        public PAPI_STATUS hr;
        public unsafe ushort* lpnVal;
    }
    #endregion PAP_RawMemReadWordParams 

    #region PAP_RawMemWriteByteParams 
    /// <summary>
    /// (PAP_RawMemWriteByteParams)
    /// </summary>
    public struct PAP_RawMemWriteByteParams_In
    {
        public uint nAddr;
        /// <summary>
        /// A byte holds only 0–255, so a wider number must be narrowed before it fits; unchecked,
        /// (byte)0x1FF becomes 0xFF.
        /// </summary>
        public byte nVal;
    }
    /// <summary>
    /// (PAP_RawMemWriteByteParams)
    /// </summary>
    public struct PAP_RawMemWriteByteParams_Out
    {
        public PAPI_STATUS hr;
    }
    #endregion PAP_RawMemWriteByteParams 

    #region PAP_RawMemWriteLongParams 
    /// <summary>
    /// (PAP_RawMemWriteLongParams )
    /// </summary>
    public struct PAP_RawMemWriteLongParams
    {
        public PAPI_STATUS hr;
        public uint nAddr;
        public uint nVal;
    }
    #endregion PAP_RawMemWriteLongParams 

    #region PAP_RawMemWriteWordParams 
    /// <summary>
    /// (PAP_RawMemWriteWordParams)
    /// </summary>
    public struct PAP_RawMemWriteWordParams_In
    {
        public uint nAddr;
        /// <summary>
        /// A ushort holds only 0–65535; unchecked, (ushort)0x12345 becomes 0x2345.
        /// </summary>
        public ushort nVal;
    }
    /// <summary>
    /// (PAP_RawMemWriteWordParams)
    /// </summary>
    public struct PAP_RawMemWriteWordParams_Out
    {
        public PAPI_STATUS hr;
    }
    #endregion PAP_RawMemWriteWordParams 

    #region PAP_RebootParams
    /// <summary>
    /// (PAP_RebootParams)
    /// </summary>
    public struct PAP_RebootParams
    {
        /// <summary>
        /// Reboot carries no inputs or outputs besides the status.
        /// </summary>
        public PAPI_STATUS hr;
    }
    #endregion PAP_RebootParams

    #region PAP_SetExtentionBoardIDParams
    /// <summary>
    /// (PAP_SetExtentionBoardIDParams)
    /// </summary>
    public struct PAP_SetExtentionBoardIDParams
    {
        public PAPI_STATUS hr;
        public IntPtr lpBuffer;
        /// <summary>
        /// The layout matches the Get counterpart (hr, IntPtr, uint, uint*), with nIDLength in
        /// place of nBufferLength and lpnLengthWrite in place of lpnLengthRead.
        /// </summary>
        public uint nIDLength;
        public unsafe uint* lpnLengthWrite;
    }
    #endregion PAP_SetExtentionBoardIDParams

    #region TWMQ_GetLcdResolutionParams
    /// <summary>
    /// (TWMQ_GetLcdResolutionParams)
    /// </summary>
    public struct TWMQ_GetLcdResolutionParams_Out
    {
        public PAPI_STATUS hr;
        /// <summary>
        /// Width and height are plain value fields rather than pointers, unlike the PAP getters
        /// above; a 1024x768 panel gives nWidth 1024 and nHeight 768.
        /// </summary>
        public uint nWidth;
        public uint nHeight;
    }
    #endregion TWMQ_GetLcdResolutionParams

    #region TWMQ_SetLcdResolutionParams
    /// <summary>
    /// (TWMQ_SetLcdResolutionParams)
    /// </summary>
    public struct TWMQ_SetLcdResolutionParams_In
    {
        /// <summary>
        /// The setter splits into _In, holding width and height, and an _Out that holds only hr.
        /// </summary>
        public uint nWidth;
        public uint nHeight;
    }
    /// <summary>
    /// (TWMQ_SetLcdResolutionParams)
    /// </summary>
    public struct TWMQ_SetLcdResolutionParams_Out
    {
        public PAPI_STATUS hr;
    }
    #endregion TWMQ_SetLcdResolutionParams
}

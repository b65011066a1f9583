using System;
using System.IO;

namespace Calleno.MMICommon.Tools.DiskEnum
{
		#region EFileOP
    public enum EFileOP
    {
        /// <summary>
        /// OverWrite is zero, so a default-initialized field means overwrite.
        /// </summary>
        OverWrite = 0,
        NonOverWrite
    };
		#endregion EFileOP

		#region EDirectoryOP
		public enum EDirectoryOP
		{
			OverWrite = 0,
			NonOverWrite
		};
		#endregion EDirectoryOP

		#region CopyFileCallbackAction
		/// <summary>
		/// Values 0 to 3 are fixed explicitly because they are returned to the copy routine as
		/// numbers.
		/// </summary>
		public enum CopyFileCallbackAction
		{
			/// <summary>
			/// Continue the copy operation.
			/// </summary>
			Continue = 0,

			/// <summary>
			/// Cancel the copy operation and delete the destination file.
			/// </summary>
			Cancel = 1,

			/// <summary>
			/// Stop the copy operation.
			/// </summary>
			Stop = 2,

			/// <summary>
			/// Continue the copy operation, but stop invoking the callback function.
			/// </summary>
			Quiet = 3
		}
		#endregion CopyFileCallbackAction

		#region CopyFileOptions
		/// <summary>
		/// Flags combine bitwise; 0x4 is skipped, so All equals 0x0B.
		/// </summary>
		[Flags]
		public enum CopyFileOptions
		{
			/// <summary>
			/// No options specified.
			/// </summary>
			None = 0x00000000,

			/// <summary>
			/// The copy operation fails immediately if the destination file already exists. 
			/// </summary>
			FailIfDestinationExists = 0x00000001,

			/// <summary>
			/// The copy operation is restartable.  If CopyFileEx is called with the destination
			/// file already exists and this flag is not set, CopyFileEx will first set the destination
			/// file size to zero.  If this flag is set, CopyFileEx will only copy ranges of the file that
			/// are different.
			/// </summary>
			Restartable = 0x00000002,

			/// <summary>
			/// Copying an encrypted file succeeds even if the destination copy cannot be encrypted.
			/// </summary>
			AllowDecryptedDestination = 0x00000008,

			/// <summary>
			/// Default options.
			/// Only one of the per-file flags may be specified. It can be used in coalition with options
			/// defined by CopyDirOptions in Copy Directory operations
			/// </summary>
			All = FailIfDestinationExists | Restartable | AllowDecryptedDestination
		}
		#endregion CopyFileOptions
}

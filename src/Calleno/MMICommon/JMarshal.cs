/*
 * Wrappers over the local-heap calls: allocation throws OutOfMemoryException when LocalAlloc
 * returns a null handle, while free and reallocate pass straight through.
 */
using System;

namespace Calleno.MMICommon
{
	public class JMarshal
	{
		public static IntPtr AllocHGlobal(int uBytes)
		{
			IntPtr hLocal = WinApi.LocalAlloc(0x40, uBytes);
			if (hLocal.Equals(IntPtr.Zero))
			throw new OutOfMemoryException();
			return hLocal;
		}


		public static void FreeHGlobal(IntPtr hLocal)
		{
			WinApi.LocalFree(hLocal);
		}

		public static IntPtr ReAllocHGlobal(IntPtr hLocal, int uBytes)
		{
			return WinApi.LocalReAlloc(hLocal, uBytes, WinApi.LMEM_MOVEABLE);
		}
	}
}

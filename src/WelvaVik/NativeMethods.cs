/*
 * Declares the Win32 CreateFileW import and some of its flag values, so managed code can open or
 * create a file by path and get a raw unmanaged handle; ADS has no members.
 */
using System;
using System.Runtime.InteropServices;

namespace PRILARIX.WelvaVik
{

    internal class ADS
    {
        public ADS()
        {
        }
    }


    public class NativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateFileW
          (
           [In][MarshalAs(UnmanagedType.LPWStr)] String lpFileName,
           UInt32 dwDesiredAccess,
           UInt32 dwShareMode,
           [In]IntPtr lpSecurityAttributes,
           UInt32 dwCreationDisposition,
           UInt32 dwFlagsAndAttributes,
           [In]IntPtr hTemplateFile
          );
    }
    public class NativeConstants
    {
        /// <summary>
        /// Share flags are bits to be OR-ed, e.g. FILE_SHARE_READ | FILE_SHARE_WRITE gives 3.
        /// </summary>
        public const Int32 GENERIC_WRITE = 0x40000000;
        public const Int32 FILE_SHARE_DELETE = 0x00000004;
        public const Int32 FILE_SHARE_WRITE = 0x00000002;
        public const Int32 FILE_SHARE_READ = 0x00000001;
        /// <summary>
        /// Opens the file if it exists, otherwise creates it.
        /// </summary>
        public const Int32 OPEN_ALWAYS = 4;
    }

}

/*
 * Declares two native functions exported by Importing.dll for managed callers, with strings
 * marshaled as UTF-16.
 */
using AutoMate.Constructs.v11;
using System.Collections;
using System.Runtime.InteropServices;


namespace AutoMate.BPAServer.Migration.v11
{
    public class AmlConversionManager
    {
        /// <summary>
        /// SetLastError lets callers read the native error code through Marshal.GetLastWin32Error
        /// after the call; the ref parameters let the native side pass values back.
        /// </summary>
        [DllImport("Importing.dll", EntryPoint = "ImportFile", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern ConvertTaskResult_t ImportFile(string Filename, ref PackageConstruct1100 ConvertedPackage, bool bPromptUserForPassword, ref ArrayList FailedTaskNames);

        /// <summary>
        /// PasswordList goes as a single string; the bool result is marshaled as a four-byte Win32
        /// BOOL by default.
        /// </summary>
        [DllImport("Importing.dll", EntryPoint = "SetPasswords", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool SetPasswords(string PasswordList);
    }
}

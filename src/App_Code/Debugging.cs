/*
 * Turns the calling thread's last Win32 error into system message text through the kernel32
 * FormatMessage import, and labels it with a caller-supplied function name.
 */
using System;
using System.Runtime.InteropServices;

namespace G_EchoDownloader.App_Code
{
    sealed class Debugging
    {
        internal const short FORMAT_MESSAGE_FROM_SYSTEM = 4096;
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int FormatMessage(int dwFlags, ref long lpSource, int dwMessageId, int dwLanguageId, string lpBuffer, int nSize, int Arguments);

        /// <summary>
        /// Call this right after a P/Invoke declared with SetLastError = true, because any later
        /// such call replaces the error it reads.
        /// </summary>
        internal String ResultOfAPICall(string functionName)
        {
            int position = 0;
            int apiResult = 0;
            String displayString = "";

            displayString = new string(Convert.ToChar(0), 129);
            apiResult = Marshal.GetLastWin32Error();

            long srcPtr = 0;

            position = Debugging.FormatMessage(Debugging.FORMAT_MESSAGE_FROM_SYSTEM, ref srcPtr, apiResult, 0, displayString, 128, 0);

            // FormatMessage returns the number of characters it wrote, and system messages end in
            // CR LF, so a return of 40 cuts the characters at 38 and 39.
            if (position > 2)
                displayString = displayString.Remove(position - 2, 2);

            displayString = "\r\n" + functionName + "\r\n" + "Result = " + displayString + "\r\n";

            return displayString;

        }

    }

}

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace ZenbeNex
{
    /// <summary>
    /// Static helpers for starting other programs; ShellExecute goes through the Windows shell,
    /// while StartOtherProcess uses System.Diagnostics.Process.
    /// </summary>
    class shell
    {
        /// <summary>
        /// Values are the Win32 nShowCmd codes passed to ShellExecute. Several names share a number
        /// (SW_NORMAL and SW_SHOWNORMAL are 1, SW_MAXIMIZE and SW_SHOWMAXIMIZED are 3, SW_MAX and
        /// SW_SHOWDEFAULT are 10), so a switch or ToString cannot tell these aliases apart.
        /// </summary>
        public enum ShowWindowCommands
        {
            /// <summary>
            /// Hides the window and activates another window.
            /// </summary>
            SW_HIDE = 0,
            /// <summary>
            /// Activates and displays a window. If the window is minimized or 
            /// maximized, the system restores it to its original size and position.
            /// An application should specify this flag when displaying the window 
            /// for the first time.
            /// </summary>
            SW_SHOWNORMAL = 1,
            /// <summary>
            /// Activates and displays a window. If the window is minimized or 
            /// maximized, the system restores it to its original size and position.
            /// An application should specify this flag when displaying the window 
            /// for the first time.
            /// </summary>
            SW_NORMAL = 1,
            /// <summary>
            /// Activates the window and displays it as a minimized window.
            /// </summary>
            SW_SHOWMINIMIZED = 2,
            /// <summary>
            /// Activates the window and displays it as a maximized window.
            /// </summary>
            SW_SHOWMAXIMIZED = 3,
            /// <summary>
            /// Maximizes the specified window.
            /// </summary>
            SW_MAXIMIZE = 3,
            /// <summary>
            /// Displays a window in its most recent size and position. This value 
            /// is similar to the SW_SHOWNORMAL, except the window is not actived.
            /// </summary>
            SW_SHOWNOACTIVATE = 4,
            /// <summary>
            /// Activates the window and displays it in its current size and position.
            /// </summary>
            SW_SHOW = 5,
            /// <summary>
            /// Minimizes the specified window and activates the next top-level 
            /// window in the Z order.
            /// </summary>
            SW_MINIMIZE = 6,
            /// <summary>
            /// Displays the window as a minimized window. This value is similar to
            /// the SW_SHOWMINIMIZED, except the window is not activated.
            /// </summary>
            SW_SHOWMINNOACTIVE = 7,
            /// <summary>
            /// Displays the window in its current size and position. This value is 
            /// similar to the SW_SHOW, except the window is not activated.
            /// </summary>
            SW_SHOWNA = 8,
            /// <summary>
            /// Activates and displays the window. If the window is minimized or 
            /// maximized, the system restores it to its original size and position.
            /// An application should specify this flag when restoring a minimized window.
            /// </summary>
            SW_RESTORE = 9,
            /// <summary>
            /// Sets the show state based on the SW_* value specified in the 
            /// STARTUPINFO structure passed to the CreateProcess function by the 
            /// program that started the application.
            /// </summary>
            SW_SHOWDEFAULT = 10,
            /// <summary>
            /// The largest of the show commands.
            /// </summary>
            SW_MAX = 10,
        }

        /// <summary>
        /// 用指定方式打开指定的文件
        /// </summary>
        /// <param name="hwnd">父窗体句柄</param>
        /// <param name="lpszOp">执行方式</param>
        /// <param name="lpszFile">打开的文件名</param>
        /// <param name="lpszParams">参数</param>
        /// <param name="lpszDir">指向工作目录的指针</param>
        /// <param name="FsShowCmd">打开窗口时的状态</param>
        /// <returns>操作是否成功</returns>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern IntPtr ShellExecute(
                            IntPtr hwnd,
                            String lpszOp,
                            String lpszFile,
                            String lpszParams,
                            String lpszDir,
                            ShowWindowCommands FsShowCmd
                            );
        
        /// <summary>
        /// 打开其它应用程序
        /// </summary>
        /// <param name="processName">全路径</param>
        /// <param name="para">参数</param>
        /// <param name="RootPath">跟目录</param>
        public static void StartOtherProcess(string processName, string para, string RootPath)
        {
           // Start launches the program and returns at once without waiting for it. The Process
           // object is disposed when this method returns, which closes its handle.
           using Process myProcess = new Process();


            // The started program sees RootPath as its current directory, so relative paths inside
            // para resolve against it, not against this program's directory.
            myProcess.StartInfo.WorkingDirectory = RootPath;

            // UseShellExecute keeps its .NET Framework default of true, so FileName may also be a
            // document or URL that opens in its associated program.
            myProcess.StartInfo.FileName = processName;

            myProcess.StartInfo.Arguments = para;

            // WindowStyle only takes effect because shell execution is on; it is ignored when
            // UseShellExecute is false.
            myProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

            // A missing file or failed launch throws Win32Exception, and nothing here catches it,
            // so the caller receives it.
            myProcess.Start();
        }
    }
}

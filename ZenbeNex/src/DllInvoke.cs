/*
 * Wraps a native library loaded by path: the constructor keeps its module handle, Invoke turns a
 * named export into a delegate of the type the caller passes, and the finalizer frees the library.
 */
using System.Runtime.InteropServices;

namespace ZenbeNex
{
    class DllInvoke
    {
        #region API申明
        //动态加载DLL
        [DllImport("kernel32.dll")]
        private static extern System.IntPtr LoadLibrary(string path);

        //获取函数指针
        [DllImport("kernel32.dll")]
        private static extern System.IntPtr GetProcAddress(System.IntPtr lib, string funcName);

        [DllImport("kernel32.dll")]
        //释放动态链接库
        private static extern bool FreeLibrary(System.IntPtr lib);
        #endregion

        private System.IntPtr hLib;

        //构造函数
        public DllInvoke(string DLLPath)
        {
            hLib = LoadLibrary(DLLPath);
        }


        //析构函数
        ~DllInvoke()
        {
            FreeLibrary(hLib);
        }

        //调用方法
        public System.Delegate Invoke(string APIName, System.Type t)
        {
            System.IntPtr api = GetProcAddress(hLib, APIName);
            // The delegate type t must match the export's signature and calling convention,
            // because nothing here checks for a mismatch.
            return Marshal.GetDelegateForFunctionPointer(api, t);
        }
    }
}

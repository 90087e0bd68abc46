/*
 * Drives a native screen-capture library. The constructor loads Capture.dll from the current
 * working directory through DllInvoke, binds its StartScreenCapture and InitCaptureParam exports
 * to delegates, and sets six drawing parameters. Capture then starts an interactive capture that
 * saves to the given path, passing a fixed authorization string and no callback, window handle or
 * notice message.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ZenbeNex
{
    class ScreenCapture
    {
        //回调通知函数
        [ComVisible(false), UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Unicode)]
        private delegate string CaptureCallBackDelegate(int nType, int x, int y, int width, int height, string szInfo);

        private event CaptureCallBackDelegate CaptureCallBackEvent;

        private ScreenCapture.FnStartScreenCapture gl_StartScreenCapture;
        private ScreenCapture.FnInitCaptureParam gl_InitCaptureParam;
        /// <summary>
        /// Holding the DllInvoke here keeps it reachable for as long as this object is. Its
        /// finalizer frees the library, after which the bound delegates would point into unloaded
        /// code.
        /// </summary>
        private DllInvoke dll;

        [ComVisible(false), UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Unicode)]
        private delegate int FnInitCaptureParam(ExtendFlagTypeEnum flag, UInt64 flagvalue);

        /// <summary>
        /// The Winapi convention and Unicode charset send the strings out as UTF-16 using the
        /// platform's default calling convention; this signature must match the export exactly.
        /// </summary>
        [ComVisible(false), UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Unicode)]
        private delegate int FnStartScreenCapture(string szAuth, string szDefaultSavePath, CaptureCallBackDelegate pCallBack, UInt64 hWndNotice, UInt32 noticeMsg);



        private enum ExtendFlagTypeEnum
        {
            emPensize = 1,                  //划线线条大小设置
            emDrawType = 2,                 //划线类型：0-流线型(默认)；1-矩形；2-椭圆形；3-箭头；4-菱形;5-直线(必须);6:区域高亮;7:模糊效果(马赛克); 8：喷漆效果
            emTrackColor = 3,               //跟踪框线条的颜色
            emEditBorderColor = 4,			    //画图控件边框显示颜色
            emTransparent = 5,				//背景透明度设置： 0(完全透明)-100(完全不透明) 
            emWindowAware = 6,				//窗体检测灵敏度: 默认1(必须); 
            emDetectSubWindowRect = 7,	    //截屏时是否跟踪和识别子窗体 0(识别)；1（不识别;认为截图任务只截一个整窗体）
            emSetSaveName = 8,              //设置保存图片文件名
            emSetMagnifierBkColor = 9		//设置放大镜背景色
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ScreenCapture()
        {
            Init();
        }

        /// <summary>
        /// 初始化函数
        /// </summary>
        private void Init()
        {
            string strCurrentDir = System.Environment.CurrentDirectory;

            // The path depends on the working directory at construction time, not on the
            // executable's folder, so a process that has changed directory loads the library from
            // there.
            string filename = strCurrentDir + "\\\\Capture.dll";
            dll = new DllInvoke(filename);

            gl_StartScreenCapture = (FnStartScreenCapture)dll.Invoke("StartScreenCapture", typeof(FnStartScreenCapture));
            gl_InitCaptureParam = (FnInitCaptureParam)dll.Invoke("InitCaptureParam", typeof(FnInitCaptureParam));


            //初始化参数
            if (gl_InitCaptureParam != null)
            {
                // These six calls run in this order before any capture starts; the remaining enum
                // codes are not set here.
                gl_InitCaptureParam(ExtendFlagTypeEnum.emPensize, 2);
                gl_InitCaptureParam(ExtendFlagTypeEnum.emDrawType, 0);//0-矩形；1-直线
                gl_InitCaptureParam(ExtendFlagTypeEnum.emTrackColor, GetRGBulong(255, 0, 0));
                gl_InitCaptureParam(ExtendFlagTypeEnum.emEditBorderColor, GetRGBulong(0, 174, 255));
                gl_InitCaptureParam(ExtendFlagTypeEnum.emTransparent, 240);//半透明
                gl_InitCaptureParam(ExtendFlagTypeEnum.emWindowAware, 1);
            }


            //监听截屏情况
            CaptureCallBackEvent += ScreenCapture_CaptureCallBackEvent;
            
        }


        /// <summary>
        /// 截图事件回调
        /// </summary>
        /// <param name="nType">截图状态：0:"Ctrl+C 键激活，回调",1:"右键菜单，退出截屏",2:"截屏完成",3:"截屏失败"</param>
        /// <param name="x">截图起点横坐标</param>
        /// <param name="y">截图起点纵坐标</param>
        /// <param name="width">选区宽度</param>
        /// <param name="height">选区高度</param>
        /// <param name="szInfo">截图的路径</param>
        /// <returns></returns>
        private string ScreenCapture_CaptureCallBackEvent(int nType, int x, int y, int width, int height, string szInfo)
        {

            switch (nType)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }

            // Every status code, including unlisted ones such as 0, returns an empty string.
            return "";

        }

        /// <summary>
        /// 截图
        /// </summary>
        /// <param name="szDefaultSavePath">截图保存的路径</param>
        /// <returns>0：成功,且启动截屏,1:截屏格式错误,2:未定义错误,3:已经启动截屏直接,无须重新启动</returns>
        public int Capture(string szDefaultSavePath)
        {
            UInt64 hWndNotice = 0;
            uint noticeMsg = 0;
            // If the export was not bound, this returns 0 without calling into the library.
            if (gl_StartScreenCapture == null) { return 0; }
            return gl_StartScreenCapture("CAPTURE_AUTH_PLACEHOLDER", szDefaultSavePath, null, hWndNotice, noticeMsg);
        }

        /// <summary>
        /// RGB颜色转为一个大整数
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        private UInt64 GetRGBulong(int red, int green, int blue)
        {
            // Color.FromArgb with three arguments sets alpha to 255, so ToArgb is negative and the
            // cast sign-extends. For (255, 0, 0), ToArgb gives 0xFFFF0000, which becomes
            // 0xFFFFFFFFFFFF0000.
            return (UInt64)Color.FromArgb(red, green, blue).ToArgb();
        }
    }
}

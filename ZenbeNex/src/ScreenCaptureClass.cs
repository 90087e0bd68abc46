using System;
using System.Drawing;

namespace ZenbeNex
{
    /// <summary>
    /// Static wrapper around the native capture library. All state is static, so it is shared
    /// process-wide and InitDLL only needs to run once.
    /// </summary>
    class ScreenCaptureClass
    {
        /// <summary>
        /// Must match the native callback signature. Without an UnmanagedFunctionPointer attribute,
        /// the default Winapi convention and ANSI string marshalling apply.
        /// </summary>
        private delegate string CaptureCallBackDelegate(int nType, int x, int y, int width, int height, string szInfo);

        /// <summary>
        /// Codes passed as the flag argument of InitCaptureParam; InitDLL sets the first six.
        /// </summary>
        private enum ExtendFlagTypeEnum
        {
            emPensize = 1,                  //划线线条大小设置
            emDrawType = 2,                 //划线类型：0-流线型(默认)；1-矩形；2-椭圆形；3-箭头；4-菱形;5-直线;6:区域高亮;7:模糊效果(马赛克); 8：喷漆效果
            emTrackColor = 3,               //跟踪框线条的颜色
            emEditBorderColor = 4,			    //画图控件边框显示颜色
            emTransparent = 5,				//背景透明度设置： 0(完全透明)-100(完全不透明) 
            emWindowAware = 6,				//窗体检测灵敏度: 默认为1; 建议设为1;
            emDetectSubWindowRect = 7,	    //截屏时是否跟踪和识别子窗体 0(识别)；1（不识别;认为截图任务只截一个整窗体）
            emSetSaveName = 8,              //设置保存图片文件名
            emSetMagnifierBkColor = 9,      //设置放大镜背景色
            emSetMagnifierLogoText = 10,    //设置放大镜文字
            emSetWatermarkPictureType = 20, //设置水印类型
            emSetWatermarkPicturePath = 21,	//设置水印图片路径
            emSetWatermarkTextType = 22,	//设置水印文字类型
            emSetWatermarkTextValue = 23,	//设置水印文字内容
            emSetMosaicType = 24			//设置模糊类型
        }

        /// <summary>
        /// 启动截屏
        /// </summary>
        /// <param name="szDefaultSavePath">截屏的默认存储路径</param>
        /// <param name="pCallBack">截屏后的回调函数</param>
        /// <param name="hWndNotice">消息句柄</param>
        /// <param name="noticeMsg">消息ID</param>
        /// <param name="hwndHideWhenCapture">截屏界面消失句柄</param>
        /// <param name="autoCapture">为1时 , 立刻返回一个结果图片，可用 getPic 和 getByte 获取, 默认值为0 </param>
        /// <param name="x">仅当autoCapture 为1时 表述保存图片的区域坐标和宽高, 若为-1 表示默认截取全屏幕:1600-900-0-0</param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private delegate int StartScreenCapture(string szDefaultSavePath, CaptureCallBackDelegate pCallBack, UInt64 hWndNotice, UInt32 noticeMsg, UInt64 hwndHideWhenCapture, Int32 autoCapture, Int32 x, Int32 y, Int32 width, Int32 height);
        private delegate int InitCaptureParam(ExtendFlagTypeEnum flag, UInt64 flagvalue);
        private delegate int InitScreenCapture(string szAuth);

        /// <summary>
        /// Keeping the callback in a static field keeps the delegate reachable, so the garbage
        /// collector does not free it while native code still holds the function pointer.
        /// </summary>
        private static event CaptureCallBackDelegate CaptureCallBackEvent;
        private static InitScreenCapture initScreenCapture;
        private static InitCaptureParam initCapture;
        private static StartScreenCapture startScreenCapture;
        private static DllInvoke dll;
        /// <summary>
        /// Must run before Talronix_StartScreenCapture; until it does, startScreenCapture is null and
        /// the start call does nothing.
        /// </summary>
        public static void InitDLL()
        {
            dll = new DllInvoke(System.Environment.CurrentDirectory + "\\NiuNiuCapture.dll");

            // Each export is looked up by name. If the library did not load or an export is
            // absent, the pointer is zero and GetDelegateForFunctionPointer throws, so InitDLL
            // stops partway through.
            initScreenCapture = (InitScreenCapture)dll.Invoke("InitScreenCapture", typeof(InitScreenCapture));
            initCapture = (InitCaptureParam)dll.Invoke("InitCaptureParam", typeof(InitCaptureParam));
            startScreenCapture = (StartScreenCapture)dll.Invoke("StartScreenCapture", typeof(StartScreenCapture));

            // Authorisation is sent first, before any drawing parameter is set.
            initScreenCapture("CAPTURE_AUTH_PLACEHOLDER");
            initCapture(ExtendFlagTypeEnum.emPensize, 2);
            initCapture(ExtendFlagTypeEnum.emDrawType, 0);
            // Example: (255, 0, 0) gives ToArgb() = -65536 (0xFFFF0000). The unchecked cast to
            // UInt64 sign-extends this to 0xFFFFFFFFFFFF0000.
            initCapture(ExtendFlagTypeEnum.emTrackColor, GetRGBulong(255, 0, 0));
            initCapture(ExtendFlagTypeEnum.emEditBorderColor, GetRGBulong(0, 174, 255));
            initCapture(ExtendFlagTypeEnum.emTransparent, 240);
            initCapture(ExtendFlagTypeEnum.emWindowAware, 1);

            // This guard stops a repeated InitDLL call from subscribing the handler again, which
            // would make every native callback run it twice.
            if (CaptureCallBackEvent == null)
            {
                CaptureCallBackEvent += Talronix_ScreenCapture_CaptureCallBackEvent;
            }

        }

        /// <summary>
        /// 截图时，不同操作方式的回调函数
        /// </summary>
        /// <param name="nType">操作方式：0:"Ctrl+C 键激活，回调",1:"右键菜单，退出截屏",2:"截屏完成",3:"截屏失败"</param>
        /// <param name="x">选中截图窗口的起始坐标，横坐标</param>
        /// <param name="y">选中截图窗口的起始坐标，纵坐标</param>
        /// <param name="width">选中截图窗口的宽度</param>
        /// <param name="height">选中截图窗口的高度</param>
        /// <param name="szInfo">截出图片后的路径</param>
        /// <returns></returns>
        private static string Talronix_ScreenCapture_CaptureCallBackEvent(int nType, int x, int y, int width, int height, string szInfo)
        {
            // The documented codes are 0 to 3. Code 0 and any other value match no case and fall
            // through to the return.
            switch (nType)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }

            // The returned string is marshalled back to the native caller. It is always empty
            // here.
            return "";
        }

        /// <summary>
        /// 开始截取消息
        /// </summary>
        /// <param name="szDefaultSavePath">默认保存路径</param>
        public static void Talronix_StartScreenCapture(string szDefaultSavePath)
        {
            // Does nothing if InitDLL has not run or did not reach the StartScreenCapture lookup.
            if (startScreenCapture != null)
            {
                UInt64 hwndHideWhenCapture = 0;
                UInt32 noticeMsg = 0;
                UInt64 hWndNotice = 0;
                // The handle and message arguments are 0, so no window message is requested. With
                // autoCapture 0, the trailing x, y, width and height zeros are not used as a
                // region, according to the delegate's own documentation.
                startScreenCapture(szDefaultSavePath, CaptureCallBackEvent, hWndNotice, noticeMsg, hwndHideWhenCapture, 0, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// 根据红绿蓝值转换为64位的整数值
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        private static UInt64 GetRGBulong(int red, int green, int blue)
        {
            return (UInt64)Color.FromArgb(red, green, blue).ToArgb();
        }
    }
}

/*
 * Exposes ChatLibrary's Web1800_ calls to native callers through pointer-based methods. Each
 * method reads its null-terminated ANSI arguments into managed strings and forwards them to the
 * matching call on the shared static chatlib. It then copies the returned string into a fresh
 * unmanaged ANSI buffer and returns that buffer's address. The caller owns every returned buffer
 * and must release it with Marshal.FreeHGlobal, since nothing here frees it. An instance must be
 * constructed before any method is called, because chatlib stays null until then.
 */
extern alias ZenbeNexLib;
using System;
using System.Runtime.InteropServices;
using ZenbeNexLib::ZenbeNex;
public class ZenbeNex
{
    /// <summary>
    /// This field is static, so every instance shares one ChatLibrary. Constructing another
    /// ZenbeNex replaces it for all existing instances.
    /// </summary>
    public static ChatLibrary chatlib;
    public unsafe ZenbeNex()
	{
        // Both connection values are read from null-terminated native strings in Module1, and each
        // construction rebuilds chatlib from them.
        chatlib = new ChatLibrary(new string(Module1.c_800ID), new string(Module1.c_800URL));
	}

    public unsafe sbyte* StartService(sbyte* userName, sbyte* groupID, sbyte* questionTitle)
    {
        // A null argument pointer becomes an empty string rather than throwing. A null result from
        // the library yields a null returned pointer, so callers must check it before reading.
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_StartService(new string(userName), new string(groupID), new string(questionTitle)));
        return (sbyte*)ptr.ToPointer();
    }
    public unsafe sbyte* GiveUpQueue(sbyte* userName, sbyte* queueID)
    {
        // queueID is passed through as text, with no parsing or validation at this layer.
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GiveUpQueue(new string(userName), new string(queueID)));
        return (sbyte*)ptr.ToPointer();
    }
    public unsafe sbyte* GetUpQueueInfo(sbyte* userName, sbyte* queueID)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GetUpQueueInfo(new string(userName), new string(queueID)));
        return (sbyte*)ptr.ToPointer();
    }
    
    public unsafe sbyte* StartOnlineService(sbyte* userName, sbyte* queueID)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_StartOnlineService(new string(userName), new string(queueID)));
        return (sbyte*)ptr.ToPointer();
    }
    /// <summary>
    /// isSystemMsg arrives as a single byte, where zero means false and any other value means true.
    /// </summary>
    public unsafe sbyte* SendTXTMsg(sbyte* userName,sbyte* eCharacterId,sbyte* txtMsg,sbyte* msgTime, [MarshalAs(UnmanagedType.U1)] bool isSystemMsg)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_SendTXTMsg(new string(userName), new string(eCharacterId), new string(txtMsg), new string(msgTime), isSystemMsg));
        return (sbyte*)ptr.ToPointer();
    }


    public unsafe sbyte* GetCommandInfo(sbyte* userName, sbyte* eCharacterId)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GetCommandInfo(new string(userName), new string(eCharacterId)));
        return (sbyte*)ptr.ToPointer();
    }


    public unsafe sbyte* RefreshSession(sbyte* userName, sbyte* eCharacterId)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_RefreshSession(new string(userName), new string(eCharacterId)));
        return (sbyte*)ptr.ToPointer();
    }

    public unsafe sbyte* FinishedService(sbyte* userName, sbyte* eCharacterId)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_FinishedService(new string(userName), new string(eCharacterId)));
        return (sbyte*)ptr.ToPointer();
    }

    public unsafe sbyte* SendCommand(sbyte* userName, sbyte* eCharacterId, sbyte* command)
    {
        // Only the first byte of command is used, and anything after it is ignored. The signed
        // byte is widened to char, so 0x41 becomes 'A', while a byte above 0x7F such as 0xE9 (-23)
        // becomes U+FFE9 rather than U+00E9.
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_SendCommand(new string(userName), new string(eCharacterId), (char)(*command)));
        return (sbyte*)ptr.ToPointer();
    }
    //接收回的窗讯
    public unsafe sbyte* ReceivedSupporterMsg(sbyte* userName,sbyte* eCharacterId)
    {
        // The reply is converted with the system ANSI code page on the way out, so characters
        // outside that page are not preserved.
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_ReceivedSupporterMsg(new string(userName), new string(eCharacterId)));
        return (sbyte*)ptr.ToPointer();
    }
    public unsafe sbyte* ScreenCapture(sbyte* userName, sbyte* eCharacterId)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_ScreenCapture(new string(userName), new string(eCharacterId)));
        return (sbyte*)ptr.ToPointer();
    }

    public unsafe sbyte* RemoteControl(sbyte* userName, sbyte* eCharacterId)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_RemoteControl(new string(userName), new string(eCharacterId)));
        return (sbyte*)ptr.ToPointer();
    }
   
    public unsafe sbyte* FileTransfer(sbyte* userName, sbyte* eCharacterId)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_FileTransfer(new string(userName), new string(eCharacterId)));
        return (sbyte*)ptr.ToPointer();
    }

    public unsafe sbyte* GetSupporterInfo(sbyte* userName, sbyte* eCharacterId)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GetSupporterInfo(new string(userName), new string(eCharacterId)));
        return (sbyte*)ptr.ToPointer();
    }
    public unsafe sbyte* GetAutoTipContent(sbyte* userName, sbyte* eCharacterId)
    {
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GetAutoTipContent(new string(userName), new string(eCharacterId)));
        return (sbyte*)ptr.ToPointer();
    }

    public unsafe sbyte* GetAutoCloseContent(sbyte* userName, sbyte* eCharacterId)
    {
        // Each call allocates a new buffer, so repeated polling grows unmanaged memory until the
        // caller frees the results.
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GetAutoCloseContent(new string(userName), new string(eCharacterId)));
        return (sbyte*)ptr.ToPointer();
    }

}

extern alias ZenbeNexLib;
using System;
using System.Runtime.InteropServices;
using ZenbeNexLib::ZenbeNex;
/// <summary>
/// All methods convert between null-terminated ANSI byte strings and .NET strings using the system
/// default code page. Characters in a reply that the code page cannot represent are replaced during
/// conversion back to ANSI.
/// </summary>
public class ZenbeNex
{
    /// <summary>
    /// This field is static, so every instance shares one ChatLibrary. Constructing another
    /// ZenbeNex replaces it for all existing instances.
    /// </summary>
    public static ChatLibrary chatlib;
    public unsafe ZenbeNex()
	{
        string c800ID = new string(Module1.c_800ID);
        string c800URL = new string(Module1.c_800URL);
        
        // The ID and URL are read once, here. Later changes to Module1 do not reach an
        // already-built library.
        chatlib = new ChatLibrary(c800ID, c800URL);
	}

    public unsafe sbyte* StartService(sbyte* userName, sbyte* groupID, sbyte* questionTitle)
    {
        string userName1 = new string(userName);
        string groupID1 = new string(groupID);
        string questionTitle1 = new string(questionTitle);
        // The returned buffer is allocated with Marshal.StringToHGlobalAnsi and ownership passes
        // to the native caller. The caller must release it with Marshal.FreeHGlobal or LocalFree,
        // and every method in this class follows the same rule. If the library returns null, the
        // pointer returned is null rather than an empty string.
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_StartService(userName1, groupID1, questionTitle1));
        return (sbyte*)ptr.ToPointer();
    }
    public unsafe sbyte* GiveUpQueue(sbyte* userName, sbyte* queueID)
    {
        string userName1 = new string(userName);
        string queueID1 = new string(queueID);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GiveUpQueue(userName1, queueID1));
        return (sbyte*)ptr.ToPointer();
    }
    public unsafe sbyte* GetUpQueueInfo(sbyte* userName, sbyte* queueID)
    {
        string userName1 = new string(userName);
        string queueID1 = new string(queueID);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GetUpQueueInfo(userName1, queueID1));
        return (sbyte*)ptr.ToPointer();
    }
    
    public unsafe sbyte* StartOnlineService(sbyte* userName, sbyte* queueID)
    {
        string userName1 = new string(userName);
        string queueID1 = new string(queueID);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_StartOnlineService(userName1, queueID1));
        return (sbyte*)ptr.ToPointer();
    }
    /// <summary>
    /// UnmanagedType.U1 makes the native side pass isSystemMsg as a single byte: 0 means false and
    /// any other value means true.
    /// </summary>
    public unsafe sbyte* SendTXTMsg(sbyte* userName,sbyte* eCharacterId,sbyte* txtMsg,sbyte* msgTime, [MarshalAs(UnmanagedType.U1)] bool isSystemMsg)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        string txtMsg1 = new string(txtMsg);
        string msgTime1 = new string(msgTime);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_SendTXTMsg(userName1, eCharacterId1, txtMsg1, msgTime1, isSystemMsg));
        return (sbyte*)ptr.ToPointer();
    }


    public unsafe sbyte* GetCommandInfo(sbyte* userName, sbyte* eCharacterId)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GetCommandInfo(userName1, eCharacterId1));
        return (sbyte*)ptr.ToPointer();
    }


    public unsafe sbyte* RefreshSession(sbyte* userName, sbyte* eCharacterId)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_RefreshSession(userName1, eCharacterId1));
        return (sbyte*)ptr.ToPointer();
    }

    public unsafe sbyte* FinishedService(sbyte* userName, sbyte* eCharacterId)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_FinishedService(userName1, eCharacterId1));
        return (sbyte*)ptr.ToPointer();
    }

    public unsafe sbyte* SendCommand(sbyte* userName, sbyte* eCharacterId, sbyte* command)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        // Only the first byte of command is read, and any following bytes are ignored. The byte is
        // signed, so values up to 0x7F map directly: 0x41 becomes 'A'. Bytes of 0x80 and above
        // sign-extend: 0xC1 is -63, which becomes U+FFC1, not U+00C1.
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_SendCommand(userName1, eCharacterId1, (char)(*command)));
        return (sbyte*)ptr.ToPointer();
    }
    //接收回的窗讯
    public unsafe sbyte* ReceivedSupporterMsg(sbyte* userName,sbyte* eCharacterId)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_ReceivedSupporterMsg(userName1, eCharacterId1));
        return (sbyte*)ptr.ToPointer();
    }
    public unsafe sbyte* ScreenCapture(sbyte* userName, sbyte* eCharacterId)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_ScreenCapture(userName1, eCharacterId1));
        return (sbyte*)ptr.ToPointer();
    }

    public unsafe sbyte* RemoteControl(sbyte* userName, sbyte* eCharacterId)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_RemoteControl(userName1, eCharacterId1));
        return (sbyte*)ptr.ToPointer();
    }
   
    public unsafe sbyte* FileTransfer(sbyte* userName, sbyte* eCharacterId)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_FileTransfer(userName1, eCharacterId1));
        return (sbyte*)ptr.ToPointer();
    }

    public unsafe sbyte* GetSupporterInfo(sbyte* userName, sbyte* eCharacterId)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GetSupporterInfo(userName1, eCharacterId1));
        return (sbyte*)ptr.ToPointer();
    }
    public unsafe sbyte* GetAutoTipContent(sbyte* userName, sbyte* eCharacterId)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GetAutoTipContent(userName1, eCharacterId1));
        return (sbyte*)ptr.ToPointer();
    }

    public unsafe sbyte* GetAutoCloseContent(sbyte* userName, sbyte* eCharacterId)
    {
        string userName1 = new string(userName);
        string eCharacterId1 = new string(eCharacterId);
        IntPtr ptr = Marshal.StringToHGlobalAnsi(chatlib.Web1800_GetAutoCloseContent(userName1, eCharacterId1));
        return (sbyte*)ptr.ToPointer();
    }

}

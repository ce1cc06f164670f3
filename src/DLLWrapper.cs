/*
 * Declares entry points in WinCEDLL.dll. BoxALForm calls GetRawFrameBufferInfo with true for the
 * memory-buffer mode and false for the video-RAM mode, then reads the returned pointer as nine
 * ints.
 */
using System.Runtime.InteropServices;

internal class DLLWrapper
{
    [System.Runtime.InteropServices.DllImport("WinCEDLL.dll", EntryPoint = "ExampleFunction")]
    public static extern unsafe void* ExampleFunction();

    /// <summary>
    /// A missing DLL or entry point throws at the call, and init_raw_video catches that.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("WinCEDLL.dll", EntryPoint = "GetRawFrameBufferInfo")]
    public static extern unsafe int* GetRawFrameBufferInfo(bool make_buffer);

    [System.Runtime.InteropServices.DllImport("WinCEDLL.dll", EntryPoint = "BlitBufferToScreen")]
    public static extern void BlitBufferToScreen();

    [System.Runtime.InteropServices.DllImport("WinCEDLL.dll", EntryPoint = "CleanUp")]
    public static extern void CleanUp();

    //FORMATS POSSIBLES IN LES FRAMEBUFFERS
    private static readonly int FORMAT_565 = 1;
    private static readonly int FORMAT_555 = 2;
    private static readonly int FORMAT_OTHER = 3;

    public DLLWrapper()
    {
    }
}

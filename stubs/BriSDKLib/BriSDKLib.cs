// Stand-in for BriSDKLib, the P/Invoke wrapper of the telephone recording box's native library.
// The box is not rebuilt: this is a plain two-channel box (Channels sets another count) written from
// FormTrecord's calls only.
// It opens, takes a window per channel for its events, starts and stops a recording by writing a WAV file at
// the path given, dials, and closes. Events reach the form as message 3024 whose LParam points at a
// TBriEvent_Data; nothing here raises them (a test delivers one through the form's messages).
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

public class BriSDKLib
{
    /// <summary>
    /// Stand-in switch: false makes the box absent (QNV_OpenDevice fails).
    /// </summary>
    public static bool DevicePresent = true;
    /// <summary>
    /// Stand-in record of the last dial: "channel:number".
    /// </summary>
    public static string LastDial = string.Empty;
    /// <summary>
    /// Stand-in switch: the number of channels the box has.
    /// </summary>
    public static int Channels = 2;

    static bool opened;
    static int nextHandle;
    static readonly Dictionary<int, string> recordings = new Dictionary<int, string>();

    /// <summary>
    /// Event data sent with message 3024.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TBriEvent_Data
    {
        public short uChannelID;
        public int lEventType;
        public int lResult;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] szData;
    }

    public static int QNV_OpenDevice(int type, int value, string param)
    {
        opened = DevicePresent;
        return opened ? 1 : 0;
    }

    /// <summary>
    /// Type 7: the number of channels while the box is open.
    /// </summary>
    public static int QNV_DevInfo(int channel, int type)
    {
        return opened && type == 7 ? Channels : 0;
    }

    /// <summary>
    /// Type 30 registers the window that receives the channel's events.
    /// </summary>
    public static int QNV_Event(short channel, int type, int value, string inValue, StringBuilder outValue, int bufSize)
    {
        return opened && channel >= 0 && channel < Channels && (type != 30 || value != 0) ? 1 : 0;
    }

    /// <summary>
    /// Type 1 starts recording to path and returns its handle; type 9 stops the recording of handle.
    /// </summary>
    public static int QNV_RecordFile(short channel, int type, int handle, int mask, string path)
    {
        if (!opened) return 0;
        if (type == 1)
        {
            File.WriteAllBytes(path, Wav());
            recordings[++nextHandle] = path;
            return nextHandle;
        }
        return type == 9 && recordings.Remove(handle) ? 1 : 0;
    }

    /// <summary>
    /// Type 1 dials number on channel.
    /// </summary>
    public static int QNV_General(short channel, int type, int value, string number)
    {
        if (!opened || type != 1) return 0;
        LastDial = channel + ":" + number;
        return 1;
    }

    public static int QNV_CloseDevice(int type, int index)
    {
        opened = false;
        recordings.Clear();
        return 1;
    }

    /// <summary>
    /// An empty 8 kHz, 16-bit mono WAV file.
    /// </summary>
    static byte[] Wav()
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
        w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
        w.Write(Encoding.ASCII.GetBytes("data")); w.Write(0);
        return ms.ToArray();
    }
}

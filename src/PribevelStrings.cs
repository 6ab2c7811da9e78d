/*
 * Passes text between processes through named shared memory maps, one per slot from 0 to 999, each
 * 200009 bytes and named from a fixed prefix plus the slot number. Opened maps are cached in MMFS
 * so they stay alive for the rest of the process.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Text;

public static class PribevelStrings
{
    internal static MemoryMappedFile[] MMFS = new MemoryMappedFile[1000];

    public static void WriteString(int Slot, String Text)
    {
        // Text is stored as UTF-16 followed by two NUL characters, which end the string for
        // ReadString.
        byte[] ByteArray = Encoding.Unicode.GetBytes(Text + "\0\0");

        if (MMFS[Slot] == null) MMFS[Slot] = MemoryMappedFile.CreateOrOpen("PribevelSS" + Slot.ToString(), 200009, MemoryMappedFileAccess.ReadWrite);
        using (BinaryWriter wri = new BinaryWriter(MMFS[Slot].CreateViewStream(0, 200009)))
            wri.Write(ByteArray);
    }

    public static string ReadString(int Slot)
    {
        if (Slot < 0 || Slot > 999) return "";

        if (MMFS[Slot] == null)
            try { MMFS[Slot] = MemoryMappedFile.OpenExisting("PribevelSS" + Slot.ToString(), MemoryMappedFileRights.ReadWrite); }
            catch { MMFS[Slot] = MemoryMappedFile.CreateOrOpen("PribevelSS" + Slot.ToString(), 200009, MemoryMappedFileAccess.ReadWrite); }

        MemoryMappedViewAccessor accessor = MMFS[Slot].CreateViewAccessor();
        IntPtr h = accessor.SafeMemoryMappedViewHandle.DangerousGetHandle();
        if (h == IntPtr.Zero) return "";
        // PtrToStringUni reads UTF-16 from the start of the view up to the first NUL character.
        string S = Marshal.PtrToStringUni(h);
        accessor.Dispose();
        return S;
    }
}

// Stand-in for the card's ActiveX control (INpMacLib._DINpMac), which can't be had here: no card
// is behind it. The card's program is a loopback: what is written into a group's I area is read
// from that group's Q area at the same offsets.
namespace Stubs
{
    using System;
    using System.Runtime.InteropServices;

    public class INpMacStub : StubControl, INpMacLib._DINpMac
    {
        public const int Groups = 4;        // GroupNo 0 to Groups - 1
        public const int AreaSize = 64;     // bytes of each group's I area and of its Q area
        public const int MareaSize = 256;   // bytes of the M area

        // One block a group serves as its I area and its Q area: that is the loopback.
        private readonly byte[][] areas = new byte[Groups][];
        private readonly byte[] marea = new byte[MareaSize];

        public INpMacStub() : base(typeof(INpMacLib._DINpMacEvents))
        {
            for (int groupNo = 0; groupNo < Groups; groupNo++)
            {
                this.areas[groupNo] = new byte[AreaSize];
            }
        }

        public object Value { get; set; }
        public int Offset { get; set; }
        public byte Type { get; set; }
        public byte Mode { get; set; }
        public byte GroupNo { get; set; }
        public int Status { get; set; }
        public string MemoryName { get; set; }
        public string ProcessName { get; set; }
        public int BitOffset { get; set; }

        protected override void Raise(object sink, int errCode)
        {
            ((INpMacLib._DINpMacEvents)sink).OnError(errCode);
        }

        private byte[] Area(int groupNo)
        {
            return groupNo >= 0 && groupNo < Groups ? this.areas[groupNo] : null;
        }

        private static byte[] Named(string memName)
        {
            byte[] block;
            NamedMemory.TryGetValue(memName ?? "", out block);
            return block;
        }

        // lpData is the first of size bytes of the caller's memory, as with the real control.
        private unsafe int CopyOut(byte[] block, int offset, ref byte lpData, int size)
        {
            if (!InRange(block, offset, size))
            {
                return this.Fail(ErrRange);
            }
            fixed (byte* p = &lpData)
            {
                Marshal.Copy(block, offset, (IntPtr)p, size);
            }
            return 0;
        }

        private unsafe int CopyIn(byte[] block, int offset, ref byte lpData, int size)
        {
            if (!InRange(block, offset, size))
            {
                return this.Fail(ErrRange);
            }
            fixed (byte* p = &lpData)
            {
                Marshal.Copy((IntPtr)p, block, offset, size);
            }
            return 0;
        }

        public int GetQareaSize(int GroupNo)
        {
            return this.Area(GroupNo) == null ? this.Fail(ErrGroup) : AreaSize;
        }

        public int GetIareaSize(int GroupNo)
        {
            return this.GetQareaSize(GroupNo);
        }

        public int GetMareaSize()
        {
            return MareaSize;
        }

        public int GetQarea(int GroupNo, int Offset, ref byte lpData, int Buff_Size)
        {
            byte[] area = this.Area(GroupNo);
            return area == null ? this.Fail(ErrGroup) : this.CopyOut(area, Offset, ref lpData, Buff_Size);
        }

        public int SetIarea(int GroupNo, int Offset, ref byte lpData, int Buff_Size)
        {
            byte[] area = this.Area(GroupNo);
            return area == null ? this.Fail(ErrGroup) : this.CopyIn(area, Offset, ref lpData, Buff_Size);
        }

        public int GetMarea(int Offset, ref byte lpData, int Buff_Size)
        {
            return this.CopyOut(this.marea, Offset, ref lpData, Buff_Size);
        }

        public int SetMarea(int Offset, ref byte lpData, int Buff_Size)
        {
            return this.CopyIn(this.marea, Offset, ref lpData, Buff_Size);
        }

        public int GetQareaEx(int GroupNo, int Offset, ref object lpData, int Buff_Size)
        {
            byte[] area = this.Area(GroupNo);
            return area == null ? this.Fail(ErrGroup) : this.Read(area, Offset, out lpData, Buff_Size);
        }

        public int SetIareaEx(int GroupNo, int Offset, ref object lpData, int Buff_Size)
        {
            byte[] area = this.Area(GroupNo);
            return area == null ? this.Fail(ErrGroup) : this.Write(area, Offset, lpData, Buff_Size);
        }

        public int GetMareaEx(int Offset, ref object lpData, int Buff_Size)
        {
            return this.Read(this.marea, Offset, out lpData, Buff_Size);
        }

        public int SetMareaEx(int Offset, ref object lpData, int Buff_Size)
        {
            return this.Write(this.marea, Offset, lpData, Buff_Size);
        }

        // procName is not checked: the named memory of this process is reached by its name alone.
        public int RtGetSize(string ProcName, string MemName)
        {
            byte[] block = Named(MemName);
            return block == null ? this.Fail(ErrName) : block.Length;
        }

        public int RtReadMemory(string ProcName, string MemName, int Offset, ref object lpData, int Buff_Size)
        {
            byte[] block = Named(MemName);
            return block == null ? this.Fail(ErrName) : this.Read(block, Offset, out lpData, Buff_Size);
        }

        public int RtWriteMemory(string ProcName, string MemName, int Offset, ref object lpData, int Buff_Size)
        {
            byte[] block = Named(MemName);
            return block == null ? this.Fail(ErrName) : this.Write(block, Offset, lpData, Buff_Size);
        }
    }
}

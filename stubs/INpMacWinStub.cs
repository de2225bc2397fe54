// Stand-in for the shared-memory ActiveX control (MinoNix._DINpMacWin), which can't be had here.
// Its named memory lives in this process, in StubControl.NamedMemory, where INpMacStub's Rt calls
// reach it by name.
namespace Stubs
{
    using System.Collections.Generic;

    public class INpMacWinStub : StubControl, MinoNix._DINpMacWin
    {
        // Handles and maps, by number, to the name of the memory they stand for.
        private readonly Dictionary<int, string> handles = new Dictionary<int, string>();
        private readonly Dictionary<int, string> maps = new Dictionary<int, string>();
        private int lastNumber;

        public INpMacWinStub() : base(typeof(MinoNix._DINpMacWinEvents))
        {
        }

        protected override void Raise(object sink, int errCode)
        {
            ((MinoNix._DINpMacWinEvents)sink).OnError(errCode);
        }

        private static byte[] Lookup(Dictionary<int, string> table, int number)
        {
            string name;
            byte[] block = null;
            if (table.TryGetValue(number, out name))
            {
                NamedMemory.TryGetValue(name, out block);
            }
            return block;
        }

        // Creates the named memory, or opens it when the name exists.
        public int WinCreateMemory(out int hMem, string pMemName, int Mem_Size)
        {
            if (!NamedMemory.ContainsKey(pMemName))
            {
                NamedMemory.Add(pMemName, new byte[Mem_Size]);
            }
            hMem = ++this.lastNumber;
            this.handles.Add(hMem, pMemName);
            return 0;
        }

        public int WinDeleteMemory(int hMem)
        {
            string name;
            if (!this.handles.TryGetValue(hMem, out name))
            {
                return this.Fail(ErrHandle);
            }
            this.handles.Remove(hMem);
            NamedMemory.Remove(name);
            return 0;
        }

        public int WinMapMemroy(int hMem, out int lpMap)
        {
            lpMap = 0;
            if (Lookup(this.handles, hMem) == null)
            {
                return this.Fail(ErrHandle);
            }
            lpMap = ++this.lastNumber;
            this.maps.Add(lpMap, this.handles[hMem]);
            return 0;
        }

        public int WinGetSize(int pMap)
        {
            byte[] block = Lookup(this.maps, pMap);
            return block == null ? this.Fail(ErrHandle) : block.Length;
        }

        public int WinUnMapMemory(int pMap)
        {
            return this.maps.Remove(pMap) ? 0 : this.Fail(ErrHandle);
        }

        public int WinReadMemory(int hMem, int Offset, out object lpData, int Buff_Size)
        {
            byte[] block = Lookup(this.handles, hMem);
            if (block == null)
            {
                lpData = null;
                return this.Fail(ErrHandle);
            }
            return this.Read(block, Offset, out lpData, Buff_Size);
        }

        public int WinWriteMemory(int hMem, int Offset, ref object lpData, int Buff_Size)
        {
            byte[] block = Lookup(this.handles, hMem);
            return block == null ? this.Fail(ErrHandle) : this.Write(block, Offset, lpData, Buff_Size);
        }
    }
}

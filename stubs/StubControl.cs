// Stand-in: what both stand-in controls share, since neither real control can be had here. It is
// its control's connection point container and connection point, keeps the named memory that both
// reach, copies bytes with range checks, and raises OnError on every advised sink when a call fails.
namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public abstract class StubControl : IConnectionPointContainer, IConnectionPoint
    {
        // The codes a failing call returns and raises; every call that succeeds returns 0.
        public const int ErrGroup = -1;     // no such group
        public const int ErrRange = -2;     // offset or size out of range
        public const int ErrData = -3;      // data is not a byte[] of at least the given size
        public const int ErrName = -4;      // no named memory of that name
        public const int ErrHandle = -5;    // unknown memory handle or map

        // The named memory of the process, by name: made by INpMacWinStub, reached by INpMacStub.
        internal static readonly Dictionary<string, byte[]> NamedMemory = new Dictionary<string, byte[]>();

        private readonly Type eventInterface;
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private int lastCookie;

        protected StubControl(Type eventInterface)
        {
            this.eventInterface = eventInterface;
        }

        /// <summary>
        /// Calls OnError of one advised sink.
        /// </summary>
        protected abstract void Raise(object sink, int errCode);

        protected int Fail(int errCode)
        {
            foreach (object sink in new List<object>(this.sinks.Values))
            {
                this.Raise(sink, errCode);
            }
            return errCode;
        }

        protected static bool InRange(byte[] block, int offset, int size)
        {
            return offset >= 0 && size >= 0 && offset <= block.Length - size;
        }

        protected int Read(byte[] block, int offset, out object data, int size)
        {
            data = null;
            if (!InRange(block, offset, size))
            {
                return this.Fail(ErrRange);
            }
            byte[] bytes = new byte[size];
            Buffer.BlockCopy(block, offset, bytes, 0, size);
            data = bytes;
            return 0;
        }

        protected int Write(byte[] block, int offset, object data, int size)
        {
            byte[] bytes = data as byte[];
            if (bytes == null || bytes.Length < size)
            {
                return this.Fail(ErrData);
            }
            if (!InRange(block, offset, size))
            {
                return this.Fail(ErrRange);
            }
            Buffer.BlockCopy(bytes, 0, block, offset, size);
            return 0;
        }

        public void AboutBox()
        {
            // A modal dialog would block, so the stand-in names itself on standard output.
            Console.WriteLine(this.GetType().Name + ": stand-in for the control, no device behind it");
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != this.eventInterface.GUID)
            {
                throw new COMException("No connection point for " + riid, unchecked((int)0x80040200));
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++this.lastCookie;
            this.sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            this.sinks.Remove(dwCookie);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }
}

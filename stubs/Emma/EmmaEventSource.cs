// Stand-in for the native EMMA component's event source, which can't be had (and there is no COM
// here): a managed connection point container with one connection point, for _IEmmaReaderEvents.
// Advise gives out a cookie, Unadvise drops it, and RaiseProgress calls Progress on each advised
// sink, as the component does while it works.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using EMMACOMLib;

namespace EmmaStandIn
{
    public class EmmaEventSource : IConnectionPointContainer, IConnectionPoint
    {
        private Dictionary<int, _IEmmaReaderEvents> sinks = new Dictionary<int, _IEmmaReaderEvents>();
        private int lastCookie;

        public ICollection<int> Cookies
        {
            get { return sinks.Keys; }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IEmmaReaderEvents).GUID)
                throw new COMException("No connection point for " + riid, unchecked((int)0x80040200));
            ppCP = this;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_IEmmaReaderEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, (_IEmmaReaderEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!sinks.Remove(dwCookie))
                throw new COMException("Unknown cookie " + dwCookie, unchecked((int)0x80040200));
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }

        public void RaiseProgress(int task, int percent)
        {
            foreach (_IEmmaReaderEvents sink in new List<_IEmmaReaderEvents>(sinks.Values))
                sink.Progress(task, percent);
        }
    }
}

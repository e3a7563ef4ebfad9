using System;

namespace DIAMOFILEINFOLib
{
    internal sealed partial class _IFilterEvents_EventProvider : _IFilterEvents_Event, IDisposable
    {

        // Connection point container object for IConnectionPointContainer.
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        // ArrayList of sink helper objects that maintain the
        // event-handler lists.
        private System.Collections.ArrayList m_aEventSinkHelpers;

        // ComTypes.IConnectionPoint object to communicate with.
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        // Looks up the connection point and creates the sink helper list.
        private void Init()
        {
            // Locals.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;

            // Get the container's connection point for the default event interface.
            System.Guid pIID = new System.Guid(new byte[] { 246, 40, 113, 176, 94, 46, 40, 75, 178, 125, 119, 172, 119, 187, 53, 166 });
            // A failing HRESULT from the container surfaces as an exception, leaving
            // m_ConnectionPoint unset and the sink helper list uncreated.
            m_ConnectionPointContainer.FindConnectionPoint(ref pIID, out pCP);
            m_ConnectionPoint = pCP;

            // Create the sink helper array.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }


        // Constructor (initialize cache with connection point container).
        public _IFilterEvents_EventProvider(object pCPC)
        {
            // Set.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pCPC;
        }

        // Dispose Method
        public void Dispose()
        {
            Finalize();
            // Suppression comes after the release, so if Finalize throws, the object stays
            // registered for finalization and its cleanup can still run later; once it succeeds,
            // the finalizer never repeats it.
            GC.SuppressFinalize(this);
        }


    };
}

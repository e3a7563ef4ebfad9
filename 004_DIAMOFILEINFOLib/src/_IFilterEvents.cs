using System;
using System.Runtime.InteropServices;

namespace DIAMOFILEINFOLib
{
    /// <summary>
    /// The filter's source interface, which the provider connects for; its events are not here.
    /// </summary>
    [ComImport, Guid("B07128F6-2E5E-4B28-B27D-77AC77BB35A6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface _IFilterEvents
    {
    }

    [ComEventInterface(typeof(_IFilterEvents), typeof(_IFilterEvents_EventProvider)), TypeLibType((short)16), ComVisible(false)]
    public interface _IFilterEvents_Event
    {
    }

    internal sealed partial class _IFilterEvents_EventProvider
    {
        // Called by Dispose: releases the connection point, if Init took one.
        private void Finalize()
        {
            try
            {
                if (m_ConnectionPoint != null)
                    Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Completes the event provider: the explicit Progress event passes += and -= to add_Progress and
 * remove_Progress. The finalizer hands each remaining sink helper's cookie back to the connection
 * point before releasing it.
 */
using System;
using System.Runtime.InteropServices;

namespace EMMACOMLib
{
    internal sealed partial class _IEmmaReaderEvents_EventProvider
    {
        event _IEmmaReaderEvents_ProgressEventHandler _IEmmaReaderEvents_Event.Progress
        {
            add { add_Progress( value ); }
            remove { remove_Progress( value ); }
        }

        // Unadvises every sink still held and releases the connection point; a failure is ignored.
        ~_IEmmaReaderEvents_EventProvider()
        {
            // An exception escaping a finalizer ends the process, so any failure while unadvising
            // or releasing is dropped.
            try
            {
                if( this.m_ConnectionPoint != null )
                {
                    foreach( _IEmmaReaderEvents_SinkHelper sink in this.m_aEventSinkHelpers )
                    {
                        this.m_ConnectionPoint.Unadvise( sink.m_dwCookie );
                    }
                    Marshal.ReleaseComObject( this.m_ConnectionPoint );
                }
            }
            catch( Exception )
            {
            }
        }
    }
}

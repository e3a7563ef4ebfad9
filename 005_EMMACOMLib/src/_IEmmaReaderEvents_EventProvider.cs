/*
 * Bridges managed Progress event subscriptions to a COM connection point on the container object
 * passed to the constructor. The connection point is looked up lazily on the first subscription.
 * Each added handler gets its own sink helper advised on that point, with its cookie kept for
 * later removal. Add and remove lock on the instance and share the connection point and sink list;
 * removing the last sink releases both and sets them to null, so a later add runs Init again.
 */
using System;

using System.Runtime.InteropServices;

using System.Runtime.InteropServices.ComTypes;

using System.Reflection;

using System.Collections;

namespace EMMACOMLib
{

    internal sealed partial class _IEmmaReaderEvents_EventProvider: _IEmmaReaderEvents_Event, IDisposable
    {
        private void Init()
        {
             IConnectionPoint pCP = null;
                byte[] array = new byte[0x10];
                array[0] = 0xeb;
                array[1] = 6;
                array[2] = 0x5e;
                array[3] = 0xcf;
                array[4] = 0x88;
                array[5] = 0xa7;
                array[6] = 0xd5;
                array[7] = 0x11;
                array[8] = 0xba;
                array[9] = 0xa8;
                array[10] = 0;
                array[11] = 80;
                array[12] = 0xda;
                array[13] = 0x51;
                array[14] = 0x5d;
                array[15] = 0xa1;
            // The 16 bytes form the interface ID of the event sink, which FindConnectionPoint uses
            // to select the matching connection point.
            Guid iidSink = new Guid(array);
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iidSink, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Progress( _IEmmaReaderEvents_ProgressEventHandler value )
        {
            lock( this )
            {
                if( this.m_ConnectionPoint == null )
                {
                    Init();
                }

                _IEmmaReaderEvents_SinkHelper oSink = new _IEmmaReaderEvents_SinkHelper();
                int cookie = 0;
                
                // Advise registers the sink with the COM source and returns the cookie that
                // Unadvise needs later.
                this.m_ConnectionPoint.Advise( oSink, out cookie );
                oSink.m_dwCookie = cookie;
                oSink.m_ProgressDelegate = value;
                this.m_aEventSinkHelpers.Add( oSink );
            
            }
        }
        public void remove_Progress( _IEmmaReaderEvents_ProgressEventHandler value )
        {
            lock( this )
            {
                if( this.m_aEventSinkHelpers != null )
                {
                    // Count is read before RemoveAt, so count <= 1 means the list held only this
                    // sink; with one handler, count is 1 and the connection point is released.
                    int count = this.m_aEventSinkHelpers.Count;
                    for( int index = 0; index < count; index++ )
                    {
                        _IEmmaReaderEvents_SinkHelper sink = ( _IEmmaReaderEvents_SinkHelper ) this.m_aEventSinkHelpers[ index ];
                        // Only the first sink whose delegate equals value is removed, so a handler
                        // added twice needs two removals.
                        if( ( sink.m_ProgressDelegate != null ) && sink.m_ProgressDelegate.Equals( value ) )
                        {
                            this.m_aEventSinkHelpers.RemoveAt( index );
                            this.m_ConnectionPoint.Unadvise( sink.m_dwCookie );
                            if( count <= 1 )
                            {
                                Marshal.ReleaseComObject( this.m_ConnectionPoint );
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            
            }
        }

        public _IEmmaReaderEvents_EventProvider( object container )
        {
        
            // A container that is not an IConnectionPointContainer makes this cast throw
            // InvalidCastException at construction.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        public void Dispose()
        {
            // Calls the type's non-public instance Finalize through reflection, then stops the
            // collector from finalizing the object again.
            this.GetType().GetMethod( "Finalize", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( this, null );
            GC.SuppressFinalize( this );
        }

        private ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;

        private IConnectionPointContainer m_ConnectionPointContainer;
    
    }
}

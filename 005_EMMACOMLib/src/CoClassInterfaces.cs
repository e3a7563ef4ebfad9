/*
 * Lets managed code create a component class through its interface type; the runtime activates the
 * class named in CoClass. Only EmmaReader also inherits an event interface, so Progress can be
 * subscribed directly on a reader. The ComEventInterface attribute on _IEmmaReaderEvents_Event
 * names _IEmmaReaderEvents_EventProvider. That provider turns handler subscriptions into sinks
 * advised on the component's connection point for _IEmmaReaderEvents.
 */
using System.Runtime.InteropServices;

namespace EMMACOMLib
{
	/// <summary>
	/// The coclass interfaces: each is its I-interface under the same Guid, and names the class
	/// that `new` creates through CoClass.
	/// </summary>
	[ComImport, Guid("0BB9F101-9137-49C6-BFE0-2773D012BC54"), CoClass(typeof(Convert2AccessClass))]
	public interface Convert2Access : IConvert2Access
	{
	}
	[ComImport, Guid("44D6237C-1AE2-48C9-898F-A7CF0F58A004"), CoClass(typeof(EmmaFieldClass))]
	public interface EmmaField : IEmmaField
	{
	}
	/// <summary>
	/// The one coclass interface here that also carries events, through _IEmmaReaderEvents_Event.
	/// </summary>
	[ComImport, Guid("CF5E06E9-A788-11D5-BAA8-0050DA515DA1"), CoClass(typeof(EmmaReaderClass))]
	public interface EmmaReader : IEmmaReader, _IEmmaReaderEvents_Event
	{
	}
	[ComImport, Guid("24FCBDA8-BDB8-4093-9E66-E5AF73AEF314"), CoClass(typeof(EmmaRecordClass))]
	public interface EmmaRecord : IEmmaRecord
	{
	}
	[ComImport, Guid("8B32E41D-2D4C-4F29-B586-47FD60C5B86E"), CoClass(typeof(EmmaXMLClass))]
	public interface EmmaXML : IEmmaXML
	{
	}
	[ComImport, Guid("64BB1605-422C-11D6-BADB-0050DA515E84"), CoClass(typeof(FieldInfoClass))]
	public interface FieldInfo : IFieldInfo
	{
	}
	[ComImport, Guid("01EA3AF1-CD91-499B-9B44-11CF597B3F6B"), CoClass(typeof(InternalFileHandlerClass))]
	public interface InternalFileHandler : IInternalFileHandler
	{
	}
	[ComImport, Guid("5CB1CF57-EA49-11D5-BAB8-0050DA515DA1"), CoClass(typeof(ResultCOMClass))]
	public interface ResultCOM : IResultCOM
	{
	}
	[ComImport, Guid("5583ADF6-BCA9-11D5-BAAC-0050DA515DA1"), CoClass(typeof(StringListClass))]
	public interface StringList : IStringList
	{
	}
	[ComImport, Guid("5CB1CF55-EA49-11D5-BAB8-0050DA515DA1"), CoClass(typeof(XMLCOMClass))]
	public interface XMLCOM : IXMLCOM
	{
	}

	/// <summary>
	/// EmmaReader's events; the runtime finds their provider through ComEventInterface.
	/// </summary>
	[ComEventInterface(typeof(_IEmmaReaderEvents), typeof(_IEmmaReaderEvents_EventProvider)), TypeLibType((short)16), ComVisible(false)]
	public interface _IEmmaReaderEvents_Event
	{
		/// <summary>
		/// Subscribing runs the provider's add_Progress and unsubscribing runs remove_Progress, so
		/// each handler becomes its own advised sink.
		/// </summary>
		event _IEmmaReaderEvents_ProgressEventHandler Progress;
	}
}

/*
 * Declares the managed side of a COM component: interfaces and coclass wrappers whose methods have
 * no managed bodies, so the runtime forwards each call to the COM object, plus a sink that turns
 * COM Progress callbacks into delegate calls. A caller creates a class such as EmmaReaderClass or
 * EmmaXMLClass with new and calls its methods. Strings cross as BSTRs, and list results come back
 * as StringList interface pointers. EmmaXMLClass hands out EmmaRecord objects, and EmmaRecordClass
 * hands out EmmaField objects by index.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace EMMACOMLib
{
	/// <summary>
	/// ClassInterfaceType.None means COM sees this sink only through the _IEmmaReaderEvents
	/// interface it implements. FHidden keeps it out of type library browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IEmmaReaderEvents_SinkHelper : _IEmmaReaderEvents
	{
		/// <summary>
		/// Called on every Progress callback. While it is null, callbacks are dropped silently.
		/// </summary>
		public _IEmmaReaderEvents_ProgressEventHandler m_ProgressDelegate;
		/// <summary>
		/// Only the constructor in this class writes this field, setting it to 0.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// Forwards both ints unchanged to the delegate, so their meaning is whatever the COM
		/// source passes.
		/// </summary>
		public void Progress(int a, int b)
		{
			// Reads the field once into a local, so the null check and the call use the same
			// delegate even if another thread reassigns the field between them.
			_IEmmaReaderEvents_ProgressEventHandler progressDelegate = this.m_ProgressDelegate;
			if (progressDelegate != null)
			{
				progressDelegate(a, b);
				return;
			}
		}
		/// <summary>
		/// Internal, so only code in this assembly can create a sink.
		/// </summary>
		internal _IEmmaReaderEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_ProgressDelegate = null;
		}
	}
	/// <summary>
	/// ComImport with this Guid makes new Convert2AccessClass() create the COM object with that
	/// CLSID. ClassInterface((short)0) is ClassInterfaceType.None, and TypeLibType 2 is FCanCreate.
	/// </summary>
	[ComImport, Guid("624792E5-CFFD-42DC-B9BB-6A29E9E75E2D"), TypeLibType((short)2), ClassInterface((short)0)]
	public class Convert2AccessClass : IConvert2Access, Convert2Access
	{
		/// <summary>
		/// extern with InternalCall means the runtime supplies the body and dispatches to COM. The
		/// DispId must equal the one on IConvert2Access.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		public virtual extern void Convert([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string OutFile, [MarshalAs(UnmanagedType.BStr)] string IndexFile, int filePart);
	}
	[ComImport, ClassInterface((short)0), TypeLibType((short)2), Guid("35AD9165-C209-4A6E-866E-67EA5CB0ACA6")]
	public class EmmaFieldClass : IEmmaField, EmmaField
	{
		/// <summary>
		/// ref int passes the address of the caller's int, so the COM side can read it and
		/// overwrite it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		public virtual extern void SetXMLTree(ref int xmltree);
	}
	/// <summary>
	/// ComSourceInterfaces names the event interfaces as a null-separated list ended by a double
	/// null. This is what lets handlers attach to Progress through _IEmmaReaderEvents_Event.
	/// </summary>
	[ComImport, Guid("CF5E06EA-A788-11D5-BAA8-0050DA515DA1"), TypeLibType((short)2), ComSourceInterfaces("EMMACOMLib._IEmmaReaderEvents\0\0"), ClassInterface((short)0)]
	public class EmmaReaderClass : IEmmaReader, EmmaReader, _IEmmaReaderEvents_Event
	{
		/// <summary>
		/// The StringList goes across as an interface pointer. bValidate is a plain int passed by
		/// value, not a marshalled bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		public virtual extern void Parse([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string OutFile, [MarshalAs(UnmanagedType.Interface)] StringList pRuleFileTypes, int bValidate);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string CanUseRuleBook([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string RuleFile);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetRuleFileType([MarshalAs(UnmanagedType.BStr)] string RuleFile);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern StringList GetPossibleRuleBooks([MarshalAs(UnmanagedType.BStr)] string InFile);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern StringList GetCombination([MarshalAs(UnmanagedType.BStr)] string InRuleFileType);
		/// <summary>
		/// [In, Out] ref lets the COM side replace the caller's StringList reference as well as
		/// return a separate list.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern StringList VerifyCombination([In, Out, MarshalAs(UnmanagedType.Interface)] ref StringList pIn);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		public virtual extern void DoIt([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string OutFile, [MarshalAs(UnmanagedType.BStr)] string RuleFile, int bValidate);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		public virtual extern int Validate([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string OutFile);
		/// <summary>
		/// errorLinenr, errorLine and errorMessage are ref, so the callee can fill them in. The
		/// strings are marshalled as BSTRs in both directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		public virtual extern int ValidateFile([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string OutFile, [MarshalAs(UnmanagedType.Interface)] StringList pRuleFileTypes, ref int errorLinenr, [MarshalAs(UnmanagedType.BStr)] ref string errorLine, [MarshalAs(UnmanagedType.BStr)] ref string errorMessage);
		/// <summary>
		/// An extern event: the runtime provides add and remove, which connect handlers to the COM
		/// object's event source.
		/// </summary>
		public virtual extern event _IEmmaReaderEvents_ProgressEventHandler Progress;
	}
	[ComImport, ClassInterface((short)0), Guid("31324283-7637-445A-8012-D9C9F3AD77A1"), TypeLibType((short)2)]
	public class EmmaRecordClass : IEmmaRecord, EmmaRecord
	{
		/// <summary>
		/// Index is passed in by value; the result is wrapped as an EmmaField.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern EmmaField GetField([In] int Index);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		public virtual extern void SetXMLTree(ref int xmltree);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetFieldByName([MarshalAs(UnmanagedType.BStr)] string Name);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern StringList GetFieldsByName([MarshalAs(UnmanagedType.BStr)] string Name);
	}
	[ComImport, TypeLibType((short)2), Guid("BC5C0FBF-C5AA-4C4A-84D4-CC902CB14334"), ClassInterface((short)0)]
	public class EmmaXMLClass : IEmmaXML, EmmaXML
	{
		/// <summary>
		/// Dispatch calls resolve by these DispIds, so each must match the COM side. This sequence
		/// skips 7, and renumbering would misroute calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string filename);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern EmmaRecord GetNextRecord();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetNextFilePart();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern EmmaRecord GetFirstRecord();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern EmmaRecord GetPreviousRecord();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetFirstFilePart();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern StringList GetFieldsWhere([MarshalAs(UnmanagedType.BStr)] string RecordName, [MarshalAs(UnmanagedType.BStr)] string FieldName);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		public virtual extern void CloseFile();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		public virtual extern void DeleteFile();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
		public virtual extern void Rewind();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
		public virtual extern int GetFilePartCount();
		/// <summary>
		/// FilePartNr is an int index sent to the COM object; its range is enforced there, not
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetFilePart([In] int FilePartNr);
		/// <summary>
		/// All three arguments are input only; the value comes back as a BSTR string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetFieldValue([In] int FilePartNr, [In, MarshalAs(UnmanagedType.BStr)] string RecordName, [In, MarshalAs(UnmanagedType.BStr)] string FieldName);
		/// <summary>
		/// Takes the same arguments as GetFieldValue but returns every matching value as a
		/// StringList instead of one string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern StringList GetAllFieldValues([In] int FilePartNr, [In, MarshalAs(UnmanagedType.BStr)] string RecordName, [In, MarshalAs(UnmanagedType.BStr)] string FieldName);
	}
	[ComImport, TypeLibType((short)2), ClassInterface((short)0), Guid("64BB1606-422C-11D6-BADB-0050DA515E84")]
	public class FieldInfoClass : IFieldInfo, FieldInfo
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern StringList GetFieldIDs();
		/// <summary>
		/// This GetType(string) is an overload of object.GetType(), so calling GetType() with no
		/// argument still returns the CLR Type, not a COM call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetType([In, MarshalAs(UnmanagedType.BStr)] string id);
		/// <summary>
		/// Returns a 16-bit short, so lengths above 32767 cannot be represented.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		public virtual extern short GetMaxLength([In, MarshalAs(UnmanagedType.BStr)] string id);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		public virtual extern short GetLength([In, MarshalAs(UnmanagedType.BStr)] string id);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern StringList GetAlternatives([In, MarshalAs(UnmanagedType.BStr)] string id);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		public virtual extern int GetObligatory([In, MarshalAs(UnmanagedType.BStr)] string id);
		/// <summary>
		/// Both strings go in as BSTRs; fileType is marked [In], IndexFile has no direction
		/// attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string fileType, [MarshalAs(UnmanagedType.BStr)] string IndexFile);
	}
	/// <summary>
	/// TypeLibType 4160 is FDispatchable (4096) plus FDual (64), so this interface can be called
	/// through its vtable or through IDispatch. For a ComImport interface, the declaration order of
	/// its methods sets the vtable slots, so reordering them breaks the calls.
	/// </summary>
	[ComImport, TypeLibType((short)4160), Guid("0BB9F101-9137-49C6-BFE0-2773D012BC54")]
	public interface IConvert2Access
	{
		/// <summary>
		/// The class wrapper repeats this signature and DispId 1, and the two must stay identical.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Convert([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string OutFile, [MarshalAs(UnmanagedType.BStr)] string IndexFile, int filePart);
	}
	[ComImport, TypeLibType((short)4160), Guid("44D6237C-1AE2-48C9-898F-A7CF0F58A004")]
	public interface IEmmaField
	{
		/// <summary>
		/// Mirrors EmmaFieldClass.SetXMLTree, including DispId 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		void SetXMLTree(ref int xmltree);
	}
	/// <summary>
	/// Methods are listed in vtable order, and EmmaReaderClass repeats each signature and DispId.
	/// Adding a method anywhere but the end would shift later slots.
	/// </summary>
	[ComImport, TypeLibType((short)4160), Guid("CF5E06E9-A788-11D5-BAA8-0050DA515DA1")]
	public interface IEmmaReader
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Parse([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string OutFile, [MarshalAs(UnmanagedType.Interface)] StringList pRuleFileTypes, int bValidate);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)]
		string CanUseRuleBook([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string RuleFile);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)]
		string GetRuleFileType([MarshalAs(UnmanagedType.BStr)] string RuleFile);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)]
		StringList GetPossibleRuleBooks([MarshalAs(UnmanagedType.BStr)] string InFile);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
		StringList GetCombination([MarshalAs(UnmanagedType.BStr)] string InRuleFileType);
		/// <summary>
		/// The ref list may be replaced by the callee; the return value is a separate StringList.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)]
		StringList VerifyCombination([In, Out, MarshalAs(UnmanagedType.Interface)] ref StringList pIn);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		void DoIt([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string OutFile, [MarshalAs(UnmanagedType.BStr)] string RuleFile, int bValidate);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		int Validate([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string OutFile);
		/// <summary>
		/// The int return comes back alongside the three ref outputs, so callers get both a result
		/// code and error details.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		int ValidateFile([MarshalAs(UnmanagedType.BStr)] string InFile, [MarshalAs(UnmanagedType.BStr)] string OutFile, [MarshalAs(UnmanagedType.Interface)] StringList pRuleFileTypes, ref int errorLinenr, [MarshalAs(UnmanagedType.BStr)] ref string errorLine, [MarshalAs(UnmanagedType.BStr)] ref string errorMessage);
	}
	/// <summary>
	/// DispIds here begin at 3, matching EmmaRecordClass.
	/// </summary>
	[ComImport, Guid("24FCBDA8-BDB8-4093-9E66-E5AF73AEF314"), TypeLibType((short)4160)]
	public interface IEmmaRecord
	{
		/// <summary>
		/// The declaration order GetField, SetXMLTree, GetFieldByName, GetFieldsByName fixes the
		/// vtable slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)]
		EmmaField GetField([In] int Index);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void SetXMLTree(ref int xmltree);
		/// <summary>
		/// Returns a single string for a name; GetFieldsByName returns all values for that name as
		/// a StringList.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)]
		string GetFieldByName([MarshalAs(UnmanagedType.BStr)] string Name);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)]
		StringList GetFieldsByName([MarshalAs(UnmanagedType.BStr)] string Name);
	}
}

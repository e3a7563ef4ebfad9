/*
 * Gives .NET code a way to call a native component through the runtime's COM interop layer, by
 * declaring managed views of its COM interfaces and creatable COM classes. Each interface carries
 * a GUID, and each of its methods carries a dispatch ID and marshaling rules. Strings cross as
 * BSTRs, and object results come back as interface pointers wrapped in runtime callable wrappers.
 * Each class pairs a class GUID with one of those interfaces, so constructing it activates the
 * registered COM class and forwards its extern methods to the matching interface members. The
 * event interface and delegate at the end describe a Progress callback with two integers, and
 * warning 1591 for missing XML comments is switched off only for the span of this file.
 */
#pragma warning disable 1591

namespace EMMACOMLib
{
    /// <summary>
    /// TypeLibType 4160 combines the TypeLibTypeFlags values FDispatchable (4096) and FDual (64).
    /// Because there is no InterfaceType attribute, the runtime treats the interface as dual.
    /// Early-bound calls use vtable slots taken from declaration order, after the seven IUnknown
    /// and IDispatch slots, while late-bound calls use the DispIds. Reordering, inserting or
    /// removing a member shifts every later slot, so calls land on the wrong native method even
    /// though the code still compiles.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(4160))]
    [global::System.Runtime.InteropServices.GuidAttribute("8B32E41D-2D4C-4F29-B586-47FD60C5B86E")]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface IEmmaXML
    {
        
        /// <summary>
        /// Init sits in vtable slot 7 (slots 0 to 2 are IUnknown, 3 to 6 are IDispatch),
        /// GetNextRecord in slot 8, and so on down the list. The filename is marshaled in only, as
        /// a BSTR, and a null string is passed as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filename);
        
        /// <summary>
        /// The record arrives as a COM interface pointer that the runtime wraps in a callable
        /// wrapper. The native object stays referenced until that wrapper is collected or released
        /// with Marshal.ReleaseComObject, so a loop that fetches many records holds one native
        /// reference per record until then.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EmmaRecord GetNextRecord();
        
        /// <summary>
        /// For a BStr return, the marshaler copies the native BSTR into a managed string and frees
        /// the BSTR. The caller therefore receives an ordinary string and owns no native memory.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetNextFilePart();
        
        /// <summary>
        /// Uses the same interface-pointer return marshaling as GetNextRecord, in vtable slot 10
        /// (Init 7, GetNextRecord 8, GetNextFilePart 9).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EmmaRecord GetFirstRecord();
        
        /// <summary>
        /// Slot 11 with DispId 5, returning a wrapped record just as GetFirstRecord and
        /// GetNextRecord do.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EmmaRecord GetPreviousRecord();
        
        /// <summary>
        /// Uses the same BSTR return handling as GetNextFilePart, at DispId 6 and vtable slot 12.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetFirstFilePart();
        
        /// <summary>
        /// The DispId jumps from 6 to 8 here. DispIds must equal the values the COM object uses, so
        /// the gap has to stay and must not be closed by renumbering. Neither string parameter
        /// carries InAttribute, but by-value strings are marshaled in only by default, so they
        /// behave like Init's filename. The StringList result is wrapped in the same way as a
        /// record.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        StringList GetFieldsWhere([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string RecordName, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FieldName);
        
        /// <summary>
        /// None of these signatures is marked PreserveSig. A failing HRESULT from the native method
        /// therefore surfaces as a managed exception instead of a return value, and that holds for
        /// every member in this document.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CloseFile();
        
        /// <summary>
        /// Like CloseFile, this takes no arguments and returns nothing, so success can only be
        /// inferred from the absence of an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteFile();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Rewind();
        
        /// <summary>
        /// The int is the native 32-bit value that the runtime takes from the hidden out parameter
        /// of the HRESULT-returning native method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetFilePartCount();
        
        /// <summary>
        /// The declaration fixes only the width of FilePartNr, a 32-bit value passed by value, and
        /// not its valid range. Any range checking is left to the native component, which reports
        /// failures through its HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetFilePart([global::System.Runtime.InteropServices.InAttribute()] int FilePartNr);
        
        /// <summary>
        /// Takes the same three in parameters as GetAllFieldValues: a part number, a record name
        /// and a field name. This method returns one BSTR, while GetAllFieldValues returns a
        /// StringList interface pointer, so switching between them only changes how the result is
        /// handled.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetFieldValue([global::System.Runtime.InteropServices.InAttribute()] int FilePartNr, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string RecordName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FieldName);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        StringList GetAllFieldValues([global::System.Runtime.InteropServices.InAttribute()] int FilePartNr, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string RecordName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FieldName);
    }
    
    /// <summary>
    /// Has the same dual layout as IEmmaXML (TypeLibType 4160), so member order again fixes the
    /// vtable slots. GetFieldIDs takes slot 7, GetType slot 8, and so on to Init in slot 13.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(4160))]
    [global::System.Runtime.InteropServices.GuidAttribute("64BB1605-422C-11D6-BADB-0050DA515E84")]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface IFieldInfo
    {
        
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        StringList GetFieldIDs();
        
        /// <summary>
        /// This GetType takes a string, so it overloads Object.GetType() and does not hide it. A
        /// call without an argument still reaches the managed Object method and not the COM one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetType([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// GetMaxLength and GetLength return 16-bit shorts, so either can report at most 32767. The
        /// signature allows nothing outside the range -32768 to 32767.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short GetMaxLength([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// Slot 10 with DispId 4, taking the same single BSTR id as GetType and GetMaxLength.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short GetLength([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// The StringList comes back as an interface pointer wrapped by the runtime and holds a
        /// native reference until that wrapper is released.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        StringList GetAlternatives([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// The result is a raw 32-bit int and not a bool, so callers compare the value themselves.
        /// The declaration defines no mapping to true or false.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetObligatory([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// Only fileType carries InAttribute, but IndexFile is also passed in only, because
        /// by-value strings default to in-only marshaling. Init is the last member, so it sits in
        /// the highest slot, 13, and any member added before it would move it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string IndexFile);
    }
    
    /// <summary>
    /// A dual interface (TypeLibType 4160) with three members at vtable slots 7 to 9 and DispIds 1
    /// to 3. InternalFileHandlerClass repeats these members in its own extern declarations.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(4160))]
    [global::System.Runtime.InteropServices.GuidAttribute("01EA3AF1-CD91-499B-9B44-11CF597B3F6B")]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface IInternalFileHandler
    {
        
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetInternelFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string internalFile);
        
        /// <summary>
        /// Both the filtyp argument and the returned report cross as BSTRs. The marshaler copies
        /// the returned text into a managed string and frees the native buffer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetValidationReport([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filtyp);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetIndexFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string IndexFile);
    }
    
    /// <summary>
    /// A dual interface whose only declared member is Init, at DispId 3.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(4160))]
    [global::System.Runtime.InteropServices.GuidAttribute("5CB1CF57-EA49-11D5-BAB8-0050DA515DA1")]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface IResultCOM
    {
        
        /// <summary>
        /// Init still takes vtable slot 7, the first slot after IDispatch, because slots follow
        /// declaration order and not DispIds. DispId 3 applies only to late-bound calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init();
    }
    
    /// <summary>
    /// Counts and positions in this list are 16-bit shorts throughout. Size can therefore report at
    /// most 32767, and Get and Remove cannot address a position beyond that.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(4160))]
    [global::System.Runtime.InteropServices.GuidAttribute("5583ADF6-BCA9-11D5-BAAC-0050DA515DA1")]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface IStringList
    {
        
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short Size();
        
        /// <summary>
        /// Clear has DispId 2 and slot 8. It takes nothing and returns nothing, so its effect shows
        /// only through later calls such as Size.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// pos is passed by value as a short. The declaration does not fix whether the first entry
        /// is at 0 or 1, and an out-of-range position turns into an exception only if the native
        /// Get returns a failing HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string Get(short pos);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove(short pos);
        
        /// <summary>
        /// Unlike Init on IEmmaXML, val has no InAttribute, but as a by-value string it is still
        /// marshaled in only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string val);
        
        /// <summary>
        /// GetVariable, RemoveVariable and AddVariable address entries by a string key, while Get
        /// and Remove address them by a short position. Every key and value crosses as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetVariable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string key);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveVariable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string key);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddVariable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string key, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string val);
        
        /// <summary>
        /// RemoveDoubles is the last member, in vtable slot 15: Size takes slot 7 and each
        /// following member takes the next one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveDoubles();
    }
    
    /// <summary>
    /// ComConversionLoss marks that information about this interface was lost when it was converted
    /// from its type library. The runtime still lays out the vtable from the declared order,
    /// starting at slot 7. The DispIds run 6, 7, 10, 11, 13 and 14 and must stay exactly as they
    /// are.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(4160))]
    [global::System.Runtime.InteropServices.GuidAttribute("5CB1CF55-EA49-11D5-BAB8-0050DA515DA1")]
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ComConversionLoss()]
    public interface IXMLCOM
    {
        
        /// <summary>
        /// None of these six members returns a value. Their outcome can only be observed through
        /// later calls on the same object or through an exception raised by a failing HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveFirstField();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveNextField();
        
        /// <summary>
        /// FieldName is the only parameter on this interface and is passed in as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FindField([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FieldName);
        
        /// <summary>
        /// FindNextField has DispId 11 and vtable slot 10, right after FindField in slot 9.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FindNextField();
        
        /// <summary>
        /// GoHome and DeleteField take slots 11 and 12 but keep DispIds 13 and 14, which shows that
        /// slot and DispId are independent.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GoHome();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteField();
    }
    
    /// <summary>
    /// TypeLibType 2 is FCanCreate. Together with ComImport and the class GUID, it lets the new
    /// operator activate the registered COM class. ClassInterfaceType.None means no class interface
    /// is built, so the object is reached through IInternalFileHandler and the second type it
    /// lists.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(2))]
    [global::System.Runtime.InteropServices.GuidAttribute("33065B6B-EA36-42EC-9B7B-28A2FAB3E005")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImport()]
    public class InternalFileHandlerClass : global::EMMACOMLib.IInternalFileHandler, EMMACOMLib.InternalFileHandler
    {
        
        /// <summary>
        /// Each extern member is an InternalCall stub with no managed body. The runtime forwards
        /// the call to the matching member of the implemented interface on the COM object, so its
        /// DispId and marshaling must agree with IInternalFileHandler.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetInternelFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string internalFile);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetValidationReport([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filtyp);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetIndexFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string IndexFile);
    }
    
    /// <summary>
    /// A creatable COM class (TypeLibType 2, FCanCreate) identified by its GUID. Constructing it
    /// creates the native object through COM activation, and Init is then reached through
    /// IResultCOM.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(2))]
    [global::System.Runtime.InteropServices.GuidAttribute("5CB1CF58-EA49-11D5-BAB8-0050DA515DA1")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImport()]
    public class ResultCOMClass : global::EMMACOMLib.IResultCOM, EMMACOMLib.ResultCOM
    {
        
        /// <summary>
        /// Repeats IResultCOM's single member with the same DispId 3, so early and late calls end
        /// up at the same native method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Init();
    }
    
    /// <summary>
    /// Because this class can be constructed directly, managed code can create a list of its own.
    /// It can pass that list wherever the StringList type is expected, in addition to receiving
    /// lists from IEmmaXML and IFieldInfo.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(2))]
    [global::System.Runtime.InteropServices.GuidAttribute("5583ADF7-BCA9-11D5-BAAC-0050DA515DA1")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImport()]
    public class StringListClass : global::EMMACOMLib.IStringList, EMMACOMLib.StringList
    {
        
        /// <summary>
        /// The nine declarations repeat IStringList's DispIds 1 to 9 one for one, and each forwards
        /// to the COM object. Changing a DispId or a marshaling attribute here without the same
        /// change on the interface would make the two paths disagree.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short Size();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string Get(short pos);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove(short pos);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string val);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetVariable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string key);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveVariable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string key);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddVariable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string key, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string val);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveDoubles();
    }
    
    /// <summary>
    /// Carries ComConversionLoss like IXMLCOM and mirrors its six members with identical DispIds.
    /// The order of attributes has no effect, so ComConversionLoss appearing before ComImport here,
    /// unlike on the interface, changes nothing.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(2))]
    [global::System.Runtime.InteropServices.GuidAttribute("5CB1CF56-EA49-11D5-BAB8-0050DA515DA1")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComConversionLoss()]
    [global::System.Runtime.InteropServices.ComImport()]
    public class XMLCOMClass : global::EMMACOMLib.IXMLCOM, EMMACOMLib.XMLCOM
    {
        
        /// <summary>
        /// Like every member of this class, this is forwarded to the COM object through IXMLCOM, so
        /// a failing HRESULT surfaces as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MoveFirstField();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MoveNextField();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindField([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FieldName);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindNextField();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GoHome();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteField();
    }
    
    /// <summary>
    /// TypeLibType 4096 is FDispatchable alone, and InterfaceIsIDispatch makes this a pure dispatch
    /// interface. Calls arrive through IDispatch.Invoke keyed by DispId, so member order does not
    /// matter here, but DispId 1 on Progress must match what the COM side invokes.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(4096))]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.GuidAttribute("CF5E06EB-A788-11D5-BAA8-0050DA515DA1")]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface _IEmmaReaderEvents
    {
        
        /// <summary>
        /// task and percent arrive as 32-bit integers packed into the Invoke argument array and
        /// unpacked by the runtime. Their values are set entirely by the COM side that makes the
        /// call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Progress(int task, int percent);
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate out of what is exposed to COM. Its parameter list
    /// mirrors Progress exactly, so a handler with this signature can be wired to that callback.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IEmmaReaderEvents_ProgressEventHandler(int task, int percent);
}
#pragma warning restore 1591

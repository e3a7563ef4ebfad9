using System;
using System.Runtime.InteropServices;

namespace LanroRel
{
	///<summary> Represents a sequence error message</summary>
	[Guid("8E00A497-6E55-4E42-BE46-E9188A5CEBB8")]
	public interface IValidationSequenceError
	{
		/// <summary>Returns the validationType</summary>
		String GetValidationType();
		
		/// <summary> Returns the linenr, which identifies where the error occured</summary>
		int GetLinenr();
		
		/// <summary>Returns the line where the error occured</summary>
		String GetLine();

		/// <summary> Returns the message describing the error</summary>
		String GetMessage();
	}
}

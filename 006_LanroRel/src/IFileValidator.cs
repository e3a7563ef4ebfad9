using System;
using System.Runtime.InteropServices;

namespace LanroRel
{
	///<summary> This interface is used for COM Interop to access validation methods
	///					of File validator. </summary>
	[Guid("E70353CF-C912-424B-ABB0-D14F745E0236")]
	public interface IFileValidator
	{
		/// <summary> Get number of file types available </summary>
		/// <returns> Number of file types </returns>
		int GetFileTypesCount();

		/// <summary> Get identifier for a specific file type </summary>
		/// <param name="index"> Index of type </param>
		/// <returns> Identifier for the specific type </returns>
		string GetFileType(int index);

		/// <summary> Find out how many errors the file validator found</summary>
		/// <remarks> You can use this to speed up display a bit </remarks>
		/// <returns> Number of errors </returns>
		int GetErrorCount();

		/// <summary> Get the message list from the validation, including any errors or messages </summary>
		/// <returns></returns>
		ValidationRecordMessageList GetMessageList();

		/// <summary> Validate a file</summary>
		/// <param name="filepath"> path to the file</param>
		/// <param name="throwExceptionsEnabled"> should exceptions be raised on errors?</param>
		/// <returns>Status - true if validation was successful, false otherwise</returns>
		bool ValidateFile(string filepath, bool throwExceptionsEnabled);
	}
}

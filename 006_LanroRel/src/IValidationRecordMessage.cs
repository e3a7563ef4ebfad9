using System;
using System.Runtime.InteropServices;

namespace LanroRel
{
	///<summary> Represents the validation status of an individual record. </summary>
	public enum ValidationRecordStatus : int
	{
		/// <summary>
		/// Numeric values are part of the COM contract, so they must stay fixed.
		/// </summary>
		Unknown	= 0,
		OK		= 1,
		Error	= 2
	};

	///<summary> A class containing a message about a single "record" while validating
	///			  a file. Instances of this class are stored in a List held by the
	///			  class ValidationRecordMessageList.
	///	</summary>
	[Guid("A9A6A841-6E92-4D5A-AC35-3EEAF94A4DA2")]
	public interface IValidationRecordMessage
	{
		/// <summary> Return status for this record - ok or error</summary>
		/// <returns></returns>
		ValidationRecordStatus GetStatus();

		/// <summary> Get the name of the record tested </summary>
		/// <returns></returns>
		string GetValidationType();

		/// <summary> Get the number of the record tested </summary>
		/// <returns></returns>
		int GetRow();

		/// <summary> Get the name of the field which caused the validation error</summary>
		/// <returns></returns>
		string GetFieldName();

		/// <summary> Get the data in the field which caused the validation error </summary>
		/// <returns></returns>
		string GetFieldData();

		/// <summary> Get the message which should be displayed to the end user</summary>
		/// <returns></returns>
		string GetMessage();
	}
}

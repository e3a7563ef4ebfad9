/*
 * COM-visible view of validation results: counts plus index-based getters for errors, sequence
 * errors, messages and bankgiro numbers.
 */
using System;
using System.Runtime.InteropServices;

namespace LanroRel
{
	///<summary> An interface to be used for COM interoperation </summary>
	[Guid("9F14FAC8-9DFA-46DF-9485-BCCA89DF495C")]
	public interface IValidationRecordMessageList
	{
		bool HasError();
		int GetErrorCount();
		int GetSequenceErrorCount();
		int GetMessageCount();
		int GetBankgiroNumberCount();
		/// <summary>
		/// ValidationRecordMessageList throws IndexOutOfRangeException for any index outside zero
		/// to count minus one.
		/// </summary>
		ValidationRecordMessage GetErrorAt(int index);
		ValidationRecordMessage GetMessageAt(int index);
		ValidationSequenceError GetSequenceErrorAt(int index);
		string GetBankgiroNumberAt(int index);
	}
}

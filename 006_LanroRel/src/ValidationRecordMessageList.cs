using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LanroRel
{
	///<summary> A list of records which hold validation messages.
	///			  The list holds messages for all validation errors and
	///			  messages for all BG numbers found in the file </summary>
	[Guid("B8EBE1BF-80BE-42C8-91E9-AEC64099E883")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ValidationRecordMessageList : IValidationRecordMessageList
	{
		private List<ValidationRecordMessage> errorList;
		private List<ValidationRecordMessage> messageList;
		private List<ValidationSequenceError> sequenceErrorList;
		private List<String> bankgiroNumberList;

		public ValidationRecordMessageList()
		{
			this.errorList = new List<ValidationRecordMessage>();
			this.messageList = new List<ValidationRecordMessage>();
			this.sequenceErrorList = new List<ValidationSequenceError>();
			this.bankgiroNumberList = new List<String>();

		}

		/// <summary>
		/// Clears the list
		/// </summary>
		public void Clear()
		{
			errorList.Clear();
			messageList.Clear();
			sequenceErrorList.Clear();
			bankgiroNumberList.Clear();
		}

		/// <summary>
		/// Add an error to the list
		/// </summary>
		/// <param name="error"></param>
		public void addError(ValidationRecordMessage error)
		{
			errorList.Add(error);
		}

		/// <summary>
		/// Add a message to the list
		/// </summary>
		/// <param name="message"></param>
		public void addMessage(ValidationRecordMessage message)
		{
			messageList.Add(message);
		}

		/// <summary>
		/// Add a sequence-error to the list
		/// </summary>
		/// <param name="error"></param>
		public void addSequenceError(ValidationSequenceError error)
		{
			sequenceErrorList.Add(error);
		}

		/// <summary>
		/// Returns true if the list contains an error.
		/// </summary>
		/// <returns></returns>
		public bool HasError()
		{
			if (errorList.Count > 0 || sequenceErrorList.Count > 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Get the supply number of error messages
		/// </summary>
		/// <returns>Number of error messages</returns>
		public int GetErrorCount()
		{
			return errorList.Count;
		}

		/// <summary>
		/// Get the supply number of sequence error messages
		/// </summary>
		/// <returns>Number of sequence error messages</returns>
		public int GetSequenceErrorCount()
		{
			return sequenceErrorList.Count;
		}

		/// <summary>
		/// Get an error message at the supplied index in the list
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public ValidationRecordMessage GetErrorAt(int index)
		{
			if (index >= 0 && index < errorList.Count)
				return errorList[index];
			else
				throw new IndexOutOfRangeException();
		}

		/// <summary>
		/// Get the supplied number of messages
		/// </summary>
		/// <returns></returns>
		public int GetMessageCount()
		{
			return messageList.Count;
		}

		/// <summary>
		/// Get a message at the supplied index in the list
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public ValidationRecordMessage GetMessageAt(int index)
		{
			if (index >= 0 && index < messageList.Count)
				return messageList[index];
			else
				throw new IndexOutOfRangeException();
		}

		/// <summary>
		/// Get a sequence error message at the supplied index in the list
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public ValidationSequenceError GetSequenceErrorAt(int index)
		{
			if (index >= 0 && index < sequenceErrorList.Count)
				return sequenceErrorList[index];
			else
				throw new IndexOutOfRangeException();
		}

		/// <summary>
		/// No method here adds to this list, so the count stays 0 unless it is filled elsewhere.
		/// </summary>
		public string GetBankgiroNumberAt(int index)
		{
			if (index >= 0 && index < bankgiroNumberList.Count)
				return bankgiroNumberList[index];
			else
				throw new IndexOutOfRangeException();
		}

		public int GetBankgiroNumberCount()
		{
			return bankgiroNumberList.Count;
		}
	}
}

using System;

using System.Runtime.InteropServices;

namespace LanroRel
{
	/// <summary>
	/// Exposed to COM only through IValidationRecordMessage, because ClassInterfaceType.None
	/// generates no class interface. The fixed Guid keeps the COM class identity stable.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None)]
	[Guid("341B30AF-69D2-415C-A320-D9597D989ACE")]
	public class ValidationRecordMessage : IValidationRecordMessage
	{
		private ValidationRecordStatus status;
		private string validationType;
		private int row;
		private string fieldName;
		private string fieldData;
		private string validationMessage;

		/// <summary>
		/// Sets the defaults every other constructor starts from: status Unknown, row -1 and empty
		/// strings.
		/// </summary>
		public ValidationRecordMessage()
		{
			status = ValidationRecordStatus.Unknown;
			validationType = "";
			row = -1;
			validationMessage = "";
			fieldName = "";
			fieldData = "";
		}

		/// <summary>
		/// The longer constructors chain through this one, so each one sets only the values it
		/// adds.
		/// </summary>
		public ValidationRecordMessage(string validationType, int row, string errorMessage) : this()
		{
			this.validationType = validationType;
			this.row = row;
			validationMessage = errorMessage;
		}

		public ValidationRecordMessage(string validationType, int row, string fieldName, string errorMessage) : this(validationType, row, errorMessage)
		{
			this.fieldName = fieldName;
		}

		/// <summary>
		/// Chains to the four-argument constructor, so only fieldData is left to set here.
		/// </summary>
		public ValidationRecordMessage(string validationType, int row, string fieldName, string fieldData, string errorMessage) : this(validationType, row, fieldName, errorMessage)
		{
			this.fieldData = fieldData;
		}

		/// <summary>
		/// Also chains to the four-argument constructor, which leaves status at Unknown and
		/// fieldData empty, so both are set here.
		/// </summary>
		public ValidationRecordMessage(string validationType, ValidationRecordStatus status, int row, string fieldName, string fieldData, string errorMessage) : this(validationType, row, fieldName, errorMessage)
		{
			this.status = status;
			this.fieldData = fieldData;
		}


		public ValidationRecordStatus GetStatus()
		{
			return status;
		}
		public string GetValidationType()
		{
			return validationType;
		}
		public int GetRow()
		{
			return row;
		}
		public string GetFieldName()
		{
			return fieldName;
		}
		public string GetFieldData()
		{
			return fieldData;
		}
		public string GetMessage()
		{
			return validationMessage;
		}

	}
}

/*
 * Reads the file as ISO-8859-1 lines and picks the first definition whose CanIdentify accepts the
 * first line. It then walks the records in order. For each non-empty record it finds the record
 * type, checks that it may follow the previous record, and runs the record-level sum and count
 * checks. It then validates the fields, adds the record to the block sums and notes each new
 * bankgiro number as an OK message. Finally the file definition judges the last recognised record.
 * Everything lands in messageList, which is cleared at the start of each ValidateFile. With
 * throwExceptions, the first error is both stored and thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LanroRel
{
	///<summary> Validates a payment file record by record against the definition of its file
	///			  type. The results of the last validation are kept for the caller. </summary>
	[Guid("0212D36E-CC55-48CB-8CDF-B1620A933C74")]
	[ClassInterface(ClassInterfaceType.None)]
	public class FileValidator : IFileValidator
	{
		public enum FileType { AG, KI }

		/// <summary>
		/// Shared by all instances; the array order decides which definition wins when more than
		/// one can identify the first line.
		/// </summary>
		private static FileDefinitionBase[] fileDefinitions = { new FileDefinitionAG(), new FileDefinitionKI() };

		private ValidationRecordMessageList messageList = new ValidationRecordMessageList();
		/// <summary>
		/// Set by each ValidateFile call and read by RecordError, so one flag governs every error
		/// of that call.
		/// </summary>
		private bool throwExceptions;

		public int GetFileTypesCount()
		{
			return fileDefinitions.Length;
		}

		public string GetFileType(int index)
		{
			return fileDefinitions[index].FileType.ToString();
		}

		public int GetErrorCount()
		{
			// Counts record, field and sequence errors; OK messages such as bankgiro numbers are
			// not included.
			return messageList.GetErrorCount() + messageList.GetSequenceErrorCount();
		}

		public ValidationRecordMessageList GetMessageList()
		{
			return messageList;
		}

		public bool ValidateFile(string filepath, bool throwExceptionsEnabled)
		{
			messageList.Clear();
			throwExceptions = throwExceptionsEnabled;
			string[] records = File.ReadAllLines(filepath, Encoding.GetEncoding("iso-8859-1"));

			FileDefinitionBase fileDef = null;
			foreach (FileDefinitionBase def in fileDefinitions)
			{
				try
				{
					// A first line too short for a definition's checks raises an index exception;
					// that counts as "not this type", and the next definition is tried. An empty
					// file matches none.
					if (records.Length > 0 && def.CanIdentify(records[0]))
					{
						fileDef = def;
						break;
					}
				}
				catch (ArgumentOutOfRangeException)
				{
				}
				catch (IndexOutOfRangeException)
				{
				}
			}
			if (fileDef == null)
			{
				// A file of unknown type is reported once, on row 1, with an empty record id, and
				// nothing further is checked.
				RecordError("", 1, "FileTypeError");
				return false;
			}

			Hashtable sumsInFile = new Hashtable();
			Hashtable sumsInBlock = new Hashtable();
			// Five counters, all starting at zero, shared with every record definition's
			// ValidateRecord for the whole file.
			ArrayList recordCount = ArrayList.Repeat(0, 5);
			ContextData context = new ContextData();
			List<string> bankgiroNumbers = new List<string>();
			RecordDefinitionBase lastRecordDef = null;
			string error, fieldName, fieldData;

			// Rows are 1-based for messages; blank lines are skipped but still count, so reported
			// rows match the file's line numbers.
			for (int row = 1; row <= records.Length; row++)
			{
				string record = records[row - 1];
				if (record.Length == 0)
					continue;
				// A record shorter than two characters is not looked up; it is reported as
				// RecordTypeError with its one character as the id.
				RecordDefinitionBase recordDef = record.Length < 2 ? null : fileDef.GetRecordType(record);
				if (recordDef == null)
				{
					RecordError(record.Substring(0, Math.Min(2, record.Length)), row, "RecordTypeError");
					continue;
				}
				// An empty list lets any record follow.
				if (lastRecordDef != null && lastRecordDef.AllowedRecordsAfter.Count > 0 && !lastRecordDef.isAllowed(recordDef.RecID()))
				{
					messageList.addSequenceError(new ValidationSequenceError(recordDef.RecID(), row, record, "SequenceError"));
					if (throwExceptions)
						throw new FileValidationException(row, "SequenceError");
				}
				// Updated even after a sequence error, so the next record is checked against this
				// one rather than the last correct one.
				lastRecordDef = recordDef;

				try
				{
					if (!recordDef.ValidateRecord(sumsInFile, sumsInBlock, recordCount, record, out error))
						RecordError(recordDef.RecID(), row, error);
				}
				catch (FormatException)
				{
					// A sum or count field that isn't a number; ValidateFields names it below.
				}

				if (!recordDef.ValidateFields(record, out fieldName, out fieldData, out error))
				{
					messageList.addError(new ValidationRecordMessage(recordDef.RecID(), ValidationRecordStatus.Error, row, fieldName, fieldData, error));
					if (throwExceptions)
						throw new FieldValidationException(row, fieldName, error);
					// A record with a field error is neither added to the sums nor searched for
					// bankgiro numbers.
					continue;
				}
				recordDef.CalcSum(record, sumsInBlock, context);

				// Each bankgiro number of the file (not the payers' numbers) gets one message.
				for (int i = 0; i < recordDef.GetFieldDefinitionCount(); i++)
				{
					FieldDefinitionBase field = recordDef[i];
					string number = field.GetFieldDataFormated(record).Trim();
					if ((field.FieldName == "Bankgironummer" || field.FieldName.EndsWith(" bankgironummer")) &&
						number.Length > 0 && !bankgiroNumbers.Contains(number))
					{
						bankgiroNumbers.Add(number);
						messageList.addMessage(new ValidationRecordMessage(recordDef.RecID(), ValidationRecordStatus.OK, row, field.FieldName, number, "BankgiroNumber"));
					}
				}
			}

			// Runs only if some record was recognised. The error is put on the last line's row,
			// even when that line is blank.
			if (lastRecordDef != null && !fileDef.ValidateFile(lastRecordDef, out error))
				RecordError(lastRecordDef.RecID(), records.Length, error);

			return !messageList.HasError();
		}

		private void RecordError(string recordId, int row, string error)
		{
			messageList.addError(new ValidationRecordMessage(recordId, ValidationRecordStatus.Error, row, "", "", error));
			if (throwExceptions)
				throw new FileValidationException(row, error);
		}

		/// <summary>
		/// Adds each block sum into the file sum with the same key, then clears the block.
		/// </summary>
		internal static void MoveContents(Hashtable sumsInFile, Hashtable sumsInBlock)
		{
			// Example: block {k: 2 records, 300} and file {k: 1 record, 100} leave file {k: 3,
			// 400}. PaymentsInfo is a class changed in place, so the table needs no reassignment.
			foreach (ContextData key in sumsInBlock.Keys)
			{
				if (!sumsInFile.ContainsKey(key))
					sumsInFile.Add(key, new PaymentsInfo(0, 0));
				PaymentsInfo fileInfo = (PaymentsInfo)sumsInFile[key];
				PaymentsInfo blockInfo = (PaymentsInfo)sumsInBlock[key];
				fileInfo.count += blockInfo.count;
				fileInfo.amount += blockInfo.amount;
			}
			sumsInBlock.Clear();
		}
	}
}

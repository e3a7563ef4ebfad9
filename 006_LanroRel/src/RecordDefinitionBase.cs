using System;
using System.Collections;
using System.Collections.Specialized;


namespace LanroRel
{
	// ------------------------------------------------------------
	// Definitions and classes used for record and field validation
	// ------------------------------------------------------------
	#region RecordDefinitions

	/// <summary> Base class representing the definition of a record.</summary>
	internal abstract class RecordDefinitionBase
	{
		private ArrayList	fieldDefs;				// Field definitions in the record
		private ArrayList	contextDef;				// Definitions of INFO lines
		private ListDictionary fieldsToSum;			// Fields to sum up
		private ArrayList	fieldsInverted;			// Fields which should be subtracted
		
		protected RecCountType	m_countInfo;		// Used for counting
		protected string		m_idRecord;			// Each record must have an id, to identify the field

		/// <summary> What record types may follow this one? Default is empty list. </summary>
		protected ArrayList allowedRecordsAfter;

		public RecordDefinitionBase(string idRecord, int fieldCount, RecCountType countInfo)
		{
			fieldDefs		= new ArrayList(fieldCount);
			// Three slots are reserved, but SetContextDef only fills slot 0 (account) and slot 1
			// (currency); CalcSum reads just those two.
			contextDef		= ArrayList.Repeat(null, 3);
			fieldsToSum		= new ListDictionary();
			fieldsInverted	= new ArrayList();
			// The count type picks which slot of the recordCount list this record type increments
			// in ValidateRecord.
			m_countInfo		= countInfo;
			m_idRecord		= idRecord;

			allowedRecordsAfter = new ArrayList();
		}

		public FieldDefinitionBase GetFieldDefinition(int fieldIndex)
		{
			return fieldDefs[fieldIndex] as FieldDefinitionBase;
		}

		public int GetFieldDefinitionCount()
		{
			return fieldDefs.Count;
		}

		public void AddFieldDefinition(FieldDefinitionBase def)
		{
			fieldDefs.Add(def);
		}

		/// <summary>
		/// Add fields up for sum.
		/// </summary>
		/// <param name="def">FieldDefinition</param>
		/// <param name="name">Name of the accumulator</param>
		public void AddFieldDefToSum(FieldDefinitionBase def, string name)
		{
			// ListDictionary.Add throws ArgumentException on a duplicate accumulator name, so each
			// name may be registered once per record definition.
			fieldsToSum.Add(name, def);
		}
    
		/// <summary>
		/// Add fields up for sum, inverted
		/// </summary>
		/// <param name="def">FieldDefinition</param>
		/// <param name="name">Name of the accumulator</param>
		public void AddFieldDefToSumInvert(FieldDefinitionBase def, string name)
		{
			// The name also goes into fieldsInverted, so CalcSum subtracts this field's value
			// instead of adding it.
			fieldsToSum.Add(name, def);
			fieldsInverted.Add(name);
		}

		/// <summary>
		/// Set INFO definition.
		/// </summary>
		/// <param name="accountDef"></param>
		/// <param name="currDef"></param>
		public void SetContextDef(FieldDefinitionBase accountDef, FieldDefinitionBase currDef)
		{
			// A null argument leaves the slot unchanged, so a second call can set one context part
			// without clearing the other.
			if (accountDef != null) contextDef[0] = accountDef;		// Account number definition
			if (currDef != null) contextDef[1] = currDef;			// Currency code definition
		}

		/// <summary>
		/// Tells if this record definition matches the given record data.
		/// It must be an exact match at the start of the record.
		/// </summary>
		/// <param name="recordData">Complete record</param>
		/// <returns>True, if identified</returns>
		public virtual bool CanIdentify(string recordData)
		{
			// Always false, so the base class never matches a record; subclasses must override
			// this to be selectable.
			return false;
		}

		public FieldDefinitionBase this[int index]
		{
			get
			{
				return GetFieldDefinition(index);
			}
		}

		/// <summary>
		/// In addition to field validation, do validation on an entire record
		/// Must also update recordCount - how many records of this type have we had?
		/// </summary>
		/// <param name="sumsInFile"></param>
		/// <param name="sumsInBlock"></param>
		/// <param name="recordCount"></param>
		/// <param name="recordData"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		public virtual bool ValidateRecord(Hashtable sumsInFile, Hashtable sumsInBlock, ArrayList recordCount, string recordData, out string error)
		{
			error = null;

			// Count up - recordCount is an ArrayList of length 5.
			// RecCountType is the enumeration of types of accumulators
			recordCount[(int)m_countInfo] = (int)recordCount[(int)m_countInfo] + 1;

			return true;
		}

		/// <summary> Validate all the fields of a record definition. </summary>
		/// <param name="recordData">The record argument</param>
		/// <param name="fieldName"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		public virtual bool ValidateFields(string recordData, out string fieldName, out string error)
		{
			error = null;
			fieldName = null;

			for (int i = 0; i < fieldDefs.Count; i++)
			{
				FieldDefinitionBase field = fieldDefs[i] as FieldDefinitionBase;
				// Fields are checked in definition order and the first failure stops the loop, so
				// only one field error is reported per record.
				if (!field.Validate(recordData, out error))
				{
					fieldName = field.FieldName;
					return false;
				}
			}
			return true;
		}

		/// <summary> Validate all the fields of a record definition. </summary>
		/// <param name="recordData">The record argument</param>
		/// <param name="fieldName"></param>
		/// <param name="fieldData"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		public virtual bool ValidateFields(string recordData, out string fieldName, out string fieldData, out string error)
		{
			error = null;
			fieldName = null;
			fieldData = null;

			for (int i = 0; i < fieldDefs.Count; i++)
			{
				FieldDefinitionBase field = fieldDefs[i] as FieldDefinitionBase;
				if (!field.Validate(recordData, out fieldData, out error))
				{
					fieldName = field.FieldName;
					return false;
				}
			}
			return true;
		}



		/// <summary>
		/// Validate all the fields of a record definition. An extra datastructure for error review
		/// </summary>
		/// <param name="recordData">The record argument</param>
		/// <param name="fieldName"></param>
		/// <param name="fieldData"></param>
		/// <param name="error"></param>
		/// <param name="fieldMap"></param>
		/// <returns></returns>
		public virtual bool ValidateFields(string recordData, out string fieldName, out string fieldData, out string error, out OrderedDictionary fieldMap)
		{
			error = null;
			fieldName = null;
			fieldData = null;
			fieldMap = new OrderedDictionary();


			for (int i = 0; i < fieldDefs.Count; i++)
			{
				FieldDefinitionBase field = fieldDefs[i] as FieldDefinitionBase;
				// Each passed field is added to fieldMap as it is checked, so on failure the map
				// holds every earlier field plus the failing one.
				if (!field.Validate(recordData, out fieldData, out error))
				{
					fieldName = field.FieldName;
					// OrderedDictionary.Add throws on a duplicate key, so field names within one
					// record must be unique for this overload.
					fieldMap.Add(fieldName, fieldData);
					return false;
				}
				fieldMap.Add(field.FieldName, fieldData);
			}
			return true;
		}


		public virtual bool CalcSum(string recordData, Hashtable sums, ContextData context)
		{
			FieldDefinitionBase fieldDef;

			// Copy context
			if (contextDef[0] != null)
			{
				fieldDef = contextDef[0] as FieldDefinitionBase;
				// The account and currency are written into the shared context and stay there for
				// later records that do not set them.
				context.SetVal(ContextData.ContextType.Account, fieldDef.GetFieldDataFormated(recordData));
			}
			if (contextDef[1] != null)
			{
				fieldDef = contextDef[1] as FieldDefinitionBase;
				context.SetVal(ContextData.ContextType.Currency, fieldDef.GetFieldDataFormated(recordData));
			}

			// Each accumulator key is the context copy with its category set, so the same category
			// under different account or currency values sums separately.
			foreach (string category in fieldsToSum.Keys)
			{
				// A copy is taken so that setting the category does not change the context shared
				// with later records.
				ContextData tmpContext = context.Copy();
				tmpContext.SetVal(ContextData.ContextType.Category, category);
				fieldDef = fieldsToSum[category] as FieldDefinitionBase;

				// This relies on ContextData providing value equality and hashing; otherwise each
				// record would create a new entry.
				if (!sums.ContainsKey(tmpContext))
					sums.Add(tmpContext, new PaymentsInfo(0, 0));

				PaymentsInfo paymInfo = (PaymentsInfo)sums[tmpContext];
				// The count grows by one per record and category, whether the amount is added or
				// subtracted.
				paymInfo.count++;

				// For example, amounts 500 and 300 in a normal category give 800, while the same
				// in an inverted category give -800.
				if (fieldsInverted.Contains(category))
					paymInfo.amount -= fieldDef.GetFieldFormatedLong(recordData);
				else
					paymInfo.amount += fieldDef.GetFieldFormatedLong(recordData);
			}
			return true;
		}


		/// <summary>
		/// Checks id a certain record type is allowed
		/// </summary>
		/// <param name="recordType"> as string </param>
		/// <returns></returns>
		public bool isAllowed(string recordType)
		{
			// The comparison is by record id string, and with the default empty list no record
			// type may follow.
			if (allowedRecordsAfter.Contains(recordType))
				return true;
			else
				return false;
		}


		/// <summary> Return the the id of the record </summary>
		/// <returns></returns>
		public string RecID()
		{
			return m_idRecord;
		}

		/// <summary>
		/// Check if this is the first record in the file - basically, if the parameter to the constructor
		/// of this class was counted as a start record.
		/// </summary>
		/// <returns></returns>
		public bool IsStartRec()
		{
			return m_countInfo == RecCountType.StartRec;
		}

		public ArrayList AllowedRecordsAfter
		{
			get { return allowedRecordsAfter; }
			set { allowedRecordsAfter = value; }
		}

		public enum RecCountType
		{
			NoCount  = 0,
			Payment1,
			Payment2,
			StartRec,	// Third type of payment aka "fill/stop" record
			StopRec,	// Third type of payment aka "fill/stop" record
		}
	}

	/// <summary>
	/// Simple record just validates each field. Max record length is an optional parameter.
	/// If omitted, length of the record is not checked.
	///
	///	A list of allowed record types following the current one can be set after the object is created.
	///	The list will override the default, which is anything, possibly limited by a max length of the line.
	///	Hence the AllowedRecordsAfter member.
	///
	///	</summary>
	internal class SimpleRecordDefinition : RecordDefinitionBase
	{
		int		maxRecordLength;	// Max length of the record - use to check if record is too long

		public SimpleRecordDefinition(string idRecord, int fieldCount, RecCountType countInfo, int maxRecordLength) : base(idRecord, fieldCount, countInfo)
		{
			this.maxRecordLength = maxRecordLength;
		}

		public SimpleRecordDefinition(string idRecord, int fieldCount, RecCountType countInfo) : base(idRecord, fieldCount, countInfo)
		{
			// Without an explicit length, records longer than 80 characters fail; pass 0 or less
			// to turn off the length check.
			maxRecordLength = 80;
		}

		/// <summary>
		/// Simple matches - is the ID within the argument record?
		/// </summary>
		/// <param name="recordData"></param>
		/// <returns></returns>
		public override bool CanIdentify(string recordData)
		{
			// Compares only the first m_idRecord.Length characters, so "TK11" matches "TK110..."
			// as well; ids that are prefixes of others must be tried after the longer ones.
			return (0 == String.Compare(m_idRecord, 0, recordData, 0, m_idRecord.Length));
		}

		public override bool ValidateRecord(Hashtable sumsInFile, Hashtable sumsInBlock, ArrayList recordCount, string recordData, out string error)
		{
			error = null;
			if (maxRecordLength > 0)
			{	
				// Check if record length is exceeded
				if (recordData.Length > maxRecordLength)
				{
					error = "RecordLengthError";
					return false;
				}
			}
			// The base call is reached only when the length check passes, so an over-long record
			// is not counted.
			return base.ValidateRecord(sumsInFile, sumsInBlock, recordCount, recordData, out error);
		}
	}


	/// <summary>
	/// Dummy field which will always contain the given string - to be used for comparisons
	/// basically, assume this is a field and insert it in definitions to compare it with other values.
	/// </summary>
	internal class StaticValueField : FieldDefinitionBase
	{
		private string val;

		internal StaticValueField(string val) :base("dummy", new NoValidation())
		{
			this.val = val;
		}

		/// <summary>
		/// Will always compare with the "dummy" value
		/// </summary>
		/// <param name="recordData"></param>
		/// <returns></returns>
		public override string GetFieldData(string recordData)
		{
			return val;
		}


		/// <summary>
		/// Will always compare with the "dummy" value
		/// </summary>
		/// <param name="recordData"></param>
		/// <returns></returns>
		public override string GetFieldDataFormated(string recordData)
		{
			return val;
		}

		/// <summary>
		/// Will always compare with the "dummy" value
		/// </summary>
		/// <param name="recordData"></param>
		/// <returns></returns>
		public override long GetFieldFormatedLong(string recordData)
		{
			// Convert.ToInt64 throws FormatException if the static value is not an integer string.
			return Convert.ToInt64(val);
		}
	}


	/// <summary>
	/// Special record definition to handle sum records (and others which have dependencies within the current file)
	/// </summary>
	internal class SumRecordDefinition : SimpleRecordDefinition
	{
		protected ListDictionary	sumsToCompare;		// Definition of categories in current file - identify the corresponding value in the sums accumulator
		protected ListDictionary	countToCompare;		// Which of the local record count accumulators will count the value of the selected field?
		/// <summary>
		/// For example, with 3 start records, 2 stop records are needed when this flag is set.
		/// </summary>
		protected bool				m_matchStartRec;	// Should the number of starting records be ((number of final records) + 1)?

		public SumRecordDefinition(string idRecord, int fieldCount, RecCountType countInfo, bool matchStartRec) : base (idRecord, fieldCount, countInfo)
		{
			this.m_matchStartRec = matchStartRec;
			sumsToCompare = new ListDictionary();
			countToCompare = new ListDictionary();
		}

		/// <summary>
		/// Overrided method - use the definitions in sumsToCompare to calculate the values to compare with
		/// the accumulators already in the file
		/// </summary>
		/// <param name="sumsInFile"></param>
		/// <param name="sumsInBlock"></param>
		/// <param name="recordCount"></param>
		/// <param name="recordData"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		public override bool ValidateRecord(Hashtable sumsInFile, Hashtable sumsInBlock, ArrayList recordCount, string recordData, out string error)
		{
			error = null;
			foreach (FieldDefinitionBase def in sumsToCompare.Keys)		// Iterate over the keys - field definitions which identify the accumulators to be checked
			{
				long sumFromRecord = 0;
				foreach (ContextData key in sumsInBlock.Keys)			// Get the sum of the matching values in the current block
				{
					// Every block accumulator with the matching category is summed, whatever its
					// account or currency.
					if (key.GetVal(ContextData.ContextType.Category) == (string)sumsToCompare[def])
					{
						sumFromRecord += ((PaymentsInfo)sumsInBlock[key]).amount;
					}
				}
				if (def.GetFieldFormatedLong(recordData) != sumFromRecord)
				{
					// Check if the value we just read from recordData is not the same as the accumulated sums of the block
					error = "SumError";
					return false;
				}
			}

			// Move block sums into file sums, and clear block. Get ready for next block.
			FileValidator.MoveContents(sumsInFile, sumsInBlock);

			// This is used for checking the number of payment records. The record type does also define how to
			// accumulate the record - which accumulator. So recordCount holds 5 different accumulators, and the fields
			// of the sum record points out which accumulator has to match the field.
			foreach (FieldDefinitionBase def in countToCompare.Keys)
			{
				// The check the number of records of each type - compare with each accumulator
				if (Convert.ToInt32(def.GetFieldData(recordData)) != (int)recordCount[(int)countToCompare[def]])
				{
					error = "CountError";	// Error - wrong count number
					return false;
				}
				// The counter is reset only after its check passes, so a failing count leaves the
				// counters as they were.
				recordCount[(int)countToCompare[def]] = 0;
			}

						
			// The start/stop check comes after the count fields are reset; a reset StartRec or
			// StopRec slot affects this comparison.
			if (m_matchStartRec && (int)recordCount[(int)RecCountType.StartRec] != (int)recordCount[(int)RecCountType.StopRec] + 1)
			{
				error = "StartStopError";
				return false;
			}

			return base.ValidateRecord(sumsInFile, sumsInBlock, recordCount, recordData, out error);
		}

		/// <summary>
		/// What accumulators are the values in the definition to be counted in?
		/// </summary>
		/// <param name="fieldDef"> A field definition </param>
		/// <param name="countKey"> Which accumulator </param>
		public void AddCountInfo(FieldDefinitionBase fieldDef, RecCountType countKey)
		{
			countToCompare.Add(fieldDef, countKey);
		}


		/// <summary>
		/// Add field definitions to compare with accumulators - for a specific record type of compare
		/// </summary>
		/// <param name="FieldInRec"> As FieldDefinition </param>
		/// <param name="FieldInSums"> As String </param>
		public void AddSumToCompare(FieldDefinitionBase FieldInRec, string FieldInSums)
		{
			sumsToCompare.Add(FieldInRec, FieldInSums);
		}
	}

	/// <summary>
	/// Special record definition to handle sum records (and others which have dependencies within the current file)
	///
	///	Belonging to AUTOGIRO-M-11112-01.
	/// </summary>
	internal class SumRecordDefinitionUtland : SumRecordDefinition
	{
		public SumRecordDefinitionUtland(string idRecord, int fieldCount, RecCountType countInfo, bool matchStartRec) : base (idRecord, fieldCount, countInfo, matchStartRec)
		{
		}

		/// <summary>
		/// Overrided method - use the definitions in sumsToCompare to calculate the values to compare with
		/// the accumulators already in the file
		/// </summary>
		/// <param name="sumsInFile"></param>
		/// <param name="sumsInBlock"></param>
		/// <param name="recordCount"></param>
		/// <param name="recordData"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		public override bool ValidateRecord(Hashtable sumsInFile, Hashtable sumsInBlock, ArrayList recordCount, string recordData, out string error)
		{
			error = null;
			foreach (FieldDefinitionBase def in sumsToCompare.Keys)		// Iterate over the keys - field definitions which identify the accumulators to be checked
			{
				long sumFromRecord = 0;
				foreach (ContextData key in sumsInBlock.Keys)			// Get the sum of the matching values in the current block
				{
					if (key.GetVal(ContextData.ContextType.Category) == (string)sumsToCompare[def])
						sumFromRecord += ((PaymentsInfo)sumsInBlock[key]).amount;
				}
				if (def.GetFieldFormatedLong(recordData) != sumFromRecord)
				{
					// Check if the value we just read from recordData is not the same as the accumulated sums of the block
					error = "SumError";
					return false;
				}
			}

			// Move block sums into file sums, and clear block. Get ready for next block.
			FileValidator.MoveContents(sumsInFile, sumsInBlock);

			// This is used for checking the number of payment records. The record type does also define how to
			// accumulate the record - which accumulator. So recordCount holds 5 different accumulators, and the fields
			// of the sum record points out which accumulator has to match the field.
			foreach (FieldDefinitionBase def in countToCompare.Keys)
			{
				// Check if the field were not only spaces! Then we know it was not populated
				if (def.GetFieldData(recordData).Trim().Length > 0 &&
					Convert.ToInt32(def.GetFieldData(recordData)) != (int)recordCount[(int)countToCompare[def]] + 2)	//Beginning and End records are not counted only payment records.
				{
					// The check the number of records of each type - compare with each accumulator
					error = "CountError";	// Error - wrong count number
					return false;
				}
				recordCount[(int)countToCompare[def]] = 0;
			}

						
			if (m_matchStartRec && (int)recordCount[(int)RecCountType.StartRec] != (int)recordCount[(int)RecCountType.StopRec] + 1)
			{
				error = "StartStopError";
				return false;
			}
			// Unlike the parent, this does not call the base method, so it has no record length
			// check and increments the counter directly.
			recordCount[(int)m_countInfo] = (int)recordCount[(int)m_countInfo] + 1;

			return true;
		}
	}

	#endregion RecordDefinitions
}

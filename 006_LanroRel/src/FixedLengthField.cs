using System;

namespace LanroRel
{
	/// <summary>
	/// A field at fixed positions of a record, 1-based and inclusive: (3, 10) is 8 characters.
	/// A record that ends before the field is read as if padded with blanks.
	/// </summary>
	internal class FixedLengthField : FieldDefinitionBase
	{
		public enum FieldFormat { None, TrimLeadingZeros, TrimBlanks }

		private int from, to;
		private FieldFormat format;

		public FixedLengthField(int from, int to, string fieldname, FieldFormat format, ValidateFieldBase validator) : base(fieldname, validator)
		{
			this.from = from;
			this.to = to;
			this.format = format;
		}

		public override string GetFieldData(string recordData)
		{
			return recordData.PadRight(to).Substring(from - 1, to - from + 1);
		}

		public override string GetFieldDataFormated(string recordData)
		{
			string data = GetFieldData(recordData);
			if (format == FieldFormat.TrimLeadingZeros)
				return data.TrimStart('0');
			if (format == FieldFormat.TrimBlanks)
				return data.Trim();
			return data;
		}

		public override long GetFieldFormatedLong(string recordData)
		{
			string data = GetFieldDataFormated(recordData).Trim();
			if (data.Length == 0)
				return 0;
			return Convert.ToInt64(data);
		}
	}

	/// <summary>
	/// Number of records and their summed amount under one ContextData key; changed in place.
	/// </summary>
	internal class PaymentsInfo
	{
		public int count;
		public long amount;

		public PaymentsInfo(int count, long amount)
		{
			this.count = count;
			this.amount = amount;
		}
	}
}

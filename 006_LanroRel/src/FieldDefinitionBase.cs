/*
 * Base for one field of a record. A subclass extracts the field's text from the whole record, and
 * Validate passes that text to the validator given at construction.
 */
namespace LanroRel
{
	abstract class FieldDefinitionBase
	{

		public abstract string GetFieldData(string recordData);
		public abstract string GetFieldDataFormated(string recordData);
		public abstract long GetFieldFormatedLong(string recordData);
		
		string fieldname;
		ValidateFieldBase validator;

		internal FieldDefinitionBase(string fieldname, ValidateFieldBase validator)
		{
			this.fieldname= fieldname;
			this.validator= validator;
		}

		public string FieldName
		{
			get { return fieldname; }
		}

		public bool Validate(string recordData, out string error)
		{
			return validator.ValidateField(GetFieldData(recordData), out error);
		}

		/// <summary>
		/// Same check as the overload above, but it also hands back the extracted text so the
		/// caller can report it with the error.
		/// </summary>
		public bool Validate(string recordData, out string fieldData, out string error)
		{
			fieldData= GetFieldData(recordData);

			return validator.ValidateField(fieldData, out error);
		}
	}
}

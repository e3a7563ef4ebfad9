/*
 * Describes how to recognise and read one flat-file format. A subclass decides from the first
 * record whether the file is its kind, maps each record's two-character type to a record
 * definition, and checks the file once the last record definition is known. The AG subclass builds
 * its table of record definitions once, in a static constructor, so every instance shares it. Each
 * definition lists fixed-position fields with a validator, names the sum its amount or placeholder
 * field feeds, and, for the opening record, sets a context pair.
 */
using System;
using System.Windows.Forms;

namespace LanroRel
{
	abstract class FileDefinitionBase
	{
		public abstract RecordDefinitionBase GetRecordType(string recordData);
		public abstract bool CanIdentify(string recordData);
		public abstract bool ValidateFile(RecordDefinitionBase lastRecordDef, out string error);
		/// <summary>
		/// Set only by the constructor; there is no setter.
		/// </summary>
		FileValidator.FileType fileType;
		
		public FileDefinitionBase(FileValidator.FileType fileType)
		{
			this.fileType = fileType;
		}

		public FileValidator.FileType FileType
		{
			get { return fileType; }
		}
	}

	class FileDefinitionAG : FileDefinitionBase
	{
		public FileDefinitionAG() : base(FileValidator.FileType.AG)
		{
		}
		/// <summary>
		/// Keyed by the two-character record type that GetRecordType reads from the start of each
		/// line. The initial size of 12 matches the twelve record types added below.
		/// </summary>
		static System.Collections.Specialized.HybridDictionary RecordDefs;

		/// <summary>
		/// A static constructor runs once, before the class is first used, so the table is complete
		/// before any GetRecordType call.
		/// </summary>
		static FileDefinitionAG()
		{
			RecordDefs = new System.Collections.Specialized.HybridDictionary(12);

			SimpleRecordDefinition recordDef;
			FieldDefinitionBase fieldDef;
			FieldDefinitionBase beloppFld;
			// One shared instance with the value "0". Every record type here that has no amount
			// field (03, 04 and 23 to 29) registers it as its sum field.
			StaticValueField staticValueField = new StaticValueField("0");
			// Each validator instance is reused across many fields and record types.
			NumericValidation numValidate = new NumericValidation();
			DateValidation dateValidate = new DateValidation();
			StringValidation stringValidate = new StringValidation();
			Modulo10Validation bgValidator = new Modulo10Validation();
			NumericOrEmptyValidation numericOrEmptyValidation = new NumericOrEmptyValidation();

			// In every definition in this file, the number passed here equals the count of
			// AddFieldDefinition calls that follow (5 here). Field positions are 1-based and
			// inclusive: CanIdentify reads field 11–18 as Substring(10, 8).
			recordDef = new SimpleRecordDefinition("01", 5, RecordDefinitionBase.RecCountType.StartRec);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 10, "Skrivdatum", FixedLengthField.FieldFormat.None, dateValidate));
			// Accepts exactly "AUTOGIRO" or eight spaces, which matches the 8-character width of
			// positions 11–18.
			recordDef.AddFieldDefinition(new FixedLengthField(11, 18, "Autogiro", FixedLengthField.FieldFormat.TrimBlanks,
				new StringValidation(new string[]{"AUTOGIRO", "        "})));
			recordDef.AddFieldDefinition(new FixedLengthField(63, 68, "Kundnummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			// Kept in a variable because SetContextDef below needs it. An empty value passes;
			// otherwise Modulo10Validation decides.
			fieldDef= new FixedLengthField(69, 78, "Bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, new OrEmptyValidation(bgValidator));
			recordDef.AddFieldDefinition(fieldDef);
			// Pairs the Bankgironummer field with a fixed "SEK" value. The KI definition instead
			// pairs Kundnummer with its Valuta field.
			recordDef.SetContextDef(fieldDef, new StaticValueField("SEK"));
			RecordDefs.Add("01", recordDef);

			recordDef = new SimpleRecordDefinition("03", 3, RecordDefinitionBase.RecCountType.NoCount);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 12, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(13, 28, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			// Record 03 has no amount, so the shared "0" field is registered under "Makulering av
			// medgivanden".
			recordDef.AddFieldDefToSum(staticValueField, "Makulering av medgivanden");
			RecordDefs.Add("03", recordDef);

			recordDef = new SimpleRecordDefinition("04", 7, RecordDefinitionBase.RecCountType.NoCount);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 12, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(13, 28, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			// An empty bank account number passes; otherwise it must be numeric.
			recordDef.AddFieldDefinition(new FixedLengthField(29, 44, "Betalarens bankkontonnummer", FixedLengthField.FieldFormat.TrimLeadingZeros, new OrEmptyValidation(numValidate)));
			recordDef.AddFieldDefinition(new FixedLengthField(45, 56, "Betalarens personnummer", FixedLengthField.FieldFormat.None, new OrEmptyValidation(new PersonNrValidation())));
			recordDef.AddFieldDefinition(new FixedLengthField(57, 61, "Maxbelopp", FixedLengthField.FieldFormat.TrimLeadingZeros, numericOrEmptyValidation));
			// Accepts only "AV" or two spaces across positions 77–78.
			recordDef.AddFieldDefinition(new FixedLengthField(77, 78, "Avvisa", FixedLengthField.FieldFormat.None, new StringValidation(new string[]{"AV", "  "} )));
			recordDef.AddFieldDefToSum(staticValueField, "Inlägg av medgivanden");
			RecordDefs.Add("04", recordDef);

			// Records 32 and 82 share the same field layout. They differ in their count type
			// (Payment1 here, Payment2 for 82), their Periodkod validator and the sum name their
			// Belopp feeds.
			recordDef = new SimpleRecordDefinition("32", 8, RecordDefinitionBase.RecCountType.Payment1);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			// Accepts either a date or the literal "GENAST  ", which is padded with two spaces to
			// fill the 8 positions 3–10.
			recordDef.AddFieldDefinition(new FixedLengthField(3, 10, "Betalningsdag", FixedLengthField.FieldFormat.TrimBlanks, new Or(dateValidate, new StringValidation(new string[]{"GENAST  "}))));
			// A single character at position 11, checked against the range 0 to 8.
			recordDef.AddFieldDefinition(new FixedLengthField(11, 11, "Periodkod", FixedLengthField.FieldFormat.TrimLeadingZeros, new NumericRangeValidation(0, 8)));
			recordDef.AddFieldDefinition(new FixedLengthField(12, 14, "Antal", FixedLengthField.FieldFormat.TrimLeadingZeros, numericOrEmptyValidation));
			// Position 15 belongs to no field: Antal ends at 14 and this field starts at 16.
			recordDef.AddFieldDefinition(new FixedLengthField(16, 31, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			beloppFld= new FixedLengthField(32, 43, "Belopp", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate);
			recordDef.AddFieldDefinition(beloppFld);
			recordDef.AddFieldDefinition(new FixedLengthField(44, 53, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(54, 69, "Referens", FixedLengthField.FieldFormat.TrimLeadingZeros, stringValidate));
			// This record's Belopp adds to "Krediteringar"; record 82's Belopp adds to
			// "Debiteringar".
			recordDef.AddFieldDefToSum(beloppFld, "Krediteringar");
			RecordDefs.Add("32", recordDef);

			recordDef = new SimpleRecordDefinition("82", 8, RecordDefinitionBase.RecCountType.Payment2);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 10, "Betalningsdag", FixedLengthField.FieldFormat.TrimBlanks, new Or(dateValidate, new StringValidation(new string[]{"GENAST  "}))));
			// PeriodKodValidation fails with "PeriodKodError" when the text is not numeric, cannot
			// be parsed, or falls outside 0 to 8. For example, "3" passes and "9" fails.
			recordDef.AddFieldDefinition(new FixedLengthField(11, 11, "Periodkod", FixedLengthField.FieldFormat.TrimLeadingZeros, new PeriodKodValidation(0, 8)));
			recordDef.AddFieldDefinition(new FixedLengthField(12, 14, "Antal", FixedLengthField.FieldFormat.TrimLeadingZeros, numericOrEmptyValidation));
			recordDef.AddFieldDefinition(new FixedLengthField(16, 31, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			beloppFld = new FixedLengthField(32, 43, "Belopp", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate);
			recordDef.AddFieldDefinition(beloppFld);
			recordDef.AddFieldDefinition(new FixedLengthField(44, 53, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(54, 69, "Referens", FixedLengthField.FieldFormat.TrimLeadingZeros, stringValidate));
			recordDef.AddFieldDefToSum(beloppFld, "Debiteringar");
			RecordDefs.Add("82", recordDef);

			// Records 23 to 29 are all NoCount and all register the shared "0" field under the
			// same name, "Makuleringar och ändringar".
			recordDef = new SimpleRecordDefinition("23", 3, RecordDefinitionBase.RecCountType.NoCount);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 12, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(13, 28, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			recordDef.AddFieldDefToSum(staticValueField, "Makuleringar och ändringar");
			RecordDefs.Add("23", recordDef);

			recordDef = new SimpleRecordDefinition("24", 4, RecordDefinitionBase.RecCountType.NoCount);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 12, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(13, 28, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(29, 36, "Angiven betalningsdag", FixedLengthField.FieldFormat.None, dateValidate));
			recordDef.AddFieldDefToSum(staticValueField, "Makuleringar och ändringar");
			RecordDefs.Add("24", recordDef);

			recordDef = new SimpleRecordDefinition("25", 7, RecordDefinitionBase.RecCountType.NoCount);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 12, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(13, 28, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(29, 36, "Angiven betalningsdag", FixedLengthField.FieldFormat.None, dateValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(37, 48, "Belopp", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			// Accepts only "32" or "82", the type codes of the two payment records defined above.
			recordDef.AddFieldDefinition(new FixedLengthField(49, 50, "Transaktionskod", FixedLengthField.FieldFormat.TrimLeadingZeros, new StringValidation(new string[]{"32", "82"})));
			// Here Referens has blanks trimmed, while records 32 and 82 trim leading zeros from
			// it.
			recordDef.AddFieldDefinition(new FixedLengthField(59, 74, "Referens", FixedLengthField.FieldFormat.TrimBlanks, stringValidate));
			recordDef.AddFieldDefToSum(staticValueField, "Makuleringar och ändringar");
			RecordDefs.Add("25", recordDef);

			recordDef = new SimpleRecordDefinition("26", 5, RecordDefinitionBase.RecCountType.NoCount);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 12, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(13, 28, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			// Record 26 has no Angiven betalningsdag, so positions 29–50 belong to no field here.
			recordDef.AddFieldDefinition(new FixedLengthField(51, 58, "Ny betalningsdag", FixedLengthField.FieldFormat.None, dateValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(59, 74, "Referens", FixedLengthField.FieldFormat.TrimBlanks, stringValidate));
			recordDef.AddFieldDefToSum(staticValueField, "Makuleringar och ändringar");
			RecordDefs.Add("26", recordDef);

			recordDef = new SimpleRecordDefinition("27", 6, RecordDefinitionBase.RecCountType.NoCount);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 12, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(13, 28, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(29, 36, "Angiven betalningsdag", FixedLengthField.FieldFormat.None, dateValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(51, 58, "Ny betalningsdag", FixedLengthField.FieldFormat.None, dateValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(59, 74, "Referens", FixedLengthField.FieldFormat.TrimBlanks, stringValidate));
			recordDef.AddFieldDefToSum(staticValueField, "Makuleringar och ändringar");
			RecordDefs.Add("27", recordDef);

			recordDef= new SimpleRecordDefinition("28", 6, RecordDefinitionBase.RecCountType.NoCount);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 12, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(13, 28, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(29, 36, "Angiven betalningsdag", FixedLengthField.FieldFormat.None, dateValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(51, 58, "Ny betalningsdag", FixedLengthField.FieldFormat.None, dateValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(59, 74, "Referens", FixedLengthField.FieldFormat.TrimBlanks, stringValidate));
			recordDef.AddFieldDefToSum(staticValueField, "Makuleringar och ändringar");
			RecordDefs.Add("28", recordDef);

			// Record 29 combines record 25's amount and transaction code with record 27's new
			// payment date, giving 8 fields.
			recordDef = new SimpleRecordDefinition("29", 8, RecordDefinitionBase.RecCountType.NoCount);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 12, "Betalningsmottagarens bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, bgValidator));
			recordDef.AddFieldDefinition(new FixedLengthField(13, 28, "Betalarnummer/bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(29, 36, "Angiven betalningsdag", FixedLengthField.FieldFormat.None, dateValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(37, 48, "Belopp", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(49, 50, "Transaktionskod", FixedLengthField.FieldFormat.TrimLeadingZeros, new StringValidation(new string[] { "32", "82" })));
			recordDef.AddFieldDefinition(new FixedLengthField(51, 58, "Ny betalningsdag", FixedLengthField.FieldFormat.None, dateValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(59, 74, "Referens", FixedLengthField.FieldFormat.TrimBlanks, stringValidate));
			recordDef.AddFieldDefToSum(staticValueField, "Makuleringar och ändringar");
			RecordDefs.Add("29", recordDef);
		}

		/// <summary>
		/// Uses the first two characters as the key. An unknown type makes the dictionary return
		/// null, and the as cast keeps it null. A line shorter than two characters throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public override RecordDefinitionBase GetRecordType(string recordData)
		{
			return (RecordDefs[recordData.Substring(0, 2)] as RecordDefinitionBase);
		}

		/// <summary>
		/// Matches when the line starts with "01" and either positions 11–18 read "AUTOGIRO", or
		/// positions 3–10 are a date, 63–68 are numeric and 19–58 are blank. The &amp;&amp; and ||
		/// operators short-circuit, so a line of 18 or more characters with "AUTOGIRO" never
		/// reaches the longer substrings. A shorter line starting with "01" throws instead of
		/// returning false.
		/// </summary>
		public override bool CanIdentify(string recordData)
		{
			return recordData.StartsWith("01") && (recordData.Substring(10, 8)=="AUTOGIRO" ||
					(Validators.IsDate(recordData.Substring(2, 8)) &&
					Validators.IsNumeric(recordData.Substring(62, 6)) &&
					recordData.Substring(18, 40).Trim().Length==0));
		}

		public override bool ValidateFile(RecordDefinitionBase lastRecordDef, out string error)			//When file is done
		{
			// Any last record is accepted here, with no error text. The KI definition, by
			// contrast, requires the last record to be "09".
			error= null;
			return true;
		}
	}
}

/*
 * Defines the KI file format: an opening record 01, payment records 35 and a closing record 09.
 * The 09 record's total and count are checked against what the payment records add up. The record
 * table is built once in a static constructor and shared by all instances. A file passes
 * ValidateFile only if its last record is the 09 type.
 */
using System;
using System.Windows.Forms;

namespace LanroRel
{
	class FileDefinitionKI : FileDefinitionBase
	{
		public FileDefinitionKI() : base(FileValidator.FileType.KI)
		{
		}

		static System.Collections.Specialized.HybridDictionary RecordDefs;

		static FileDefinitionKI()
		{
			// The initial size of 3 matches the three record types added: 01, 35 and 09.
			RecordDefs = new System.Collections.Specialized.HybridDictionary(3);

			SimpleRecordDefinition recordDef;
			FieldDefinitionBase fieldDef;
			FieldDefinitionBase fldBelopp;
			FieldDefinitionBase fldCurrency;
			NumericValidation numValidate= new NumericValidation();
			NumericValidationTrimSpace numValidateTrim= new NumericValidationTrimSpace(); 
			DateValidation dateValidate= new DateValidation();
			StringValidation stringValidate= new StringValidation();

			recordDef= new SimpleRecordDefinition("01", 6, RecordDefinitionBase.RecCountType.StartRec);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 8, "Skrivdatum", FixedLengthField.FieldFormat.None, dateValidate));
			// The pattern is L, any character, N, or three spaces. CanIdentify tests the same L
			// and N at indexes 10 and 12.
			recordDef.AddFieldDefinition(new FixedLengthField(11, 13, "Format", FixedLengthField.FieldFormat.None, new RegExValidation("(L.N)|(   )")));
			// Accepts only "SEK", "EUR" or three spaces.
			fldCurrency= new FixedLengthField(60, 62, "Valuta", FixedLengthField.FieldFormat.None, new StringValidation(new string[]{"SEK", "EUR", "   "}));
			recordDef.AddFieldDefinition(fldCurrency);
			fieldDef= new FixedLengthField(63, 68, "Kundnummer", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidateTrim);
			recordDef.AddFieldDefinition(fieldDef);
			recordDef.AddFieldDefinition(new FixedLengthField(69, 78, "Bankgironummer", FixedLengthField.FieldFormat.TrimLeadingZeros, new OrEmptyValidation(new Modulo10Validation())));

			// Pairs Kundnummer with the Valuta field, so the currency is read from the file rather
			// than fixed as in AG.
			recordDef.SetContextDef(fieldDef, fldCurrency);
			RecordDefs.Add("01", recordDef);

			recordDef= new SimpleRecordDefinition("35", 6, RecordDefinitionBase.RecCountType.Payment1);
			recordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(3, 8, "Utbetalningsdag", FixedLengthField.FieldFormat.None, dateValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(13, 28, "Mottagarens bankkontonnummer", FixedLengthField.FieldFormat.TrimBlanks, numValidateTrim));
			fldBelopp= new FixedLengthField(29, 40, "Belopp", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate);
			recordDef.AddFieldDefinition(fldBelopp);
			// Each record 35 adds its Belopp under "Löner". Record 09 compares its Totalbelopp
			// against that same name.
			recordDef.AddFieldDefToSum(fldBelopp, "Löner");
			recordDef.AddFieldDefinition(new FixedLengthField(59, 68, "Anställningsuppgifter", FixedLengthField.FieldFormat.TrimBlanks, stringValidate));
			recordDef.AddFieldDefinition(new FixedLengthField(69, 80, "Text", FixedLengthField.FieldFormat.TrimBlanks, stringValidate));
			RecordDefs.Add("35", recordDef);

			// Record 09 marks the stop record and has 4 fields.
			SumRecordDefinition sumRecordDef= new SumRecordDefinition("09", 4, RecordDefinitionBase.RecCountType.StopRec, true);
			sumRecordDef.AddFieldDefinition(new FixedLengthField(1, 2, "Posttyp", FixedLengthField.FieldFormat.None, numValidate));
			sumRecordDef.AddFieldDefinition(new FixedLengthField(3, 8, "Skrivdatum", FixedLengthField.FieldFormat.None, dateValidate));
			fldBelopp= new FixedLengthField(29, 40, "Totalbelopp", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate);
			sumRecordDef.AddFieldDefinition(fldBelopp);
			sumRecordDef.AddSumToCompare(fldBelopp, "Löner");
			fldBelopp= new FixedLengthField(41, 46, "Antal betalningsuppdrag", FixedLengthField.FieldFormat.TrimLeadingZeros, numValidate);
			sumRecordDef.AddFieldDefinition(fldBelopp);
			// Pairs Antal betalningsuppdrag with the Payment1 count type, which record 35 uses.
			sumRecordDef.AddCountInfo(fldBelopp, RecordDefinitionBase.RecCountType.Payment1);
			RecordDefs.Add("09", sumRecordDef);
		}

		public override RecordDefinitionBase GetRecordType(string recordData)
		{
			return (RecordDefs[recordData.Substring(0,2)] as RecordDefinitionBase);
		}

		public override bool CanIdentify(string recordData)
		{
			// Matches when the line starts with "01" and either has 'L' and 'N' at indexes 10 and
			// 12, or has a 6-digit date at positions 3–8 and a numeric value at positions 41–46. A
			// line too short for these indexes throws.
			return recordData.StartsWith("01") && 
				 ((recordData[10] == 'L' && recordData[12] == 'N') ||// Regular KI file
				 ( Validators.IsDate(recordData.Substring(2, 6)) &&
					Validators.IsNumeric(recordData.Substring(40, 6))));
		}

		public override bool ValidateFile(RecordDefinitionBase lastRecordDef, out string error)			//When file is done
		{
			error= null;
			
			// A null lastRecordDef throws here. Any last record other than "09" fails with
			// "EndRecError".
			if (lastRecordDef.RecID()!="09")
			{
				error= "EndRecError";
				return false;
			}
			
			return true;
		}
	}
}

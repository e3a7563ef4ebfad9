using System;
using System.Text.RegularExpressions;

namespace LanroRel
{
	#region ValidateField classes

	///<summary>Do not validate, always returns true.</summary>
	internal class NoValidation : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			error = null;
			return true;
		}
	}

	///<summary>Validate a numeric field. Empty or blank is ok</summary>
	internal class NumericOrEmptyValidation : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			// The error is preset before the check, so on success callers must use the return
			// value, not error.
			error = "NumError";
			// Unlike AmountLBValidation, this trims first, so an all-space field passes.
			if (data.Trim().Length == 0)
			{
				return true; // Ok.
			}
			return Validators.IsNumeric(data);
		}
	}

	///<summary>Validate a numeric field.</summary>
	internal class NumericValidation : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			error = "NumError";
			return Validators.IsNumeric(data);
		}
	}

	///<summary>Validate a numeric field - trim whitespace before validating.</summary>
	internal class NumericValidationTrimSpace : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			error = "NumError";
			return Validators.IsNumericTrimSpace(data);
		}
	}

	///<summary>Validate a field with the syntax xxxxxxxxx999L.</summary>
	///<remarks>Or completely blank.</remarks>
	internal class AmountLBValidation : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			error = "NumError";

			// Only an empty string counts as blank; spaces go to the numeric check and fail.
			if (data.Length == 0)
			{
				return true; // blank is valid.
			}
			// The last character is never checked, and a one-character field passes because the
			// substring is empty.
			return Validators.IsNumeric(data.Substring(0, (data.Length) - 1));
		}
	}


	///<summary>
	/// Validator which will return a forced error if validation using supplied validator failed.
	///</summary>
	internal class ForceError : ValidateFieldBase
	{
		private ValidateFieldBase validator;
		private string error;

		public ForceError(ValidateFieldBase validator, string error)
		{
			this.validator = validator;
			this.error = error;
		}

		public override bool ValidateField(string data, out string error)
		{
			error = null;
			if (!this.validator.ValidateField(data, out error))
			{
				error = this.error;
				return false;
			}
			return true;
		}
	}

	///<summary>
	/// Validator which will return true if one of the supplied validators returns true.
	///</summary>
	internal class Or : ValidateFieldBase
	{
		private ValidateFieldBase m_validator1, m_validator2;
		public Or(ValidateFieldBase validator1, ValidateFieldBase validator2)
		{
			m_validator1 = validator1;
			m_validator2 = validator2;
		}

		public override bool ValidateField(string data, out string error)
		{
			error = null;
			// If both fail, the error comes from the second validator; if the first passes, the
			// second does not run.
			return m_validator1.ValidateField(data, out error) || m_validator2.ValidateField(data, out error);
		}
	}

	///<summary>
	/// Validator which will return true if data is empty, using the
	/// given contained validator otherwise.
	///</summary>
	internal class OrEmptyValidation : ValidateFieldBase
	{
		private ValidateFieldBase m_validator;
		public OrEmptyValidation(ValidateFieldBase validator)
		{
			m_validator = validator;
		}

		public override bool ValidateField(string data, out string error)
		{
			error = null;
			// Blank includes all-space data, which passes without calling the inner validator.
			return data.Trim().Length == 0 || m_validator.ValidateField(data, out error);
		}
	}

	///<summary>Validate an uppercase field.</summary>
	internal class UppercaseValidation : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			error = "UppercaseError";
			return Validators.IsUppercase(data.Trim());
		}
	}

	///<summary>Validate an 6- or 8-digit date field.</summary>
	internal class DateValidation : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			error = "DateError";
			return Validators.IsDate(data);
		}
	}

	///<summary>Validate if a string exists in a list of strings, always
	/// sets error message to StringError.</summary>
	internal class StringValidation: ValidateFieldBase
	{
		private string[] validStrings;

		public StringValidation()
		{
		}

		public StringValidation(params string[] validStrings)
		{
			this.validStrings = validStrings;
		}

		public override bool ValidateField(string data, out string error)
		{
			error = "";
			// Without a list, every value passes.
			if (validStrings == null)
			{
				return true;
			}

			foreach (string str in validStrings)
			{
				// The comparison is exact and case-sensitive, with no trimming, so padding must
				// match.
				if (str == data)
				{
					return true;
				}
			}
			error = "StringError";
			return false;
		}
	}

	///<summary>Validate a field matching a regular expression.</summary>
	internal class RegExValidation : ValidateFieldBase
	{
		Regex regex;
		public RegExValidation(string regexString)
		{
			regex = new Regex(regexString);
		}

		public override bool ValidateField(string data, out string error)
		{
			error = "StringError";
			// IsMatch finds a match anywhere in the data unless the pattern itself is anchored.
			return regex.IsMatch(data);
		}
	}



	///<summary>Validate modulo10 field.</summary>
	internal class Modulo10Validation : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			error = "Mod10Error";
			return Validators.IsModulo10(data);
		}
	}

	///<summary>Validate Bgmax bgnr field.</summary>
	internal class ValidUtbetNr : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			// If data has no space last it is a Modulo10 field, else it is a PlusGiro field and validate as that
			if (!data.EndsWith(" "))
			{
				error = "Mod10Error";
				return Validators.IsModulo10(data);
			}
			else
			{
				error = "NumError";
				return Validators.IsNumeric(data.Substring(0, data.Length - 1));
			}
		}
	}

	///<summary>Validate person number field syntax YYMMDDXXXX.</summary>
	internal class PersonNrValidation : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			error = "PersonNrError";
			if (data.Length == 12)
			{
				// New style.
				return Validators.IsModulo10(data.Substring(2, 10));
			}
			else if (data.Length == 10)
			{
				// Old style.
				return Validators.IsModulo10(data);
			}
			else
			{
				// Not valid.
				return false;
			}
		}
	}

	///<summary>Validate a numeric range.</summary>
	internal class NumericRangeValidation : ValidateFieldBase
	{
		int minValue, maxValue;

		public NumericRangeValidation(int minValue, int maxValue)
		{
			this.minValue = minValue;
			this.maxValue = maxValue;
		}

		public override bool ValidateField(string data, out string error)
		{
			error = "RangeError";
			if (!Validators.IsNumeric(data))
			{
				return false;
			}
			int i;
			return int.TryParse(data, out i) && minValue <= i && i <= maxValue;
		}
	}

	///<summary>
	/// Validation of MMDD 
	///</summary>
	internal class ShortDateValidation : ValidateFieldBase
	{
		public override bool ValidateField(string data, out string error)
		{
			error = "DateError";
			if (data.Length != 4)
				return false;
			int month, day;
			if (!Int32.TryParse(data.Substring(0,2), out month) || !Int32.TryParse(data.Substring(2,2), out day))
				return false;
			if (month < 1 || month > 12)
				return false;
			// The day is not checked against the month, so 0231 passes.
			if (day < 1 || day > 31)
				return false;
			return true;
		}
	}

	///<summary>
	/// Validates a currency against an optional list of valid currencies.
	///</summary>
	internal class CurrencyValidation: ValidateFieldBase
	{
		private string[] currencyArray;
		public CurrencyValidation()
		{
		}

		public CurrencyValidation(params string[] validCurrencies)
		{
			currencyArray = validCurrencies;
		}

		public override bool ValidateField(string data, out string error)
		{
			error = "";
			// Without a currency list, every value passes.
			if (this.currencyArray == null)
			{
				return true;
			}

			foreach (string str in this.currencyArray)
			{
				if (str == data)
				{
					return true;
				}
			}
			error = "CurrencyError";
			return false;
		}
	}

	#endregion ValidateField classes
}

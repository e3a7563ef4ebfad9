using System;

namespace LanroRel
{
	#region Validation

	/// <summary>
	/// Delegate for all functions which validate a string.
	/// </summary>
	internal delegate bool ValidateFunction(string data);

	/// <summary>
	/// A class with static methods used to validate strings.
	/// </summary>
	internal class Validators
	{
		///<summary>Return if data is numeric or not.</summary>
		public static bool IsNumeric(string data)
		{
			// Char.IsDigit also accepts non-ASCII Unicode digits; an empty string returns true.
			foreach (char c in data)
			{
				if (!Char.IsDigit(c))
				{
					return false;
				}
			}
			return true;
		}

		///<summary>Return if data is numeric or not.</summary>
		public static bool IsNumericTrimSpace(string data)
		{
			char[] charsToTrim = {' '};
			// Only spaces are trimmed, so tabs fail, and an all-space field counts as numeric.
			data = data.TrimStart(charsToTrim);
			data = data.TrimEnd(charsToTrim);
			foreach (char c in data)
			{
				if (!Char.IsDigit(c))
				{
					return false;
				}
			}
			return true;
		}		
		
		///<summary>Return if data is uppercase or not.</summary>
		public static bool IsUppercase(string data)
		{
			foreach (char c in data)
			{
				// Only lowercase letters fail, so digits, spaces and symbols are allowed.
				if (Char.IsLower(c))
				{
					return false; // Found lower case character.
				}
			}
			return true;
		}

		///<summary>Is 6- or 8-char date valid?</summary>
		public static bool IsDate(string data)
		{
			if ((data.Length != 6 && data.Length != 8) || !IsNumeric(data))
			{
				return false;
			}
			try
			{
				if (data.Length == 6)
				{
					// using current century
					DateTime tmp = new DateTime(2000 + int.Parse(data.Substring(0, 2)), 
							int.Parse(data.Substring(2, 2)), int.Parse(data.Substring(4, 2)));
				}
				else
				{
					DateTime tmp = new DateTime(int.Parse(data.Substring(0, 4)), 
						int.Parse(data.Substring(4, 2)), int.Parse(data.Substring(6, 2)));
				}

			}
			catch (System.ArgumentOutOfRangeException)
			{
				return false;
			}
			catch (System.ArgumentException)
			{
				return false;
			}
			return true;
		}

		///<summary>Is this a valid modulo 10 conform KSP?</summary>
		public static bool IsModulo10(string data)
		{
			int factor = 0;
			int result = 0;

			int length = data.Length;
			// A single digit is rejected, so every valid value has data and at least one check
			// digit.
			if (length < 2) {
				return false;
			}
			for (int i = length - 1; i >= 0; i --) {
				// From the right, digits are weighted 1, 2, 1, 2, and so on; for 18, 8*1 + 1*2 =
				// 10, which is valid.
				int tmp = (data[i] - '0') * ((factor % 2) + 1);
				// Products above 9 contribute their digit sum, for example 7*2 = 14 gives 1 + 4 =
				// 5.
				result += tmp / 10 + tmp % 10;
				factor ++;
			}
			return (result % 10) == 0;
		}
	}

	#endregion Validation
}

using System;

namespace LanroRel
{
	abstract class ValidateFieldBase
	{
		public abstract bool ValidateField(string data, out string error);

		protected ValidateFieldBase()
		{
		}
	}

	/// <summary>
	/// The error text is set before any check, so callers must read it only when the method returns
	/// false.
	/// </summary>
	class PeriodKodValidation : ValidateFieldBase
	{
		private int minValue, maxValue;

		public PeriodKodValidation(int minValue, int maxValue)
		{
			this.minValue= minValue;
			this.maxValue= maxValue;
		}

		public override bool ValidateField(string data, out string error)
		{
			error= "PeriodKodError";

			if (!Validators.IsNumeric(data))
				return false;

			// An empty or overlong digit string fails the parse. For example "9" fails the 0 to 8
			// range and returns false with PeriodKodError.
			int val;
			if (!Int32.TryParse(data, out val) || minValue>val || val>maxValue)
				return false;

			return true;
		}
	}
}

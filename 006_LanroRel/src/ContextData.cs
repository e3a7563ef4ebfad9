/*
 * Holds three string values (account, currency and category), each stored in a slot indexed by the
 * ContextType enum, and can compare, hash and copy them. Every slot starts as an empty string.
 */
using System;

namespace LanroRel
{
	class ContextData
	{
		private const int MAX_DATA= 3;
		public enum ContextType { Account, Currency, Category };
		private string[] vals= new string[MAX_DATA] {"", "", ""};

		public ContextData()
		{
		}

		/// <summary>
		/// The argument is cast without a type check, so a null or a non-ContextData argument
		/// throws instead of returning false. Two contexts are equal only when all three slots
		/// match by string value.
		/// </summary>
		public override bool Equals(Object obj)
		{
			bool equal= ((ContextData)obj).GetVal(ContextType.Account)==vals[(int)ContextType.Account] &&
						((ContextData)obj).GetVal(ContextType.Currency)==vals[(int)ContextType.Currency] &&
						((ContextData)obj).GetVal(ContextType.Category)==vals[(int)ContextType.Category];

			return equal;
		}

		public override int GetHashCode()
		{
			// Built from the same three slots that Equals compares, so equal contexts get equal
			// hash codes. A slot set to null makes this throw.
			return vals[(int)ContextType.Account].GetHashCode() +
				   vals[(int)ContextType.Currency].GetHashCode() +
				   vals[(int)ContextType.Category].GetHashCode();
		}

		public override string ToString()
		{
			// The values are joined with no separator, so ("AB", "C", "") and ("A", "BC", "") give
			// the same string.
			return vals[0]+vals[1]+vals[2];
		}

		/// <summary>
		/// The copy gets its own array, so a later SetVal on either object leaves the other
		/// unchanged.
		/// </summary>
		public ContextData Copy()
		{
			ContextData ctx= new ContextData();
			ctx.SetVal(ContextType.Account, vals[(int)ContextType.Account]);
			ctx.SetVal(ContextType.Currency, vals[(int)ContextType.Currency]);
			ctx.SetVal(ContextType.Category, vals[(int)ContextType.Category]);

			return ctx;
		}

		public void SetVal(ContextType id, string str)
		{
			vals[(int)id]= str;
		}

		public string GetVal(ContextType id)
		{
			return vals[(int)id];
		}
	}
}

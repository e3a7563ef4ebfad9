/*
 * A list of strings exposed to COM only through IArguments, used to fill the numbered placeholders
 * in the header and footer.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Specialized;

namespace FenroLio
{
	
    [Guid("4C88B3DE-65C1-4bde-B6D6-1C6530421BDC")]
    public interface IArguments
	{
		
		void Add(string argument);

		void Delete(int index);

		string Items(int index);
		
		int Count();
	}
    
    [ClassInterface(ClassInterfaceType.None), Guid("D36E2861-1D38-4579-90E3-40B16EBF76F4")]
    public class Arguments : IArguments
	{
		private StringCollection args;
		public Arguments()
		{
			args = new StringCollection();
		}
		
		public void Add(string argument)
		{
			args.Add(argument);
		}

		public void Delete(int index)
		{
			// Later items shift down by one, so their indexes change, and so do the placeholders
			// they fill.
			args.RemoveAt(index);
		}
		
		public int Count()
		{
			return args.Count;
		}

		
		public string Items(int index)
		{
			return args[index];
		}
		
		
	}
}

/*
 * Application exception for a failure tied to a whole record, keeping its record number and
 * appending it in ToString.
 */
using System;

namespace LanroRel
{
	///<summary>File validation exception.</summary>
	public class FileValidationException : ApplicationException
	{
		private int row;
	
		public FileValidationException(int row, string message)
			:
			base(message)
		{
			this.row = row;
		}

		public int Row
		{
			get{return row;}
		}

		public override string ToString ()
		{
			string str = base.ToString();

			str += "\nError occured at record " + row.ToString() + ".";

			return str;
		}
	}
}

/*
 * Application exception for a failed field check that keeps the record number and field name, then
 * appends both to the standard exception text in ToString.
 */
using System;

namespace LanroRel
{
	///<summary>Field validation exception.</summary>
	public class FieldValidationException : ApplicationException
	{
		private int row;
		private string fieldName;

		/// <summary>
		/// The message goes to the base exception; row and field name serve only Row, FieldName and
		/// ToString.
		/// </summary>
		public FieldValidationException(int row, string fieldName, string message)
			:
		    base (message)
		{
			this.row = row; 
			this.fieldName = fieldName;
		}

		public int Row
		{
			get{return row;}
		}

		public string FieldName
		{
			get{return fieldName;}
		}

		public override string ToString ()
		{
			string str = base.ToString();

			str += "\nError occured in record " + row.ToString() + " at field " + fieldName + ".";

			return str;
		}
	}
}

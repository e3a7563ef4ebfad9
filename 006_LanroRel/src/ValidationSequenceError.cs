using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LanroRel
{
	///<summary> A class containing a message about a sequence error while validating
	///			  a file. Instances of this class are stored in a List held by the
	///			  class ValidationRecordMessageList.
	///	</summary>
	[Guid("551BD3DA-68BD-4041-AE07-A1275B925D4C")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ValidationSequenceError : IValidationSequenceError
	{
		private String validationType;
		private int linenr;
		private String line;
		private String message;

		public ValidationSequenceError()
		{
			// Empty strings are used instead of null so COM callers always get a string.
			this.validationType = "";
			this.linenr = 0;
			this.line = "";
			this.message = "";
		}

		public ValidationSequenceError(String validationType, int linenr, String line, String message)
		{
			this.validationType = validationType;
			this.linenr = linenr;
			this.line = line;
			this.message = message;
		}

		public String GetValidationType()
		{
			return this.validationType;
		}

		public int GetLinenr()
		{
			return this.linenr;
		}

		public String GetLine()
		{
			return this.line;
		}

		public String GetMessage()
		{
			return this.message;
		}

	}
}

/*
 * COM-visible contract for cleaning, padding and wrapping file text, where Initiate comes before
 * the other two methods.
 */
using System;
using System.Runtime.InteropServices;

namespace FenroLio
{
	[Guid("E3199EBF-E095-47f8-B98B-DA0D9A1D297F")]
	public interface IFileController
	{
		void Initiate(string settingsfile);
		string ValidateFileContent(string product, string filecontent);
		string ApplyStartEndPost(string filecontent, IArguments startpostArgs, IArguments endpostArgs);
	}
}

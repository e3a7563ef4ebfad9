/*
 * Cleans, pads and wraps file text through three helpers that are each built from the same
 * settings file.
 */
using System;
using System.Runtime.InteropServices;

namespace FenroLio
{
    [ClassInterface(ClassInterfaceType.None), Guid("FD583C62-D879-480e-8AA8-100A20AEE919")]
	public class FileController : IFileController
	{    	
		private FilePadding padding; 
		private RemoveJunk junk;
		private AddStartEndPost startEndPost; 
		public FileController ()
		{
			
		}
		
		/// <summary>
		/// This must run before the other methods, which use the helpers created here.
		/// </summary>
		public void Initiate(string settingsfile)
		{            
			padding = new FilePadding(settingsfile);
			junk = new RemoveJunk(settingsfile);
			startEndPost = new AddStartEndPost(settingsfile);
		}
		
		public string ValidateFileContent(string product, string filecontent)
		{	
			string output = junk.removeJunk(filecontent);
			// An empty product skips padding. A product with no filetype entry comes back from
			// ApplyPadding unchanged.
			if(product != "") //just remove redundant bytes
			  output = padding.ApplyPadding(product, output);
			return output;
		}
		
		public string ApplyStartEndPost(string filecontent, IArguments startpostArgs, IArguments endpostArgs)
		{
			return startEndPost.ApplyStartEndPost(filecontent, startpostArgs, endpostArgs);
		}
		
	}
}

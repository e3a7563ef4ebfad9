/*
 * Wraps text between a header and a footer read once from the settings XML, filling numbered
 * "$argN" placeholders on each call. The constructor builds both templates, and ApplyStartEndPost
 * fills them through SubstituteArguments. It then restores the unfilled templates, so every call
 * starts from the same text.
 */
using System;
using System.Xml;
using System.Text;


namespace FenroLio
{
	public class AddStartEndPost
	{
		private string startpost;
		private string endpost;
		

		public AddStartEndPost(string settingsfile)
		{
		
			// Any load or lookup failure, such as a missing startpost or endpost element, leaves
			// both templates empty instead of throwing.
			try{
				startpost="";
				endpost="";
			
				StringBuilder startpostBuilder = new StringBuilder();
				StringBuilder endpostBuilder = new StringBuilder();
		
				XmlDocument doc = new XmlDocument();
				doc.Load(settingsfile);
				XmlNodeList list= doc.GetElementsByTagName("startpost");
				// Only the first startpost element counts: the InnerText of its children is
				// joined, and underscores then become spaces.
				list = list.Item(0).ChildNodes;
				for(int i=0;i<list.Count;i++)
				  startpostBuilder.Append(list.Item(i).InnerText);
			
				startpost = startpostBuilder.ToString();
				startpost = startpost.Replace('_', ' ');
				
				list = doc.GetElementsByTagName("endpost");
				list = list.Item(0).ChildNodes;
				for(int i=0;i<list.Count;i++)
				  endpostBuilder.Append(list.Item(i).InnerText);
			
				endpost = endpostBuilder.ToString() ;
				endpost = endpost.Replace('_', ' ');
			}
			catch {
				startpost="";
				endpost="";
			}
		}
		
		public string ApplyStartEndPost(string filecontent, IArguments startpostArgs, IArguments endpostArgs)
		{
			string savedStartpost = startpost;
			string savedEndpost = endpost;

			//Substitute Arguments
			SubstituteArguments(startpostArgs, endpostArgs);
			
			StringBuilder padstring = new StringBuilder();
			
			padstring.Append(startpost + "\r\n");
			padstring.Append(filecontent);
			// The builder is never empty here, because the header and its line break were just
			// appended.
			char lastchar = padstring[padstring.Length-1];
			if(lastchar!='\n') padstring.Append("\r\n"); //correction if no newline at the end of file.
			padstring.Append(endpost);

			// SubstituteArguments changed the fields themselves, so restoring them keeps the
			// placeholders for the next call.
			startpost = savedStartpost;
			endpost = savedEndpost;
			return padstring.ToString();
		}
		
		private void SubstituteArguments(IArguments startpostArgs, IArguments endpostArgs)
		{
			if(startpostArgs!=null){
				// Placeholders are 1-based: Items(0) fills "$arg1". The last is filled first, so
				// "$arg1" never takes the start of "$arg10".
				for(int i=startpostArgs.Count()-1;i>=0;i--)
 			       startpost = startpost.Replace("$arg"+(i+1), startpostArgs.Items(i));
			}
			
			if(endpostArgs!=null){
				for(int i=endpostArgs.Count()-1;i>=0;i--)
 			       endpost = endpost.Replace("$arg"+(i+1), endpostArgs.Items(i));
			}
		}

		
	}
}

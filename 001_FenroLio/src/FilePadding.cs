/*
 * Pads every nonempty line of a file to a fixed width chosen by product name. The widths are read
 * from the filetype elements of the settings XML.
 */
using System;
using System.Xml;
using System.Collections;
using System.Text;

namespace FenroLio {
	

	internal class FilePadding
	{
		private Hashtable members ;
		private char[] delimiter;
		
		public FilePadding(string settingsfile)
		{
			string padstr = "\r\n";
			delimiter = padstr.ToCharArray();
			members = new Hashtable();
			XmlDocument doc = new XmlDocument();
			doc.Load(settingsfile);
			XmlNodeList list= doc.GetElementsByTagName("filetype");
			for(int i=0; i<list.Count; i++)
			{
				// Names are stored in lowercase, so lookups ignore case, and a repeated name makes
				// Hashtable.Add throw.
				members.Add(list.Item(i).Attributes["name"].Value.ToLower(), list.Item(i).InnerText);
			}
		}
		
		public string ApplyPadding(string product, string filecontent)
		{
			string paddingstr;
		
			string returnvalue = filecontent;
			int chars_per_line = -1;

			if(members.Contains(product.ToLower()))
			{
				returnvalue="";
				StringBuilder paddedstring = new StringBuilder();
				
				string[] paragraphs = null;

				// Splitting on CR and on LF separately leaves an empty piece between them, which
				// is skipped below along with blank lines. With width 4, "ab\r\ncd" becomes "ab
				// \r\ncd  \r\n".
				paragraphs = filecontent.Split(delimiter);

				paddingstr = members[product.ToLower()] as string;
				chars_per_line = int.Parse(paddingstr);

				for(int i=0; i<paragraphs.Length;i++)
				{
					if(paragraphs[i] != "") //escaping empty lines.

				{
					paddedstring.Append(paragraphs[i].PadRight( chars_per_line, ' '));
					paddedstring.Append("\r\n");
					}
				}
				returnvalue = paddedstring.ToString();						
			}
			
			return returnvalue;
		}
	}
}

/*
 * Replaces the character sequences listed in the settings XML. The rules run in document order, so
 * later rules see the text after earlier replacements.
 */
using System;
using System.Xml;
using System.Collections;


namespace FenroLio
{
	public class RemoveJunk
	{
		private ArrayList sequences;
		
		
		public RemoveJunk(string settingsfile)
		{
		
			sequences = new ArrayList();
			
			XmlDocument doc = new XmlDocument();
			doc.Load(settingsfile);
			XmlNodeList list= doc.GetElementsByTagName("sequence");
			
			string seq;
			string substitute;
			XmlNodeList values;
			
			
			for(int i=0; i < list.Count; i++)
			{
				seq = "";
				// The substitute text is lowercased before use.
				substitute=list.Item(i).Attributes["substitute"].Value.ToLower();
				values = list.Item(i).ChildNodes;
				
				for (int j=0; j < values.Count; j++)
				{
					// Each child holds a decimal character code, so children 65 and 66 build the
					// sequence "AB".
					seq=seq + (char)int.Parse(values.Item(j).InnerText);
				}
				sequences.Add(new Junk(seq, substitute));
			}
			
			
		}
		
		
		public string removeJunk(string filecontent)
		{
			for(int i=0; i<sequences.Count;i++)
			{
				Junk j = sequences[i] as Junk;
				filecontent = filecontent.Replace(j.Sequence, j.Substitute);
			}
			return filecontent;
		}
	}
}

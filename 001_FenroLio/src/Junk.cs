/*
 * Holds one replacement rule: the character sequence to find and the text that replaces it, both
 * fixed at construction.
 */
namespace FenroLio
{
	class Junk
	{
		private string sequence ;
		private string substitute ;
		
		
		public Junk(string sequence, string substitute)
		{
			this.sequence = sequence;
			this.substitute = substitute;
		}
		
		public string Sequence
		{
			get {return sequence;}
		}

		public string Substitute
		{
			get {return substitute;}
		}
		
	}
}

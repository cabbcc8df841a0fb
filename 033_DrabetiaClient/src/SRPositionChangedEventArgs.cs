/*
 * Event data carrying an integer id and a string prefix, both set at construction and exposed
 * read-only.
 */
namespace DrabeTia.Client
{
	using System;
	
	public class SRPositionChangedEventArgs : System.EventArgs
	{
		private readonly int id;
		private readonly string prefix;
		
		public SRPositionChangedEventArgs(int Id, string Prefix)
		{
			this.id = Id;
			this.prefix = Prefix;
		}
		
		public int Id
		{
			get
			{
				return id;
			}
		}
		
		public string Prefix
		{
			get
			{
				return prefix;
			}
		}
	}
}

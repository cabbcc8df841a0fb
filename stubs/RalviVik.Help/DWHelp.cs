// Stand-in for the maker's help library (RalviVik.Help), which can't be had: a help topic (HelpItem),
// DWHelp.Open that shows it, and the HelpNotFoundException the designer catches when a topic is missing.
// The topics are HTML pages in the "Help" folder beside the program; none ship with the repository.
using System;
using System.Diagnostics;
using System.IO;

namespace RalviVik.Help
{
	/// <summary>A help topic: the name of its page in the help folder.</summary>
	public class HelpItem
	{
		public HelpItem(string topic)
		{
			Topic = topic;
		}

		public string Topic { get; private set; }

		public override string ToString()
		{
			return Topic;
		}
	}

	public class HelpNotFoundException : Exception
	{
		public HelpNotFoundException(string message) : base(message) { }
	}

	public static class DWHelp
	{
		/// <summary>The folder the topic pages are looked up in.</summary>
		public static string HelpFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");

		/// <summary>Opens the topic's page with the program the system associates with it.</summary>
		public static void Open(HelpItem item)
		{
			string page = Path.Combine(HelpFolder, item.Topic + ".htm");
			if (!File.Exists(page))
				throw new HelpNotFoundException("Help topic not found: " + page);
			Process.Start(new ProcessStartInfo(page) { UseShellExecute = true });
		}
	}
}

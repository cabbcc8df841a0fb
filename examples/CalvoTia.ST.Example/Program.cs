// Example of the SpellTime spell checker (022): writes a small dictionary to a temporary folder and
// checks a sentence against it without the dialog, printing each unknown word and its suggestions.
using System;
using System.IO;
using CalvoTia.ST;
using CalvoTia.ST.Example;

public static class Program
{
	public static int Main(string[] args)
	{
		string sentence = args.Length > 0 ? args[0] : "The quick brwon fox jumsp over the lazy dog";
		string folder = Path.Combine(Path.GetTempPath(), "spelltime-example");
		Directory.CreateDirectory(folder);
		string dict = SpellDictWriter.Write(folder, "dict35", new[]
		{
			"a", "an", "the", "quick", "brown", "fox", "jumps", "jump", "over", "lazy", "dog", "dogs", "brow", "fix"
		});

		SpellTime st = new SpellTime(dict, 0);
		string word = "";
		int wordIndex = 0, index = 0, unknown = 0;
		while (st.StParseLine(sentence, ref word, ref wordIndex, ref index, sentence.Length) > 0)
		{
			int code;
			if (st.SpellWord(word, 0, out code))
				continue;
			unknown++;
			Console.Write("{0} at {1}: suggestions", word, wordIndex);
			for (int i = 0; i < st.StGetAlternateWordCount(); i++)
				Console.Write(" " + st.StGetAlternateWord(i));
			Console.WriteLine();
		}
		Console.WriteLine("{0} unknown word(s).", unknown);
		return 0;
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CalvoTia.ST.Example
{
	/// <summary>
	/// Writes a byte dictionary for SpellTime over the letters a..z: the main file NAME.d (only its
	/// presence is checked) and beside it NAME.I (character tables, the index matrices and the
	/// signed trailer), NAME.D (the word blocks), NAME.s (words of up to 2 letters) and, when user
	/// words are given, NAME.u.
	/// </summary>
	public static class SpellDictWriter
	{
		private const int Letters = 26;
		private const byte NewStream = 255;
		private const byte EndOfWord = 254;

		public static string Write(string folder, string name, IEnumerable<string> words, IEnumerable<string> userWords = null)
		{
			string main = Path.Combine(folder, name);
			File.WriteAllBytes(main + ".d", new byte[0]);

			List<string> all = words.Select(w => w.ToLowerInvariant()).Distinct().ToList();
			File.WriteAllText(main + ".s", "," + string.Join(",", all.Where(w => w.Length <= 2)) + ",");
			if (userWords != null)
				File.WriteAllText(main + ".u", string.Concat(userWords.Select(w => char.ToUpperInvariant(w[0]) + w.Substring(1) + ",")));

			// A block holds the words of one first/second letter pair, a stream per word: the new
			// stream marker, the codes from the third letter on, and the end of word marker. The
			// words with a third letter code from half the table size on come after the half mark.
			int size = Letters + 1;
			int[,] ptr = new int[size, size], len = new int[size, size], half = new int[size, size];
			MemoryStream data = new MemoryStream();
			foreach (var block in all.Where(w => w.Length > 2).GroupBy(w => w.Substring(0, 2)).OrderBy(g => g.Key, StringComparer.Ordinal))
			{
				int j = Code(block.Key[0]) - 1, k = Code(block.Key[1]);
				long start = data.Position;
				ptr[j, k] = (int)start;
				half[j, k] = -1;
				foreach (string word in block.OrderBy(w => w, StringComparer.Ordinal))
				{
					if (half[j, k] < 0 && Code(word[2]) >= size / 2)
						half[j, k] = (int)(data.Position - start);
					data.WriteByte(NewStream);
					foreach (char c in word.Substring(2))
						data.WriteByte((byte)Code(c));
					data.WriteByte(EndOfWord);
				}
				len[j, k] = (int)(data.Position - start);
				if (half[j, k] < 0)
					half[j, k] = len[j, k];
			}
			File.WriteAllBytes(main + ".D", data.ToArray());

			using (BinaryWriter index = new BinaryWriter(File.Create(main + ".I")))
			{
				index.Write((ushort)Letters);
				for (int i = 0; i < Letters; i++)
					index.Write((ushort)('A' + i));
				for (int i = 0; i < Letters; i++)
					index.Write((ushort)('a' + i));
				foreach (int[,] matrix in new[] { ptr, len, half })
					for (int i = 0; i < size; i++)
						for (int j = 0; j < size; j++)
							index.Write(matrix[i, j]);
				index.Write(Encoding.ASCII.GetBytes("SpellTime".PadRight(16, '\0')));
				index.Write(1);		// revision
				index.Write(0);		// byte dictionary
				index.Write(new byte[100]);
			}
			return main + ".d";
		}

		private static int Code(char c)
		{
			if (c < 'a' || c > 'z')
				throw new ArgumentException("Only the letters a..z can be written: " + c);
			return c - 'a' + 1;
		}
	}
}

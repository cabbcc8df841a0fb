using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalvoTia.ST.Example;
using Xunit;

namespace CalvoTia.ST.Tests
{
	/// <summary>
	/// SpellTime on a small dictionary written to a temporary folder, without a license key. The
	/// windows it opens are answered by a DialogDriver on the test's thread.
	/// </summary>
	public class SpellTimeTests : IDisposable
	{
		private static readonly string[] Words =
		{
			"a", "an", "the", "quick", "brown", "fox", "jumps", "over", "lazy", "dog", "and", "fix", "brow"
		};

		private readonly string folder = Path.Combine(Path.GetTempPath(), "spelltime-" + Guid.NewGuid().ToString("N"));
		private readonly string dict;

		public SpellTimeTests()
		{
			Directory.CreateDirectory(folder);
			// The dictionary holds Words as its word list and "ralvik" as a user word, which the
			// tests later find and delete.
			dict = SpellDictWriter.Write(folder, "dict35", Words, new[] { "ralvik" });
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		[Fact]
		public void SpellWord_FindsKnownSmallAndUserWords_AndSuggestsForUnknownOnes()
		{
			using (DialogDriver driver = new DialogDriver())
			{
				SpellTime st = new SpellTime(dict, 0);
				int code;

				// Lookup ignores case: "Brown" and "Ralvik" are found, though they are stored in
				// lower case.
				Assert.True(st.SpellWord("Brown", 0, out code));
				Assert.True(st.SpellWord("an", 0, out code));
				Assert.True(st.SpellWord("Ralvik", 0, out code));
				Assert.False(st.SpellWord("zz", 0, out code));
				Assert.False(st.SpellWord("Brwon", 0, out code));
				Assert.Equal(0, code);
				// Alternates keep the typed capitalisation, so "Brwon" gives "Brown" first and
				// also "Brow".
				Assert.Equal("Brown", st.StGetAlternateWord(0));
				Assert.Contains("Brow", Enumerable.Range(0, st.StGetAlternateWordCount()).Select(st.StGetAlternateWord));
				Assert.False(st.SpellWord("fux", 0, out code));
				Assert.Equal(new[] { "fix", "fox" }, Enumerable.Range(0, st.StGetAlternateWordCount()).Select(st.StGetAlternateWord).OrderBy(w => w));
				// SpellWord without ST_INTERACTIVE opens no suggestion dialog.
				Assert.Empty(driver.Suggested);
			}
		}

		[Fact]
		public void UserDictionary_AddDeleteAndSaveForTheNextSession()
		{
			using (new DialogDriver())
			{
				SpellTime st = new SpellTime(dict, 0);
				string old = "";
				int code;

				st.ToUserDict("qualatix");
				Assert.True(st.SpellWord("Qualatix", 0, out code));
				Assert.True(st.StDelUserWord("ralvik"));
				Assert.False(st.SpellWord("ralvik", 0, out code));
				// After the reset, a new SpellTime on the same dictionary sees the added and
				// deleted words.
				Assert.True(st.StResetUserDict("", ref old));

				SpellTime next = new SpellTime(dict, 0);
				Assert.True(next.SpellWord("qualatix", 0, out code));
				Assert.False(next.SpellWord("ralvik", 0, out code));
			}
		}

		[Fact]
		public void SpellString_CorrectsThroughTheSuggestionDialog()
		{
			using (DialogDriver driver = new DialogDriver(dialog =>
			{
				if (DialogDriver.Field(dialog, "NotFound").Text == "brwon")
				{
					((ListBox)DialogDriver.Field(dialog, "Suggestions")).SelectedItem = "brown";
					DialogDriver.Click(dialog, "Change All");
				}
				else
				{
					DialogDriver.Field(dialog, "ChangeTo").Text = "hop";
					DialogDriver.Click(dialog, "Change");
				}
			}))
			{
				SpellTime st = new SpellTime(dict, 0);
				string corrected;

				// Change All fixes the second "brwon" without asking again, so the dialog opens
				// only for "brwon" and "jumsp". Those changes give the count of 3.
				int count = st.SpellString("The brwon fox jumsp over the brwon dog", out corrected);

				Assert.Equal("The brown fox hop over the brown dog", corrected);
				Assert.Equal(3, count);
				Assert.Equal(new[] { "brwon", "jumsp" }, driver.Suggested);
			}
		}

		[Fact]
		public void SpellString_IgnoreAllAddAndExit()
		{
			using (DialogDriver driver = new DialogDriver(dialog =>
			{
				string word = DialogDriver.Field(dialog, "NotFound").Text;
				DialogDriver.Click(dialog, word == "zork" ? "Ignore All" : word == "blorf" ? "Add" : "Cancel");
			}))
			{
				SpellTime st = new SpellTime(dict, 0);
				string corrected;
				int code;

				// Ignore All skips the second "zork" and Add puts "blorf" in the user dictionary.
				// Cancel at "jumsp" ends the run, so "brwon" is never offered and the text comes
				// back unchanged.
				int count = st.SpellString("zork blorf zork jumsp brwon", out corrected);

				Assert.Equal(2, count);
				Assert.Equal("zork blorf zork jumsp brwon", corrected);
				Assert.Equal(new[] { "zork", "blorf", "jumsp" }, driver.Suggested);
				Assert.True(st.SpellWord("blorf", 0, out code));
			}
		}

		[Fact]
		public void BadOrMissingDictionary_GivesTheCodesOwnErrors()
		{
			using (DialogDriver driver = new DialogDriver())
			{
				byte[] index = File.ReadAllBytes(Path.Combine(folder, "dict35.I"));
				// Changing this one byte of the index makes the dictionary unreadable: SpellWord
				// gives ST_ERROR and a "ReadDictRev" window.
				index[index.Length - 124] = (byte)'X';
				File.WriteAllBytes(Path.Combine(folder, "dict35.I"), index);
				int code;

				SpellTime st = new SpellTime(dict, 0);
				Assert.False(st.SpellWord("brown", 0, out code));
				Assert.Equal(SpellTime.ST_ERROR, code);
				Assert.False(st.StSwitchDict(Path.Combine(folder, "missing.d")));
				Assert.Equal("ReadDictRev", driver.Captions.First());
				// Two error windows are expected, leaving aside any evaluation nag.
				Assert.Equal(2, driver.Captions.Count(c => c != "Evaluation Session Expired!"));
			}
		}

		[Fact]
		public void WithoutLicenseKey_TheNagShowsAndAMadeUpKeyIsRefused()
		{
			using (DialogDriver driver = new DialogDriver())
			{
				SpellTime st = new SpellTime(dict, 0);
				int code;

				// Twenty interactive look-ups are enough for the evaluation nag to appear.
				// Together with the refused key, that makes two windows.
				for (int i = 0; i < 20; i++)
					st.SpellWord("brown", SpellTime.ST_INTERACTIVE, out code);
				Assert.False(SpellTime.StSetLicenseKey("1234-56789-ABCDE"));

				Assert.Contains("Evaluation Session Expired!", driver.Captions);
				Assert.Equal(2, driver.Captions.Count);
			}
		}
	}
}

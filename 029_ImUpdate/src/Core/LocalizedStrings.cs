/*
 * Builds a fixed string-to-string lookup table once per application domain and keeps a settable
 * current-language string beside it. Every key and value comes from StringTable.Get by integer
 * index, and some values join two fetched strings around a blank line. The static constructor
 * fills a local dictionary with 336 Add calls and only then stores it in the private translations
 * field. The first access to any static member, CurrentLanguage included, runs that constructor,
 * so the whole table is built before the language can be read or set. The constructor never reads
 * currentLanguage.
 */
using System;
using System.Collections.Generic;

namespace ImUpdate.Core
{
    /// <summary>
    /// Being static, the class has no instances, and all of its state sits in two static fields
    /// without initializers, so both start as null. translations becomes non-null only when the
    /// constructor finishes without an exception, and currentLanguage stays null until a caller
    /// assigns CurrentLanguage. The class is not partial, so the constructor is the only code that
    /// assigns translations.
    /// </summary>
    public static class LocalizedStrings
    {
        /// <summary>
        /// The runtime runs this constructor at most once per application domain, under its own
        /// lock, immediately before the first access to any static member; declaring it explicitly
        /// makes that timing exact rather than leaving it to the runtime. If any statement here
        /// throws, such as Add meeting a repeated or null key or StringTable.Get failing, that
        /// access ends in TypeInitializationException. Every later access to LocalizedStrings
        /// throws it again for the life of the application domain, CurrentLanguage included.
        /// </summary>
        static LocalizedStrings()
        {
            // Entries go into a local rather than straight into translations, so the field stays
            // null until all 336 Add calls have succeeded, and a failure part way through leaves
            // no half-filled table reachable. The parameterless constructor uses the default
            // string comparer, which is ordinal and case-sensitive, so keys that differ only in
            // letter case or whitespace are separate entries. With no initial capacity given, the
            // dictionary resizes and rehashes several times while it fills.
            Dictionary<string, string> ansCN = new Dictionary<string, string>();

            // Add, unlike the indexer, throws ArgumentException when the key string is already
            // present instead of replacing the earlier value, so every key here must resolve to a
            // distinct string. Key indices rise steadily from 106 on this entry to 56158 on the
            // last one, and each plain entry pairs one key index with one value index, here 106
            // with 127. The order of the calls has no effect on lookups.
            ansCN.Add(StringTable.Get(106), StringTable.Get(127));
            ansCN.Add(StringTable.Get(136), StringTable.Get(157));
            ansCN.Add(StringTable.Get(178), StringTable.Get(199));
            ansCN.Add(StringTable.Get(216), StringTable.Get(239));
            ansCN.Add(StringTable.Get(250), StringTable.Get(281));
            ansCN.Add(StringTable.Get(523), StringTable.Get(548));
            ansCN.Add(StringTable.Get(838), StringTable.Get(871));
            // A composed value is its first part, then two Environment.NewLine strings, then its
            // second part, which puts a line break and an empty line between the two texts.
            // Environment.NewLine is \r\n on Windows and \n on Unix-like systems, so parts X and Y
            // give X\r\n\r\nY, six characters, on Windows and X\n\nY, four characters, on Unix.
            // Should either fetched part be null, C# concatenation treats it as empty and the two
            // newlines still appear.
            ansCN.Add(StringTable.Get(972), StringTable.Get(1005) + Environment.NewLine + Environment.NewLine + StringTable.Get(1171));
            ansCN.Add(StringTable.Get(1260), StringTable.Get(1287));
            ansCN.Add(StringTable.Get(1358), StringTable.Get(1385));
            ansCN.Add(StringTable.Get(1508), StringTable.Get(1529));
            ansCN.Add(StringTable.Get(1572), StringTable.Get(1593));
            ansCN.Add(StringTable.Get(1779), StringTable.Get(1804));
            ansCN.Add(StringTable.Get(1869), StringTable.Get(1892));
            // The entries with keys 1963 and 2334 both end with StringTable.Get(2164) after the
            // blank line, while their first parts differ: 2028 and 2395. Each entry fetches the
            // shared part on its own, and each concatenation makes a new string, so the two values
            // are separate objects holding equal tails. Editing the text behind 2164 changes both.
            ansCN.Add(StringTable.Get(1963), StringTable.Get(2028) + Environment.NewLine + Environment.NewLine + StringTable.Get(2164));
            ansCN.Add(StringTable.Get(2334), StringTable.Get(2395) + Environment.NewLine + Environment.NewLine + StringTable.Get(2164));
            ansCN.Add(StringTable.Get(2516), StringTable.Get(2571) + Environment.NewLine + Environment.NewLine + StringTable.Get(2678));
            ansCN.Add(StringTable.Get(2856), StringTable.Get(2903) + Environment.NewLine + Environment.NewLine + StringTable.Get(3097));
            ansCN.Add(StringTable.Get(3301), StringTable.Get(3348) + Environment.NewLine + Environment.NewLine + StringTable.Get(3596));
            ansCN.Add(StringTable.Get(3842), StringTable.Get(3875));
            ansCN.Add(StringTable.Get(3926), StringTable.Get(3959));
            ansCN.Add(StringTable.Get(4050), StringTable.Get(4089));
            ansCN.Add(StringTable.Get(4140), StringTable.Get(4179) + Environment.NewLine + Environment.NewLine + StringTable.Get(4276));
            ansCN.Add(StringTable.Get(4440), StringTable.Get(4481));
            ansCN.Add(StringTable.Get(4602), StringTable.Get(4623));
            ansCN.Add(StringTable.Get(4632), StringTable.Get(4653));
            ansCN.Add(StringTable.Get(4666), StringTable.Get(4687));
            // StringTable.Get(4723) is the value for six keys in this table: those at indices
            // 4700, 8563, 21724, 25789, 37761 and 49657. A dictionary lets any number of keys
            // share a value, so all six look up the same text. Only keys must be unique, which is
            // why a repeated value index never triggers the ArgumentException that a repeated key
            // would.
            ansCN.Add(StringTable.Get(4700), StringTable.Get(4723));
            ansCN.Add(StringTable.Get(4734), StringTable.Get(4765));
            ansCN.Add(StringTable.Get(4991), StringTable.Get(5016));
            // Value index 5279 appears again for the key 38324 further down, so those two keys map
            // to the same text. In the same way, 12952 serves the keys 12929 and 33667. Editing
            // the text behind such a shared index changes every entry that uses it.
            ansCN.Add(StringTable.Get(5246), StringTable.Get(5279));
            ansCN.Add(StringTable.Get(5334), StringTable.Get(5367) + Environment.NewLine + Environment.NewLine + StringTable.Get(5517));
            ansCN.Add(StringTable.Get(5592), StringTable.Get(5619));
            ansCN.Add(StringTable.Get(5670), StringTable.Get(5697));
            ansCN.Add(StringTable.Get(5808), StringTable.Get(5829));
            ansCN.Add(StringTable.Get(5864), StringTable.Get(5885));
            ansCN.Add(StringTable.Get(6033), StringTable.Get(6058));
            ansCN.Add(StringTable.Get(6115), StringTable.Get(6138));
            ansCN.Add(StringTable.Get(6189), StringTable.Get(6254) + Environment.NewLine + Environment.NewLine + StringTable.Get(6396));
            ansCN.Add(StringTable.Get(6536), StringTable.Get(6597) + Environment.NewLine + Environment.NewLine + StringTable.Get(6396));
            ansCN.Add(StringTable.Get(6735), StringTable.Get(6790) + Environment.NewLine + Environment.NewLine + StringTable.Get(6907));
            ansCN.Add(StringTable.Get(7041), StringTable.Get(7088) + Environment.NewLine + Environment.NewLine + StringTable.Get(7258));
            ansCN.Add(StringTable.Get(7406), StringTable.Get(7453) + Environment.NewLine + Environment.NewLine + StringTable.Get(7651));
            ansCN.Add(StringTable.Get(7809), StringTable.Get(7842));
            ansCN.Add(StringTable.Get(7869), StringTable.Get(7902));
            ansCN.Add(StringTable.Get(7957), StringTable.Get(7996));
            ansCN.Add(StringTable.Get(8031), StringTable.Get(8070) + Environment.NewLine + Environment.NewLine + StringTable.Get(8161));
            ansCN.Add(StringTable.Get(8305), StringTable.Get(8346));
            ansCN.Add(StringTable.Get(8451), StringTable.Get(8472));
            ansCN.Add(StringTable.Get(8487), StringTable.Get(8508));
            ansCN.Add(StringTable.Get(8525), StringTable.Get(8546));
            ansCN.Add(StringTable.Get(8563), StringTable.Get(4723));
            ansCN.Add(StringTable.Get(8586), StringTable.Get(8617));
            ansCN.Add(StringTable.Get(8873), StringTable.Get(8898));
            ansCN.Add(StringTable.Get(9186), StringTable.Get(9219));
            ansCN.Add(StringTable.Get(9316), StringTable.Get(9349) + Environment.NewLine + Environment.NewLine + StringTable.Get(9499));
            ansCN.Add(StringTable.Get(9582), StringTable.Get(9609));
            ansCN.Add(StringTable.Get(9684), StringTable.Get(9711));
            ansCN.Add(StringTable.Get(9814), StringTable.Get(9835));
            ansCN.Add(StringTable.Get(9870), StringTable.Get(9891));
            ansCN.Add(StringTable.Get(10014), StringTable.Get(10039));
            ansCN.Add(StringTable.Get(10102), StringTable.Get(10125));
            ansCN.Add(StringTable.Get(10202), StringTable.Get(10267) + Environment.NewLine + Environment.NewLine + StringTable.Get(10405));
            ansCN.Add(StringTable.Get(10601), StringTable.Get(10662) + Environment.NewLine + Environment.NewLine + StringTable.Get(10405));
            ansCN.Add(StringTable.Get(10798), StringTable.Get(10853) + Environment.NewLine + Environment.NewLine + StringTable.Get(10993));
            ansCN.Add(StringTable.Get(11195), StringTable.Get(11242) + Environment.NewLine + Environment.NewLine + StringTable.Get(11420));
            ansCN.Add(StringTable.Get(11604), StringTable.Get(11651) + Environment.NewLine + Environment.NewLine + StringTable.Get(11911));
            ansCN.Add(StringTable.Get(12103), StringTable.Get(12136));
            ansCN.Add(StringTable.Get(12179), StringTable.Get(12212));
            ansCN.Add(StringTable.Get(12281), StringTable.Get(12320));
            ansCN.Add(StringTable.Get(12363), StringTable.Get(12402) + Environment.NewLine + Environment.NewLine + StringTable.Get(12505));
            ansCN.Add(StringTable.Get(12618), StringTable.Get(12659));
            ansCN.Add(StringTable.Get(12817), StringTable.Get(12838));
            ansCN.Add(StringTable.Get(12849), StringTable.Get(12870));
            ansCN.Add(StringTable.Get(12885), StringTable.Get(12906));
            ansCN.Add(StringTable.Get(12929), StringTable.Get(12952));
            ansCN.Add(StringTable.Get(12967), StringTable.Get(12998));
            ansCN.Add(StringTable.Get(13238), StringTable.Get(13263));
            ansCN.Add(StringTable.Get(13531), StringTable.Get(13564));
            ansCN.Add(StringTable.Get(13663), StringTable.Get(13696) + Environment.NewLine + Environment.NewLine + StringTable.Get(13858));
            ansCN.Add(StringTable.Get(13945), StringTable.Get(13972));
            ansCN.Add(StringTable.Get(14049), StringTable.Get(14076));
            ansCN.Add(StringTable.Get(14189), StringTable.Get(14210));
            ansCN.Add(StringTable.Get(14257), StringTable.Get(14278));
            ansCN.Add(StringTable.Get(14460), StringTable.Get(14485));
            ansCN.Add(StringTable.Get(14554), StringTable.Get(14577));
            // Adjacent composed entries that share a tail index recur through the table. The keys
            // 1963 and 2334 share 2164, 6189 and 6536 share 6396, 10202 and 10601 share 10405, and
            // the keys here, 14648 and 14974, share 14826. There are eleven such neighbouring
            // pairs in all, and editing the text behind a shared tail changes both entries of its
            // pair.
            ansCN.Add(StringTable.Get(14648), StringTable.Get(14713) + Environment.NewLine + Environment.NewLine + StringTable.Get(14826));
            ansCN.Add(StringTable.Get(14974), StringTable.Get(15035) + Environment.NewLine + Environment.NewLine + StringTable.Get(14826));
            ansCN.Add(StringTable.Get(15148), StringTable.Get(15203) + Environment.NewLine + Environment.NewLine + StringTable.Get(15300));
            ansCN.Add(StringTable.Get(15496), StringTable.Get(15543) + Environment.NewLine + Environment.NewLine + StringTable.Get(15725));
            ansCN.Add(StringTable.Get(15923), StringTable.Get(15970) + Environment.NewLine + Environment.NewLine + StringTable.Get(16244));
            ansCN.Add(StringTable.Get(16494), StringTable.Get(16527));
            ansCN.Add(StringTable.Get(16574), StringTable.Get(16607));
            ansCN.Add(StringTable.Get(16700), StringTable.Get(16739));
            ansCN.Add(StringTable.Get(16790), StringTable.Get(16829) + Environment.NewLine + Environment.NewLine + StringTable.Get(16912));
            ansCN.Add(StringTable.Get(17076), StringTable.Get(17117));
            ansCN.Add(StringTable.Get(17242), StringTable.Get(17263));
            ansCN.Add(StringTable.Get(17278), StringTable.Get(17299));
            ansCN.Add(StringTable.Get(17322), StringTable.Get(17343));
            ansCN.Add(StringTable.Get(17362), StringTable.Get(17385));
            ansCN.Add(StringTable.Get(17402), StringTable.Get(17433));
            ansCN.Add(StringTable.Get(17667), StringTable.Get(17692));
            ansCN.Add(StringTable.Get(17938), StringTable.Get(17971));
            ansCN.Add(StringTable.Get(18066), StringTable.Get(18099) + Environment.NewLine + Environment.NewLine + StringTable.Get(18265));
            ansCN.Add(StringTable.Get(18362), StringTable.Get(18389));
            ansCN.Add(StringTable.Get(18464), StringTable.Get(18491));
            ansCN.Add(StringTable.Get(18612), StringTable.Get(18633));
            ansCN.Add(StringTable.Get(18676), StringTable.Get(18697));
            ansCN.Add(StringTable.Get(18895), StringTable.Get(18920));
            ansCN.Add(StringTable.Get(18991), StringTable.Get(19014));
            ansCN.Add(StringTable.Get(19083), StringTable.Get(19148) + Environment.NewLine + Environment.NewLine + StringTable.Get(19288));
            ansCN.Add(StringTable.Get(19470), StringTable.Get(19531) + Environment.NewLine + Environment.NewLine + StringTable.Get(19288));
            ansCN.Add(StringTable.Get(19681), StringTable.Get(19736) + Environment.NewLine + Environment.NewLine + StringTable.Get(19853));
            ansCN.Add(StringTable.Get(20025), StringTable.Get(20072) + Environment.NewLine + Environment.NewLine + StringTable.Get(20274));
            ansCN.Add(StringTable.Get(20442), StringTable.Get(20489) + Environment.NewLine + Environment.NewLine + StringTable.Get(20695));
            ansCN.Add(StringTable.Get(20871), StringTable.Get(20904));
            ansCN.Add(StringTable.Get(20953), StringTable.Get(20986));
            ansCN.Add(StringTable.Get(21069), StringTable.Get(21108));
            ansCN.Add(StringTable.Get(21151), StringTable.Get(21190) + Environment.NewLine + Environment.NewLine + StringTable.Get(21255));
            ansCN.Add(StringTable.Get(21431), StringTable.Get(21472));
            ansCN.Add(StringTable.Get(21606), StringTable.Get(21627));
            ansCN.Add(StringTable.Get(21646), StringTable.Get(21667));
            ansCN.Add(StringTable.Get(21682), StringTable.Get(21703));
            ansCN.Add(StringTable.Get(21724), StringTable.Get(4723));
            ansCN.Add(StringTable.Get(21747), StringTable.Get(21778));
            ansCN.Add(StringTable.Get(22052), StringTable.Get(22077));
            ansCN.Add(StringTable.Get(22335), StringTable.Get(22368));
            ansCN.Add(StringTable.Get(22431), StringTable.Get(22464) + Environment.NewLine + Environment.NewLine + StringTable.Get(22606));
            ansCN.Add(StringTable.Get(22677), StringTable.Get(22704));
            ansCN.Add(StringTable.Get(22795), StringTable.Get(22822));
            ansCN.Add(StringTable.Get(22931), StringTable.Get(22952));
            ansCN.Add(StringTable.Get(22993), StringTable.Get(23014));
            ansCN.Add(StringTable.Get(23170), StringTable.Get(23195));
            ansCN.Add(StringTable.Get(23262), StringTable.Get(23285));
            ansCN.Add(StringTable.Get(23328), StringTable.Get(23393) + Environment.NewLine + Environment.NewLine + StringTable.Get(23573));
            ansCN.Add(StringTable.Get(23717), StringTable.Get(23778) + Environment.NewLine + Environment.NewLine + StringTable.Get(23573));
            ansCN.Add(StringTable.Get(23940), StringTable.Get(23995) + Environment.NewLine + Environment.NewLine + StringTable.Get(24133));
            ansCN.Add(StringTable.Get(24283), StringTable.Get(24330) + Environment.NewLine + Environment.NewLine + StringTable.Get(24516));
            ansCN.Add(StringTable.Get(24670), StringTable.Get(24717) + Environment.NewLine + Environment.NewLine + StringTable.Get(24911));
            ansCN.Add(StringTable.Get(25067), StringTable.Get(25100));
            ansCN.Add(StringTable.Get(25145), StringTable.Get(25178));
            ansCN.Add(StringTable.Get(25239), StringTable.Get(25278));
            ansCN.Add(StringTable.Get(25311), StringTable.Get(25350) + Environment.NewLine + Environment.NewLine + StringTable.Get(25409));
            ansCN.Add(StringTable.Get(25539), StringTable.Get(25580));
            ansCN.Add(StringTable.Get(25683), StringTable.Get(25704));
            ansCN.Add(StringTable.Get(25715), StringTable.Get(25736));
            ansCN.Add(StringTable.Get(25753), StringTable.Get(25774));
            // The key 25789 is another of the six whose value is StringTable.Get(4723), the same
            // text returned for the key 4700, so a lookup with either key yields an equal string.
            ansCN.Add(StringTable.Get(25789), StringTable.Get(4723));
            ansCN.Add(StringTable.Get(25812), StringTable.Get(25843));
            ansCN.Add(StringTable.Get(26077), StringTable.Get(26102));
            ansCN.Add(StringTable.Get(26366), StringTable.Get(26399));
            ansCN.Add(StringTable.Get(26482), StringTable.Get(26515) + Environment.NewLine + Environment.NewLine + StringTable.Get(26691));
            ansCN.Add(StringTable.Get(26776), StringTable.Get(26803));
            ansCN.Add(StringTable.Get(26872), StringTable.Get(26899));
            ansCN.Add(StringTable.Get(26990), StringTable.Get(27011));
            ansCN.Add(StringTable.Get(27044), StringTable.Get(27065));
            ansCN.Add(StringTable.Get(27199), StringTable.Get(27224));
            ansCN.Add(StringTable.Get(27279), StringTable.Get(27302));
            ansCN.Add(StringTable.Get(27363), StringTable.Get(27428) + Environment.NewLine + Environment.NewLine + StringTable.Get(27562));
            ansCN.Add(StringTable.Get(27689), StringTable.Get(27750) + Environment.NewLine + Environment.NewLine + StringTable.Get(27562));
            ansCN.Add(StringTable.Get(27857), StringTable.Get(27912) + Environment.NewLine + Environment.NewLine + StringTable.Get(27983));
            ansCN.Add(StringTable.Get(28145), StringTable.Get(28192) + Environment.NewLine + Environment.NewLine + StringTable.Get(28354));
            ansCN.Add(StringTable.Get(28508), StringTable.Get(28555) + Environment.NewLine + Environment.NewLine + StringTable.Get(28743));
            ansCN.Add(StringTable.Get(28893), StringTable.Get(28926));
            ansCN.Add(StringTable.Get(28967), StringTable.Get(29000));
            ansCN.Add(StringTable.Get(29045), StringTable.Get(29084));
            ansCN.Add(StringTable.Get(29131), StringTable.Get(29170) + Environment.NewLine + Environment.NewLine + StringTable.Get(29261));
            ansCN.Add(StringTable.Get(29380), StringTable.Get(29421));
            ansCN.Add(StringTable.Get(29551), StringTable.Get(29572));
            ansCN.Add(StringTable.Get(29583), StringTable.Get(29604));
            ansCN.Add(StringTable.Get(29619), StringTable.Get(29640));
            ansCN.Add(StringTable.Get(29655), StringTable.Get(29678));
            ansCN.Add(StringTable.Get(29687), StringTable.Get(29718));
            ansCN.Add(StringTable.Get(29920), StringTable.Get(29945));
            ansCN.Add(StringTable.Get(30161), StringTable.Get(30194));
            ansCN.Add(StringTable.Get(30257), StringTable.Get(30290) + Environment.NewLine + Environment.NewLine + StringTable.Get(30407));
            ansCN.Add(StringTable.Get(30502), StringTable.Get(30529));
            ansCN.Add(StringTable.Get(30590), StringTable.Get(30617));
            ansCN.Add(StringTable.Get(30732), StringTable.Get(30753));
            ansCN.Add(StringTable.Get(30800), StringTable.Get(30821));
            ansCN.Add(StringTable.Get(31043), StringTable.Get(31068));
            ansCN.Add(StringTable.Get(31151), StringTable.Get(31174));
            // The entries keyed 31247 and 31518 do not share a tail: their second parts are 31433
            // and 31753, so editing either tail changes only its own entry. The same holds for the
            // keys 47258 and 47578 further on, and for 54648 and 54881.
            ansCN.Add(StringTable.Get(31247), StringTable.Get(31312) + Environment.NewLine + Environment.NewLine + StringTable.Get(31433));
            ansCN.Add(StringTable.Get(31518), StringTable.Get(31579) + Environment.NewLine + Environment.NewLine + StringTable.Get(31753));
            ansCN.Add(StringTable.Get(31844), StringTable.Get(31899) + Environment.NewLine + Environment.NewLine + StringTable.Get(31992));
            ansCN.Add(StringTable.Get(32192), StringTable.Get(32239));
            ansCN.Add(StringTable.Get(32541), StringTable.Get(32588) + Environment.NewLine + Environment.NewLine + StringTable.Get(32764));
            ansCN.Add(StringTable.Get(32986), StringTable.Get(33019));
            ansCN.Add(StringTable.Get(33044), StringTable.Get(33077));
            ansCN.Add(StringTable.Get(33124), StringTable.Get(33163));
            ansCN.Add(StringTable.Get(33206), StringTable.Get(33245) + Environment.NewLine + Environment.NewLine + StringTable.Get(33318));
            ansCN.Add(StringTable.Get(33431), StringTable.Get(33472));
            ansCN.Add(StringTable.Get(33559), StringTable.Get(33580));
            ansCN.Add(StringTable.Get(33589), StringTable.Get(33610));
            ansCN.Add(StringTable.Get(33627), StringTable.Get(33648));
            // The key 33667 takes value index 12952, the same one the key 12929 uses earlier, so
            // both keys look up identical text and the dictionary holds that string under two
            // keys.
            ansCN.Add(StringTable.Get(33667), StringTable.Get(12952));
            ansCN.Add(StringTable.Get(33690), StringTable.Get(33721));
            ansCN.Add(StringTable.Get(33959), StringTable.Get(33984));
            ansCN.Add(StringTable.Get(34244), StringTable.Get(34277));
            ansCN.Add(StringTable.Get(34372), StringTable.Get(34405) + Environment.NewLine + Environment.NewLine + StringTable.Get(34561));
            ansCN.Add(StringTable.Get(34648), StringTable.Get(34675));
            ansCN.Add(StringTable.Get(34746), StringTable.Get(34773));
            ansCN.Add(StringTable.Get(34911), StringTable.Get(34932));
            ansCN.Add(StringTable.Get(34971), StringTable.Get(34992));
            ansCN.Add(StringTable.Get(35158), StringTable.Get(35183));
            ansCN.Add(StringTable.Get(35242), StringTable.Get(35265));
            ansCN.Add(StringTable.Get(35328), StringTable.Get(35393) + Environment.NewLine + Environment.NewLine + StringTable.Get(35533));
            ansCN.Add(StringTable.Get(35693), StringTable.Get(35754) + Environment.NewLine + Environment.NewLine + StringTable.Get(35533));
            ansCN.Add(StringTable.Get(35871), StringTable.Get(35926) + Environment.NewLine + Environment.NewLine + StringTable.Get(36039));
            ansCN.Add(StringTable.Get(36227), StringTable.Get(36274) + Environment.NewLine + Environment.NewLine + StringTable.Get(36434));
            ansCN.Add(StringTable.Get(36572), StringTable.Get(36619) + Environment.NewLine + Environment.NewLine + StringTable.Get(36809));
            ansCN.Add(StringTable.Get(36975), StringTable.Get(37008));
            ansCN.Add(StringTable.Get(37035), StringTable.Get(37068));
            ansCN.Add(StringTable.Get(37121), StringTable.Get(37160));
            ansCN.Add(StringTable.Get(37207), StringTable.Get(37246) + Environment.NewLine + Environment.NewLine + StringTable.Get(37353));
            ansCN.Add(StringTable.Get(37511), StringTable.Get(37552));
            ansCN.Add(StringTable.Get(37645), StringTable.Get(37666));
            ansCN.Add(StringTable.Get(37679), StringTable.Get(37700));
            ansCN.Add(StringTable.Get(37717), StringTable.Get(37738));
            ansCN.Add(StringTable.Get(37761), StringTable.Get(4723));
            ansCN.Add(StringTable.Get(37784), StringTable.Get(37815));
            ansCN.Add(StringTable.Get(38063), StringTable.Get(38088));
            ansCN.Add(StringTable.Get(38324), StringTable.Get(5279));
            ansCN.Add(StringTable.Get(38357), StringTable.Get(38390) + Environment.NewLine + Environment.NewLine + StringTable.Get(38544));
            ansCN.Add(StringTable.Get(38639), StringTable.Get(38666));
            ansCN.Add(StringTable.Get(38741), StringTable.Get(38768));
            ansCN.Add(StringTable.Get(38912), StringTable.Get(38933));
            ansCN.Add(StringTable.Get(38966), StringTable.Get(38987));
            ansCN.Add(StringTable.Get(39155), StringTable.Get(39180));
            ansCN.Add(StringTable.Get(39237), StringTable.Get(39260));
            ansCN.Add(StringTable.Get(39329), StringTable.Get(39394) + Environment.NewLine + Environment.NewLine + StringTable.Get(39528));
            ansCN.Add(StringTable.Get(39700), StringTable.Get(39761) + Environment.NewLine + Environment.NewLine + StringTable.Get(39528));
            ansCN.Add(StringTable.Get(39897), StringTable.Get(39952) + Environment.NewLine + Environment.NewLine + StringTable.Get(40092));
            ansCN.Add(StringTable.Get(40262), StringTable.Get(40309) + Environment.NewLine + Environment.NewLine + StringTable.Get(40463));
            ansCN.Add(StringTable.Get(40637), StringTable.Get(40684) + Environment.NewLine + Environment.NewLine + StringTable.Get(40908));
            ansCN.Add(StringTable.Get(41120), StringTable.Get(41153));
            ansCN.Add(StringTable.Get(41180), StringTable.Get(41213));
            ansCN.Add(StringTable.Get(41270), StringTable.Get(41309));
            ansCN.Add(StringTable.Get(41344), StringTable.Get(41383) + Environment.NewLine + Environment.NewLine + StringTable.Get(41484));
            ansCN.Add(StringTable.Get(41642), StringTable.Get(41683));
            ansCN.Add(StringTable.Get(41786), StringTable.Get(41807));
            ansCN.Add(StringTable.Get(41818), StringTable.Get(41839));
            ansCN.Add(StringTable.Get(41852), StringTable.Get(41873));
            ansCN.Add(StringTable.Get(41892), StringTable.Get(41915));
            ansCN.Add(StringTable.Get(41926), StringTable.Get(41957));
            ansCN.Add(StringTable.Get(42189), StringTable.Get(42214));
            ansCN.Add(StringTable.Get(42426), StringTable.Get(42459));
            ansCN.Add(StringTable.Get(42526), StringTable.Get(42559) + Environment.NewLine + Environment.NewLine + StringTable.Get(42719));
            ansCN.Add(StringTable.Get(42806), StringTable.Get(42833));
            ansCN.Add(StringTable.Get(42918), StringTable.Get(42945));
            ansCN.Add(StringTable.Get(43064), StringTable.Get(43085));
            ansCN.Add(StringTable.Get(43120), StringTable.Get(43141));
            ansCN.Add(StringTable.Get(43287), StringTable.Get(43312));
            ansCN.Add(StringTable.Get(43377), StringTable.Get(43400));
            ansCN.Add(StringTable.Get(43461), StringTable.Get(43526) + Environment.NewLine + Environment.NewLine + StringTable.Get(43645));
            ansCN.Add(StringTable.Get(43777), StringTable.Get(43838) + Environment.NewLine + Environment.NewLine + StringTable.Get(43645));
            ansCN.Add(StringTable.Get(43951), StringTable.Get(44006) + Environment.NewLine + Environment.NewLine + StringTable.Get(44115));
            ansCN.Add(StringTable.Get(44281), StringTable.Get(44328) + Environment.NewLine + Environment.NewLine + StringTable.Get(44482));
            ansCN.Add(StringTable.Get(44597), StringTable.Get(44644) + Environment.NewLine + Environment.NewLine + StringTable.Get(44822));
            ansCN.Add(StringTable.Get(44980), StringTable.Get(45013));
            ansCN.Add(StringTable.Get(45034), StringTable.Get(45067));
            ansCN.Add(StringTable.Get(45130), StringTable.Get(45169));
            ansCN.Add(StringTable.Get(45212), StringTable.Get(45251) + Environment.NewLine + Environment.NewLine + StringTable.Get(45330));
            ansCN.Add(StringTable.Get(45484), StringTable.Get(45525));
            ansCN.Add(StringTable.Get(45618), StringTable.Get(45639));
            ansCN.Add(StringTable.Get(45654), StringTable.Get(45675));
            ansCN.Add(StringTable.Get(45692), StringTable.Get(45713));
            ansCN.Add(StringTable.Get(45730), StringTable.Get(45753));
            ansCN.Add(StringTable.Get(45768), StringTable.Get(45799));
            ansCN.Add(StringTable.Get(45981), StringTable.Get(46006));
            ansCN.Add(StringTable.Get(46248), StringTable.Get(46281));
            ansCN.Add(StringTable.Get(46342), StringTable.Get(46375) + Environment.NewLine + Environment.NewLine + StringTable.Get(46529));
            ansCN.Add(StringTable.Get(46624), StringTable.Get(46651));
            ansCN.Add(StringTable.Get(46720), StringTable.Get(46747));
            ansCN.Add(StringTable.Get(46874), StringTable.Get(46895));
            ansCN.Add(StringTable.Get(46930), StringTable.Get(46951));
            ansCN.Add(StringTable.Get(47076), StringTable.Get(47101));
            ansCN.Add(StringTable.Get(47178), StringTable.Get(47201));
            ansCN.Add(StringTable.Get(47258), StringTable.Get(47323) + Environment.NewLine + Environment.NewLine + StringTable.Get(47448));
            ansCN.Add(StringTable.Get(47578), StringTable.Get(47639) + Environment.NewLine + Environment.NewLine + StringTable.Get(47756));
            ansCN.Add(StringTable.Get(47871), StringTable.Get(47926) + Environment.NewLine + Environment.NewLine + StringTable.Get(48011));
            ansCN.Add(StringTable.Get(48161), StringTable.Get(48208) + Environment.NewLine + Environment.NewLine + StringTable.Get(48368));
            ansCN.Add(StringTable.Get(48550), StringTable.Get(48597) + Environment.NewLine + Environment.NewLine + StringTable.Get(48759));
            ansCN.Add(StringTable.Get(48963), StringTable.Get(48996));
            ansCN.Add(StringTable.Get(49021), StringTable.Get(49054));
            ansCN.Add(StringTable.Get(49101), StringTable.Get(49140));
            ansCN.Add(StringTable.Get(49177), StringTable.Get(49216) + Environment.NewLine + Environment.NewLine + StringTable.Get(49283));
            ansCN.Add(StringTable.Get(49423), StringTable.Get(49464));
            ansCN.Add(StringTable.Get(49547), StringTable.Get(49568));
            ansCN.Add(StringTable.Get(49581), StringTable.Get(49602));
            ansCN.Add(StringTable.Get(49621), StringTable.Get(49642));
            // The key 49657 is the last of the six that map to StringTable.Get(4723). Changing the
            // text behind 4723 therefore alters six entries at once, while changing one of those
            // six key texts affects only which lookup string reaches that shared value.
            ansCN.Add(StringTable.Get(49657), StringTable.Get(4723));
            ansCN.Add(StringTable.Get(49680), StringTable.Get(49711));
            ansCN.Add(StringTable.Get(49947), StringTable.Get(49972));
            ansCN.Add(StringTable.Get(50188), StringTable.Get(50221));
            ansCN.Add(StringTable.Get(50284), StringTable.Get(50317) + Environment.NewLine + Environment.NewLine + StringTable.Get(50465));
            ansCN.Add(StringTable.Get(50550), StringTable.Get(50577));
            ansCN.Add(StringTable.Get(50642), StringTable.Get(50669));
            ansCN.Add(StringTable.Get(50794), StringTable.Get(50815));
            ansCN.Add(StringTable.Get(50842), StringTable.Get(50863));
            ansCN.Add(StringTable.Get(51003), StringTable.Get(51028));
            ansCN.Add(StringTable.Get(51079), StringTable.Get(51102));
            ansCN.Add(StringTable.Get(51155), StringTable.Get(51220) + Environment.NewLine + Environment.NewLine + StringTable.Get(51388));
            ansCN.Add(StringTable.Get(51550), StringTable.Get(51611) + Environment.NewLine + Environment.NewLine + StringTable.Get(51388));
            ansCN.Add(StringTable.Get(51741), StringTable.Get(51796) + Environment.NewLine + Environment.NewLine + StringTable.Get(51913));
            ansCN.Add(StringTable.Get(52083), StringTable.Get(52130) + Environment.NewLine + Environment.NewLine + StringTable.Get(52302));
            ansCN.Add(StringTable.Get(52440), StringTable.Get(52487) + Environment.NewLine + Environment.NewLine + StringTable.Get(52681));
            ansCN.Add(StringTable.Get(52825), StringTable.Get(52858));
            ansCN.Add(StringTable.Get(52887), StringTable.Get(52920));
            ansCN.Add(StringTable.Get(52975), StringTable.Get(53014));
            ansCN.Add(StringTable.Get(53061), StringTable.Get(53100) + Environment.NewLine + Environment.NewLine + StringTable.Get(53193));
            ansCN.Add(StringTable.Get(53345), StringTable.Get(53386));
            ansCN.Add(StringTable.Get(53499), StringTable.Get(53520));
            ansCN.Add(StringTable.Get(53531), StringTable.Get(53552));
            ansCN.Add(StringTable.Get(53559), StringTable.Get(53580));
            ansCN.Add(StringTable.Get(53587), StringTable.Get(53610));
            ansCN.Add(StringTable.Get(53619), StringTable.Get(53650));
            ansCN.Add(StringTable.Get(53802), StringTable.Get(53827));
            ansCN.Add(StringTable.Get(53975), StringTable.Get(54008));
            ansCN.Add(StringTable.Get(54065), StringTable.Get(54098) + Environment.NewLine + Environment.NewLine + StringTable.Get(54195));
            ansCN.Add(StringTable.Get(54248), StringTable.Get(54275));
            ansCN.Add(StringTable.Get(54320), StringTable.Get(54347));
            ansCN.Add(StringTable.Get(54402), StringTable.Get(54423));
            ansCN.Add(StringTable.Get(54438), StringTable.Get(54459));
            ansCN.Add(StringTable.Get(54534), StringTable.Get(54559));
            ansCN.Add(StringTable.Get(54588), StringTable.Get(54611));
            // Five composed values in a row start here, keyed 54648, 54881, 55096, 55301 and
            // 55532. Each has its own tail index, from 54802 up to 55676, so none of them shares a
            // tail index with another entry.
            ansCN.Add(StringTable.Get(54648), StringTable.Get(54713) + Environment.NewLine + Environment.NewLine + StringTable.Get(54802));
            ansCN.Add(StringTable.Get(54881), StringTable.Get(54942) + Environment.NewLine + Environment.NewLine + StringTable.Get(55023));
            ansCN.Add(StringTable.Get(55096), StringTable.Get(55151) + Environment.NewLine + Environment.NewLine + StringTable.Get(55218));
            ansCN.Add(StringTable.Get(55301), StringTable.Get(55348) + Environment.NewLine + Environment.NewLine + StringTable.Get(55429));
            ansCN.Add(StringTable.Get(55532), StringTable.Get(55579) + Environment.NewLine + Environment.NewLine + StringTable.Get(55676));
            ansCN.Add(StringTable.Get(55787), StringTable.Get(55820));
            ansCN.Add(StringTable.Get(55841), StringTable.Get(55874));
            ansCN.Add(StringTable.Get(55909), StringTable.Get(55948));
            // This is the last composed value in the table, with parts 56008 and 56051. In all, 97
            // of the 336 entries are composed this way and 239 hold a single fetched string.
            ansCN.Add(StringTable.Get(55969), StringTable.Get(56008) + Environment.NewLine + Environment.NewLine + StringTable.Get(56051));
            // This is the final entry. A new translation goes in as another Add before the
            // assignment below. Its key must not equal any key string already present, because the
            // resulting ArgumentException would abort this constructor and leave the whole class
            // unusable, CurrentLanguage included, for the life of the application domain.
            ansCN.Add(StringTable.Get(56158), StringTable.Get(56199));

            // The field is assigned once, after every Add has succeeded, so code that reaches
            // translations never sees a partly filled table. The runtime finishes the static
            // constructor before any other thread may use the class, and nothing in the class
            // writes to the dictionary afterwards. Dictionary supports many concurrent readers as
            // long as no writer runs.
            translations = ansCN;
        }

        /// <summary>
        /// The field is declared after the constructor, but placement does not matter: static field
        /// initializers, of which there are none here, would run before the constructor body, so
        /// the constructor's assignment has the final word. The keys and values are exactly the
        /// strings StringTable.Get returned, with no trimming or case folding.
        /// </summary>
        private static Dictionary<string, string> translations;
        /// <summary>
        /// Holds whatever string was last assigned through CurrentLanguage, and is null until then.
        /// It accepts null, empty or any other text, and nothing in the class checks it against the
        /// dictionary's keys.
        /// </summary>
        private static string currentLanguage;

        /// <summary>
        /// A plain wrapper over currentLanguage, with no validation, no normalization of case or
        /// whitespace and no change notification. Reference assignment is atomic, so a reader on
        /// another thread sees either the old or the new string, never a mix of the two.
        /// </summary>
        public static string CurrentLanguage
        {
            // If no other static member has been touched yet, the first get pays for the whole
            // table build before the field is returned. That build makes two StringTable.Get calls
            // per entry, 672 in all, plus one more for each composed value.
            get { return currentLanguage; }
            // Stores the value as given. The dictionary is already built by the time this runs,
            // and the constructor never looks at currentLanguage, so setting a new language leaves
            // translations unchanged.
            set { currentLanguage = value; }
        }
    }
}

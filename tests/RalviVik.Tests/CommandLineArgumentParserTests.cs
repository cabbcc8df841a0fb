using System.Collections.Generic;
using System.Linq;
using RalviVik.Generic;
using Xunit;

namespace RalviVik.Tests
{
    public class CommandLineArgumentParserTests
    {
        [Fact]
        public void SwitchesGiveLowerCasedNamesAndOtherArgumentsPassThroughUnnamed()
        {
            var matches = new List<CommandLineArgumentParserMatch>();

            // Both "-" and "/" mark a switch. A switch without "=" gets an empty value, and a
            // plain argument gets a null name with its case kept.
            new CommandLineArgumentParser(matches.Add).ParseArguments(new[] { "-Out=A.txt", "/V", "file.TXT" });

            Assert.Equal(new[] { "out", "v", null }, matches.Select(m => m.Name));
            Assert.Equal(new[] { "A.txt", "", "file.TXT" }, matches.Select(m => m.Value));
        }

        [Fact]
        public void AnOwnPatternReadsItsOwnGroups()
        {
            var matches = new List<CommandLineArgumentParserMatch>();

            // The last two arguments name the groups holding the name and the value. "-x=1" misses
            // this pattern, so it passes through unnamed.
            new CommandLineArgumentParser(matches.Add, "^--(?<key>\\w+):(?<val>.*)$", "key", "val")
                .ParseArguments(new[] { "--Mode:Fast", "-x=1" });

            Assert.Equal(new[] { "mode", null }, matches.Select(m => m.Name));
            Assert.Equal(new[] { "Fast", "-x=1" }, matches.Select(m => m.Value));
        }
    }
}

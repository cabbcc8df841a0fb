/*
 * Matches each command-line argument against a regular expression and reports it to a
 * caller-supplied callback as a name/value pair. For a matching argument the callback gets the
 * lowercased text of the name group and the raw text of the value group. An argument that does not
 * match is passed through with a null name and the whole argument as its value. The callback runs
 * once per argument, in array order, inside ParseArguments.
 */
using System;
using System.Text.RegularExpressions;

namespace RalviVik.Generic
{
    /// <summary>
    /// Immutable pair handed to the callback; Name is null for arguments that did not match the
    /// expression.
    /// </summary>
    public class CommandLineArgumentParserMatch
    {
        private readonly String name;
        private readonly String value;

        public String Name { get { return name; } }

        public String Value { get { return value; } }

        internal CommandLineArgumentParserMatch(String name, String value)
        {
            this.name = name;
            this.value = value;
        }

    }

    public class CommandLineArgumentParser
    {

        private Regex argMatcher;
        private String nameGroupId;
        private String valueGroupId;
        private Action<CommandLineArgumentParserMatch> executeMatchAction;

        /// <summary>
        /// Default syntax is a leading '/' or '-', a word-character name and an optional '=value'.
        /// So "-Out=log.txt" gives name "out" and value "log.txt", and "/v" gives name "v" with an
        /// empty value.
        /// </summary>
        public CommandLineArgumentParser(Action<CommandLineArgumentParserMatch> executeMatchAction)
            : this(executeMatchAction,
                    new Regex("^(\\/|-)(?<Name>\\w+)(=(?<Value>.*))?$", RegexOptions.IgnoreCase),
                    "Name",
                    "Value") { }

        public CommandLineArgumentParser(
                                      Action<CommandLineArgumentParserMatch> executeMatchAction,
                                      Regex argumentMatchingExpression,
                                      String nameGroupId = "Name",
                                      String valueGroupId = "Value")
        {
            argMatcher = argumentMatchingExpression;
            this.nameGroupId = nameGroupId;
            this.valueGroupId = valueGroupId;
            this.executeMatchAction = executeMatchAction;
        }

        /// <summary>
        /// The pattern string is compiled with IgnoreCase, the same as the default pattern.
        /// </summary>
        public CommandLineArgumentParser(
                                    Action<CommandLineArgumentParserMatch> executeMatchAction,
                                    String argumentMatchingExpression,
                                    String nameGroupId = "Name",
                                    String valueGroupId = "Value")
            : this(executeMatchAction, new Regex(argumentMatchingExpression, RegexOptions.IgnoreCase), nameGroupId, valueGroupId)
        { }

        public void ParseArguments(String[] args)
        {
            foreach (String arg in args)
            {
                CommandLineArgumentParserMatch match;

                // Only the first match is used; with the default pattern, anchored by ^ and $,
                // there is at most one.
                MatchCollection mc = argMatcher.Matches(arg);

                if (mc.Count > 0)
                {
                    Match m = mc[0];
                    // Looking up a group name the expression does not define yields an
                    // unsuccessful group whose Value is empty, so a custom pattern must name its
                    // groups to match nameGroupId and valueGroupId.
                    string name = m.Groups[nameGroupId].Value.ToLower();
                    string value = m.Groups[valueGroupId].Value;
                    match = new CommandLineArgumentParserMatch(name, value);
                }
                else
                {
                    // A plain argument such as "file.txt" becomes a match with a null Name and
                    // Value "file.txt".
                    match = new CommandLineArgumentParserMatch(null, arg);
                }

                executeMatchAction.Invoke(match);

            }
        }

    }

}

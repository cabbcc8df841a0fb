using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DrabeTia.Client.WordExpander
{
    /// <summary>
    /// Reads a CSV file record by record, as Export writes it: fields separated by commas, a field
    /// in double quotes may hold commas, line breaks and doubled quotes.
    /// </summary>
    internal class CSVReader
    {
        private readonly string text;
        private int position;

        public CSVReader(string fileName)
        {
            text = File.ReadAllText(fileName);
        }

        /// <summary>
        /// The fields of the next record, or null after the last one.
        /// </summary>
        public string[] GetCSVLine()
        {
            if (position >= text.Length)
            {
                return null;
            }

            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;

            while (position < text.Length)
            {
                char c = text[position++];
                if (quoted)
                {
                    if (c == '"')
                    {
                        if (position < text.Length && text[position] == '"')
                        {
                            field.Append('"');
                            position++;
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && position < text.Length && text[position] == '\n')
                    {
                        position++;
                    }
                    break;
                }
                else
                {
                    field.Append(c);
                }
            }

            fields.Add(field.ToString());
            return fields.ToArray();
        }
    }
}

/*
 * Parses a speech-recognition result XML file into lookup tables, a DataTable with one row per
 * recognised word, a list of sentence spans and an RTF string of the whole text. LoadXML streams
 * the file with one XmlTextReader and hands it down a chain of loaders (Recognition, Job,
 * Utterances → Utterance → Word), each reading until its own end tag. The loaders and AddWord
 * share the reader position, the RecognitionResults object and the sentence-tracking fields, so
 * words must be added in document order. The public getters read RecognitionResults and so depend
 * on LoadXML having run first.
 */
using System;
using System.Collections;
using System.Xml;
using System.Data;
using System.IO;
using DrabeTia.Client.Resources;

namespace DrabeTia.Client.RecognizedText
{
    #region "Recognitize text constants"
    internal class constants
    {
    }
    #endregion

    #region "Recognition node"
    /// <summary>
    /// Element names compared with XmlReader.Name. Only nodeName is compared in this file;
    /// loadRecognitionNode stores every child element under its own name, whether or not it appears
    /// here.
    /// </summary>
    public class recognitionNode
    {
        public const string nodeName = "Recognition";
        public const string engine = "Engine";
        public const string userName = "UserName";
        public const string topic = "Topic";
        public const string baseUser = "BaseUser";
        public const string baseTopic = "BaseTopic";
    }
    #endregion

    #region "Job node"
    /// <summary>
    /// Names of the Job element and its expected children. loadJobNode stores every child's text
    /// under its element name, so these strings are the keys that GetJobProperty can look up.
    /// </summary>
    public class jobNode
    {
        public const string nodeName = "Job";
        public const string corrected = "Corrected";
        public const string xmlFile = "XMLFile";
        public const string waveFile = "WaveFile";
        public const string docFile = "DocFile";
        public const string inputDevice = "InputDevice";
        public const string oganization = "Organization";
        public const string facilityId = "FacilityId";
        public const string facilityName = "FacilityName";
        public const string departmentId = "DeptId";
        public const string departmentName = "DeptName";
        public const string authorId = "AuthorId";
        public const string authorName = "AuthorName";
        public const string jobNumber = "JobNo";
        public const string jobtypeId = "JobTypeId";
        public const string jobtypeDescription = "JobTypeDesc";
        public const string priority = "Priority";
        public const string keyfield = "Keyfield";
        public const string contextAdaptation = "ContextAdapt";
        public const string acousticAdaptation = "AcousticAdapt";
        public const string training = "Training";
        public const string textProcessing = "TextProcess";
        public const string description = "Description";
    }
    #endregion

    #region "Utterances node"
    /// <summary>
    /// nodeName routes LoadXML to loadUtterances. Any child that is not an Utterance is stored as
    /// text under its element name in the Utterances attribute table.
    /// </summary>
    public class utterancesNode
    {
        public const string nodeName = "Utterances";
        public const string count = "UtteranceCount";
        public const string totalWords = "TotalWords";
        public const string startTime = "StartTime";
        public const string endTime = "EndTime";
    }
    #endregion

    #region "Utterance node"
    /// <summary>
    /// The Id child is the key of the utterance in utteranceList and is copied into the utteranceId
    /// column of every word read inside that utterance.
    /// </summary>
    public class utteranceNode
    {
        public const string nodeName = "Utterance";
        public const string id = "Id";
        public const string startTime = "StartTime";
        public const string endTime = "EndTime";
        public const string wordCount = "WordCount";
        public const string description = "Description";
    }
    #endregion

    #region "Word node"
    /// <summary>
    /// Apart from nodeName, these strings double as the column names of the word DataTable.
    /// loadWord copies any Word child whose name matches a column straight into that column, so
    /// renaming a constant changes both the XML name read and the column name.
    /// </summary>
    public class wordNode
    {
        public const string nodeName = "Word";
        public const string id = "Id";
        public const string startTime = "StartTime";
        public const string endTime = "EndTime";
        public const string text = "Recog";
        public const string confidence = "Confid";
        public const string finalText = "Final";
        public const string punctuation = "Punc";
        public const string alternateWords = "AltWord";
        public const string utteranceId = "utteranceId";
        public const string sentenceId = "sentenceId";
        public const string wordCount = "wordCount";
    }
    #endregion

    #region "Punctuation node"
    /// <summary>
    /// Values written to the Punc column for line and paragraph breaks. AddWord lowercases Punc
    /// before comparing it with these values, and it logs any other non-empty value and skips it.
    /// </summary>
    public class punctuation
    {
        public const string newline = "newline";
        public const string paragraph = "paragraph";
    }
    #endregion
    #region "Sentence class"
    /// <summary>
    /// One entry of the Sentences list. id equals the sentenceId column of its words, and the times
    /// are the StartTime of its first word and the EndTime of its last.
    /// </summary>
    public class sentence
    {
        public int id = 0;
        public double startTime = 0;
        public double endTime = 0;
    }
    #endregion

    /// <summary>
    /// Set XMLFilename, or pass it to the constructor, and call LoadXML before reading any other
    /// member. Most getters use RecognitionResults, which stays null until LoadXML creates it.
    /// </summary>
    public class RecognizedText
    {
        #region "=== Properties =========================================================="

        /// <summary>
        /// The name of the xml file to be loaded.
        /// </summary>
        string xmlFilename;
        public string XMLFilename
        {
            get
            {
                return (xmlFilename);
            }
            set
            {
                xmlFilename = value;
            }
        }

        /// <summary>
        /// The parsed and formatted recognised text string.
        /// </summary>
        public string Text
        {
            get
            {
                // RTF markup, not plain text. Each sentence opens with an sstag group and each
                // word is preceded by an empty WDID bookmark pair, all wrapped in an rtf1 header
                // by LoadXML.
                return (RecognitionResults.text);
            }
        }

        /// <summary>
        /// The number of utterances in the xml file.
        /// </summary>
        public int CountUtterances
        {
            get
            {
                // This is the number of distinct utterance Ids, because utteranceList is keyed by
                // Id. It needs an Utterances element to have been read; otherwise Utterances is
                // null.
                return (RecognitionResults.Utterances.utteranceList.Count);
            }
        }

        /// <summary>
        /// The number of sentence in the xml file.
        /// </summary>
        public int CountSentences
        {
            get
            {
                // Sentence ids are assigned from 1 upward, so this is also the id of the last
                // sentence.
                return (RecognitionResults.sentenceCount);
            }
        }

        /// <summary>
        /// The number of words in the recognised text.
        /// </summary>
        public int CountWords
        {
            get
            {
                // A Word element whose final text holds several space-separated fragments yields
                // one row per fragment, so this count can exceed the number of Word elements.
                return (RecognitionResults.wordList.Rows.Count);
            }
        }

        /// <summary>
        /// An Arraylist of sentence objects.
        /// </summary>
        public ArrayList Sentences
        {
            get { return RecognitionResults.Sentences; }
        }

        /// <summary>
        /// A DataTable of word objects.
        /// </summary>
        public DataTable WordTable
        {
            get { return RecognitionResults.wordList; }
        }

        #endregion

        #region "Class variables"

        /// <summary>
        /// A class to hold all of the information of the xml file
        /// </summary>
        private class recognitionResults
        {
            public recognition Recognition;
            public job Job;
            public utterances Utterances;
            /// <summary>
            /// Sentence objects in id order. AddWord appends each one when the next sentence
            /// starts, and LoadXML appends the last.
            /// </summary>
            public ArrayList Sentences;
            public DataTable wordList;
            /// <summary>
            /// Running sentence counter and id of the sentence currently being filled. It is 0
            /// until the first non-empty word.
            /// </summary>
            public int sentenceCount;
            /// <summary>
            /// Running count of added rows, stored 1-based in each row's wordCount column and used
            /// as the WDID bookmark number.
            /// </summary>
            public int wordCount;

            public string text = String.Empty;
        };
        /// <summary>
        /// Created anew by each LoadXML call.
        /// </summary>
        recognitionResults RecognitionResults;

        private class recognition
        {
            public Hashtable attributes;
        }
        private class job
        {
            public Hashtable attributes;
        }
        private class utterances
        {
            public Hashtable attributes;
            public Hashtable utteranceList;
        }
        private class utterance
        {
            public Hashtable attributes;
        }

        /// <summary>
        /// State carried between AddWord calls. newSentence is set when a word ends with "." or
        /// carries a break. The two times hold the start of the current sentence and the end of the
        /// last word added. LoadXML does not reset these fields.
        /// </summary>
        private bool newSentence;
        private double lastStartTime;
        private double lastEndTime;

        /// <summary>
        /// Starts true so the very first word is appended with no leading space. It is set again
        /// after a paragraph break.
        /// </summary>
        private bool lastWordNewParagraph = true;


        #endregion

        #region "=== Constructors =========================================================="
        public RecognizedText()
        {
        }

        public RecognizedText(string xmlFilename)
        {
            this.xmlFilename = xmlFilename;
        }
        #endregion

        public object GetJobProperty(string PropertyName)
        {
            // Job children are stored as strings read with ReadElementContentAsString. A missing
            // key, or no loaded Job, yields an empty string rather than null.
            if (RecognitionResults == null || RecognitionResults.Job == null || RecognitionResults.Job.attributes == null)
            {
                return string.Empty;
            }
            else
            {
                if(RecognitionResults.Job.attributes.ContainsKey(PropertyName))
                {
                    return RecognitionResults.Job.attributes[PropertyName];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Joins the Final values of the sentence's words in StartTime order, each followed by a
        /// space. For the words "Hello", ",", "world" the result is "Hello, world " with a trailing
        /// space. Ids start at 1, so index 0 or an unknown id gives an empty string.
        /// </summary>
        public string GetSentence(int index)
        {
            if (RecognitionResults == null)
            {
                return string.Empty;
            }
            DataRow[] rows;
            string sentence = string.Empty;

            rows = GetSentenceWordRows(index);
            if (rows != null)
            {
                foreach (DataRow row in rows)
                {
                    // Punctuation attaches to the preceding word, so the space added after that
                    // word is removed first.
                    if (isPunctuation(row["Final"].ToString()))
                    {
                        sentence = sentence.TrimEnd(' ');
                    }
                    sentence = sentence + row["Final"] + " ";
                }
            }
            return sentence;
        }
        /// <summary>
        /// Number of rows tagged with this sentence id; 0 before LoadXML or for an unknown id.
        /// </summary>
        public int GetSentenceWordCount(int index)
        {
            if (RecognitionResults == null)
            {
                return 0;
            }
            DataRow[] rows = GetSentenceWordRows(index);

            if (rows != null)
            {
                return rows.GetLength(0);
            }
            return 0;
        }
        /// <summary>
        /// Final values in StartTime order. Unlike the two methods above, this one does not check
        /// RecognitionResults for null.
        /// </summary>
        public string[] GetSentenceWords(int index)
        {
            ArrayList words = new ArrayList();
            DataRow[] rows = GetSentenceWordRows(index);

            foreach (DataRow row in rows)
            {
                words.Add(row["Final"]);
            }
            return (string[])words.ToArray(typeof(string));
        }
        /// <summary>
        /// Returns false, after logging, on any exception: missing file, malformed XML, a duplicate
        /// or missing key in a Hashtable, or an unparsable typed value. Work done before the
        /// failure stays in RecognitionResults. Element names are matched case-sensitively. Only
        /// the top-level Recognition, Job and Utterances elements are dispatched; each loader
        /// consumes its element's children up to its end tag.
        /// </summary>
        public bool LoadXML()
        {
            XmlTextReader xmlReader = null;
            try
            {
                if (!File.Exists(xmlFilename))
                {
                    throw new IOException(LangStrings.RecognisedTextXmlFileNotFound);
                }
                else
                {
                    /// Opens the xml file called by xmlFilename
                    xmlReader = new XmlTextReader(xmlFilename);
                    // With no resolver, the reader does not fetch external resources such as a DTD
                    // named in the file.
                    xmlReader.XmlResolver = null;

                    /// Initialises the DataTable containing the words
                    RecognitionResults = new recognitionResults();
                    // Columns are typed so that loadWord can choose ReadElementContentAsInt,
                    // ReadElementContentAsDouble or ReadElementContentAsString per element.
                    // sentenceId and wordCount are filled by AddWord, not by the XML.
                    RecognitionResults.wordList = new DataTable();
                    RecognitionResults.wordList.Columns.Add(wordNode.id, typeof(int));
                    RecognitionResults.wordList.Columns.Add(wordNode.utteranceId, typeof(int));
                    RecognitionResults.wordList.Columns.Add(wordNode.startTime, typeof(double));
                    RecognitionResults.wordList.Columns.Add(wordNode.endTime, typeof(double));
                    RecognitionResults.wordList.Columns.Add(wordNode.text, typeof(string));
                    RecognitionResults.wordList.Columns.Add(wordNode.confidence, typeof(int));
                    RecognitionResults.wordList.Columns.Add(wordNode.finalText, typeof(string));
                    RecognitionResults.wordList.Columns.Add(wordNode.punctuation, typeof(string));
                    RecognitionResults.wordList.Columns.Add(wordNode.alternateWords, typeof(string));
                    RecognitionResults.wordList.Columns.Add(wordNode.sentenceId, typeof(int));
                    RecognitionResults.wordList.Columns.Add(wordNode.wordCount, typeof(int));

                    RecognitionResults.text = string.Empty;

                    // Instantiate Sentences as a new Arraylist
                    RecognitionResults.Sentences = new ArrayList();

                    /// While there are still nodes to be read
                    while (xmlReader.Read())
                    {
                        /// Finds the type of the current node
                        switch (xmlReader.NodeType)
                        {
                            // Elements other than these three are passed over, and the loop keeps
                            // reading into their children.
                            case XmlNodeType.Element:
                                switch (xmlReader.Name)
                                {
                                    case recognitionNode.nodeName:
                                        loadRecognitionNode(xmlReader, RecognitionResults);
                                        break;
                                    case jobNode.nodeName:
                                        loadJobNode(xmlReader, RecognitionResults);
                                        break;
                                    case utterancesNode.nodeName:
                                        loadUtterances(xmlReader, RecognitionResults);
                                        break;
                                }
                                break;
                            case XmlNodeType.Text:
                                break;
                            case XmlNodeType.EndElement:
                                break;
                        }
                    }

                    // A closing sentence of four or more words gets a full stop if the text does
                    // not already end with one. The full stop goes on the text and on the Final
                    // value of that sentence's latest-starting word. If the text ends with break
                    // markup, the "." lands after it.
                    if (GetSentenceWordCount(RecognitionResults.sentenceCount) >= 4)
                    {
                        if (!RecognitionResults.text.EndsWith("."))
                        {
                            RecognitionResults.text = RecognitionResults.text + ".";
                            DataRow[] LastRow;
                            LastRow = GetSentenceWordRows(RecognitionResults.sentenceCount);
                            // GetSentenceWordRows sorts by StartTime, so the last element is the
                            // latest-starting word.
                            LastRow[(LastRow.GetLength(0) - 1)]["Final"] = LastRow[(LastRow.GetLength(0) - 1)]["Final"] + ".";
                        }
                    }

                    // Adds the last sentence, which no following word closes.
                    if (RecognitionResults.sentenceCount > 0)
                    {
                        sentence Sentence = new sentence();
                        Sentence.id = RecognitionResults.sentenceCount;
                        Sentence.startTime = lastStartTime;
                        Sentence.endTime = lastEndTime;
                        RecognitionResults.Sentences.Add(Sentence);
                    }

                    /// Removes any leading spaces from the transcribed text.
                    RecognitionResults.text = RecognitionResults.text.TrimStart(' ');

                    // Wraps the accumulated groups in a minimal RTF document header so the string
                    // can be loaded as RTF.
                    RecognitionResults.text = "{\\rtf1\\ansi{" + RecognitionResults.text + "}}";

                    /// If all goes well returns true, otherwise returns false.
                    return (true);
                }
            }
            catch(Exception e)
            {
                // No rethrow: the caller learns of the failure only from the false result.
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in ", e);
                return (false);
            }
            finally
            {
                if (xmlReader != null) xmlReader.Close();
            }
        }

        /// <summary>
        /// Called with the reader on the Recognition start tag. Each child element's text is added
        /// under its name. Hashtable.Add throws on a repeated child name, and that exception ends
        /// LoadXML with false.
        /// </summary>
        private void loadRecognitionNode(XmlTextReader xmlReader, recognitionResults RecognitionResults)
        {
            /// If this is the recognition node proceeds, else returns
            if (xmlReader.Name != recognitionNode.nodeName)
            {
                return;
            }

            RecognitionResults.Recognition = new recognition();
            RecognitionResults.Recognition.attributes = new Hashtable();

            recognition currentRecognition = RecognitionResults.Recognition;

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        // ReadElementContentAsString consumes the whole child element, including
                        // its end tag.
                        currentRecognition.attributes.Add(xmlReader.Name, xmlReader.ReadElementContentAsString());
                        break;
                    case XmlNodeType.EndElement:
                        if (xmlReader.Name == recognitionNode.nodeName)
                        {
                            // End of the <Recognition> node
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Same pattern as loadRecognitionNode but fills the Job table read by GetJobProperty. A
        /// repeated child name throws and fails the load.
        /// </summary>
        private void loadJobNode(XmlTextReader xmlReader, recognitionResults RecognitionResults)
        {
            /// If this is the job node proceeds, else returns
            if (xmlReader.Name != jobNode.nodeName)
            {
                return;
            }

            RecognitionResults.Job = new job();
            RecognitionResults.Job.attributes = new Hashtable();

            job currentJob = RecognitionResults.Job;

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        currentJob.attributes.Add(xmlReader.Name, xmlReader.ReadElementContentAsString());
                        break;
                    case XmlNodeType.EndElement:
                        if (xmlReader.Name == jobNode.nodeName)
                        {
                            // End of the <Job> node
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Creates the utterance table and then reads until the Utterances end tag. Each Utterance
        /// is delegated, and other children such as UtteranceCount or StartTime become string
        /// attributes.
        /// </summary>
        private void loadUtterances(XmlTextReader xmlReader, recognitionResults RecognitionResults)
        {
            if (xmlReader.Name != utterancesNode.nodeName)
            {
                return;
            }

            RecognitionResults.Utterances = new utterances();
            RecognitionResults.Utterances.attributes = new Hashtable();
            RecognitionResults.Utterances.utteranceList = new Hashtable();

            utterances currentUtterances = RecognitionResults.Utterances;

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (xmlReader.Name)
                        {
                            case utteranceNode.nodeName:
                                // loadUtterance returns on the Utterance end tag, so this loop
                                // resumes with the next sibling.
                                loadUtterance(xmlReader, RecognitionResults);
                                break;
                            default:
                                currentUtterances.attributes.Add(xmlReader.Name, xmlReader.ReadElementContentAsString());
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (xmlReader.Name == utterancesNode.nodeName)
                        {
                            // End of the <utterances> node
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Collects the utterance's non-Word children as string attributes and sends each Word to
        /// loadWord. On the Utterance end tag it files the utterance in utteranceList under its Id.
        /// A missing or repeated Id makes Hashtable.Add throw, failing the whole load.
        /// </summary>
        private void loadUtterance(XmlTextReader xmlReader, recognitionResults RecognitionResults)
        {
            // If this is the utterance node proceeds, else returns
            if (xmlReader.Name != utteranceNode.nodeName)
            {
                return;
            }

            utterance currentUtterance = new utterance();
            currentUtterance.attributes = new Hashtable();

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (xmlReader.Name)
                        {
                            case wordNode.nodeName:
                                loadWord(xmlReader, RecognitionResults, currentUtterance);
                                break;
                            default:
                                currentUtterance.attributes.Add(xmlReader.Name, xmlReader.ReadElementContentAsString());
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // The Id key is the string read from the Id element, so Ids "1" and "01"
                        // count as different utterances.
                        if (xmlReader.Name == utteranceNode.nodeName)
                        {
                            // End of the <utterance> node
                            RecognitionResults.Utterances.utteranceList.Add(currentUtterance.attributes[utteranceNode.id], currentUtterance);
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Fills one DataRow from a Word element. On the Word end tag, it splits the Final text
        /// into fragments and adds each fragment as its own row through AddWord. A Word whose
        /// fragments are all skipped adds no row.
        /// </summary>
        private void loadWord(XmlTextReader xmlReader, recognitionResults RecognitionResults, utterance Utterance)
        {
            if (xmlReader.Name != wordNode.nodeName)
            {
                return;
            }

            Hashtable altWords = new Hashtable();
            ArrayList altWordList = new ArrayList();
            DataRow WordRow;

            WordRow = RecognitionResults.wordList.NewRow();

            // Read when the Word starts, so the utterance's Id element must come before its Word
            // elements for words to carry it.
            WordRow[wordNode.utteranceId] = Utterance.attributes[utteranceNode.id];

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (xmlReader.Name == wordNode.alternateWords)
                        {
                            if(!xmlReader.IsEmptyElement)
                            {
                                if (WordRow.IsNull(wordNode.alternateWords))
                                {
                                    // Repeated AltWord elements accumulate comma-terminated. For
                                    // example, "tree" then "three" gives "tree,three,".
                                    WordRow[xmlReader.Name] = xmlReader.ReadElementContentAsString() + ",";
                                }
                                else
                                {
                                    WordRow[xmlReader.Name] = WordRow[xmlReader.Name] + xmlReader.ReadElementContentAsString() + ",";
                                }
                            }
                            else
                            {
                                // An empty AltWord element has no content to read.
                                xmlReader.MoveToNextAttribute();
                            }
                        }
                        else if (RecognitionResults.wordList.Columns.Contains(xmlReader.Name))
                        {
                            // Only elements named like a column are stored. An unmatched element
                            // is not consumed, so its child elements are examined by this loop as
                            // well.
                            if (RecognitionResults.wordList.Columns[xmlReader.Name].DataType.Equals(typeof(int)))
                            {
                                WordRow[xmlReader.Name] = xmlReader.ReadElementContentAsInt();
                            }
                            else if (RecognitionResults.wordList.Columns[xmlReader.Name].DataType.Equals(typeof(double)))
                            {
                                WordRow[xmlReader.Name] = xmlReader.ReadElementContentAsDouble();
                            }
                            else
                            {
                                WordRow[xmlReader.Name] = xmlReader.ReadElementContentAsString();
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        if (xmlReader.Name == wordNode.nodeName)
                        {
                            string nodeText = WordRow[wordNode.finalText].ToString();
                            

                            // Line breaks in the final text become RTF \par markers surrounded by
                            // spaces, so the split below isolates them. "\n\n" is replaced first
                            // so that a paragraph break is not turned into two single newlines.
                            nodeText = nodeText.Replace("\n\n"," \\par\\par ");
                            nodeText = nodeText.Replace("\n"," \\par ");
                            
                            string[] oneText = nodeText.Split(' ');
                            if (oneText != null)
                            {
                                int length = 0;
                                double wordTime;
                                double nextWordTime;
                                double durationSpread;
                                // Sum of the lengths of the real fragments, excluding \par
                                // markers; it is the denominator of the time split below.
                                for (int index = 0; index < oneText.GetLength(0); index++)
                                    if (oneText[index] != "\\par\\par" && oneText[index] != "\\par") length += oneText[index].Length;

                                // The element's own punctuation applies only to its last fragment.
                                // The row's Punc is cleared so the first fragment does not inherit
                                // it.
                                string punc = WordRow[wordNode.punctuation].ToString();
                                WordRow[wordNode.punctuation] = string.Empty;

                                // A Word without StartTime or EndTime leaves DBNull here. The cast
                                // then throws, and LoadXML reports false.
                                wordTime = (double)WordRow[wordNode.startTime];
                                nextWordTime = (double)WordRow[wordNode.endTime];
                                durationSpread = nextWordTime - wordTime;
                                for (int index = 0; index < oneText.GetLength(0); index++)
                                {
                                    // An empty fragment is kept only when it carries a break: a \par marker after it, or
                                    // the element's punctuation when it is the last one.
                                    bool carriesBreak = index + 1 < oneText.GetLength(0) ? oneText[index + 1].StartsWith("\\par") : punc.Length > 0;
                                    if ((oneText[index].Length == 0 && !carriesBreak) || oneText[index] == "\\par\\par" || oneText[index] == "\\par") continue;

                                    // The Word's time span is shared out in proportion to fragment
                                    // length. For "Hello world" spanning 1.0 to 2.0: length is 10,
                                    // so "Hello" gets 1.0–1.5 and "world" gets 1.5–2.0. With
                                    // length 0, every kept fragment gets a zero span at the start
                                    // time.
                                    nextWordTime = wordTime + (length > 0 ? durationSpread * oneText[index].Length / length : 0);
                                    if (index > 0)
                                    {
                                        DataRow NewWordRow;

                                        NewWordRow = RecognitionResults.wordList.NewRow();
                                        // Later fragments start as copies of the original row, so
                                        // they keep its Id, utteranceId, Recog, Confid and AltWord
                                        // values. Only the fields set below differ.
                                        NewWordRow.ItemArray = WordRow.ItemArray;
                                        NewWordRow[wordNode.punctuation] = string.Empty;
                                        NewWordRow[wordNode.startTime] = wordTime;
                                        NewWordRow[wordNode.endTime] = nextWordTime;
                                        wordTime = nextWordTime;

                                        if (index < oneText.GetLength(0) - 1)
                                        {
                                            // A fragment followed by a \par\par or \par marker
                                            // takes a paragraph or newline break. For example,
                                            // "end\nNext" gives "end" with a newline and "Next"
                                            // with the Word's own punctuation.
                                            if (oneText[index + 1] == "\\par\\par") NewWordRow[wordNode.punctuation] = punctuation.paragraph;
                                            if (oneText[index + 1] == "\\par") NewWordRow[wordNode.punctuation] = punctuation.newline;
                                        }
                                        else if (index == (oneText.GetLength(0) - 1)) NewWordRow[wordNode.punctuation] = punc;

                                        // AddWord sets Final to the fragment and appends the row
                                        // to the table.
                                        AddWord(oneText[index], NewWordRow);
                                    }
                                    else
                                    {
                                        if (index < oneText.GetLength(0) - 1)
                                        {
                                            if (oneText[index + 1] == "\\par\\par") WordRow[wordNode.punctuation] = punctuation.paragraph;
                                            if (oneText[index + 1] == "\\par") WordRow[wordNode.punctuation] = punctuation.newline;
                                        }
                                        else if (index == (oneText.GetLength(0) - 1)) WordRow[wordNode.punctuation] = punc;
                                        // The first fragment reuses the original row. If it is
                                        // skipped, that row is never added, while copies made from
                                        // it still are.
                                        WordRow[wordNode.startTime] = wordTime;
                                        WordRow[wordNode.endTime] = nextWordTime;
                                        wordTime = nextWordTime;
                                        AddWord(oneText[index], WordRow);
                                    }

                                }
                            }

                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one fragment row. It opens a new sentence when needed, tags the row with sentence
        /// and word counters, and appends RTF markup and text. A newline or paragraph break, or a
        /// word ending in ".", makes the next non-empty word start a new sentence. An empty word
        /// can carry a break but never starts a sentence.
        /// </summary>
        private void AddWord(string word, DataRow wordRow)
        {
            wordRow[wordNode.finalText] = word;
            // An empty fragment only carries a break, so it never starts a sentence.
            if ((newSentence || (RecognitionResults.text.Length == 0)) && word.Length > 0)
            {
                // This is a new sentence
                if (RecognitionResults.text.Length > 0)
                {
                    // Add last sentence to Sentences
                    sentence Sentence = new sentence();
                    // The closing sentence keeps the id it had while being filled, before the
                    // counter moves on.
                    Sentence.id = RecognitionResults.sentenceCount;
                    Sentence.startTime = lastStartTime;
                    Sentence.endTime = lastEndTime;
                    RecognitionResults.Sentences.Add(Sentence);
                }
                lastStartTime = (double)wordRow[wordNode.startTime];
                // The new sentence's id. The sstag value appended below is the start time times
                // 1000, rounded by Convert.ToInt32; for example, 1.25 gives SID 1250.
                RecognitionResults.sentenceCount++;

                // Capitalise first letter of sentence
                wordRow[wordNode.finalText] = wordRow[wordNode.finalText].ToString().Substring(0, 1).ToUpper() + wordRow[wordNode.finalText].ToString().Substring(1);

                // Add Sentence ID to the text string
                RecognitionResults.text = RecognitionResults.text + "{\\*\\sstag SID\\sstagint" + Convert.ToInt32(lastStartTime * 1000) + "}";
            }
            // Updated for every added row, so a sentence ends at the EndTime of its last row.
            lastEndTime = (double)wordRow[wordNode.endTime];
            wordRow[wordNode.sentenceId] = RecognitionResults.sentenceCount;
            newSentence = false;
            RecognitionResults.wordCount++;
            // Numbers every added row consecutively from 1 across the whole file.
            wordRow[wordNode.wordCount] = RecognitionResults.wordCount;

            // Create a bookmark for each word
            RecognitionResults.text = RecognitionResults.text + "{\\*\\bkmkstart WDID" + RecognitionResults.wordCount + "}" + "{\\*\\bkmkend WDID" + RecognitionResults.wordCount + "}";

            // Adds the text of the word row to the final recognised text
            if (isPunctuation(wordRow[wordNode.finalText].ToString()) || wordRow[wordNode.finalText].ToString().Length < 0 || lastWordNewParagraph)
            {
                //Append w/o space
                RecognitionResults.text = RecognitionResults.text + wordRow[wordNode.finalText];
                // Punctuation, and the first word after a paragraph break, is appended with no
                // separating space.
                lastWordNewParagraph = false;
            }
            else
            {
                // Words are otherwise joined with a single space.
                RecognitionResults.text = RecognitionResults.text + " " + wordRow[wordNode.finalText];
            }

            // Adds punctuation to the end of a sentence
            if (wordRow[wordNode.punctuation].ToString().Length > 0)
            {
                string paragraphChar = string.Empty;
                switch (wordRow[wordNode.punctuation].ToString().ToLower())
                {
                    case punctuation.newline:
                        // The newline is followed by the RTF \par control word.
                        paragraphChar = "\n" + "\\par";
                        break;
                    case punctuation.paragraph:
                        // A paragraph is two \par breaks, and the next word is appended with no
                        // leading space.
                        paragraphChar = "\n" + "\\par" + "\n" + "\\par";
                        lastWordNewParagraph = true;
                        break;
                    default:
                        // We should NEVER get here.
                        DrabeTia.Libraries.Diagnostics.Logger.Debug("Unknown puntuation type: " + wordRow[wordNode.punctuation].ToString().ToLower() + " in DrabeTia.Client.RecognizedText.AddWord - Ignored");
                        break;
                }
                if (paragraphChar.Length > 0)
                {
                    // If there is a paragraph character then add a full sentence terminator to force proper recognition by Drabetia.
                    if (!wordRow[wordNode.finalText].ToString().EndsWith(".") && GetSentenceWordCount(RecognitionResults.sentenceCount) >= 3 && !paragraphChar.Contains("\\par"))
                    {
                        RecognitionResults.text = RecognitionResults.text + "." + paragraphChar;
                        wordRow[wordNode.finalText] = wordRow[wordNode.finalText].ToString() + ".";
                    }
                    else
                    {
                        RecognitionResults.text = RecognitionResults.text + paragraphChar;
                    }
                    // Any recognised break ends the current sentence.
                    newSentence = true;
                }
            }
            else if (wordRow[wordNode.finalText].ToString().EndsWith("."))
            {
                // With no break, a word ending in "." ends the sentence; other marks such as "?"
                // do not.
                newSentence = true;
            }
            // Add the row to the wordList data table
            RecognitionResults.wordList.Rows.Add(wordRow);
        }

        /// <summary>
        /// Checks only the first character after uppercasing. Apostrophes, digits, A–Z and any
        /// character code of 128 or above count as word starts; anything else, such as "," or "-",
        /// counts as punctuation. An empty string is not punctuation.
        /// </summary>
        private bool isPunctuation(string word)
        {
            if (word.Length > 0)
            {
                char c = word.ToUpper()[0];
                if ((c == '\'' || (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || c >= 128))
                {
                    return (false);
                }
                else
                {
                    return (true);
                }
            }
            else
            {
                return (false);
            }
        }

        DataRow[] GetSentenceWordRows(int index)
        {
            // DataTable.Select with a filter such as "sentenceId = 3", sorted by StartTime. When
            // no row matches, it returns an empty array.
            return (RecognitionResults.wordList.Select(wordNode.sentenceId + " = " + index, wordNode.startTime + " ASC"));
        }
    }
}

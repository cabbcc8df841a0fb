/*
 * Holds speech-recognition XML names as string constants, alongside the TransformationType enum.
 * The five TransformationType* code constants pair by name with the enum members InitialCaps to
 * Unknown, while the enum's None has no matching code, so converting between codes and enum values
 * needs an explicit mapping. Element names are upper-case, but some attribute names such as Id,
 * Start and End are mixed-case.
 */
using System;

namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal static class Tags
    {
        public const string Transformation = "TRN";
        public const string TransformationType = "Type";
        public const string TransformationTypeInitialCaps = "IC";
        public const string TransformationTypeNumberFormat = "NUM";
        public const string TransformationTypePauseFiller = "PF";
        public const string TransformationTypeAlignReplace = "AR";
        public const string TransformationTypeUnknown = "UNK";

        public const string Input = "INP";
        public const string Output = "OUT";
        public const string AutoPunctation = "AP";
        public const string Spaces = "SPC";
        public const string Tabs = "TAB";
        public const string NewLine = "NL";
        public const string NewParagraph = "NP";
        public const string NoSpeech = "NOSPEECH";
        public const string Body = "BODY";
        public const string Rendering = "RENDERING";
        public const string Recognition = "RECOGNITION";
        public const string Utterance = "UTT";
        /// <summary>
        /// XML names are case-sensitive, so these mixed-case values must be matched exactly.
        /// </summary>
        public const string Id = "Id";
        public const string Start = "Start";
        public const string End = "End";
        public const string Word = "WRD";
        public const string WordReference = "REF";
        /// <summary>
        /// This name differs from both Word and WordReference, so the three must be kept apart when
        /// reading references.
        /// </summary>
        public const string WordReferenceAttribute = "WRD_Id";
        public const string Confidence = "C";
        public const string SpeechRecognitionToken = "SRT";
    }

    internal enum TransformationType
    {
        /// <summary>
        /// None is the default value of the enum, so an unset TransformationType reads as None, not
        /// Unknown.
        /// </summary>
        None,
        InitialCaps,
        NumberFormat,
        PauseFiller,
        AlignReplace,
        Unknown
    }
}

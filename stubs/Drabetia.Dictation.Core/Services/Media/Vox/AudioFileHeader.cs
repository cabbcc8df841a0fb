// Stand-in for the Vox audio file header of the dictation core library
// (Drabetia.Dictation.Core.Services.Media.Vox), which is not in the repository. The layout is this
// stand-in's, built around what the typist client reads itself: a header of headerLength (10748) bytes
// before the audio data, holding the zip key at offset 10052 and the job password at 10060.
// All numbers are 32-bit little-endian integers:
//   0      TotVoiceLen     length of the voice data in bytes
//   4      FirstSeg        index of the first segment of the dictation
//   8      segment count   n, at most MaxSegments
//   12+4i  StartLocation   file offset of segment i (i < n)
//   10052  zip key         the job zip's password is "KB" + this number
//   10060  job password    0, -1 or 500 mean none
// The rest of the header is zero; the audio data follows it.
namespace Drabetia.Dictation.Core.Services.Media.Vox
{
    public class AudioFileHeader
    {
        public const int headerLength = 10748;

        public const int MaxSegments = 1000;

        public int TotVoiceLen { get; set; }

        public int FirstSeg { get; set; }

        public AudioSegment[] Segments { get; set; }
    }

    public class AudioSegment
    {
        public int StartLocation { get; set; }
    }
}

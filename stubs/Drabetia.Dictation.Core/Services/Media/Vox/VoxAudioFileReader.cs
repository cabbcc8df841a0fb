// Stand-in for the Vox audio file reader of the dictation core library
// (Drabetia.Dictation.Core.Services.Media.Vox), which is not in the repository: reads the header laid out in
// AudioFileHeader.cs from the start of a stream.
using System.IO;

namespace Drabetia.Dictation.Core.Services.Media.Vox
{
    public static class VoxAudioFileReader
    {
        public static AudioFileHeader ReadHeader(Stream stream)
        {
            var bytes = new byte[AudioFileHeader.headerLength];
            int read = 0;
            while (read < bytes.Length)
            {
                int n = stream.Read(bytes, read, bytes.Length - read);
                if (n == 0)
                {
                    throw new InvalidDataException("The audio file is shorter than its header (" + AudioFileHeader.headerLength + " bytes).");
                }
                read += n;
            }

            using (var reader = new BinaryReader(new MemoryStream(bytes)))
            {
                var header = new AudioFileHeader
                {
                    TotVoiceLen = reader.ReadInt32(),
                    FirstSeg = reader.ReadInt32()
                };

                int count = reader.ReadInt32();
                if (count < 0 || count > AudioFileHeader.MaxSegments)
                {
                    throw new InvalidDataException("The audio file header names " + count + " segments.");
                }

                header.Segments = new AudioSegment[count];
                for (int i = 0; i < count; i++)
                {
                    header.Segments[i] = new AudioSegment { StartLocation = reader.ReadInt32() };
                }

                return header;
            }
        }
    }
}

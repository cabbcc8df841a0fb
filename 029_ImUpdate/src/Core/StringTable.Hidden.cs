// The other halves of StringTable and Decompressor. The program's literals sit in an embedded,
// compressed resource that is not in the repository. These bodies decode nothing: Decompress hands
// back the bytes it is given, and Get returns a marker that names the id instead of the hidden text.
using System.IO;

namespace ImUpdate.Core {
	internal partial class StringTable {
		internal static string Get(int id) {
			return "[string " + id + "]";
		}
	}

	internal partial class Decompressor {
		internal static byte[] Decompress(Stream stream) {
			if (stream == null) {
				return new byte[0];
			}
			MemoryStream copy = new MemoryStream();
			stream.CopyTo(copy);
			return copy.ToArray();
		}
	}
}

using System.Collections.Generic;
using System.IO;
using System.Text;
namespace galrinix {
	static class CIO {
		// rect: x, y, width, height as 4 ushorts
		public static List<ushort> _RectData(Stream fs) {
			// The reader is not disposed, because disposing a BinaryReader closes fs, which the
			// caller goes on reading.
			BinaryReader br=new BinaryReader(fs);
			List<ushort> uints=new List<ushort>();
			// Reads 8 little-endian bytes, and throws EndOfStreamException if the stream ends
			// first.
			for(int i=0; i<4; i++) uints.Add(br.ReadUInt16());
			return uints;
		}
		// Pascal string: ushort byte count, then that many UTF-8 bytes
		public static string _UTF8PascalString(Stream fs) {
			BinaryReader br=new BinaryReader(fs);
			ushort count=br.ReadUInt16();
			return Encoding.UTF8.GetString(br.ReadBytes(count));
		}
		// file record: offset and length (GK.OFFSET, GK.LENGTH) as 2 ushorts; the data follows it
		public static List<uint> _FileRecord(Stream fs) {
			BinaryReader br=new BinaryReader(fs);
			// Each ushort widens to uint, so values stay in 0 to 65535.
			return new List<uint> { br.ReadUInt16(), br.ReadUInt16() };
		}
		public static List<ushort> _MRectData(MemoryStream ms) { return _RectData(ms); }
		public static string _MUTF8PascalString(MemoryStream ms) { return _UTF8PascalString(ms); }
		public static List<uint> _MFileRecord(MemoryStream ms) { return _FileRecord(ms); }
	} // class CIO
} // namespace

/*
 * Reads a rectangle followed by a count-prefixed list of unsigned 16-bit values, from a file or
 * memory stream, and appends the values to ints.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
namespace galrinix {
	class CInts	{
		public Rectangle _rect;
		public List<ushort> ints=new List<ushort>();
		public void ReadFromFileStream(FileStream fs) {
			List<ushort> rectData=CIO._RectData(fs);
			_rect=new Rectangle(rectData[0],rectData[1],rectData[2],rectData[3]);
			BinaryReader br=new BinaryReader(fs);
			// BinaryReader reads little-endian, so a count of 3 takes two bytes and is followed by
			// six bytes of values.
			ushort N=br.ReadUInt16();
			for(ushort  i=0; i<N; i++) {
				ushort d=br.ReadUInt16();
				ints.Add(d);
			}
		}
		public void ReadFromMemoryStream(MemoryStream ms) {
			List<ushort> rectData=CIO._MRectData(ms);
			_rect=new Rectangle(rectData[0],rectData[1],rectData[2],rectData[3]);
			BinaryReader br=new BinaryReader(ms);
			ushort N=br.ReadUInt16();
			for(ushort  i=0; i<N; i++) {
				ushort d=br.ReadUInt16();
				ints.Add(d);
			}
		}
	} // class CInts
} // namespace

/*
 * Sets the rectangle and text from a file stream or a memory stream, reading the rectangle values
 * before the string.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
namespace galrinix {
	class CTextEntry {
		public Rectangle _rect;
		public string _text="";
		public void ReadFromFileStream(FileStream fs) {
			List<ushort> rectData=CIO._RectData(fs);
			_rect=new Rectangle(rectData[0],rectData[1],rectData[2],rectData[3]);
			_text=CIO._UTF8PascalString(fs);
		}
		public void ReadFromMemoryStream(MemoryStream ms) {
			List<ushort> rectData=CIO._MRectData(ms);
			// Unsigned 16-bit values keep x, y, width and height non-negative.
			_rect=new Rectangle(rectData[0],rectData[1],rectData[2],rectData[3]);
			_text=CIO._MUTF8PascalString(ms);
		}
	} // class CTextEntry
} // namespace

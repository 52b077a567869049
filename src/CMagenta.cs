using System.Collections.Generic;
using System.Drawing;
using System.IO;
namespace galrinix {
	class CMagenta {
		public Rectangle _rect;
		public string _text="";
		public void ReadFromFileStream(FileStream fs) {
			List<ushort> uints1=CIO._RectData(fs);
			_rect=new Rectangle(uints1[0],uints1[1],uints1[2],uints1[3]);
			_text=CIO._UTF8PascalString(fs);
		}
		public void ReadFromMemoryStream(MemoryStream ms) {
			List<ushort> uints1=CIO._MRectData(ms);
			_rect=new Rectangle(uints1[0],uints1[1],uints1[2],uints1[3]);
			_text=CIO._MUTF8PascalString(ms);
		}
	} // class CMagenta
} // namespace

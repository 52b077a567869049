using System.Collections.Generic;
using System.Drawing;
using System.IO;
namespace galrinix {
	class CAudioButton	{
		public Rectangle _rect;
		public string _text="";
		public void ReadFromMemoryStream(MemoryStream ms) {
			List<ushort> uints1=CIO._MRectData(ms);
			_rect=new Rectangle(uints1[0],uints1[1],uints1[2],uints1[3]);
			_text=CIO._MUTF8PascalString(ms);
		}
	} // class CAudioButton
} // namespace

/*
 * Loads one positioned picture from a stream: a placement rectangle, then a record giving a byte
 * count, then that many encoded image bytes that ImageConverter turns into an Image. The file and
 * memory variants read the same layout through matching CIO helpers.
 */
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace galrinix
{
    internal class CImage
    {
        public Rectangle _rect;
        public Image _image;

        public void ReadFromFileStream(System.IO.FileStream fs)
        {
            List<ushort> rectData = CIO._RectData(fs);
            _rect = new Rectangle(rectData[0], rectData[1], rectData[2], rectData[3]);
            List<uint> data = CIO._FileRecord(fs);

            BinaryReader br = new BinaryReader(fs);

            // ReadBytes returns fewer bytes than the record asks for when the stream ends early,
            // rather than failing here.
            byte[] buffer = br.ReadBytes((int)data[GK.LENGTH]);

            ImageConverter converter = new ImageConverter();
            // The "as" cast leaves _image null when the converter's result is not an Image.
            this._image = converter.ConvertFrom(buffer) as Image;
        }

        public void ReadFromMemoryStream(MemoryStream ms)
        {
            List<ushort> rectData = CIO._MRectData(ms);
            _rect = new Rectangle(rectData[0], rectData[1], rectData[2], rectData[3]);
            List<uint> data = CIO._MFileRecord(ms);

            BinaryReader br = new BinaryReader(ms);

            byte[] buffer = br.ReadBytes((int)data[GK.LENGTH]);

            ImageConverter converter = new ImageConverter();
            this._image = converter.ConvertFrom(buffer) as Image;
        }
    }
}

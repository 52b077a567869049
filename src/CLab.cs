/*
 * Holds one clickable region record: three rectangles, two link values, a string that is skipped
 * and an optional audio clip, read in that fixed order from a file or memory stream. After
 * loading, the three hit-test methods report whether a point falls inside one of the rectangles.
 * The _preset flag is reset on load, and _loop is later set or cleared by CPage.HandleLoop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;

namespace galrinix
{
    class CLab
    {
        public Rectangle _cRect;
        public Rectangle _aRect;
        public Rectangle _zRect;
        public bool _preset;
        public bool _loop;

        /// <summary>
        /// Both link fields start at GK.LAB_NOLINK, but both readers overwrite them, so the default
        /// lasts only until a record is read.
        /// </summary>
        public short _link = GK.LAB_NOLINK;
        public short _linkTo = GK.LAB_NOLINK;

        public byte[] _audio;
        public byte[] _recbuf;

        public void ReadFromFileStream(FileStream fs)
        {
            _preset = false;
            _loop = false;

            ushort x1, y1, width, height;
            BinaryReader br = new BinaryReader(fs);
            // Each rectangle is four little-endian unsigned 16-bit values (x, y, width, height),
            // so the three rectangles take 24 bytes before the two signed link values.
            x1 = br.ReadUInt16();
            y1 = br.ReadUInt16();
            width = br.ReadUInt16();
            height = br.ReadUInt16();
            _cRect = new Rectangle(x1, y1, width, height);

            x1 = br.ReadUInt16();
            y1 = br.ReadUInt16();
            width = br.ReadUInt16();
            height = br.ReadUInt16();
            _aRect = new Rectangle(x1, y1, width, height);

            x1 = br.ReadUInt16();
            y1 = br.ReadUInt16();
            width = br.ReadUInt16();
            height = br.ReadUInt16();
            _zRect = new Rectangle(x1, y1, width, height);

            _link = br.ReadInt16();
            _linkTo = br.ReadInt16();

            // The string is read only to move the stream past it; its value is dropped.
            CIO._UTF8PascalString(fs);
            List<uint> data = CIO._FileRecord(fs);

            // With a zero length no audio bytes are read and _audio keeps whatever it held, which
            // is null for a new instance.
            if (data[GK.LENGTH] > 0)
            {
                _audio = br.ReadBytes((int)data[GK.LENGTH]);
            }
        }

        /// <summary>
        /// Rectangle.Contains counts the left and top edges but not the right and bottom ones: for
        /// a rectangle at (10,20) of size 30x40, the point (10,20) is inside and (40,20) is not.
        /// </summary>
        public bool ARect(Point p)
        {
            if (_aRect.Contains(p))
            {
                return true;
            }
            return false;
        }
        public bool CRect(Point p)
        {
            if (_cRect.Contains(p))
            {
                return true;
            }
            return false;
        }
        public bool ZRect(Point p)
        {
            if (_zRect.Contains(p))
            {
                return true;
            }
            return false;
        }

        public void ReadFromMemoryStream(MemoryStream ms)
        {
            // Unlike the file reader, this reader leaves _loop as it is.
            _preset = false;

            ushort x1, y1, width, height;
            BinaryReader br = new BinaryReader(ms);
            x1 = br.ReadUInt16();
            y1 = br.ReadUInt16();
            width = br.ReadUInt16();
            height = br.ReadUInt16();
            _cRect = new Rectangle(x1, y1, width, height);

            x1 = br.ReadUInt16();
            y1 = br.ReadUInt16();
            width = br.ReadUInt16();
            height = br.ReadUInt16();
            _aRect = new Rectangle(x1, y1, width, height);

            x1 = br.ReadUInt16();
            y1 = br.ReadUInt16();
            width = br.ReadUInt16();
            height = br.ReadUInt16();
            _zRect = new Rectangle(x1, y1, width, height);

            _link = br.ReadInt16();
            _linkTo = br.ReadInt16();

            CIO._MUTF8PascalString(ms);
            List<uint> data = CIO._MFileRecord(ms);

            if (data[GK.LENGTH] > 0)
            {
                _audio = br.ReadBytes((int)data[GK.LENGTH]);
            }

        }
    }
}

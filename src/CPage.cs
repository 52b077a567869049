/*
 * Parses one page from a stream as a header of four 16-bit values followed by one-character
 * section tags. Each tag is handled by a reader that takes a 16-bit count and loads that many
 * items into the page's lists. Reading stops at a zero character. The file and memory variants
 * follow the same layout, but only the file variant keeps the header values. HandleLoop then sets
 * or clears the _loop flag on the loaded labs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace galrinix
{
    class CPage
    {
        /// <summary>
        /// Header values from the start of the page record; only the file reader fills them.
        /// </summary>
        private short _a;
        private short _b;
        private short _c;
        private short _d;

        /// <summary>
        /// These lists only grow: every section reader appends, so a repeated tag or a second read
        /// into the same instance adds to the items already there.
        /// </summary>
        public List<CMainImage> _mainImages = new List<CMainImage>();
        public List<CImage> _images = new List<CImage>();
        public List<CLab> _labs = new List<CLab>();
        public List<CGroup> _groups = new List<CGroup>();
        public List<CInts> _ints = new List<CInts>();

        /// <summary>
        /// Note: this assumes that you'ev already loaded the main image and
        /// have moved to the next element
        /// </summary>
        /// <param name="fs"></param>
        public void ReadFromFileStream(System.IO.FileStream fs)
        {
            // The stream must already be at the page header. Every section reader and item reader
            // builds its own BinaryReader over the same stream and relies on the shared stream
            // position to continue where the previous read stopped.
            BinaryReader br = new BinaryReader(fs);
            
            _a = br.ReadInt16();
            _b = br.ReadInt16();
            _c = br.ReadInt16();
            _d = br.ReadInt16();

            // Tags are read with BinaryReader's default UTF-8 decoding, so an ASCII tag takes one
            // byte.
            char param = br.ReadChar();

            // The do-while handles the first tag before any test. A zero right after the header
            // therefore does not end the loop; the next character is read first.
            do
            {
                switch (param)
                {
                    case 'I':
                        ReadMainImages(fs);
                        break;
                    case 'P':
                        ReadImageRects(fs);
                        break;
                    case 'L':
                        ReadLab(fs);
                        break;
                    case 'G':
                        ReadGroups(fs);
                        break;
                    // Tags with an empty case consume only the tag character itself, and so do
                    // characters with no case at all. Nothing after them is skipped, so the next
                    // byte is taken as the following tag.
                    case 'B':
                        break;
                    case 'T':
                        ReadTextButtons(fs);
                        break;
                    case 'M':
                        break;
                    case 'O':
                        break;
                    case 'N':
                        ReadInts(fs);
                        break;
                    case 'U':
                        break;
                    case 'V':
                        break;
                    case 'W':
                        break;
                    case 'X':
                        break;
                    case 'E':
                        break;
                    case 'F':
                        break;
                    case 'H':
                        break;
                }

                param = br.ReadChar();
            } while (param != 0);
        }

        

        /// <summary>
        /// Read the main images
        /// </summary>
        /// <param name="fs"></param>
        private void ReadMainImages(FileStream fs)
        {
            // The count is an unsigned 16-bit value: zero adds nothing, and up to 65535 items
            // follow one after another, each reading its own record.
            ushort count = 0;

            count = new BinaryReader(fs).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CMainImage mi = new CMainImage();
                mi.ReadFromFileStream(fs);

                _mainImages.Add(mi);
            }
        }

        private void ReadImageRects(FileStream fs)
        {
            ushort count = 0;

            count = new BinaryReader(fs).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CImage i = new CImage();
                i.ReadFromFileStream(fs);

                _images.Add(i);
            }
        }

        private void ReadLab(FileStream fs)
        {
            ushort count = 0;

            count = new BinaryReader(fs).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CLab i = new CLab();
                i.ReadFromFileStream(fs);

                _labs.Add(i);
            }
        }

        private void ReadGroups(FileStream fs)
        {
            ushort count = 0;

            count = new BinaryReader(fs).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CGroup g = new CGroup();
                g.ReadFromFileStream(fs);

                _groups.Add(g);
            }
        }

        private void ReadTextButtons(FileStream fs)
        {
            ushort count = 0;

            count = new BinaryReader(fs).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                // Each text button is parsed only to move the stream past it; the object is not
                // stored.
                CTextButtons t = new CTextButtons();
                t.ReadFromFileStream(fs);

            }
        }

        private void ReadInts(FileStream fs)
        {
            ushort count = 0;

            count = new BinaryReader(fs).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CInts i = new CInts();
                i.ReadFromFileStream(fs);

                _ints.Add(i);
            }
        }

        /// <summary>
        /// Same as above but with memory stream
        /// </summary>
        /// <param name="ms"></param>
        public void ReadFromMemoryStream(MemoryStream ms)
        {
            // The four header values are read to advance the stream and then discarded, so _a to
            // _d keep their defaults when a page comes from memory.
            BinaryReader br = new BinaryReader(ms);

            br.ReadInt16();
            br.ReadInt16();
            br.ReadInt16();
            br.ReadInt16();

            char param = br.ReadChar();

            do
            {
                switch (param)
                {
                    case 'I':
                        MReadMainImages(ms);
                        break;
                    case 'P':
                        MReadImageRects(ms);
                        break;
                    case 'L':
                        MReadLab(ms);
                        break;
                    case 'G':
                        MReadGroups(ms);
                        break;
                    case 'B':
                        break;
                    case 'T':
                        MReadTextButtons(ms);
                        break;
                    case 'M':
                        break;
                    case 'O':
                        break;
                    case 'N':
                        MReadInts(ms);
                        break;
                    case 'U':
                        break;
                    case 'V':
                        break;
                    case 'W':
                        break;
                    case 'X':
                        break;
                    case 'E':
                        break;
                    case 'F':
                        break;
                    case 'H':
                        break;
                }

                param = br.ReadChar();
            } while (param != 0);
        }

        private void MReadMainImages(MemoryStream ms)
        {
            ushort count = 0;

            // Follows the same count-then-items pattern as the file readers, but calls each item's
            // ReadFromMemoryStream.
            count = new BinaryReader(ms).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CMainImage mi = new CMainImage();
                mi.ReadFromMemoryStream(ms);

                _mainImages.Add(mi);
            }
        }

        private void MReadImageRects(MemoryStream ms)
        {
            ushort count = 0;

            count = new BinaryReader(ms).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CImage i = new CImage();
                i.ReadFromMemoryStream(ms);

                _images.Add(i);
            }
        }

        private void MReadLab(MemoryStream ms)
        {
            ushort count = 0;

            count = new BinaryReader(ms).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CLab i = new CLab();
                i.ReadFromMemoryStream(ms);

                _labs.Add(i);
            }
        }

        private void MReadGroups(MemoryStream ms)
        {
            ushort count = 0;

            count = new BinaryReader(ms).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CGroup g = new CGroup();
                g.ReadFromMemoryStream(ms);

                _groups.Add(g);
            }
        }

        private void MReadTextButtons(MemoryStream ms)
        {
            ushort count = 0;

            count = new BinaryReader(ms).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CTextButtons t = new CTextButtons();
                // As in the file version, buttons are read and then dropped.
                t.ReadFromMemoryStream(ms);

            }
        }

        private void MReadInts(MemoryStream ms)
        {
            ushort count = 0;

            count = new BinaryReader(ms).ReadUInt16();

            for (ushort a = 0; a < count; a++)
            {
                CInts i = new CInts();
                i.ReadFromMemoryStream(ms);

                _ints.Add(i);
            }
        }

        /// <summary>
        /// A negative start or end clears _loop on every lab. Otherwise labs from start up to, but
        /// not including, end get _loop set, and labs outside that range keep their flag. For
        /// example, HandleLoop(2, 5) sets labs 2, 3 and 4, and HandleLoop(-1, 0) clears all of
        /// them.
        /// </summary>
        public void HandleLoop(int start, int end)
        {
            if (start < 0 || end < 0)
            {
                for (short a = 0; a < _labs.Count(); a++)
                {
                    _labs[a]._loop = false;
                }
            }
            else
            {
                // If start is not below end, nothing is set. If end is beyond _labs.Count, the
                // indexer throws ArgumentOutOfRangeException when a reaches the count, after the
                // labs before it have already been set.
                for (int a = start; a < end; a++)
                {
                    _labs[a]._loop = true;
                }
            }
        }
    }
}

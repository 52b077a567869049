/*
 * Builds a page byte by byte in the layout the CIO readers expect and checks what CPage reads back
 * from it. Rect writes four ushorts, Str writes a byte count followed by UTF-8 bytes, and Record
 * writes an offset of 0 and a length followed by the data. Page writes eight leading bytes and
 * then sections. Each section is a one-byte tag and a ushort count, followed by that many entries.
 * The same bytes are read through both the file and the memory entry points. A second test checks
 * which labs HandleLoop marks and clears.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using galrinix;
using Xunit;

namespace Ni_Hao_2_Lab.Tests
{
    public class PageTests
    {
        static void Rect(BinaryWriter w, int x, int y, int width, int height)
        {
            // The int is cast to ushort, so only values from 0 to 65535 round-trip unchanged.
            foreach (int v in new[] { x, y, width, height }) w.Write((ushort)v);
        }

        static void Str(BinaryWriter w, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            // The prefix counts bytes, not characters: "你好" is two characters but six UTF-8 bytes.
            w.Write((ushort)b.Length);
            w.Write(b);
        }

        static void Record(BinaryWriter w, byte[] data)
        {
            // The offset is written as 0, and the data follows right after the length.
            w.Write((ushort)0);
            w.Write((ushort)data.Length);
            w.Write(data);
        }

        /// <summary>
        /// A blank PNG of the given size, so the test can check the decoded image's size against
        /// the rect.
        /// </summary>
        static byte[] Png(int width, int height)
        {
            using (Bitmap b = new Bitmap(width, height))
            using (MemoryStream ms = new MemoryStream())
            {
                b.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        // A page in the .galrinix layout, with every section the readers handle.
        static byte[] Page()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(new byte[8]);
            // BinaryWriter writes a char in UTF-8 by default, so an ASCII tag such as 'I' takes
            // one byte.
            w.Write('I'); w.Write((ushort)1); Rect(w, 0, 0, 40, 30); Record(w, Png(40, 30));
            w.Write('P'); w.Write((ushort)1); Rect(w, 5, 6, 7, 8); Record(w, Png(7, 8));
            w.Write('L'); w.Write((ushort)2);
            Rect(w, 1, 2, 3, 4); Rect(w, 5, 6, 7, 8); Rect(w, 9, 10, 11, 12);
            // Each lab entry holds three rects, then link and linkTo as signed shorts, then its
            // text and an audio record.
            w.Write((short)1); w.Write((short)2); Str(w, "你好"); Record(w, new byte[] { 1, 2, 3 });
            Rect(w, 0, 0, 1, 1); Rect(w, 0, 0, 1, 1); Rect(w, 0, 0, 1, 1);
            // The -1 bounds and the zero-length record must read back as GK.LAB_NOLINK and as null
            // audio.
            w.Write((short)-1); w.Write((short)-1); Str(w, "再见"); Record(w, new byte[0]);
            w.Write('G'); w.Write((ushort)1); Rect(w, 2, 3, 30, 10); Str(w, "谢谢");
            w.Write('T'); w.Write((ushort)1); Rect(w, 4, 5, 30, 10); Str(w, "OK");
            // This entry holds a rect, then a ushort count of 2, then the two values that should
            // appear in ints.
            w.Write('N'); w.Write((ushort)1); Rect(w, 6, 7, 8, 9); w.Write((ushort)2); w.Write((ushort)70); w.Write((ushort)80);
            // A zero byte follows the last section.
            w.Write((byte)0);
            return ms.ToArray();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ReadsEverySectionTheReadersHandle(bool fromFile)
        {
            CPage page = new CPage();
            if (fromFile)
            {
                // ReadFromFileStream takes a FileStream, so the bytes go through a real temporary
                // file, which is deleted after reading.
                string path = Path.GetTempFileName();
                File.WriteAllBytes(path, Page());
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    page.ReadFromFileStream(fs);
                }
                File.Delete(path);
            }
            else
            {
                page.ReadFromMemoryStream(new MemoryStream(Page()));
            }

            Assert.Equal(new Rectangle(0, 0, 40, 30), page._mainImages.Single()._rect);
            Assert.Equal(new Size(40, 30), page._mainImages.Single()._image.Size);
            Assert.Equal(new Rectangle(5, 6, 7, 8), page._images.Single()._rect);
            Assert.Equal(new Size(7, 8), page._images.Single()._image.Size);

            CLab lab = page._labs[0];
            Assert.Equal(new[] { new Rectangle(1, 2, 3, 4), new Rectangle(5, 6, 7, 8), new Rectangle(9, 10, 11, 12) },
                new[] { lab._cRect, lab._aRect, lab._zRect });
            Assert.Equal(1, lab._link);
            Assert.Equal(2, lab._linkTo);
            Assert.Equal(new byte[] { 1, 2, 3 }, lab._audio);
            Assert.Null(page._labs[1]._audio); // record length 0: no audio
            Assert.Equal(GK.LAB_NOLINK, page._labs[1]._link);

            Assert.Equal(new Rectangle(2, 3, 30, 10), page._groups.Single()._rect);
            Assert.Equal("谢谢", page._groups.Single()._text);

            // Section 'T' is written but not checked; 'N' fills _ints.
            Assert.Equal(new Rectangle(6, 7, 8, 9), page._ints.Single()._rect);
            Assert.Equal(new ushort[] { 70, 80 }, page._ints.Single().ints);
        }

        [Fact]
        public void HandleLoopMarksTheRunAndANegativeBoundClearsIt()
        {
            CPage page = new CPage();
            for (int i = 0; i < 4; i++) page._labs.Add(new CLab());

            // With four labs, bounds 1 and 3 mark indices 1 and 2, so the start is included and
            // the end is not.
            page.HandleLoop(1, 3);
            Assert.Equal(new[] { false, true, true, false }, page._labs.Select(l => l._loop));

            // Passing LAB_NOLINK for both bounds must clear every mark left by the previous call.
            page.HandleLoop(GK.LAB_NOLINK, GK.LAB_NOLINK);
            Assert.All(page._labs, l => Assert.False(l._loop));
        }
    }
}

/*
 * Loads a lesson page, draws it and plays its audio when clicked. The page is read from a file
 * named as the first command-line argument if that name ends in GK.EXT; otherwise it is read from
 * the resource embedded under GK.PATH. The window takes its size from the main images. Painting
 * draws every image and then the group text over them. A click finds a lab under the pointer and
 * passes that lab's link bounds to CPage.HandleLoop. It then plays the audio of the labs that
 * HandleLoop left marked, one after another, on a background task.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;
using galrinix;

namespace Ni_Hao_2_Lab
{
    class Form1 : Form
    {
        internal CPage _page = new CPage();

        public Form1()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1 && args[1].EndsWith(GK.EXT, StringComparison.OrdinalIgnoreCase))
            {
                using (FileStream fs = new FileStream(args[1], FileMode.Open, FileAccess.Read))
                {
                    _page.ReadFromFileStream(fs);
                }
            }
            else
            {
                MemoryStream ms = new MemoryStream();
                using (Stream s = typeof(Form1).Assembly.GetManifestResourceStream(GK.PATH))
                {
                    s.CopyTo(ms);
                }
                // CopyTo leaves the position at the end of the copy, so without this rewind the
                // reader would start at the end and find no data.
                ms.Position = 0;
                _page.ReadFromMemoryStream(ms);
            }

            Text = "Ni Hao 2 Lab";
            // Union does not skip Rectangle.Empty, so the origin is always included and the size
            // reaches the far edges; one main image at (10,10,20,20) gives 30x30, and no main
            // images give 0x0.
            ClientSize = _page._mainImages.Select(i => i._rect).Aggregate(Rectangle.Empty, Rectangle.Union).Size;
            Paint += Form1_Paint;
            MouseClick += Form1_MouseClick;
        }

        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            // Main images are drawn first, so other images and group text cover them where they
            // overlap.
            foreach (CImage i in _page._mainImages.Concat<CImage>(_page._images))
            {
                e.Graphics.DrawImage(i._image, i._rect);
            }
            foreach (CGroup g in _page._groups)
            {
                e.Graphics.DrawString(g._text, Font, Brushes.Black, g._rect);
            }
        }

        internal void Form1_MouseClick(object sender, MouseEventArgs e)
        {
            // Labs are checked in list order, and the first one for which any of the three checks
            // is true wins.
            CLab lab = _page._labs.FirstOrDefault(l => l.CRect(e.Location) || l.ARect(e.Location) || l.ZRect(e.Location));
            if (lab == null)
            {
                return;
            }
            _page.HandleLoop(lab._link, lab._linkTo);

            // If HandleLoop marked a run, the audio of every marked lab plays in list order;
            // otherwise only the clicked lab's audio plays, and labs with null audio are skipped.
            CLab[] run = _page._labs.Where(l => l._loop).ToArray();
            byte[][] audio = (run.Length > 0 ? run : new[] { lab }).Where(l => l._audio != null).Select(l => l._audio).ToArray();
            // PlaySync blocks, so the clips run on a pool thread to keep the click handler
            // returning at once while they play in sequence.
            Task.Run(() =>
            {
                foreach (byte[] a in audio)
                {
                    using (SoundPlayer player = new SoundPlayer(new MemoryStream(a)))
                    {
                        player.PlaySync();
                    }
                }
            });
        }
    }
}

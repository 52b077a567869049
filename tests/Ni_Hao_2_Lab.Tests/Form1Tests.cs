/*
 * Exercises Form1 on the built-in lesson without showing it. Clicks go straight to the click
 * handler. One test checks the window size and a painted pixel, one waits for audio output, and
 * one checks which labs a click marks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Ni_Hao_2_Lab.Tests
{
    // Form1 as Program creates it, on the built-in lesson; run under a display (xvfb-run) and the sound
    // stand-in (ALSA_CONFIG_PATH=stubs/asound.conf), which appends what is played to this file.
    public class Form1Tests
    {
        /// <summary>
        /// Audio output is appended to this file, so a growth in its length shows that something
        /// was played.
        /// </summary>
        const string Played = "/tmp/ni-hao-2-lab-played.raw";

        static void Click(Form1 form, int x, int y)
        {
            // A single left click with no wheel delta, passed straight to the handler.
            form.Form1_MouseClick(form, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void ShowsTheBuiltInLessonWithItsImages()
        {
            using (Form1 form = new Form1())
            using (Bitmap shot = new Bitmap(480, 260))
            {
                // The built-in lesson's main images span 480x260 from the origin.
                Assert.Equal(new Size(480, 260), form.ClientSize);
                form.DrawToBitmap(shot, new Rectangle(0, 0, 480, 260));
                // A mostly green, low-red pixel here shows that the image was painted, as opposed
                // to an empty bitmap.
                Color play = shot.GetPixel(442, 222); // the image (P) drawn in the "Play all" line
                Assert.True(play.G > 80 && play.R < 40, play.ToString());
            }
        }

        [Fact]
        public void ClickOnALinePlaysItsAudio()
        {
            using (Form1 form = new Form1())
            {
                // A missing file counts as length 0, so even the first play is detected.
                Func<long> played = () => File.Exists(Played) ? new FileInfo(Played).Length : 0;
                long before = played();
                Click(form, 200, 40);
                // Audio plays on a background task, so this polls up to 100 times at 100 ms, about
                // ten seconds, before giving up.
                for (int i = 0; i < 100 && played() <= before; i++) Thread.Sleep(100);
                Assert.True(played() > before);
            }
        }

        [Fact]
        public void ClickOnTheLinkedLabMarksItsRunAndAPlainLabClearsIt()
        {
            using (Form1 form = new Form1())
            {
                Click(form, 200, 220);
                // The lab at (200,220) carries link bounds that mark the first three of the four
                // labs.
                Assert.Equal(new[] { true, true, true, false }, form._page._labs.Select(l => l._loop));

                // A click on the lab at (200,40) must clear every mark set by the previous click.
                Click(form, 200, 40);
                Assert.All(form._page._labs, l => Assert.False(l._loop));
            }
        }
    }
}

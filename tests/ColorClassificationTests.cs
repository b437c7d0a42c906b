/*
 * xUnit tests for ColorClassification, its pixel tests and its named-colour tests, run on pages
 * drawn in memory with System.Drawing. For the path overloads, the pages are saved as temporary
 * PNG files. Each drawn kind is expected to land in one class code from 1 to 6. The tests also
 * check the class names, the internal string, the error path and its logged reason, the region
 * overloads, a pass over a large page and the template populations.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.ColorClassification80;
using Xunit;

namespace ColorClassification80.Tests
{
    public class ColorClassificationTests
    {
        /// <summary>
        /// Handed to each ColorClassification built here; the error test reads its Text to find the
        /// failing path.
        /// </summary>
        private RichTextBox richTextBox = new RichTextBox();

        // a drawn page: "bw" black text on white, "gradient" black to white, "red" text with a red left third,
        // "redGrey" the same with the lower two thirds mid grey under the text,
        // "rgb" red, green and blue thirds, "hue" a gradient through many colours, "patch" text with a small red patch
        private static Bitmap page(string kind, int w, int h)
        {
            Bitmap b = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(b))
            {
                // White goes down first, so any kind that does not fill the page stays white
                // outside its shapes; later fills cover earlier ones.
                g.Clear(Color.White);
                if (kind == "gradient")
                    g.FillRectangle(new LinearGradientBrush(new Rectangle(0, 0, w, h), Color.Black, Color.White, 0f), 0, 0, w, h);
                if (kind == "hue")
                {
                    LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, w, h), Color.Red, Color.Blue, 0f);
                    ColorBlend blend = new ColorBlend();
                    blend.Colors = new Color[] { Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta };
                    blend.Positions = new float[] { 0f, 0.2f, 0.4f, 0.6f, 0.8f, 1f };
                    brush.InterpolationColors = blend;
                    g.FillRectangle(brush, 0, 0, w, h);
                    // Overlays black at alpha 180 along the top, fading to transparent at the
                    // bottom (angle 90), so the hues darken toward the top and the page holds many
                    // shades.
                    g.FillRectangle(new LinearGradientBrush(new Rectangle(0, 0, w, h), Color.FromArgb(180, Color.Black), Color.Transparent, 90f), 0, 0, w, h);
                }
                if (kind == "redGrey")
                    g.FillRectangle(new SolidBrush(Color.FromArgb(128, 128, 128)), 0, h / 3, w, h);
                if (kind == "rgb")
                {
                    g.FillRectangle(Brushes.Lime, w / 3, 0, w / 3, h);
                    // The blue width is w - 2w/3, so the last third takes any rounding remainder;
                    // for w 300 each third is exactly 100 pixels.
                    g.FillRectangle(Brushes.Blue, 2 * w / 3, 0, w - 2 * w / 3, h);
                }
                if (kind == "bw" || kind == "red" || kind == "redGrey" || kind == "patch")
                {
                    // Black 6 by 5 blocks on a 9 by 12 step inside a 20-pixel margin imitate lines
                    // of text; on 300 by 420 that gives 29 columns by 32 rows.
                    for (int y = 20; y < h - 20; y += 12)
                        for (int x = 20; x < w - 20; x += 9)
                            g.FillRectangle(Brushes.Black, x, y, 6, 5);
                }
                // The red third is drawn after the blocks and the grey, so it covers both in the
                // left third.
                if (kind == "red" || kind == "redGrey" || kind == "rgb")
                    g.FillRectangle(Brushes.Red, 0, 0, w / 3, h);
                if (kind == "patch")
                    g.FillRectangle(Brushes.Red, w * 3 / 10, h * 3 / 10, w / 10, h / 10);
            }
            return b;
        }

        private static string save(Bitmap b)
        {
            // A GUID name keeps every saved page distinct; the files stay in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            b.Save(path, ImageFormat.Png);
            return path;
        }

        [Fact]
        public void getColorOfAFileGivesTheCodeAndItsNames()
        {
            ColorClassification cc = new ColorClassification(richTextBox);
            Assert.Equal(1, cc.getColor(save(page("bw", 300, 420))));
            Assert.Equal("BW", cc.getCurrentColorString());
            Assert.Equal("Black & White", cc.getCurrentLongColorString());
        }

        [Theory]
        [InlineData("bw", 1)]
        [InlineData("gradient", 2)]
        [InlineData("red", 3)]
        [InlineData("redGrey", 4)]
        [InlineData("rgb", 5)]
        [InlineData("hue", 6)]
        public void getColorOfABitmapGivesEachClass(string kind, int color)
        {
            Assert.Equal(color, new ColorClassification(richTextBox).getColor(page(kind, 300, 420)));
        }

        [Fact]
        public void getColorOfARegionOfABitmapClassifiesTheRegion()
        {
            // The region 0, 0, 100, 420 is the pure red third alone, which gives 3.
            Assert.Equal(3, new ColorClassification(richTextBox).getColor(page("rgb", 300, 420), 0, 0, 100, 420));
        }

        [Fact]
        public void getColorOfARegionOfAFileClassifiesTheRegion()
        {
            // x 200 with width 100 selects the blue third only, which also gives 3.
            Assert.Equal(3, new ColorClassification(richTextBox).getColor(save(page("rgb", 300, 420)), 200, 0, 100, 420));
        }

        [Fact]
        public void toStringHoldsTheInternalCodeOfTheLastDecision()
        {
            ColorClassification cc = new ColorClassification(richTextBox);
            cc.getColor(page("bw", 150, 210));
            // For a black and white page the string starts with a newline, the internal code 111,
            // then another newline.
            Assert.StartsWith("\n111\n", cc.toString());
        }

        [Fact]
        public void anErrorGivesMinusOneAndTheReasonAndDoesNotReuseTheEarlierImage()
        {
            ColorClassification cc = new ColorClassification(richTextBox);
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // Classifying rgb first gives 5, so the next call shows that a failed load returns -1
            // rather than reusing the earlier result.
            Assert.Equal(5, cc.getColor(page("rgb", 300, 420)));
            Assert.Equal(-1, cc.getColor(missing));
            Assert.Equal("Error", cc.getCurrentColorString());
            // The logged reason names the path that could not be read.
            Assert.Contains(missing, richTextBox.Text);
            Assert.Equal(1, cc.getColor(save(page("bw", 300, 420))));
            Assert.Equal(-1, cc.getColor(missing, 0, 0, 10, 10));
            Assert.Equal("Error", cc.getCurrentColorString());
            // A region starting at 1000, 1000 lies outside the 300 by 420 bitmap and also gives
            // -1.
            Assert.Equal(-1, cc.getColor(page("rgb", 300, 420), 1000, 1000, 10, 10));
        }

        [Fact]
        public void theSquarePassFindsASmallColourPatchInsideTheMarginsOfAFullPage()
        {
            ColorClassification cc = new ColorClassification(richTextBox);
            Assert.Equal(3, cc.getColor(page("patch", 1500, 2100)));
            // The page is 3 while currentGlobalColor stays 1, so the red patch was found by a pass
            // other than the whole-page one.
            Assert.Equal(1, cc.currentGlobalColor);
            Bitmap b = page("bw", 1500, 2100);
            using (Graphics g = Graphics.FromImage(b))
                g.FillRectangle(Brushes.Red, 1310, 860, 120, 190);
            Assert.Equal(1, cc.getColor(b));
        }

        [Fact]
        public void theTemplateHoldsThePopulationsOfAPage()
        {
            ColorClassification cc = new ColorClassification(richTextBox);
            cc.getColor(page("red", 300, 420));
            // The ranges match the red third's share, 100 of 300 columns or about 33 percent, and
            // the remaining 67 percent.
            Assert.InRange(cc.imgpk.signatureColor1[9], 31, 35);
            Assert.InRange(cc.imgpk.signatureColor1[12], 65, 69);
        }

        /// <summary>
        /// After r, g and b the flags are grey, white, black, red and light red: 240 grey also
        /// counts as white, 10 grey as black, and pure red as both red and light red.
        /// </summary>
        [Theory]
        [InlineData(128, 128, 128, true, false, false, false, false)]
        [InlineData(40, 30, 30, false, false, false, false, true)]
        [InlineData(240, 240, 240, true, true, false, false, false)]
        [InlineData(10, 10, 10, true, false, true, false, false)]
        [InlineData(255, 0, 0, false, false, false, true, true)]
        [InlineData(200, 120, 120, false, false, false, false, true)]
        public void thePixelTestsTellGreyWhiteBlackRedAndLightRed(int r, int g, int b, bool grey, bool white, bool black, bool red, bool lightRed)
        {
            ImageColorAttributesComputingLow icl = new ImageColorAttributesComputingLow();
            Assert.Equal(grey, icl.isGrey(r, g, b));
            Assert.Equal(white, icl.isWhite(r, g, b));
            Assert.Equal(black, icl.isBlack(r, g, b));
            Assert.Equal(red, icl.isRed(r, g, b));
            Assert.Equal(lightRed, icl.isLightRed(r, g, b));
        }

        [Fact]
        public void theNamedColourTestsKnowTheirOwnGreyishColours()
        {
            IsAColor isAColor = new IsAColor();
            // Each value is the standard RGB of the named colour; mid grey must not count as red.
            Assert.True(isAColor.isBlack1(0, 0, 0));
            Assert.True(isAColor.isDarkGray(169, 169, 169));
            Assert.True(isAColor.isAliceBlue(240, 248, 255));
            Assert.True(isAColor.isAzure(240, 255, 255));
            Assert.True(isAColor.isBeige(245, 245, 220));
            Assert.True(isAColor.isAntiqueWhite(250, 235, 215));
            Assert.False(isAColor.isRed(128, 128, 128));
        }
    }
}

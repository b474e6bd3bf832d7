/*
 * Drives the conversion calls on CPictureData directly, with default settings and templates, and
 * checks the files they leave. The steps run in the order the summary names. First the picture
 * folder beside the HTML file is worked out, then the pictures are copied and thumbnails made.
 * Last come one page per picture and the index, which links into the folder by its relative name.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Xunit;

namespace JpegConv.Tests
{
   public class ConvertTests
   {
      /// <summary>The CPictureData calls that ConvertButton_Click makes, with the default settings.</summary>
      [Fact]
      public void ConvertWritesPicturesThumbnailsPagesAndTheIndexWithRelativeLinks()
      {
         string dir = Helpers.NewFolder();
         CPictureData data = new CPictureData();
         data.Add(Helpers.ExifPicture(dir, "a.jpg", "2020:05:06 07:08:09"));
         data.Add(Helpers.Picture(dir, "b.png", 400, 200, ImageFormat.Png));
         data.Add(Helpers.Picture(dir, "c.bmp", 100, 80, ImageFormat.Bmp));
         // Index 1 is b.png at 400x200; turning it right makes the saved copy 200x400, while
         // a.jpg, not turned, is copied byte for byte.
         data.SetRotateRight(1);
         CConfigData config = new CConfigData();
         CConfigSource source = new CConfigSource();
         source.TopPage.GetMemoryAll(0);
         source.PicturePage.GetMemoryAll(0);
         string html0File = Path.Combine(dir, "trip.html");
         // htmlFile is the index path without its extension. With the default folder name *,
         // GetFullFolder gives dir/trip for writing and GetFolder gives just trip for links.
         string htmlFile = Path.Combine(dir, "trip");

         string full = data.GetFullFolder(htmlFile, config.ConfigFile.PictureFolderName);
         data.SavePicture(full);
         data.SaveThumbPicture(full, config.ConfigFile.ThumbFileName, config.ConfigThumb.Width, config.ConfigThumb.Height, config.ConfigThumb.Ratio);
         data.WritePictureHtml(html0File, full, config.ConfigFile.MiddleFileName, "trip", config.ConfigColor, config.ConfigFont.Size, source.PicturePage,
            config.ConfigHtml.PictureLink, config.ConfigHtml.TagCapital, false, false, config.ConfigMiddle.Sw);
         string folder = data.GetFolder(htmlFile, config.ConfigFile.PictureFolderName);
         data.WriteThumbHtml(html0File, folder, config.ConfigFile.ThumbFileName, config.ConfigFile.MiddleFileName, "trip", config.ConfigColor, config.ConfigFrame,
            config.ConfigFont.Size, config.ConfigFrame.Row, source.TopPage, config.ConfigHtml.TagCapital, config.ConfigHtml.PictureHtml, false, false, config.ConfigMiddle.Sw);

         Assert.Equal(Path.Combine(dir, "trip"), full);
         Assert.Equal("trip", folder);
         Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "a.jpg")), File.ReadAllBytes(Path.Combine(full, "a.jpg")));
         using (Image rotated = Image.FromFile(Path.Combine(full, "b.png"))) {
            Assert.Equal(new Size(200, 400), rotated.Size);
         }
         using (Image thumb = Image.FromFile(Path.Combine(full, "a_s.jpg"))) {
            Assert.Equal(new Size(160, 120), thumb.Size);
         }
         // b, turned to 200x400, is scaled by 0.4 to 80x160 keeping its ratio. c at 100x80 already
         // fits and keeps its size, so small pictures are not enlarged.
         using (Image thumb = Image.FromFile(Path.Combine(full, "b_s.png"))) {
            Assert.Equal(new Size(80, 160), thumb.Size);
         }
         using (Image thumb = Image.FromFile(Path.Combine(full, "c_s.bmp"))) {
            Assert.Equal(new Size(100, 80), thumb.Size);
         }
         string index = File.ReadAllText(html0File, Encoding.Default);
         // The index sits beside the folder, so its links carry trip/, and the pages inside the
         // folder link back with ../trip.html. Pages declare Shift_JIS.
         Assert.Contains("<td align=\"center\"><a href=\"trip/b.html\"><img src=\"trip/b_s.png\"", index);
         Assert.Contains("charset=Shift_JIS", index);
         string page = File.ReadAllText(Path.Combine(full, "a.html"), Encoding.Default);
         Assert.Contains("<img src=\"a.jpg\"", page);
         // Neighbour links wrap around: for the first picture, previous (前の写真) is the last one, c,
         // and next (次の写真) is b; 一覧 links to the index.
         Assert.Contains("[ <a href=\"../trip.html\">一覧</a> : <a href=\"c.html\">前の写真</a> | <a href=\"b.html\">次の写真</a> ]", page);
      }
   }
}

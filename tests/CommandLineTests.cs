/*
 * Checks how the main window starts from the command line: the arguments set before a JpegConvForm
 * is built decide whether it converts the listed pictures at once or opens one project. The first
 * test saves the settings with an album path so the conversion has a target. It then passes two
 * pictures and a text file, answers the completion dialog with OK, and waits for the window to
 * dispose itself. The second test saves a project with CConfigData and CPictureData into one file.
 * It checks the title and list after opening, then again once a picture in it is missing.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JpegConv.Tests
{
   public class CommandLineTests
   {
      [Fact]
      public void SeveralPicturesOnTheCommandLineAreConvertedAndTheWindowCloses()
      {
         string dir = Helpers.NewFolder();
         CConfigData settings = new CConfigData();
         // Only the HTML file name is changed; every other setting is whatever ReadConfig finds,
         // and writing them back lets the new form pick up the album path.
         settings.ReadConfig();
         settings.ConfigHtml.FileName = Path.Combine(dir, "album.html");
         settings.WriteConfig();
         Helpers.CommandLine(Helpers.Picture(dir, "a.jpg", 90, 60, ImageFormat.Jpeg), Path.Combine(dir, "notes.txt"), Helpers.Picture(dir, "b.png", 60, 90, ImageFormat.Png));
         JpegConvForm form = new JpegConvForm();
         Helpers.Answer(form, d => Helpers.Click(d, "OkButton"));
         form.Show();
         Helpers.RunUntil(() => form.IsDisposed);
         Assert.True(form.IsDisposed);
         Assert.Contains("album/b.html", File.ReadAllText(Path.Combine(dir, "album.html")));
         // notes.txt is left out. For each picture, the album folder holds a copy, a page and a
         // thumbnail with _s before the extension, and nothing else.
         Assert.Equal(new[] { "a.html", "a.jpg", "a_s.jpg", "b.html", "b.png", "b_s.png" }, Directory.GetFiles(Path.Combine(dir, "album")).Select(Path.GetFileName).OrderBy(n => n).ToArray());
      }

      [Fact]
      public void OneProjectOnTheCommandLineIsOpened()
      {
         string dir = Helpers.NewFolder();
         CPictureData data = new CPictureData();
         data.Add(Helpers.Picture(dir, "a.jpg", 90, 60, ImageFormat.Jpeg));
         string conv = Path.Combine(dir, "Trip.CONV");
         new CConfigData().WriteConfig(conv);
         data.WriteConfig(conv, true);
         Helpers.CommandLine(conv);
         JpegConvForm form = new JpegConvForm();
         form.Show();
         Application.DoEvents();
         // The title is the project file name without its .CONV extension, followed by the program
         // name.
         Assert.Equal("Trip - JpegConv", form.Text);
         Assert.Equal("a.jpg", Helpers.Get<ListView>(form, "PictureList").Items[0].Text);
         form.Close();

         // A picture that is gone and not relinked leaves the window empty, not half filled.
         data.Add(Path.Combine(dir, "gone.jpg"));
         // gone.jpg is added by path only and is never created, so opening the project finds it
         // missing.
         data.WriteConfig(conv, true);
         form = new JpegConvForm();
         Helpers.Answer(form, d => Helpers.Click(d, "CancelDialogButton"));
         form.Show();
         Application.DoEvents();
         Assert.Equal("JpegConv", form.Text);
         Assert.Equal(0, Helpers.Get<CPictureData>(form, "PictureData").Count);
         Assert.Empty(Helpers.Get<ListView>(form, "PictureList").Items);
         form.Close();
      }
   }
}

/*
 * Opens the window with a fresh settings folder and checks that it shows, has an icon and four
 * menus, and writes the default JpegConv.ini and Source.ini files under the config folder that
 * NewFolder sets.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace JpegConv.Tests
{
   public class StartTests
   {
      [Fact]
      public void StartOpensTheWindowAndWritesTheMissingSettingsAndTemplates()
      {
         string dir = Helpers.NewFolder();
         JpegConvForm form = Helpers.OpenForm();
         try {
            Assert.True(form.Visible);
            Assert.NotNull(form.Icon);
            Assert.Equal(4, form.Menu.MenuItems.Count);
            string ini = File.ReadAllText(Path.Combine(dir, "config", "lorronex", "JpegConv", "JpegConv.ini"));
            Assert.Contains("ThumbnailWidth=160", ini);
            Assert.Contains("PictureFolder=*", ini);
            Assert.Contains("[PicturePage]", File.ReadAllText(Path.Combine(dir, "config", "kawamoyo", "JpegConv", "Source.ini")));
         } finally {
            form.Close();
         }
      }
   }
}

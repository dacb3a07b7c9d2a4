/*
 * Builds a 1000×1200 PNG, wraps it as an event picture and shows it in PhotoForm. The form must
 * scale it by 600/1200 to 500×600 to fit 800×600, and the expected size adds 30 wide and 48 high.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using NUnit.Framework;
using RACSControllersSDK;

namespace RACSControllersSDK.Tests
{
    [TestFixture]
    public class PhotoFormTests
    {
        [Test]
        public void ShowsAnEventsPhotoScaledToFit800x600()
        {
            byte[] photo;
            using (var bitmap = new Bitmap(1000, 1200))
                photo = ImageUtil.ImageToByteArray(bitmap, ImageFormat.Png);
            var evt = new RACSEvent(DateTime.Now, 0, RACSEventSource.INTERNAL_TERMINAL, 1, 12, 1, 3, EGTPProxy.CreatePictureDescriptor(photo));

            using (var form = new PhotoForm())
            {
                form.LoadFromByteArray(evt.Picture.Picture);
                form.Show();

                Assert.That(form.Size, Is.EqualTo(new Size(500 + 30, 600 + 48)));
            }
        }
    }
}

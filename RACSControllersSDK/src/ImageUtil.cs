/*
 * Converts between System.Drawing images and their encoded bytes or Base64 text; saving goes
 * through a MemoryStream in the caller's chosen ImageFormat, and loading decodes bytes with
 * Image.FromStream.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace RACSControllersSDK
{
    public class ImageUtil
    {
        /// <summary>
        /// Decodes the Base64 text to bytes and loads an image from them; malformed text makes
        /// Convert.FromBase64String throw a FormatException.
        /// </summary>
        public static Image Base64ToImage(string base64String)
        {
            byte[] imageBytes = Convert.FromBase64String(base64String);
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);

            // Convert byte[] to Image
            ms.Write(imageBytes, 0, imageBytes.Length);
            // The stream is not disposed, because an Image made by Image.FromStream needs its
            // stream open for as long as the image is used.
            Image image = Image.FromStream(ms, true);
            return image;
        }

        public static string ImageToBase64(Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Convert Image to byte[]
                image.Save(ms, format);
                // ToArray copies the whole stream whatever the current position, so no rewind is
                // needed after Save.
                byte[] imageBytes = ms.ToArray();

                // Convert byte[] to Base64 String
                string base64String = Convert.ToBase64String(imageBytes);
                return base64String;
            }
        }

        public static byte[] ImageToByteArray(Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Convert Image to byte[]
                image.Save(ms, format);
                byte[] imageBytes = ms.ToArray();
                return imageBytes;
            }
        }

        public static Image ByteArrayToImage(byte[] imageBytes)
        {
            // A null array gives a null image instead of an exception.
            if (imageBytes != null)
            {
                MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);

                // Convert byte[] to Image
                ms.Write(imageBytes, 0, imageBytes.Length);
                Image image = Image.FromStream(ms, true);
                return image;
            }
            return null;
        }
    }
}

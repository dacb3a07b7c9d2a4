/*
 * Shows one photo in a small form. Each Load method turns its input into a Bitmap and passes it to
 * AssignPhoto, which scales the image to fit within 800x600 and then resizes the picture box and
 * the form around the result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RACSControllersSDK
{
    public partial class PhotoForm : Form
    {
        public PhotoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shrinks the image in proportion until both sides fit within 800x600, with integer
        /// truncation after each step. For example, 1000x1200 becomes 800x960 after the width pass
        /// and then 500x600 after the height pass. An image already within bounds is copied at its
        /// own size.
        /// </summary>
        Bitmap ScaleToMax800x600(Bitmap srcBmp)
        {
            if (srcBmp == null)
                return null;

            int dstw = srcBmp.Width;
            int dsth = srcBmp.Height;
            double facor = 1;

            while (dstw > 800 || dsth > 600)
            {
                if (dstw > 800)
                {
                    facor = (double)dstw / 800;
                    dstw = (int)(dstw / facor);
                    dsth = (int)(dsth / facor);
                }
                else if (dsth > 600)
                {
                    facor = (double)dsth / 600;
                    dstw = (int)(dstw / facor);
                    dsth = (int)(dsth / facor);
                }
            }

            return new Bitmap(srcBmp, new Size(dstw, dsth));
        }

        /// <summary>
        /// A null result leaves the form unchanged. Otherwise the form is made 30 px wider and 48
        /// px taller than the scaled image.
        /// </summary>
        void AssignPhoto(Bitmap srcBmp)
        {
            Bitmap bmp = this.ScaleToMax800x600(srcBmp);

            if (bmp != null)
            {
                photoPictureBox1.Width = bmp.Width;
                photoPictureBox1.Height = bmp.Height;
                this.Width = photoPictureBox1.Width + 30;
                this.Height = photoPictureBox1.Height + 48;
                photoPictureBox1.Image = bmp;
            }

        }

        public void LoadFromBase64String(string base64String)
        {
            Image pict = ImageUtil.Base64ToImage(base64String);
            Bitmap bmp = (Bitmap)pict;
            this.AssignPhoto(bmp);
        }

        public void LoadFromBinary(Bitmap srcBmp)
        {
            this.AssignPhoto(srcBmp);
        }

        public void LoadFromByteArray(byte[] barr)
        {
            Image pict = ImageUtil.ByteArrayToImage(barr);
            Bitmap bmp = (Bitmap)pict;
            this.AssignPhoto(bmp);
        }

        public void LoadFromBitmap(Image pict)
        {
            Bitmap bmp = (Bitmap)pict;
            this.AssignPhoto(bmp);
        }
    }
}

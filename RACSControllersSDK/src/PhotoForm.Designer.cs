namespace RACSControllersSDK
{
    partial class PhotoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoForm));
            this.photoPictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.photoPictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // photoPictureBox1
            // 
            this.photoPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("photoPictureBox1.Image")));
            this.photoPictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("photoPictureBox1.InitialImage")));
            this.photoPictureBox1.Location = new System.Drawing.Point(-2, 1);
            this.photoPictureBox1.Name = "photoPictureBox1";
            this.photoPictureBox1.Size = new System.Drawing.Size(323, 224);
            this.photoPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.photoPictureBox1.TabIndex = 0;
            this.photoPictureBox1.TabStop = false;
            // 
            // PhotoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 225);
            this.Controls.Add(this.photoPictureBox1);
            this.Name = "PhotoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zdjęcie";
            ((System.ComponentModel.ISupportInitialize)(this.photoPictureBox1)).EndInit();
            this.ResumeLayout(false);

       }

        #endregion

        private System.Windows.Forms.PictureBox photoPictureBox1;
    }
}

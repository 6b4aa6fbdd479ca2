namespace HS2PNGInfo
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.Infomation = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Infomation
            // 
            this.Infomation.AllowDrop = true;
            this.Infomation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Infomation.BackColor = System.Drawing.SystemColors.Window;
            this.Infomation.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Infomation.Location = new System.Drawing.Point(0, 0);
            this.Infomation.Multiline = true;
            this.Infomation.Name = "Infomation";
            this.Infomation.ReadOnly = true;
            this.Infomation.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Infomation.Size = new System.Drawing.Size(800, 450);
            this.Infomation.TabIndex = 0;
            this.Infomation.WordWrap = false;
            this.Infomation.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
            this.Infomation.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
            this.Infomation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Infomation_KeyDown);
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.Infomation);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HS2PNGInfo";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox Infomation;
    }
}

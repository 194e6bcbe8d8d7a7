/*
 * Shows a product's registration number: the constructor loads the saved temporary key or, when
 * none is saved, makes and saves 12 random characters, then shows only the first 8; IsKeyValid
 * expects the hidden last 4 at the key's end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BravaRio.PrairieDogBash
{
    public class FormRegister : Form
    {
        // characters of the temporary key
        private const string KeyChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

        private Label label1;
        private TextBox textBoxNumber;
        private Button buttonClose;

        // constructor
        public FormRegister(Product product)
        {
            // Must run first, or textBoxNumber is still null below.
            InitializeComponent();
            ClassLicense cl = new ClassLicense(product);
            string tempKey = cl.LoadTempKey();
            if (tempKey == null)
            {   // not found, make 12 random characters
                Random random = new Random();
                tempKey = "";
                while (tempKey.Length < 12)
                {
                    tempKey += KeyChars[random.Next(KeyChars.Length)];
                }
                // Saving keeps the number the same on later openings.
                cl.SaveTempKey(tempKey);
            }
            // registration number
            this.textBoxNumber.Text = tempKey.Substring(0, 8);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBoxNumber = new TextBox();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.ForeColor = Color.FromArgb(0, 0, 192);
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(423, 56);
            this.label1.Text = "Send this registration number with your order to receive the license key.";
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Location = new Point(127, 70);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.ReadOnly = true;
            this.textBoxNumber.Size = new Size(190, 29);
            this.textBoxNumber.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = Color.FromArgb(192, 255, 192);
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.ForeColor = Color.FromArgb(0, 0, 192);
            this.buttonClose.Location = new Point(176, 112);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(95, 68);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            // 
            // FormRegister
            // 
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.SkyBlue;
            this.ClientSize = new Size(447, 193);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.label1);
            this.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormRegister";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Register";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows a fixed-size license dialog where the user types a key for the chosen Product. On OK, the
 * typed key is joined to the tail of a temporary key that ClassLicense has saved. The joined key
 * is then validated and saved, and the dialog closes with OK. Register opens FormRegister for the
 * same product; both Register and Close are set to return Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Windows.Forms;

namespace BravaRio.PrairieDogBash
{
    // which product
    public enum Product
    {
        PraireDogBash = 0,
        SpacedOut = 1
    }

    public class FormAddKey : Form
    {
        // product
        private Product product;

        private Button buttonRegister;
        private TextBox textBoxLicense;
        private Label label1;
        private Button buttonOk;
        private Button buttonCancel;
        private IContainer components = null;

        // constructor
        public FormAddKey(Product product)
        {
            InitializeComponent();
            this.product = product;
        }

        // press Register button
        private void buttonRegister_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog, because ShowDialog does not dispose a form when
            // it closes.
            using (FormRegister dialog = new FormRegister(product))
            {
                dialog.ShowDialog();
            }
        }

        // press OK button
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Trimming makes an entry of only spaces count as empty.
            string key = textBoxLicense.Text.Trim();

            if (key == "")
            {   // empty string
                MessageBox.Show("Please input your key", this.Text);
            }
            else
            {   // not empty
                // temporary key saved 
                ClassLicense cl = new ClassLicense(product);
                string savedTempKey = cl.LoadTempKey();

                // check temporary key existence
                if (savedTempKey == null)
                {   // null, not found
                    MessageBox.Show("Please register to get the key.", this.Text);
                }
                else
                {   // Found
                    // The saved temporary key must be at least 8 characters long. For example,
                    // typed ABCD and saved 12345678WXYZ are validated as ABCDWXYZ.
                    key = key + savedTempKey.Substring(8);
                    if (cl.IsKeyValid(key))
                    {   // valid key
                        cl.SaveKey(key);
                        // Setting DialogResult closes a form shown with ShowDialog and gives OK to
                        // the caller.
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {   // invalid key
                        MessageBox.Show("Please input correct key.\r\nYou can copy and paste your key.", this.Text);
                    }
                }
            }
        }

        // press Cancel button
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        // TextBox leave event
        // remove spaces
        private void textBoxKey_Leave(object sender, EventArgs e)
        {
            ((TextBox)sender).Text = ((TextBox)sender).Text.Trim();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Minimum and maximum sizes are equal, so the window cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAddKey));
            this.buttonRegister = new Button();
            this.textBoxLicense = new TextBox();
            this.label1 = new Label();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // buttonRegister
            // 
            this.buttonRegister.BackColor = Color.FromArgb(192, 255, 192);
            this.buttonRegister.DialogResult = DialogResult.Cancel;
            this.buttonRegister.ForeColor = Color.FromArgb(0, 0, 192);
            this.buttonRegister.Location = new Point(170, 94);
            this.buttonRegister.Margin = new Padding(6);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new Size(95, 68);
            this.buttonRegister.TabIndex = 4;
            this.buttonRegister.Text = "Register Now";
            this.buttonRegister.UseVisualStyleBackColor = false;
            this.buttonRegister.Click += new EventHandler(this.buttonRegister_Click);
            // 
            // textBoxLicense
            // 
            this.textBoxLicense.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLicense.Location = new Point(127, 25);
            this.textBoxLicense.MaxLength = 50;
            this.textBoxLicense.Name = "textBoxLicense";
            this.textBoxLicense.Size = new Size(282, 29);
            this.textBoxLicense.TabIndex = 2;
            this.textBoxLicense.Leave += new EventHandler(this.textBoxKey_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.FromArgb(192, 255, 192);
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.FlatStyle = FlatStyle.Flat;
            this.label1.ForeColor = Color.FromArgb(0, 0, 192);
            this.label1.Location = new Point(12, 28);
            this.label1.Margin = new Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(88, 26);
            this.label1.TabIndex = 6;
            this.label1.Text = "License#";
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = Color.FromArgb(192, 255, 192);
            this.buttonOk.ForeColor = Color.FromArgb(0, 0, 192);
            this.buttonOk.Location = new Point(30, 94);
            this.buttonOk.Margin = new Padding(6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(95, 68);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = Color.FromArgb(192, 255, 192);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.ForeColor = Color.FromArgb(0, 0, 192);
            this.buttonCancel.Location = new Point(312, 94);
            this.buttonCancel.Margin = new Padding(6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(95, 68);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // FormAddKey
            // 
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.SkyBlue;
            this.ClientSize = new Size(447, 193);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxLicense);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonRegister);
            this.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(6);
            this.MaximumSize = new Size(453, 217);
            this.MinimumSize = new Size(453, 217);
            this.Name = "FormAddKey";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "License";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LEDEdit
{
    /// <summary>
    /// New matrix dialog
    /// </summary>
    public class Form2 : System.Windows.Forms.Form
    {
        public Form2()
        {
            InitializeComponent();
        }

        public int GetSizeX()
        {
            return (int)NUD_SizeX.Value;
        }

        public int GetSizeY()
        {
            return (int)NUD_SizeY.Value;
        }

        public int GetMaxNum()
        {
            return (int)NUD_MaxNum.Value;
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown NUD_SizeX;
        private System.Windows.Forms.NumericUpDown NUD_SizeY;
        private System.Windows.Forms.NumericUpDown NUD_MaxNum;
        private System.Windows.Forms.Button BtOK;
        private System.Windows.Forms.Button BtCancel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.NUD_SizeX = new System.Windows.Forms.NumericUpDown();
            this.NUD_SizeY = new System.Windows.Forms.NumericUpDown();
            this.NUD_MaxNum = new System.Windows.Forms.NumericUpDown();
            this.BtOK = new System.Windows.Forms.Button();
            this.BtCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_SizeX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_SizeY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_MaxNum)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Width";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Height";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "Max value";
            // 
            // NUD_SizeX
            // 
            this.NUD_SizeX.Location = new System.Drawing.Point(80, 12);
            this.NUD_SizeX.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.NUD_SizeX.Name = "NUD_SizeX";
            this.NUD_SizeX.Size = new System.Drawing.Size(60, 19);
            this.NUD_SizeX.TabIndex = 1;
            this.NUD_SizeX.Value = new decimal(new int[] {16, 0, 0, 0});
            // 
            // NUD_SizeY
            // 
            this.NUD_SizeY.Location = new System.Drawing.Point(80, 39);
            this.NUD_SizeY.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.NUD_SizeY.Name = "NUD_SizeY";
            this.NUD_SizeY.Size = new System.Drawing.Size(60, 19);
            this.NUD_SizeY.TabIndex = 3;
            this.NUD_SizeY.Value = new decimal(new int[] {16, 0, 0, 0});
            // 
            // NUD_MaxNum
            // 
            this.NUD_MaxNum.Location = new System.Drawing.Point(80, 66);
            this.NUD_MaxNum.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.NUD_MaxNum.Name = "NUD_MaxNum";
            this.NUD_MaxNum.Size = new System.Drawing.Size(60, 19);
            this.NUD_MaxNum.TabIndex = 5;
            this.NUD_MaxNum.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // BtOK
            // 
            this.BtOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtOK.Location = new System.Drawing.Point(12, 96);
            this.BtOK.Name = "BtOK";
            this.BtOK.Size = new System.Drawing.Size(60, 23);
            this.BtOK.TabIndex = 6;
            this.BtOK.Text = "OK";
            this.BtOK.UseVisualStyleBackColor = true;
            // 
            // BtCancel
            // 
            this.BtCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtCancel.Location = new System.Drawing.Point(80, 96);
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.Size = new System.Drawing.Size(60, 23);
            this.BtCancel.TabIndex = 7;
            this.BtCancel.Text = "Cancel";
            this.BtCancel.UseVisualStyleBackColor = true;
            // 
            // Form2
            // 
            this.AcceptButton = this.BtOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtCancel;
            this.ClientSize = new System.Drawing.Size(154, 131);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NUD_SizeX);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.NUD_SizeY);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.NUD_MaxNum);
            this.Controls.Add(this.BtOK);
            this.Controls.Add(this.BtCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New";
            ((System.ComponentModel.ISupportInitialize)(this.NUD_SizeX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_SizeY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_MaxNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

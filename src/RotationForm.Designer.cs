#nullable disable 

namespace PDFMover
{
    partial class RotationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RadioButton rbCurrentPage;
        private System.Windows.Forms.RadioButton rbPageRange;
        private System.Windows.Forms.GroupBox gbSelectPage;
        private System.Windows.Forms.RadioButton rbNormal;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.GroupBox gbRotationAngle;
        private System.Windows.Forms.RadioButton rb270Deg;
        private System.Windows.Forms.RadioButton rb180Deg;
        private System.Windows.Forms.RadioButton rb90Deg;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.NumericUpDown numStart;
        private System.Windows.Forms.NumericUpDown numEnd;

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
            gbSelectPage = new System.Windows.Forms.GroupBox();
            numStart = new System.Windows.Forms.NumericUpDown();
            numEnd = new System.Windows.Forms.NumericUpDown();
            lblEnd = new System.Windows.Forms.Label();
            rbPageRange = new System.Windows.Forms.RadioButton();
            rbCurrentPage = new System.Windows.Forms.RadioButton();
            rbNormal = new System.Windows.Forms.RadioButton();
            gbRotationAngle = new System.Windows.Forms.GroupBox();
            rb270Deg = new System.Windows.Forms.RadioButton();
            rb180Deg = new System.Windows.Forms.RadioButton();
            rb90Deg = new System.Windows.Forms.RadioButton();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            gbSelectPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numStart).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numEnd).BeginInit();
            gbRotationAngle.SuspendLayout();
            SuspendLayout();
            // 
            // gbSelectPage
            // 
            gbSelectPage.Controls.Add(numStart);
            gbSelectPage.Controls.Add(numEnd);
            gbSelectPage.Controls.Add(lblEnd);
            gbSelectPage.Controls.Add(rbPageRange);
            gbSelectPage.Controls.Add(rbCurrentPage);
            gbSelectPage.Location = new System.Drawing.Point(12, 12);
            gbSelectPage.Name = "gbSelectPage";
            gbSelectPage.Size = new System.Drawing.Size(239, 80);
            gbSelectPage.TabIndex = 10;
            gbSelectPage.TabStop = false;
            gbSelectPage.Text = "Select Page";
            // 
            // numStart
            // 
            numStart.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            numStart.Location = new System.Drawing.Point(78, 47);
            numStart.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            numStart.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numStart.Name = "numStart";
            numStart.Size = new System.Drawing.Size(65, 23);
            numStart.TabIndex = 2;
            numStart.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numStart.ValueChanged += NumStart_ValueChanged;
            numStart.Click += NumStart_Click;
            numStart.Enter += NumStart_Enter;
            // 
            // numEnd
            // 
            numEnd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            numEnd.Location = new System.Drawing.Point(168, 47);
            numEnd.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            numEnd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numEnd.Name = "numEnd";
            numEnd.Size = new System.Drawing.Size(65, 23);
            numEnd.TabIndex = 3;
            numEnd.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numEnd.ValueChanged += NumEnd_ValueChanged;
            numEnd.Click += NumEnd_Click;
            numEnd.Enter += NumEnd_Enter;
            // 
            // lblEnd
            // 
            lblEnd.AutoSize = true;
            lblEnd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblEnd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblEnd.Location = new System.Drawing.Point(149, 49);
            lblEnd.Name = "lblEnd";
            lblEnd.Size = new System.Drawing.Size(13, 15);
            lblEnd.TabIndex = 10;
            lblEnd.Text = "–";
            // 
            // rbPageRange
            // 
            rbPageRange.AutoSize = true;
            rbPageRange.Location = new System.Drawing.Point(6, 47);
            rbPageRange.Name = "rbPageRange";
            rbPageRange.Size = new System.Drawing.Size(61, 19);
            rbPageRange.TabIndex = 1;
            rbPageRange.Text = "Range:";
            rbPageRange.UseVisualStyleBackColor = true;
            // 
            // rbCurrentPage
            // 
            rbCurrentPage.AutoSize = true;
            rbCurrentPage.Checked = true;
            rbCurrentPage.Location = new System.Drawing.Point(6, 22);
            rbCurrentPage.Name = "rbCurrentPage";
            rbCurrentPage.Size = new System.Drawing.Size(94, 19);
            rbCurrentPage.TabIndex = 0;
            rbCurrentPage.TabStop = true;
            rbCurrentPage.Text = "Current Page";
            rbCurrentPage.UseVisualStyleBackColor = true;
            // 
            // rbNormal
            // 
            rbNormal.Checked = true;
            rbNormal.Location = new System.Drawing.Point(6, 22);
            rbNormal.Name = "rbNormal";
            rbNormal.Size = new System.Drawing.Size(227, 19);
            rbNormal.TabIndex = 4;
            rbNormal.TabStop = true;
            rbNormal.Text = "Normal (0°)";
            rbNormal.UseVisualStyleBackColor = true;
            // 
            // gbRotationAngle
            // 
            gbRotationAngle.Controls.Add(rb270Deg);
            gbRotationAngle.Controls.Add(rb180Deg);
            gbRotationAngle.Controls.Add(rb90Deg);
            gbRotationAngle.Controls.Add(rbNormal);
            gbRotationAngle.Location = new System.Drawing.Point(12, 98);
            gbRotationAngle.Name = "gbRotationAngle";
            gbRotationAngle.Size = new System.Drawing.Size(239, 124);
            gbRotationAngle.TabIndex = 11;
            gbRotationAngle.TabStop = false;
            gbRotationAngle.Text = "Select Rotation Angle";
            // 
            // rb270Deg
            // 
            rb270Deg.Location = new System.Drawing.Point(6, 97);
            rb270Deg.Name = "rb270Deg";
            rb270Deg.Size = new System.Drawing.Size(227, 19);
            rb270Deg.TabIndex = 7;
            rb270Deg.Text = "Counter Clockwise (270°)";
            rb270Deg.UseVisualStyleBackColor = true;
            // 
            // rb180Deg
            // 
            rb180Deg.Location = new System.Drawing.Point(6, 72);
            rb180Deg.Name = "rb180Deg";
            rb180Deg.Size = new System.Drawing.Size(227, 19);
            rb180Deg.TabIndex = 6;
            rb180Deg.Text = "Up Down 180°";
            rb180Deg.UseVisualStyleBackColor = true;
            // 
            // rb90Deg
            // 
            rb90Deg.Location = new System.Drawing.Point(6, 47);
            rb90Deg.Name = "rb90Deg";
            rb90Deg.Size = new System.Drawing.Size(227, 19);
            rb90Deg.TabIndex = 5;
            rb90Deg.Text = "Clockwise 90°";
            rb90Deg.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(12, 228);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(115, 25);
            btnOK.TabIndex = 8;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += BtnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(133, 228);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(118, 25);
            btnCancel.TabIndex = 9;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancel_Click;
            // 
            // RotationForm
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(260, 263);
            ControlBox = false;
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(gbRotationAngle);
            Controls.Add(gbSelectPage);
            Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RotationForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            gbSelectPage.ResumeLayout(false);
            gbSelectPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numStart).EndInit();
            ((System.ComponentModel.ISupportInitialize)numEnd).EndInit();
            gbRotationAngle.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}

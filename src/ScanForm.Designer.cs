namespace PDFMover
{
	partial class ScanForm
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the ToolTip and is disposed only on the managed path.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			gbDevice = new System.Windows.Forms.GroupBox();
			cbScanner = new System.Windows.Forms.ComboBox();
			gbSettings = new System.Windows.Forms.GroupBox();
			rbColor = new System.Windows.Forms.RadioButton();
			rbGrayscale = new System.Windows.Forms.RadioButton();
			rbBlackWhite = new System.Windows.Forms.RadioButton();
			rbPreview = new System.Windows.Forms.RadioButton();
			btnOK = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			gbOCR = new System.Windows.Forms.GroupBox();
			cbTesseract = new System.Windows.Forms.ComboBox();
			gbPapersize = new System.Windows.Forms.GroupBox();
			cbPaperSize = new System.Windows.Forms.ComboBox();
			gbBrightness = new System.Windows.Forms.GroupBox();
			panelBrightness = new System.Windows.Forms.Panel();
			trackBarBrightness = new System.Windows.Forms.TrackBar();
			toolTip = new System.Windows.Forms.ToolTip(components);
			gbResolution = new System.Windows.Forms.GroupBox();
			rBtnRes600 = new System.Windows.Forms.RadioButton();
			rBtnRes300 = new System.Windows.Forms.RadioButton();
			rBtnRes150 = new System.Windows.Forms.RadioButton();
			rBtnRes100 = new System.Windows.Forms.RadioButton();
			gbDevice.SuspendLayout();
			gbSettings.SuspendLayout();
			gbOCR.SuspendLayout();
			gbPapersize.SuspendLayout();
			gbBrightness.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)trackBarBrightness).BeginInit();
			gbResolution.SuspendLayout();
			SuspendLayout();
			// 
			// gbDevice
			// 
			gbDevice.Controls.Add(cbScanner);
			gbDevice.Location = new System.Drawing.Point(12, 12);
			gbDevice.Name = "gbDevice";
			gbDevice.Size = new System.Drawing.Size(266, 54);
			gbDevice.TabIndex = 0;
			gbDevice.TabStop = false;
			gbDevice.Text = "Scanner";
			// 
			// cbScanner
			// 
			cbScanner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbScanner.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			cbScanner.FormattingEnabled = true;
			cbScanner.Location = new System.Drawing.Point(6, 22);
			cbScanner.Name = "cbScanner";
			cbScanner.Size = new System.Drawing.Size(252, 25);
			cbScanner.TabIndex = 0;
			// 
			// gbSettings
			// 
			gbSettings.Controls.Add(rbColor);
			gbSettings.Controls.Add(rbGrayscale);
			gbSettings.Controls.Add(rbBlackWhite);
			gbSettings.Controls.Add(rbPreview);
			gbSettings.Location = new System.Drawing.Point(12, 72);
			gbSettings.Name = "gbSettings";
			gbSettings.Size = new System.Drawing.Size(266, 138);
			gbSettings.TabIndex = 1;
			gbSettings.TabStop = false;
			gbSettings.Text = "Settings";
			// 
			// rbColor
			// 
			rbColor.AutoSize = true;
			rbColor.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			rbColor.Location = new System.Drawing.Point(6, 109);
			rbColor.Name = "rbColor";
			rbColor.Size = new System.Drawing.Size(128, 23);
			rbColor.TabIndex = 3;
			rbColor.Tag = "3";
			rbColor.Text = "Color Document";
			rbColor.UseVisualStyleBackColor = true;
			rbColor.CheckedChanged += RB_CheckedChanged;
			// 
			// rbGrayscale
			// 
			rbGrayscale.AutoSize = true;
			rbGrayscale.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			rbGrayscale.Location = new System.Drawing.Point(6, 80);
			rbGrayscale.Name = "rbGrayscale";
			rbGrayscale.Size = new System.Drawing.Size(153, 23);
			rbGrayscale.TabIndex = 2;
			rbGrayscale.Tag = "2";
			rbGrayscale.Text = "Grayscale Document";
			rbGrayscale.UseVisualStyleBackColor = true;
			rbGrayscale.CheckedChanged += RB_CheckedChanged;
			// 
			// rbBlackWhite
			// 
			rbBlackWhite.AutoSize = true;
			rbBlackWhite.Checked = true;
			rbBlackWhite.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			rbBlackWhite.Location = new System.Drawing.Point(6, 51);
			rbBlackWhite.Name = "rbBlackWhite";
			rbBlackWhite.Size = new System.Drawing.Size(193, 23);
			rbBlackWhite.TabIndex = 1;
			rbBlackWhite.TabStop = true;
			rbBlackWhite.Tag = "1";
			rbBlackWhite.Text = "Black and White Document";
			rbBlackWhite.UseVisualStyleBackColor = true;
			rbBlackWhite.CheckedChanged += RB_CheckedChanged;
			// 
			// rbPreview
			// 
			rbPreview.AutoSize = true;
			rbPreview.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			rbPreview.Location = new System.Drawing.Point(6, 22);
			rbPreview.Name = "rbPreview";
			rbPreview.Size = new System.Drawing.Size(206, 23);
			rbPreview.TabIndex = 0;
			rbPreview.Tag = "0";
			rbPreview.Text = "Show scanner's user interface";
			rbPreview.UseVisualStyleBackColor = true;
			rbPreview.CheckedChanged += RB_CheckedChanged;
			// 
			// btnOK
			// 
			btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOK.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			btnOK.Location = new System.Drawing.Point(12, 456);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(130, 30);
			btnOK.TabIndex = 2;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			btnCancel.Location = new System.Drawing.Point(148, 456);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(130, 30);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// gbOCR
			// 
			gbOCR.Controls.Add(cbTesseract);
			gbOCR.Location = new System.Drawing.Point(14, 276);
			gbOCR.Name = "gbOCR";
			gbOCR.Size = new System.Drawing.Size(264, 54);
			gbOCR.TabIndex = 4;
			gbOCR.TabStop = false;
			gbOCR.Text = "OCR Language";
			// 
			// cbTesseract
			// 
			cbTesseract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbTesseract.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			cbTesseract.FormattingEnabled = true;
			cbTesseract.Location = new System.Drawing.Point(6, 22);
			cbTesseract.Name = "cbTesseract";
			cbTesseract.Size = new System.Drawing.Size(252, 25);
			cbTesseract.TabIndex = 1;
			// 
			// gbPapersize
			// 
			gbPapersize.Controls.Add(cbPaperSize);
			gbPapersize.Location = new System.Drawing.Point(12, 216);
			gbPapersize.Name = "gbPapersize";
			gbPapersize.Size = new System.Drawing.Size(264, 54);
			gbPapersize.TabIndex = 5;
			gbPapersize.TabStop = false;
			gbPapersize.Text = "Paper Size";
			// 
			// cbPaperSize
			// 
			cbPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbPaperSize.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			cbPaperSize.FormattingEnabled = true;
			cbPaperSize.Location = new System.Drawing.Point(6, 22);
			cbPaperSize.Name = "cbPaperSize";
			cbPaperSize.Size = new System.Drawing.Size(252, 25);
			cbPaperSize.TabIndex = 1;
			// 
			// gbBrightness
			// 
			gbBrightness.Controls.Add(panelBrightness);
			gbBrightness.Controls.Add(trackBarBrightness);
			gbBrightness.Location = new System.Drawing.Point(14, 396);
			gbBrightness.Name = "gbBrightness";
			gbBrightness.Size = new System.Drawing.Size(264, 54);
			gbBrightness.TabIndex = 6;
			gbBrightness.TabStop = false;
			gbBrightness.Text = "Helligkeit (normal)";
			// 
			// panelBrightness
			// 
			panelBrightness.BackColor = System.Drawing.Color.FromArgb(127, 127, 127);
			panelBrightness.Cursor = System.Windows.Forms.Cursors.Hand;
			panelBrightness.Location = new System.Drawing.Point(233, 21);
			panelBrightness.Name = "panelBrightness";
			panelBrightness.Size = new System.Drawing.Size(25, 25);
			panelBrightness.TabIndex = 1;
			toolTip.SetToolTip(panelBrightness, "Reset Brightness");
			panelBrightness.Click += PanelBrightness_Click;
			// 
			// trackBarBrightness
			// 
			trackBarBrightness.AutoSize = false;
			trackBarBrightness.BackColor = System.Drawing.SystemColors.ControlLightLight;
			trackBarBrightness.Cursor = System.Windows.Forms.Cursors.Hand;
			trackBarBrightness.LargeChange = 10;
			trackBarBrightness.Location = new System.Drawing.Point(6, 21);
			trackBarBrightness.Maximum = 100;
			trackBarBrightness.Minimum = -100;
			trackBarBrightness.Name = "trackBarBrightness";
			trackBarBrightness.Size = new System.Drawing.Size(226, 25);
			trackBarBrightness.SmallChange = 5;
			trackBarBrightness.TabIndex = 0;
			trackBarBrightness.TickFrequency = 5;
			trackBarBrightness.Scroll += TrackBarBrightness_Scroll;
			// 
			// gbResolution
			// 
			gbResolution.Controls.Add(rBtnRes600);
			gbResolution.Controls.Add(rBtnRes300);
			gbResolution.Controls.Add(rBtnRes150);
			gbResolution.Controls.Add(rBtnRes100);
			gbResolution.Location = new System.Drawing.Point(14, 336);
			gbResolution.Name = "gbResolution";
			gbResolution.Size = new System.Drawing.Size(264, 54);
			gbResolution.TabIndex = 5;
			gbResolution.TabStop = false;
			gbResolution.Text = "Resolution";
			// 
			// rBtnRes600
			// 
			rBtnRes600.AutoSize = true;
			rBtnRes600.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			rBtnRes600.Location = new System.Drawing.Point(186, 22);
			rBtnRes600.Name = "rBtnRes600";
			rBtnRes600.Size = new System.Drawing.Size(74, 23);
			rBtnRes600.TabIndex = 3;
			rBtnRes600.TabStop = true;
			rBtnRes600.Tag = "3";
			rBtnRes600.Text = "600 dpi";
			rBtnRes600.UseVisualStyleBackColor = true;
			// 
			// rBtnRes300
			// 
			rBtnRes300.AutoSize = true;
			rBtnRes300.Checked = true;
			rBtnRes300.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			rBtnRes300.Location = new System.Drawing.Point(126, 22);
			rBtnRes300.Name = "rBtnRes300";
			rBtnRes300.Size = new System.Drawing.Size(51, 23);
			rBtnRes300.TabIndex = 2;
			rBtnRes300.TabStop = true;
			rBtnRes300.Tag = "2";
			rBtnRes300.Text = "300";
			rBtnRes300.UseVisualStyleBackColor = true;
			// 
			// rBtnRes150
			// 
			rBtnRes150.AutoSize = true;
			rBtnRes150.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			rBtnRes150.Location = new System.Drawing.Point(66, 22);
			rBtnRes150.Name = "rBtnRes150";
			rBtnRes150.Size = new System.Drawing.Size(51, 23);
			rBtnRes150.TabIndex = 1;
			rBtnRes150.TabStop = true;
			rBtnRes150.Tag = "1";
			rBtnRes150.Text = "150";
			rBtnRes150.UseVisualStyleBackColor = true;
			// 
			// rBtnRes100
			// 
			rBtnRes100.AutoSize = true;
			rBtnRes100.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			rBtnRes100.Location = new System.Drawing.Point(6, 22);
			rBtnRes100.Name = "rBtnRes100";
			rBtnRes100.Size = new System.Drawing.Size(51, 23);
			rBtnRes100.TabIndex = 0;
			rBtnRes100.TabStop = true;
			rBtnRes100.Tag = "0";
			rBtnRes100.Text = "100";
			rBtnRes100.UseVisualStyleBackColor = true;
			// 
			// ScanForm
			// 
			AcceptButton = btnOK;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(288, 498);
			Controls.Add(gbResolution);
			Controls.Add(gbBrightness);
			Controls.Add(gbPapersize);
			Controls.Add(gbOCR);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(gbSettings);
			Controls.Add(gbDevice);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ScanForm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "PDF from Scanner";
			Shown += ScanForm_Shown;
			gbDevice.ResumeLayout(false);
			gbSettings.ResumeLayout(false);
			gbSettings.PerformLayout();
			gbOCR.ResumeLayout(false);
			gbPapersize.ResumeLayout(false);
			gbBrightness.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)trackBarBrightness).EndInit();
			gbResolution.ResumeLayout(false);
			gbResolution.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
		private System.Windows.Forms.GroupBox gbDevice;
		private System.Windows.Forms.GroupBox gbSettings;
		private System.Windows.Forms.ComboBox cbScanner;
		/// <summary>
		/// The mode buttons carry Tag 0 to 3 in the order Preview, BlackWhite, Grayscale, Color.
		/// </summary>
		private System.Windows.Forms.RadioButton rbPreview;
		private System.Windows.Forms.RadioButton rbGrayscale;
		private System.Windows.Forms.RadioButton rbBlackWhite;
		private System.Windows.Forms.RadioButton rbColor;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox gbOCR;
		private System.Windows.Forms.ComboBox cbTesseract;
		private System.Windows.Forms.GroupBox gbPapersize;
		private System.Windows.Forms.ComboBox cbPaperSize;
		private System.Windows.Forms.GroupBox gbBrightness;
		/// <summary>
		/// Its range is -100 to 100 with steps and ticks of 5, which matches the snapping in the
		/// scroll handler.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarBrightness;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Panel panelBrightness;
		private System.Windows.Forms.GroupBox gbResolution;
		/// <summary>
		/// The resolution buttons carry Tag 0 to 3 for 100, 150, 300 and 600 dpi and have no
		/// CheckedChanged handler.
		/// </summary>
		private System.Windows.Forms.RadioButton rBtnRes100;
		private System.Windows.Forms.RadioButton rBtnRes150;
		private System.Windows.Forms.RadioButton rBtnRes600;
		private System.Windows.Forms.RadioButton rBtnRes300;
	}
}

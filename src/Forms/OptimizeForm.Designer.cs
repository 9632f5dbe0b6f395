namespace PDFMover.Forms;

partial class OptimizeForm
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
        btnOCRAction = new System.Windows.Forms.Button();
        groupBoxProcessing = new System.Windows.Forms.GroupBox();
        labelOCR = new System.Windows.Forms.Label();
        cbLanguage = new System.Windows.Forms.ComboBox();
        tbProcessing = new System.Windows.Forms.TextBox();
        cbReplaceFile = new System.Windows.Forms.CheckBox();
        btnCancel = new System.Windows.Forms.Button();
        openFileDialog = new System.Windows.Forms.OpenFileDialog();
        btnOK = new System.Windows.Forms.Button();
        groupBoxProcessing.SuspendLayout();
        SuspendLayout();
        // 
        // btnOCRAction
        // 
        btnOCRAction.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        btnOCRAction.Location = new System.Drawing.Point(277, 19);
        btnOCRAction.Name = "btnOCRAction";
        btnOCRAction.Size = new System.Drawing.Size(120, 28);
        btnOCRAction.TabIndex = 3;
        btnOCRAction.Text = "Recognize Text";
        btnOCRAction.UseVisualStyleBackColor = true;
        btnOCRAction.Click += BtnOCRAction_Click;
        // 
        // groupBoxProcessing
        // 
        groupBoxProcessing.Controls.Add(labelOCR);
        groupBoxProcessing.Controls.Add(cbLanguage);
        groupBoxProcessing.Controls.Add(tbProcessing);
        groupBoxProcessing.Controls.Add(btnOCRAction);
        groupBoxProcessing.Location = new System.Drawing.Point(12, 12);
        groupBoxProcessing.Name = "groupBoxProcessing";
        groupBoxProcessing.Size = new System.Drawing.Size(403, 109);
        groupBoxProcessing.TabIndex = 1;
        groupBoxProcessing.TabStop = false;
        groupBoxProcessing.Text = "Processing";
        // 
        // labelOCR
        // 
        labelOCR.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        labelOCR.Location = new System.Drawing.Point(6, 25);
        labelOCR.Name = "labelOCR";
        labelOCR.Size = new System.Drawing.Size(135, 23);
        labelOCR.TabIndex = 5;
        labelOCR.Text = "Tesseract Language:";
        labelOCR.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // cbLanguage
        // 
        cbLanguage.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        cbLanguage.FormattingEnabled = true;
        cbLanguage.Location = new System.Drawing.Point(147, 22);
        cbLanguage.Name = "cbLanguage";
        cbLanguage.Size = new System.Drawing.Size(120, 25);
        cbLanguage.TabIndex = 4;
        cbLanguage.Text = "English";
        cbLanguage.SelectedIndexChanged += CbLanguage_SelectedIndexChanged;
        // 
        // tbProcessing
        // 
        tbProcessing.BackColor = System.Drawing.SystemColors.ControlLightLight;
        tbProcessing.Location = new System.Drawing.Point(6, 51);
        tbProcessing.Multiline = true;
        tbProcessing.Name = "tbProcessing";
        tbProcessing.ReadOnly = true;
        tbProcessing.Size = new System.Drawing.Size(391, 46);
        tbProcessing.TabIndex = 0;
        // 
        // cbReplaceFile
        // 
        cbReplaceFile.AutoSize = true;
        cbReplaceFile.Checked = true;
        cbReplaceFile.CheckState = System.Windows.Forms.CheckState.Checked;
        cbReplaceFile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        cbReplaceFile.Location = new System.Drawing.Point(12, 134);
        cbReplaceFile.Name = "cbReplaceFile";
        cbReplaceFile.Size = new System.Drawing.Size(131, 19);
        cbReplaceFile.TabIndex = 4;
        cbReplaceFile.Text = "Replace Current File";
        cbReplaceFile.UseVisualStyleBackColor = true;
        // 
        // btnCancel
        // 
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        btnCancel.Location = new System.Drawing.Point(285, 127);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(130, 28);
        btnCancel.TabIndex = 3;
        btnCancel.Text = "Cancel (Undo)";
        btnCancel.UseVisualStyleBackColor = true;
        // 
        // openFileDialog
        // 
        openFileDialog.FileName = "openFileDialog1";
        openFileDialog.Filter = "EXE-File (*.exe)|*.exe|All Files (*.*)|*.*";
        openFileDialog.Title = "Get Path";
        // 
        // btnOK
        // 
        btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        btnOK.Enabled = false;
        btnOK.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        btnOK.Location = new System.Drawing.Point(158, 127);
        btnOK.Name = "btnOK";
        btnOK.Size = new System.Drawing.Size(121, 28);
        btnOK.TabIndex = 5;
        btnOK.Text = "OK (Accept)";
        btnOK.UseVisualStyleBackColor = true;
        // 
        // OptimizeForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(427, 167);
        Controls.Add(cbReplaceFile);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        Controls.Add(groupBoxProcessing);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "OptimizeForm";
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Enhance Scanned PDF";
        Load += OptimizeForm_Load;
        Shown += OptimizeForm_Shown;
        groupBoxProcessing.ResumeLayout(false);
        groupBoxProcessing.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.GroupBox groupBoxProcessing;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.Button btnOCRAction;
    private System.Windows.Forms.TextBox tbProcessing;
    private System.Windows.Forms.CheckBox cbReplaceFile;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.ComboBox cbLanguage;
    private System.Windows.Forms.Label labelOCR;
}

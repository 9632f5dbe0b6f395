using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PDFMover
{
    partial class DeleteFolderForm
    {
        private IContainer components = null;
        private Button btnDelete;
        private Button btnCancel;
        private CheckedListBox folderListBox;
        private Button btnAll;
        private Button btnNone;

        public CheckedListBox FolderListBox { get => folderListBox; set => folderListBox = value; }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteFolderForm));
            btnDelete = new Button();
            btnCancel = new Button();
            folderListBox = new CheckedListBox();
            btnAll = new Button();
            btnNone = new Button();
            SuspendLayout();
            // 
            // btnDelete
            // 
            btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDelete.DialogResult = DialogResult.OK;
            btnDelete.Enabled = false;
            btnDelete.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            btnDelete.Location = new Point(191, 290);
            btnDelete.Margin = new Padding(4, 3, 4, 3);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(144, 29);
            btnDelete.TabIndex = 2;
            btnDelete.Text = "&Delete from list";
            btnDelete.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            btnCancel.Location = new Point(343, 290);
            btnCancel.Margin = new Padding(4, 3, 4, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(105, 29);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Close";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // folderListBox
            // 
            folderListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            folderListBox.CheckOnClick = true;
            folderListBox.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            folderListBox.FormattingEnabled = true;
            folderListBox.Location = new Point(12, 0);
            folderListBox.Name = "folderListBox";
            folderListBox.ScrollAlwaysVisible = true;
            folderListBox.Size = new Size(455, 284);
            folderListBox.TabIndex = 3;
            folderListBox.ThreeDCheckBoxes = true;
            folderListBox.ItemCheck += FolderListBox_ItemCheck;
            // 
            // btnAll
            // 
            btnAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAll.Location = new Point(12, 290);
            btnAll.Name = "btnAll";
            btnAll.Size = new Size(75, 29);
            btnAll.TabIndex = 4;
            btnAll.Text = "All";
            btnAll.UseVisualStyleBackColor = true;
            btnAll.Click += BtnAll_Click;
            // 
            // btnNone
            // 
            btnNone.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnNone.Enabled = false;
            btnNone.Location = new Point(93, 290);
            btnNone.Name = "btnNone";
            btnNone.Size = new Size(75, 29);
            btnNone.TabIndex = 5;
            btnNone.Text = "None";
            btnNone.UseVisualStyleBackColor = true;
            btnNone.Click += BtnNone_Click;
            // 
            // DeleteFolderForm
            // 
            AcceptButton = btnDelete;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(467, 331);
            Controls.Add(btnNone);
            Controls.Add(btnAll);
            Controls.Add(folderListBox);
            Controls.Add(btnCancel);
            Controls.Add(btnDelete);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(483, 370);
            Name = "DeleteFolderForm";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select the destination(s) to be deleted";
            Shown += DeleteFolderForm_Shown;
            ResumeLayout(false);
        }
        #endregion
    }
}

namespace DvbViewerSkinner
{
    partial class OsdFontSelectionDialog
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
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            FamilyList = new System.Windows.Forms.ListBox();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            SizeList = new System.Windows.Forms.ListBox();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            MyOKButton = new System.Windows.Forms.Button();
            MyCancelButton = new System.Windows.Forms.Button();
            SizeNum = new System.Windows.Forms.NumericUpDown();
            flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            BoldCheck = new System.Windows.Forms.CheckBox();
            ItalicCheck = new System.Windows.Forms.CheckBox();
            UnderlineCheck = new System.Windows.Forms.CheckBox();
            label4 = new System.Windows.Forms.Label();
            FamilyText = new Unclassified.UI.ValidatingTextBox();
            PreviewText = new Unclassified.UI.ValidatingTextBox();
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)SizeNum).BeginInit();
            flowLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(FamilyList, 0, 2);
            tableLayoutPanel1.Controls.Add(label2, 1, 0);
            tableLayoutPanel1.Controls.Add(label3, 2, 0);
            tableLayoutPanel1.Controls.Add(FamilyText, 0, 1);
            tableLayoutPanel1.Controls.Add(SizeList, 2, 2);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 5);
            tableLayoutPanel1.Controls.Add(SizeNum, 2, 1);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel2, 1, 1);
            tableLayoutPanel1.Controls.Add(label4, 0, 3);
            tableLayoutPanel1.Controls.Add(PreviewText, 0, 4);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(12);
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(419, 341);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Margin = new System.Windows.Forms.Padding(0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(52, 13);
            label1.TabIndex = 0;
            label1.Text = "Schriftart:";
            // 
            // FamilyList
            // 
            FamilyList.Dock = System.Windows.Forms.DockStyle.Fill;
            FamilyList.FormattingEnabled = true;
            FamilyList.IntegralHeight = false;
            FamilyList.Location = new System.Drawing.Point(12, 53);
            FamilyList.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            FamilyList.Name = "FamilyList";
            FamilyList.Size = new System.Drawing.Size(217, 192);
            FamilyList.TabIndex = 2;
            FamilyList.SelectedIndexChanged += new System.EventHandler(FamilyList_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(237, 12);
            label2.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(52, 13);
            label2.TabIndex = 3;
            label2.Text = "Schriftstil:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(340, 12);
            label3.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(67, 13);
            label3.TabIndex = 5;
            label3.Text = "Schriftgröße:";
            // 
            // SizeList
            // 
            SizeList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            SizeList.FormattingEnabled = true;
            SizeList.IntegralHeight = false;
            SizeList.Location = new System.Drawing.Point(340, 53);
            SizeList.Margin = new System.Windows.Forms.Padding(8, 4, 0, 0);
            SizeList.Name = "SizeList";
            SizeList.Size = new System.Drawing.Size(67, 192);
            SizeList.TabIndex = 7;
            SizeList.SelectedIndexChanged += new System.EventHandler(SizeList_SelectedIndexChanged);
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.SetColumnSpan(flowLayoutPanel1, 3);
            flowLayoutPanel1.Controls.Add(MyOKButton);
            flowLayoutPanel1.Controls.Add(MyCancelButton);
            flowLayoutPanel1.Location = new System.Drawing.Point(248, 306);
            flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(159, 23);
            flowLayoutPanel1.TabIndex = 10;
            // 
            // MyOKButton
            // 
            MyOKButton.AutoSize = true;
            MyOKButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            MyOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            MyOKButton.Location = new System.Drawing.Point(0, 0);
            MyOKButton.Margin = new System.Windows.Forms.Padding(0);
            MyOKButton.Name = "MyOKButton";
            MyOKButton.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            MyOKButton.Size = new System.Drawing.Size(72, 23);
            MyOKButton.TabIndex = 0;
            MyOKButton.Text = "OK";
            MyOKButton.UseVisualStyleBackColor = true;
            // 
            // MyCancelButton
            // 
            MyCancelButton.AutoSize = true;
            MyCancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            MyCancelButton.Location = new System.Drawing.Point(80, 0);
            MyCancelButton.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            MyCancelButton.Name = "MyCancelButton";
            MyCancelButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            MyCancelButton.Size = new System.Drawing.Size(79, 23);
            MyCancelButton.TabIndex = 1;
            MyCancelButton.Text = "Abbrechen";
            MyCancelButton.UseVisualStyleBackColor = true;
            // 
            // SizeNum
            // 
            SizeNum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            SizeNum.Location = new System.Drawing.Point(340, 29);
            SizeNum.Margin = new System.Windows.Forms.Padding(8, 4, 0, 0);
            SizeNum.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            SizeNum.Name = "SizeNum";
            SizeNum.Size = new System.Drawing.Size(67, 20);
            SizeNum.TabIndex = 6;
            SizeNum.ValueChanged += new System.EventHandler(SizeNum_ValueChanged);
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.AutoSize = true;
            flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanel2.Controls.Add(BoldCheck);
            flowLayoutPanel2.Controls.Add(ItalicCheck);
            flowLayoutPanel2.Controls.Add(UnderlineCheck);
            flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanel2.Location = new System.Drawing.Point(237, 29);
            flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(8, 4, 0, 0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            tableLayoutPanel1.SetRowSpan(flowLayoutPanel2, 2);
            flowLayoutPanel2.Size = new System.Drawing.Size(95, 54);
            flowLayoutPanel2.TabIndex = 4;
            // 
            // BoldCheck
            // 
            BoldCheck.AutoSize = true;
            BoldCheck.Location = new System.Drawing.Point(0, 3);
            BoldCheck.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            BoldCheck.Name = "BoldCheck";
            BoldCheck.Size = new System.Drawing.Size(44, 17);
            BoldCheck.TabIndex = 0;
            BoldCheck.Text = "Fett";
            BoldCheck.UseVisualStyleBackColor = true;
            BoldCheck.CheckedChanged += new System.EventHandler(Style_CheckChanged);
            // 
            // ItalicCheck
            // 
            ItalicCheck.AutoSize = true;
            ItalicCheck.Location = new System.Drawing.Point(0, 20);
            ItalicCheck.Margin = new System.Windows.Forms.Padding(0);
            ItalicCheck.Name = "ItalicCheck";
            ItalicCheck.Size = new System.Drawing.Size(55, 17);
            ItalicCheck.TabIndex = 1;
            ItalicCheck.Text = "Kursiv";
            ItalicCheck.UseVisualStyleBackColor = true;
            ItalicCheck.CheckedChanged += new System.EventHandler(Style_CheckChanged);
            // 
            // UnderlineCheck
            // 
            UnderlineCheck.AutoSize = true;
            UnderlineCheck.Location = new System.Drawing.Point(0, 37);
            UnderlineCheck.Margin = new System.Windows.Forms.Padding(0);
            UnderlineCheck.Name = "UnderlineCheck";
            UnderlineCheck.Size = new System.Drawing.Size(95, 17);
            UnderlineCheck.TabIndex = 2;
            UnderlineCheck.Text = "Unterstreichen";
            UnderlineCheck.UseVisualStyleBackColor = true;
            UnderlineCheck.CheckedChanged += new System.EventHandler(Style_CheckChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 257);
            label4.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(55, 13);
            label4.TabIndex = 8;
            label4.Text = "Vorschau:";
            // 
            // FamilyText
            // 
            FamilyText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            FamilyText.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            FamilyText.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            FamilyText.Location = new System.Drawing.Point(12, 29);
            FamilyText.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            FamilyText.Name = "FamilyText";
            FamilyText.Size = new System.Drawing.Size(217, 20);
            FamilyText.TabIndex = 1;
            FamilyText.TextChanged += new System.EventHandler(FamilyText_TextChanged);
            // 
            // PreviewText
            // 
            PreviewText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            PreviewText.AutoHeight = true;
            tableLayoutPanel1.SetColumnSpan(PreviewText, 3);
            PreviewText.Location = new System.Drawing.Point(12, 274);
            PreviewText.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            PreviewText.Name = "PreviewText";
            PreviewText.Size = new System.Drawing.Size(395, 20);
            PreviewText.TabIndex = 9;
            PreviewText.Text = "Beispieltext";
            PreviewText.SizeChanged += new System.EventHandler(PreviewText_SizeChanged);
            // 
            // OsdFontSelectionDialog
            // 
            AcceptButton = MyOKButton;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = MyCancelButton;
            ClientSize = new System.Drawing.Size(419, 341);
            Controls.Add(tableLayoutPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OsdFontSelectionDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Schriftart auswählen";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)SizeNum).EndInit();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox FamilyList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Unclassified.UI.ValidatingTextBox FamilyText;
        private System.Windows.Forms.ListBox SizeList;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button MyOKButton;
        private System.Windows.Forms.Button MyCancelButton;
        private System.Windows.Forms.NumericUpDown SizeNum;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.CheckBox BoldCheck;
        private System.Windows.Forms.CheckBox ItalicCheck;
        private System.Windows.Forms.CheckBox UnderlineCheck;
        private System.Windows.Forms.Label label4;
        private Unclassified.UI.ValidatingTextBox PreviewText;
    }
}

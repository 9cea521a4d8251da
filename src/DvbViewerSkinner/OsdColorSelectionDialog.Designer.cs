namespace DvbViewerSkinner
{
	partial class OsdColorSelectionDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AlphaLabel = new System.Windows.Forms.Label();
			this.AlphaNum = new System.Windows.Forms.NumericUpDown();
			this.RedLabel = new System.Windows.Forms.Label();
			this.RedNum = new System.Windows.Forms.NumericUpDown();
			this.GreenLabel = new System.Windows.Forms.Label();
			this.GreenNum = new System.Windows.Forms.NumericUpDown();
			this.BlueLabel = new System.Windows.Forms.Label();
			this.BlueNum = new System.Windows.Forms.NumericUpDown();
			this.PreviewPanel = new System.Windows.Forms.Panel();
			this.MyOKButton = new System.Windows.Forms.Button();
			this.MyCancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.AlphaNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RedNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GreenNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BlueNum)).BeginInit();
			this.SuspendLayout();
			// 
			// AlphaLabel
			// 
			this.AlphaLabel.AutoSize = true;
			this.AlphaLabel.Location = new System.Drawing.Point(12, 14);
			this.AlphaLabel.Name = "AlphaLabel";
			this.AlphaLabel.Size = new System.Drawing.Size(40, 13);
			this.AlphaLabel.TabIndex = 0;
			this.AlphaLabel.Text = "&Alpha:";
			// 
			// AlphaNum
			// 
			this.AlphaNum.Location = new System.Drawing.Point(70, 12);
			this.AlphaNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.AlphaNum.Name = "AlphaNum";
			this.AlphaNum.Size = new System.Drawing.Size(60, 20);
			this.AlphaNum.TabIndex = 1;
			this.AlphaNum.ValueChanged += new System.EventHandler(this.ColorNum_ValueChanged);
			// 
			// RedLabel
			// 
			this.RedLabel.AutoSize = true;
			this.RedLabel.Location = new System.Drawing.Point(12, 40);
			this.RedLabel.Name = "RedLabel";
			this.RedLabel.Size = new System.Drawing.Size(40, 13);
			this.RedLabel.TabIndex = 2;
			this.RedLabel.Text = "&Rot:";
			// 
			// RedNum
			// 
			this.RedNum.Location = new System.Drawing.Point(70, 38);
			this.RedNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.RedNum.Name = "RedNum";
			this.RedNum.Size = new System.Drawing.Size(60, 20);
			this.RedNum.TabIndex = 3;
			this.RedNum.ValueChanged += new System.EventHandler(this.ColorNum_ValueChanged);
			// 
			// GreenLabel
			// 
			this.GreenLabel.AutoSize = true;
			this.GreenLabel.Location = new System.Drawing.Point(12, 66);
			this.GreenLabel.Name = "GreenLabel";
			this.GreenLabel.Size = new System.Drawing.Size(40, 13);
			this.GreenLabel.TabIndex = 4;
			this.GreenLabel.Text = "&Grün:";
			// 
			// GreenNum
			// 
			this.GreenNum.Location = new System.Drawing.Point(70, 64);
			this.GreenNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.GreenNum.Name = "GreenNum";
			this.GreenNum.Size = new System.Drawing.Size(60, 20);
			this.GreenNum.TabIndex = 5;
			this.GreenNum.ValueChanged += new System.EventHandler(this.ColorNum_ValueChanged);
			// 
			// BlueLabel
			// 
			this.BlueLabel.AutoSize = true;
			this.BlueLabel.Location = new System.Drawing.Point(12, 92);
			this.BlueLabel.Name = "BlueLabel";
			this.BlueLabel.Size = new System.Drawing.Size(40, 13);
			this.BlueLabel.TabIndex = 6;
			this.BlueLabel.Text = "&Blau:";
			// 
			// BlueNum
			// 
			this.BlueNum.Location = new System.Drawing.Point(70, 90);
			this.BlueNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.BlueNum.Name = "BlueNum";
			this.BlueNum.Size = new System.Drawing.Size(60, 20);
			this.BlueNum.TabIndex = 7;
			this.BlueNum.ValueChanged += new System.EventHandler(this.ColorNum_ValueChanged);
			// 
			// PreviewPanel
			// 
			this.PreviewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PreviewPanel.Location = new System.Drawing.Point(146, 12);
			this.PreviewPanel.Name = "PreviewPanel";
			this.PreviewPanel.Size = new System.Drawing.Size(114, 98);
			this.PreviewPanel.TabIndex = 8;
			this.PreviewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PreviewPanel_Paint);
			// 
			// MyOKButton
			// 
			this.MyOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.MyOKButton.Location = new System.Drawing.Point(64, 124);
			this.MyOKButton.Name = "MyOKButton";
			this.MyOKButton.Size = new System.Drawing.Size(95, 23);
			this.MyOKButton.TabIndex = 9;
			this.MyOKButton.Text = "OK";
			this.MyOKButton.UseVisualStyleBackColor = true;
			// 
			// MyCancelButton
			// 
			this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.MyCancelButton.Location = new System.Drawing.Point(165, 124);
			this.MyCancelButton.Name = "MyCancelButton";
			this.MyCancelButton.Size = new System.Drawing.Size(95, 23);
			this.MyCancelButton.TabIndex = 10;
			this.MyCancelButton.Text = "Abbrechen";
			this.MyCancelButton.UseVisualStyleBackColor = true;
			// 
			// OsdColorSelectionDialog
			// 
			this.AcceptButton = this.MyOKButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.MyCancelButton;
			this.ClientSize = new System.Drawing.Size(272, 159);
			this.Controls.Add(this.MyCancelButton);
			this.Controls.Add(this.MyOKButton);
			this.Controls.Add(this.PreviewPanel);
			this.Controls.Add(this.AlphaNum);
			this.Controls.Add(this.AlphaLabel);
			this.Controls.Add(this.RedNum);
			this.Controls.Add(this.RedLabel);
			this.Controls.Add(this.GreenNum);
			this.Controls.Add(this.GreenLabel);
			this.Controls.Add(this.BlueNum);
			this.Controls.Add(this.BlueLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OsdColorSelectionDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Farbe auswählen";
			((System.ComponentModel.ISupportInitialize)(this.AlphaNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RedNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GreenNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BlueNum)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label AlphaLabel;
		private System.Windows.Forms.NumericUpDown AlphaNum;
		private System.Windows.Forms.Label RedLabel;
		private System.Windows.Forms.NumericUpDown RedNum;
		private System.Windows.Forms.Label GreenLabel;
		private System.Windows.Forms.NumericUpDown GreenNum;
		private System.Windows.Forms.Label BlueLabel;
		private System.Windows.Forms.NumericUpDown BlueNum;
		private System.Windows.Forms.Panel PreviewPanel;
		private System.Windows.Forms.Button MyOKButton;
		private System.Windows.Forms.Button MyCancelButton;
	}
}

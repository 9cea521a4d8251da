namespace DvbViewerSkinner
{
	partial class AboutForm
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
			this.components = new System.ComponentModel.Container();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.VersionLabel = new System.Windows.Forms.Label();
			this.MyCloseButton = new System.Windows.Forms.Button();
			this.DelayTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// TitleLabel
			// 
			this.TitleLabel.AutoSize = true;
			this.TitleLabel.Location = new System.Drawing.Point(12, 12);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(170, 13);
			this.TitleLabel.TabIndex = 0;
			this.TitleLabel.Text = "Unclassified DvbViewerSkinner";
			// 
			// VersionLabel
			// 
			this.VersionLabel.AutoSize = true;
			this.VersionLabel.Location = new System.Drawing.Point(12, 36);
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.Size = new System.Drawing.Size(42, 13);
			this.VersionLabel.TabIndex = 1;
			this.VersionLabel.Text = "Version";
			// 
			// MyCloseButton
			// 
			this.MyCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.MyCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.MyCloseButton.Location = new System.Drawing.Point(152, 70);
			this.MyCloseButton.Name = "MyCloseButton";
			this.MyCloseButton.Size = new System.Drawing.Size(120, 23);
			this.MyCloseButton.TabIndex = 2;
			this.MyCloseButton.Text = "Schließen";
			this.MyCloseButton.UseVisualStyleBackColor = true;
			// 
			// DelayTimer
			// 
			this.DelayTimer.Interval = 1000;
			this.DelayTimer.Tick += new System.EventHandler(this.DelayTimer_Tick);
			// 
			// AboutForm
			// 
			this.AcceptButton = this.MyCloseButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.MyCloseButton;
			this.ClientSize = new System.Drawing.Size(284, 105);
			this.Controls.Add(this.MyCloseButton);
			this.Controls.Add(this.VersionLabel);
			this.Controls.Add(this.TitleLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Info";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Label VersionLabel;
		private System.Windows.Forms.Button MyCloseButton;
		private System.Windows.Forms.Timer DelayTimer;
	}
}

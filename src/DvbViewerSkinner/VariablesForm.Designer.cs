namespace DvbViewerSkinner
{
	partial class VariablesForm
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.label1 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.VariablesGrid = new Unclassified.UI.UDataGridView();
			this.KeyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FilterText = new Unclassified.UI.ValidatingTextBox();
			this.AutoUpdateCheck = new System.Windows.Forms.CheckBox();
			this.VariablesUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.VariablesGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(2, 2);
			this.label1.Margin = new System.Windows.Forms.Padding(0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Filter:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.VariablesGrid, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.FilterText, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.AutoUpdateCheck, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(2);
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(325, 366);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// VariablesGrid
			// 
			this.VariablesGrid.AllowUserToAddRows = false;
			this.VariablesGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.VariablesGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.VariablesGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.VariablesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.KeyColumn,
            this.ValueColumn});
			this.tableLayoutPanel1.SetColumnSpan(this.VariablesGrid, 2);
			this.VariablesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.VariablesGrid.Location = new System.Drawing.Point(2, 26);
			this.VariablesGrid.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.VariablesGrid.MultiSelect = false;
			this.VariablesGrid.Name = "VariablesGrid";
			this.VariablesGrid.NewBackgroundColor = System.Drawing.SystemColors.Control;
			this.VariablesGrid.ReadOnly = true;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.VariablesGrid.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this.VariablesGrid.RowTemplate.Height = 19;
			this.VariablesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.VariablesGrid.Size = new System.Drawing.Size(321, 317);
			this.VariablesGrid.StandardTab = true;
			this.VariablesGrid.TabIndex = 2;
			// 
			// KeyColumn
			// 
			this.KeyColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.KeyColumn.HeaderText = "Name";
			this.KeyColumn.Name = "KeyColumn";
			this.KeyColumn.ReadOnly = true;
			this.KeyColumn.Width = 60;
			// 
			// ValueColumn
			// 
			this.ValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ValueColumn.HeaderText = "Wert";
			this.ValueColumn.Name = "ValueColumn";
			this.ValueColumn.ReadOnly = true;
			// 
			// FilterText
			// 
			this.FilterText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FilterText.Location = new System.Drawing.Point(34, 2);
			this.FilterText.Margin = new System.Windows.Forms.Padding(0);
			this.FilterText.Name = "FilterText";
			this.FilterText.Size = new System.Drawing.Size(289, 20);
			this.FilterText.TabIndex = 1;
			this.FilterText.TextChanged += new System.EventHandler(this.FilterText_TextChanged);
			// 
			// AutoUpdateCheck
			// 
			this.AutoUpdateCheck.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.AutoUpdateCheck, 2);
			this.AutoUpdateCheck.Location = new System.Drawing.Point(2, 347);
			this.AutoUpdateCheck.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.AutoUpdateCheck.Name = "AutoUpdateCheck";
			this.AutoUpdateCheck.Size = new System.Drawing.Size(177, 17);
			this.AutoUpdateCheck.TabIndex = 3;
			this.AutoUpdateCheck.Text = "Daten &automatisch aktualisieren";
			this.AutoUpdateCheck.UseVisualStyleBackColor = true;
			this.AutoUpdateCheck.CheckedChanged += new System.EventHandler(this.AutoUpdateCheck_CheckedChanged);
			// 
			// VariablesUpdateTimer
			// 
			this.VariablesUpdateTimer.Interval = 500;
			this.VariablesUpdateTimer.Tick += new System.EventHandler(this.VariablesUpdateTimer_Tick);
			// 
			// VariablesForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(325, 366);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.KeyPreview = true;
			this.Name = "VariablesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DVBViewer-Variablen";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.VariablesGrid)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private Unclassified.UI.ValidatingTextBox FilterText;
		private Unclassified.UI.UDataGridView VariablesGrid;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.DataGridViewTextBoxColumn KeyColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ValueColumn;
		private System.Windows.Forms.Timer VariablesUpdateTimer;
		private System.Windows.Forms.CheckBox AutoUpdateCheck;

	}
}

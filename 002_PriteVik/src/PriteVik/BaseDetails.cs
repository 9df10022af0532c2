/*
 * Hosts a detail grid under the inherited header panel, with Add and Delete buttons that edit the
 * rows of tableDServer. Add builds a row keyed by a fresh lowercase guid and linked to the master
 * record, sends it with branerexInsert, and adds it locally only when VerifyCommand returns false.
 * Delete finds the selected key in the table, calls branerexDelete and removes the local row under
 * the same check. Callers must set tableDServer and the grid's key and table names before either
 * button is used.
 */
using PriteVik;

namespace PriteVik
{
	public class BaseDetails : Base
	{
		/// <summary>
		/// Local copy of the detail rows; the grid is rebound to it after every add or delete.
		/// </summary>
		public System.Data.DataTable tableDServer = null;
		public System.Data.DataRow rowD = null;
		/// <summary>
		/// Set while a server call runs, so a click on either button returns at once.
		/// </summary>
		bool gridAvoidTriggerEvents = false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStripButton toolStripButtonInsert;
		private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
		protected branerexDataGridView gridDetails;
		protected System.Windows.Forms.ToolStrip tsDetalii;
		protected System.Windows.Forms.Panel panelDetalii;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		protected System.Windows.Forms.Panel statusPanel;

		#region Constructor
		public BaseDetails()
		{
			InitializeComponent();
			// Only this constructor switches off column auto-generation.
			gridDetails.AutoGenerateColumns = false;
		}


		public BaseDetails( View _view )
		{
			InitializeComponent();
			view = _view;
		}

		public BaseDetails( ViewGrid _view )
			: base( _view )
		{
			InitializeComponent();
		}

		public BaseDetails( ViewTreeFiles _view )
			: base( _view )
		{
			InitializeComponent();
		}

		public BaseDetails( ViewTreeList _view )
			: base( _view )
		{
			InitializeComponent();
		}

		public BaseDetails( ViewXTreeList _view )
			: base( _view )
		{
			InitializeComponent();
		}

		public BaseDetails( LookupGrid _lookup )
			: base( _lookup )
		{
			InitializeComponent();
		}
		public BaseDetails( LookupTree _lookup )
			: base( _lookup )
		{
			InitializeComponent();
		}
		public BaseDetails( LookupTreeList _lookup )
			: base( _lookup )
		{
			InitializeComponent();
		}
		public BaseDetails( LookupXTreeList _lookup )
			: base( _lookup )
		{
			InitializeComponent();
		}
		#endregion

		#region GUI
		private void toolStripButtonInsert_Click( object sender, System.EventArgs e )
		{
			if( gridAvoidTriggerEvents )
				return;

			// The new row stays detached until the check below adds it.
			rowD = tableDServer.NewRow();
			rowD[gridDetails.BranerexFieldKey] = BranerexGuid.ToLower();
			// Stores the master's current key, tying the detail row to its header.
			rowD[view.BranerexFieldKey] = Intf.GetCurrentPK(view.BranerexTableClient.TableName);
			gridAvoidTriggerEvents = true;
			branerexInsert( rowD, gridDetails.BranerexServerTableName, gridDetails.BranerexFieldKey, rowD[gridDetails.BranerexFieldKey].ToString(), false, ConstantsBase.InsertRecord_On_The_Server);
			if( !VerifyCommand( "", false ) )
				tableDServer.Rows.Add(rowD);
			gridDetails.DataSource = tableDServer;
			gridAvoidTriggerEvents = false;
		}


		private void toolStripButtonDelete_Click( object sender, System.EventArgs e )
		{
			if( gridDetails.Rows.Count == 0 )
				return;
			if( gridAvoidTriggerEvents )
				return;
			if( string.IsNullOrEmpty( gridDetails.BranerexValueKey ) )
				return;
			if( Utils.ConfirmDelete() )
			{
				// Quotes are doubled for the filter, so a key a'b gives Key='a''b'.
				System.Data.DataRow[] rows = tableDServer.Select( string.Format( "{0}='{1}'", gridDetails.BranerexFieldKey, gridDetails.BranerexValueKey.Replace( "'", "''" ) ) );
				if( rows.Length > 0 )
				{
					gridAvoidTriggerEvents = true;
					branerexDelete(   gridDetails.BranerexServerTableName   , gridDetails.BranerexValueKey   , gridDetails.BranerexFieldKey, false   ) ;
					if( !VerifyCommand( "", false ) )
						tableDServer.Rows.Remove( rows[0] );
				}
			}
			// Also runs when confirmation is declined, rebinding the unchanged table and clearing
			// the flag.
			gridDetails.DataSource = tableDServer;
			gridAvoidTriggerEvents = false;
		}
		#endregion

		#region Local
		private void BaseDetails_Load( object sender, System.EventArgs e )
		{
			// Intf is null in the designer, so localisation is skipped.
			if( Intf == null )	// desiginging
				return;
			// The current caption is the fallback text.
			toolStripButtonInsert.Text = GetIntl( ConstantsBase.Add, toolStripButtonInsert.Text );
			toolStripButtonDelete.Text = GetIntl( ConstantsBase.Delete, toolStripButtonDelete.Text );
		}
		#endregion

		#region Designer
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BaseDetails ) );
			this.panelDetalii = new System.Windows.Forms.Panel();
			this.gridDetails = new branerexDataGridView();
			this.tsDetalii = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonInsert = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.statusPanel = new System.Windows.Forms.Panel();
			this.panelDetalii.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.gridDetails ) ).BeginInit();
			this.tsDetalii.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelAntet
			// 
			this.panelAntet.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAntet.Size = new System.Drawing.Size( 584, 40 );
			// 
			// panelDetalii
			// 
			this.panelDetalii.Controls.Add( this.gridDetails );
			this.panelDetalii.Controls.Add( this.tsDetalii );
			this.panelDetalii.Controls.Add( this.statusPanel );
			this.panelDetalii.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDetalii.Location = new System.Drawing.Point( 0, 40 );
			this.panelDetalii.Name = "panelDetalii";
			this.panelDetalii.Size = new System.Drawing.Size( 584, 322 );
			this.panelDetalii.TabIndex = 1;
			// 
			// gridDetails
			// 
			this.gridDetails.Admin = false;
			this.gridDetails.AllowUserToAddRows = false;
			this.gridDetails.AllowUserToDeleteRows = false;
			this.gridDetails.AllowUserToResizeRows = false;
			this.gridDetails.BackgroundColor = System.Drawing.Color.FromArgb( 224, 224, 224 );
			this.gridDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDetails.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.gridDetails.Location = new System.Drawing.Point( 0, 25 );
			this.gridDetails.Name = "gridDetails";
			this.gridDetails.BranerexCurrent_Field = "";
			this.gridDetails.BranerexCurrent_Value = "";
			this.gridDetails.BranerexFieldKey = "";
			this.gridDetails.BranerexGridFieldKey = "";
			this.gridDetails.BranerexServerTableName = "";
			this.gridDetails.BranerexValueKey = "";
			this.gridDetails.RowHeadersWidth = 20;
			this.gridDetails.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb( 192, 192, 255 );
			this.gridDetails.Size = new System.Drawing.Size( 584, 275 );
			this.gridDetails.TabIndex = 0;
			this.gridDetails.Table = null;
			// 
			// tsDetalii
			// 
			this.tsDetalii.BackColor = System.Drawing.Color.Silver;
			this.tsDetalii.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonInsert,
			this.toolStripSeparator1,
			this.toolStripButtonDelete,
			this.toolStripSeparator2} );
			this.tsDetalii.Location = new System.Drawing.Point( 0, 0 );
			this.tsDetalii.Name = "tsDetalii";
			this.tsDetalii.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.tsDetalii.Size = new System.Drawing.Size( 584, 25 );
			this.tsDetalii.TabIndex = 1;
			this.tsDetalii.Text = "toolStrip1";
			// 
			// toolStripButtonInsert
			// 
			this.toolStripButtonInsert.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonInsert.Image" ) ) );
			this.toolStripButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonInsert.Name = "toolStripButtonInsert";
			this.toolStripButtonInsert.Size = new System.Drawing.Size( 46, 22 );
			this.toolStripButtonInsert.Text = "Add";
			this.toolStripButtonInsert.Click += new System.EventHandler( this.toolStripButtonInsert_Click );
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
			// 
			// toolStripButtonDelete
			// 
			this.toolStripButtonDelete.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonDelete.Image" ) ) );
			this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDelete.Name = "toolStripButtonDelete";
			this.toolStripButtonDelete.Size = new System.Drawing.Size( 60, 22 );
			this.toolStripButtonDelete.Text = "Delete";
			this.toolStripButtonDelete.Click += new System.EventHandler( this.toolStripButtonDelete_Click );
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 25 );
			// 
			// statusPanel
			// 
			this.statusPanel.BackColor = System.Drawing.Color.LightGray;
			this.statusPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.statusPanel.Location = new System.Drawing.Point( 0, 300 );
			this.statusPanel.Name = "statusPanel";
			this.statusPanel.Size = new System.Drawing.Size( 584, 22 );
			this.statusPanel.TabIndex = 2;
			// 
			// BaseDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 584, 362 );
			this.Controls.Add( this.panelDetalii );
			this.Name = "BaseDetails";
			this.Text = "BaseDetails";
			this.Load += new System.EventHandler( this.BaseDetails_Load );
			this.Controls.SetChildIndex( this.panelAntet, 0 );
			this.Controls.SetChildIndex( this.panelDetalii, 0 );
			this.panelDetalii.ResumeLayout( false );
			this.panelDetalii.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.gridDetails ) ).EndInit();
			this.tsDetalii.ResumeLayout( false );
			this.tsDetalii.PerformLayout();
			this.ResumeLayout( false );
		}
		#endregion
	}
}

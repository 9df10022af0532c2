/*
 * Shows a small dialog where the user picks a file, either through a file dialog or by typing a
 * path. The upload button is enabled only while the path box is non-empty. Uploading passes the
 * path and the key value of the row given to the constructor to BranerexUpload, then closes the
 * dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PriteVik
{
  public class FUpload : BaseFiles
	{ 	
		// Seleteaza
    private branerexButton pbTakeFile;
		// Incarca
    private branerexButton pbUpload;
		// Renunta
    private branerexButton pbClose;
    private branerexLabel lbName;
    private branerexLabel lbDirectory;
    private branerexLabel lbPath;
    private TextBox tbName;
    private TextBox tbPath;
    /// <summary>
    /// Set only by the two-argument constructor; its key column value goes with the upload.
    /// </summary>
    private DataRow newRow = null;
    private System.ComponentModel.IContainer components = null;

		public FUpload()
		{
      InitializeComponent();
    }
    public FUpload(Intf _intf, DataRow _newRow)
    {
      InitializeComponent();
      this.Intf = _intf;
      this.newRow = _newRow; 
    }

		protected override void OnLoad(EventArgs e)
		{ 
      base.OnLoad(e);
		}

    private void pbTakeFile_Click(object sender, EventArgs e)
    {
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.InitialDirectory = PriteVik.Defined.DataDir;
      ofd.Filter = PriteVik.Strings.strImages + PriteVik.Defined.ImgExts + "|" + PriteVik.Strings.strAllExts + "|" + PriteVik.Strings.strAllFiles;
      ofd.FilterIndex = 1 ;
      ofd.RestoreDirectory = true ;

      if(ofd.ShowDialog() == DialogResult.OK)
      {
        tbPath.Text = ofd.FileName ;
        int slash = tbPath.Text.LastIndexOf('\\');
        int dot = tbPath.Text.LastIndexOf('.');
        // A dot at or before the last backslash belongs to a folder, so the name runs to the end:
        // for "C:\x.d\f", slash=6 and dot=4, so dot becomes 8 and the name is "f".
        if (dot <= slash) dot = tbPath.Text.Length;
        // For "C:\img\a.png", slash=6 and dot=8, so this takes Substring(7, 1), giving "a".
        tbName.Text = tbPath.Text.Substring( slash + 1, dot - slash - 1 ) ;
        pbUpload.Enabled = string.IsNullOrEmpty(tbPath.Text) == false;
      }
    }
    /// <summary>
    /// Typed paths are checked here, after the box loses focus and validates.
    /// </summary>
    private void tbPath_Validated(object sender, EventArgs e)
    {
      pbUpload.Enabled = string.IsNullOrEmpty(tbPath.Text) == false;
    }
    private void pbUpload_Click(object sender, EventArgs e)
    {
      // The key is read from the newRow column named by view.BranerexFieldKey.
      BranerexUpload(tbPath.Text, newRow[view.BranerexFieldKey].ToString());
      this.Close();
    }
    private void FUpload_Load(object sender, EventArgs e)
    {
    }
    private void pbClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region For UI generat de VS
    private void InitializeComponent()
    {
      this.pbClose = new PriteVik.branerexButton();
      this.pbUpload = new PriteVik.branerexButton();
      this.pbTakeFile = new PriteVik.branerexButton();
      this.lbName = new PriteVik.branerexLabel();
      this.lbDirectory = new PriteVik.branerexLabel();
      this.lbPath = new PriteVik.branerexLabel();
      this.tbName = new System.Windows.Forms.TextBox();
      this.tbPath = new System.Windows.Forms.TextBox();
      this.panelAntet.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelAntet
      // 
      this.panelAntet.Controls.Add(this.tbName);
      this.panelAntet.Controls.Add(this.tbPath);
      this.panelAntet.Controls.Add(this.lbPath);
      this.panelAntet.Controls.Add(this.pbClose);
      this.panelAntet.Controls.Add(this.pbUpload);
      this.panelAntet.Controls.Add(this.pbTakeFile);
      this.panelAntet.Controls.Add(this.lbName);
      this.panelAntet.Controls.Add(this.lbDirectory);
      this.panelAntet.Size = new System.Drawing.Size(464, 104);
      // 
      // pbClose
      // 
      this.pbClose.BranerexIntl = branerexButton.INTL.NONE;
      this.pbClose.Location = new System.Drawing.Point(384, 80);
      this.pbClose.Name = "pbClose";
      this.pbClose.Size = new System.Drawing.Size(72, 24);
      this.pbClose.TabIndex = 7;
      this.pbClose.Text = "Renunta";
      this.pbClose.UseVisualStyleBackColor = true;
      this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
      // 
      // pbUpload
      // 
      this.pbUpload.Enabled = false;
      this.pbUpload.BranerexIntl = branerexButton.INTL.NONE;
      this.pbUpload.Location = new System.Drawing.Point(304, 80);
      this.pbUpload.Name = "pbUpload";
      this.pbUpload.Size = new System.Drawing.Size(72, 24);
      this.pbUpload.TabIndex = 2;
      this.pbUpload.Text = "Incarca";
      this.pbUpload.UseVisualStyleBackColor = true;
      this.pbUpload.Click += new System.EventHandler(this.pbUpload_Click);
      // 
      // pbTakeFile
      // 
      this.pbTakeFile.BranerexIntl = branerexButton.INTL.NONE;
      this.pbTakeFile.Location = new System.Drawing.Point(384, 24);
      this.pbTakeFile.Name = "pbTakeFile";
      this.pbTakeFile.Size = new System.Drawing.Size(72, 24);
      this.pbTakeFile.TabIndex = 0;
      this.pbTakeFile.Text = "Searchl";
      this.pbTakeFile.UseVisualStyleBackColor = true;
      this.pbTakeFile.Click += new System.EventHandler(this.pbTakeFile_Click);
      // 
      // lbName
      // 
      this.lbName.AutoSize = true;
      this.lbName.BranerexIntl = branerexLabel.INTL.NONE;
      this.lbName.Location = new System.Drawing.Point(16, 72);
      this.lbName.Name = "lbName";
      this.lbName.Size = new System.Drawing.Size(37, 13);
      this.lbName.TabIndex = 3;
      this.lbName.Text = "Nume";
      // 
      // lbDirectory
      // 
      this.lbDirectory.AutoSize = true;
      this.lbDirectory.BranerexIntl = branerexLabel.INTL.NONE;
      this.lbDirectory.Location = new System.Drawing.Point(16, 16);
      this.lbDirectory.Name = "lbDirectory";
      this.lbDirectory.Size = new System.Drawing.Size(78, 13);
      this.lbDirectory.TabIndex = 4;
      this.lbDirectory.Text = "Fișierul de upload";
      // 
      // lbPath
      // 
      this.lbPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbPath.ForeColor = System.Drawing.Color.DarkRed;
      this.lbPath.BranerexIntl = branerexLabel.INTL.NONE;
      this.lbPath.Location = new System.Drawing.Point(16, 48);
      this.lbPath.Name = "lbPath";
      this.lbPath.Size = new System.Drawing.Size(200, 16);
      this.lbPath.TabIndex = 5;
      // 
      // tbName
      // 
      this.tbName.Location = new System.Drawing.Point(104, 72);
      this.tbName.Name = "tbName";
      this.tbName.Size = new System.Drawing.Size(352, 20);
      this.tbName.TabIndex = 6;
      // 
      // tbPath
      // 
      this.tbPath.Location = new System.Drawing.Point(104, 24);
      this.tbPath.Name = "tbPath";
      this.tbPath.Size = new System.Drawing.Size(272, 20);
      this.tbPath.TabIndex = 1;
      this.tbPath.Validated += new System.EventHandler(this.tbPath_Validated);
      // 
      // FUpload
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(464, 114);
      this.BranerexIntl = (int)branerexLabel.INTL.ROMANIAN_NO_DIACRITICS;
      this.Name = "FUpload";
      this.Text = "Incarca";
      this.Load += new System.EventHandler(this.FUpload_Load);
      this.panelAntet.ResumeLayout(false);
      this.panelAntet.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}

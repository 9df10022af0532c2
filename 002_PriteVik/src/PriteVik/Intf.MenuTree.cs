/*
 * Turns clicks on leaf nodes of the menu tree into actions of the main form: the colour form,
 * help, the about box, MDI window layout and closing, launching an external report program, or
 * opening a document. Menu commands are matched by comparing the node text with the text of the
 * matching menu items. Document nodes are looked up by NAME or TABCODE in DocumentsTable and
 * ModulesTable. Opening a document first sets the static fields modul, categorie, document,
 * documentcode and fileName, plus typeModule, and only then calls ViewDocument. Any exception is
 * shown in a message box and the loading state is reset.
 */
namespace PriteVik
{
  using System;
	using System.Data;
  using System.Drawing;
  using System.Drawing.Drawing2D;
	using System.Diagnostics;
	using System.Threading;
	using System.Windows.Forms;

  public partial class Intf : Base
  {
    /// <summary>
    /// Branches are tested in order and the first match wins, so a node whose text equals a menu
    /// item's text runs that command even if it also names a document.
    /// </summary>
    private void OnMenuNodeClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      bReports = false;
      try 
      {
        // Only leaf nodes act here; clicking a node that has children does nothing in this
        // handler.
        if ( e.Node.Nodes.Count > 0 ) return;

        // Clicks are ignored while blocked, that is when bBlock is true, no aliases are loaded,
        // and neither the downloading nor the loading panel is visible; with pDownloading and
        // pLoading hidden, aliases.Count 0 and bBlock true, the method returns at once.
        if ( !Intf.pDownloading.Visible && !Intf.pLoading.Visible && Intf.aliases.Count <= 0 && bBlock == true ) return;

        TreeNode tvNode = e.Node;
        
        if( Utils.StringEquals( tvNode.Text, ColorsMenuItem.Text ) )
        {
          // One colour form is reused; a new one is created only when none exists yet or the
          // previous one was closed and disposed.
          if ( formColor == null || formColor.IsDisposed ) formColor = new FColor(this);
          formColor.Show();
        }
        else if( Utils.StringEquals( tvNode.Text, HelpMenuItem.Text ) )
        {
          // The Help group entry itself has no action.
          return;
        }
        // Help
        else if( Utils.StringEquals( tvNode.Text, HelpContentsMenuItem.Text ) ) 
        {
          // Same block check as above, but without looking at the downloading panel.
          if ( !Intf.pLoading.Visible && Intf.aliases.Count <= 0 && bBlock == true ) return;

          // The help argument joins fixed markers with the server address and the port minus one,
          // so port 8080 appears as 8079.
          string sCodeHelp = "sz"                                  +
                                _screen.server_ip                     +
                                "lp"                                  +
                                ( _screen.server_port - 1 ).ToString()   +
                                "ln";

          // When Utils.basehelp is set, it is started as a separate program with the code as its
          // argument; otherwise the built-in HelpPage form is shown.
          if( !String.IsNullOrEmpty( Utils.basehelp ) )
          {
            System.Diagnostics.Process.Start( Utils.basehelp, sCodeHelp );
          }
          else
          {
            HelpPage helpPageForm = new HelpPage( sCodeHelp, Intf );
            helpPageForm.Show();
            helpPageForm.BringToFront();
          }
        }
        // View Type Panel
        else if( Utils.StringEquals( tvNode.Text, MenuHorizontalItem.Text ) ) 
        {
          // Both controls are flipped together, so the horizontal menu and the tree panel stay in
          // opposite states if they start that way.
          mnHorizontal.Visible = !mnHorizontal.Visible;
          pTV.Visible   = !pTV.Visible;
        }
        // Close
        else if( Utils.StringEquals( tvNode.Text, ExitMenuItem.Text ) ) 
        {
          Close();
        }
        // About
        else if( Utils.StringEquals( tvNode.Text, AboutMenuItem.Text ) ) 
        {
          if ( !Intf.pLoading.Visible && Intf.aliases.Count <= 0 && bBlock == true ) return;

          Despre despre = new Despre(Intf);
          despre.Show();
          despre.BringToFront();
        }
        else if( Utils.StringEquals( tvNode.Text, WindowMenuItem.Text ) )
        {
          return;
        }
        // Cascade
        else if( Utils.StringEquals( tvNode.Text, CascadeMenuItem.Text ) ) 
        {
          LayoutMdi( MdiLayout.Cascade );
        }
        // Tile Horizontal
        else if( Utils.StringEquals( tvNode.Text, TileHorizontalMenuItem.Text ) ) 
        {
          LayoutMdi( MdiLayout.TileHorizontal );
        }
        // Tile Vertical
        else if( Utils.StringEquals( tvNode.Text, TileVerticalMenuItem.Text ) ) 
        {
          LayoutMdi( MdiLayout.TileVertical );
        }
        // Close Current Page
        else if( Utils.StringEquals( tvNode.Text, CloseMenuItem.Text ) ) 
        {
          // Nothing happens when no MDI child is active.
          if ( ActiveMdiChild != null ) ActiveMdiChild.Close();
        }
        // Close All Pages
        else if( Utils.StringEquals( tvNode.Text, CloseAllMenuItem.Text ) ) 
        {
          // MdiChildren returns an array, so closing forms inside the loop does not disturb the
          // enumeration.
          foreach ( Form f in MdiChildren ) 
             f.Close();
        }
        // Minimize All Pages
        else if( Utils.StringEquals( tvNode.Text, MinimizeAllMenuItem.Text ) ) 
        {
          foreach ( Form f in MdiChildren ) 
             f.WindowState = FormWindowState.Minimized;
        }
        // Maximize All Pages
        else if( Utils.StringEquals( tvNode.Text, MaximizeAllMenuItem.Text ) ) 
        {
          foreach ( Form f in MdiChildren ) 
             f.WindowState = FormWindowState.Maximized;
        }
        else if( Utils.StringEquals( DocumentNames[tvNode.Text.Trim()], "DayPortal" ) && DocumentsTable.Select( String.Format( "NAME = '{0}'" , Utils.StrConv( tvNode.Text ) ) ).Length > 0 && tvNode.Parent != null )
        {
          // Reached for a child node whose DocumentNames entry is DayPortal and whose text matches
          // a NAME row in DocumentsTable; it starts the program at _processPath and embeds its
          // window.
          bReports = false;

          Process procReport = null;
          
          // Values are joined with "*|" in this fixed order, ending with the active interface's
          // client width and height.
          string sParams = _screen.logincode +
                                "*|" +
                                    _screen.loginname +
                                "*|" +
                                    _screen.loginpass +
                                "*|" +
                                    _screen.server_ip +
                                "*|" +
                                    _screen.server_port +
                                "*|" +
                                    _screen.exid +
                                "*|" +
                                    _screen.usrcode +
                                "*|" +
                                    ActiveInterface.ClientRectangle.Width +
                                "*|" +
                                    ActiveInterface.ClientRectangle.Height;
                                    
          // In tab mode each report gets its own tab keyed by the trimmed node text; clicking the
          // same node again only reselects that tab and starts no new process.
          if( Intf.bTabPage )
          {
            CurrentTabKey = tvNode.Text.Trim();

            if( !Intf.listTabPages.ContainsKey( CurrentTabKey ) )
            {
              procReport = Process.Start( _processPath, sParams );
              // WaitForInputIdle waits until the new process's message loop is idle, so its main
              // window exists before it is reparented.
              bool idleProcess = procReport.WaitForInputIdle();
              
              procReport.EnableRaisingEvents = true;
              // Exited fires only because EnableRaisingEvents was set to true first.
              procReport.Exited += new EventHandler( OnReportExited );
                  
              // Blocks the UI thread for nTabPageThread milliseconds to give the report window
              // more time to appear.
              Thread.Sleep( nTabPageThread );
                  
              BranerexTabPage = new TabPage( "[" + CurrentTabKey + "[" );
              // The tab keeps its Process in Tag so code holding the tab can reach the running
              // report.
              BranerexTabPage.Tag = procReport;
                  
              Intf.BranerexTabPage.ImageIndex = 2;
              BranerexTabPage.Font = new System.Drawing.Font( FontFamily.GenericSansSerif, 7.75F );
              BranerexTabPage.BackColor = Color.FromArgb( 243, 249, 254 );
    
              Intf.tcIntf.TabPages.Add( BranerexTabPage );
              // Registering the tab under CurrentTabKey is what lets the ContainsKey check find it
              // on the next click.
              Intf.listTabPages.Add( CurrentTabKey, Intf.BranerexTabPage );
              
              // Moves the report's main window into the tab page so it is shown inside it.
              SetParent( procReport.MainWindowHandle, Intf.BranerexTabPage.Handle );
            }
            else
            {
              Intf.BranerexTabPage = Intf.listTabPages[CurrentTabKey];
            }

            ActiveInterface.tcIntf.SelectedTab = BranerexTabPage;
          }
          else
          {
            procReport = Process.Start( _processPath, sParams );
            procReport.WaitForInputIdle();
            
            procReport.EnableRaisingEvents = true;
            procReport.Exited += new EventHandler( OnReportExited );
                
            Thread.Sleep( nTabPageThread );
            
            // Without tab mode, the report window is placed in the MDI client area instead.
            SetParent( procReport.MainWindowHandle, Intf.ClientHandle );
          }
              
          // Overwritten on every pass; when an existing tab is reselected, procReport is still
          // null and null is stored.
          Base.branerexIntf.procReport = procReport;
        }
        else if( tvNode.Parent == null && 
                  DocumentsTable.Select( String.Format( "NAME = '{0}'" , Utils.StrConv( tvNode.Text ), SelectedKey ) ).Length > 0 )
        {
          // Root node matched by NAME; Select returns the matching rows and [0] takes the first,
          // so no match throws and ends up in the catch block.
          Intf.modul = ModulesTable.Select( String.Format( "NAME = '{0}'", Utils.StrConv( tvNode.Text ) ) )[0]["XCODE"].ToString();
          Intf.categorie = ModulesTable.Select( String.Format( "NAME = '{0}'", Utils.StrConv( tvNode.Text ) ) )[0]["xcodeparent"].ToString();
          Intf.document = DocumentsTable.Select( String.Format( "NAME = '{0}'", Utils.StrConv( tvNode.Text ) ) )[0]["XCODE"].ToString();
          Intf.documentcode = DocumentsTable.Select( String.Format( "NAME = '{0}'", Utils.StrConv( tvNode.Text ) ) )[0]["UTILCOD"].ToString();
          
          // ResolveFileName must get the XCODE before document is replaced by its DocumentNames
          // value on the next line.
          Intf.fileName = ResolveFileName( Intf.document );
          Intf.document = DocumentNames[Intf.document];
          
          typeModule = DocumentsTable.Select( String.Format( "NAME = '{0}'", Utils.StrConv( tvNode.Text ) ) )[0]["mimetype"].ToString();
          
          CurrentTabKey = tvNode.Text;
          
          // If a tab with the same text is already open, it is selected and ViewDocument is not
          // called again.
          foreach( TabPage pg in tcIntf.TabPages )
          {
            if( Utils.StringEquals( pg.Text, CurrentTabKey ) ) 
            {
              tcIntf.SelectedTab = pg;
              return;
            }
          }
          
          ViewDocument( Intf.fileName );
        }
        else if( tvNode.Parent != null )
        {
          // Remaining child nodes are matched by TABCODE instead of NAME, and the file name is
          // resolved from the node text itself.
          Intf.document = DocumentNames[tvNode.Text];
          Intf.modul = DocumentsTable.Select( String.Format( "TABCODE = '{0}'", Utils.StrConv( tvNode.Text ) ) )[0]["XCODE"].ToString();
          Intf.categorie = DocumentsTable.Select( String.Format( "TABCODE = '{0}'", Utils.StrConv( tvNode.Text ) ) )[0]["xcodeparent"].ToString();
          Intf.documentcode = DocumentsTable.Select( String.Format( "TABCODE = '{0}'", Utils.StrConv( tvNode.Text ) ) )[0]["UTILCOD"].ToString();
          Intf.fileName = ResolveFileName( tvNode.Text );
          
          typeModule = DocumentsTable.Select( String.Format( "TABCODE = '{0}'", Utils.StrConv( tvNode.Text ) ) )[0]["mimetype"].ToString();
          
          CurrentTabKey = tvNode.Text;
      
          foreach( TabPage pg in tcIntf.TabPages )
          {
            if( Utils.StringEquals( pg.Text, CurrentTabKey ) ) 
            {
              tcIntf.SelectedTab = pg;
              return;
            }
          }
          
          ViewDocument( Intf.fileName );
        }
      }
      catch (Exception exce)
      {
        // On failure, aliases are cleared, bFirstBranerexData is reset and the cursor and loading
        // panel are restored, so the form leaves its loading state.
        DialogResult result = MessageBox.Show( exce.Message, Base.GetIntl( ConstantsBase.Attention_ ) );
        
        Intf.aliases.Clear();
        
        Base.bFirstBranerexData = false;
        
        Cursor.Current = Cursors.Default;
        Intf.pLoading.Visible = false;
        
        Refresh();
      }
    }

    /// <summary>
    /// Maps the key through DocumentNames, takes the first documents row with that XCODE and
    /// appends " @ " to its name; an empty match throws.
    /// </summary>
    private string ResolveFileName( string inXmlcode )
    {
      return documents.Select( string.Format( "XCODE = '{0}'", Utils.StrConv( DocumentNames[inXmlcode] ) ) )[0]["name"].ToString() + " @ ";
    }
    /// <summary>
    /// Same lookup as ResolveFileName, returning the item2 column.
    /// </summary>
    private string GetDocumentDescription( string inXmlcode )
    {
      return documents.Select( string.Format( "XCODE = '{0}'", Utils.StrConv( DocumentNames[inXmlcode] ) ) )[0]["item2"].ToString();
    }
    /// <summary>
    /// Same lookup, returning the item1 column.
    /// </summary>
    private string GetDocumentTitle( string inXmlcode )
    {
      return documents.Select( string.Format( "XCODE = '{0}'", Utils.StrConv( DocumentNames[inXmlcode] ) ) )[0]["item1"].ToString();
    }
  }
}

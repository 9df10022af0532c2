/*
 * Uploads, moves and deletes files in the example modules' file trees and checks the result in the
 * server's tables, in the folder where the server keeps uploaded files and in the tree itself. A
 * file goes in either by a direct branerexUpload call on the plain tree or by Drop, which selects
 * a folder of a tree list and raises OnDragDrop with a file-drop data object. Sample makes every
 * file in a fresh folder, ChangedOffUi checks that the progress label was only changed on the UI
 * thread, and Find walks tree-list nodes by their first column.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonTools;
using PriteVik;
using Xunit;

namespace PriteVik.Tests
{
    /// <summary>
    /// Uploads of the file trees of the example modules (ViewTreeFiles, ViewTreeListFiles, ViewTreeListDocument) against the server stand-in:
    /// the file is kept under its new key, the tree's row is stored and its node shows; the cancel stops the transfer; a locked file is
    /// refused and leaves the tree free. The files of the tree are moved and deleted from its menus.
    /// </summary>
    [Collection("App")]
    public class TreeUploadTests
    {
        /// <summary>
        /// Menu texts of the three documents, passed to app.Document.
        /// </summary>
        const string TreeFiles = "Files (tree)", TreeListFiles = "Files (tree list)", DocumentTree = "Categories (document tree)";
        readonly App app;

        public TreeUploadTests(App app)
        {
            this.app = app;
        }

        string Stored(string code)
        {
            // The server keeps each uploaded file under data/files in app.Dir, named by its key.
            return Path.Combine(app.Dir, "data", "files", code);
        }

        DataRow[] Rows(string table, string filter)
        {
            // The DataSet is shared with the server, so Select runs under its lock and returns the
            // rows found at that moment.
            lock (app.Server.Data)
                return app.Server.Data.Tables[table].Select(filter);
        }

        DataRow[] Server(string filter)
        {
            return Rows("repository", filter);
        }

        /// <summary>A file of this name holding its name, padded to the length given.</summary>
        string Sample(string name, int bytes)
        {
            // A new GUID folder per call keeps files of the same name apart across tests.
            string file = Path.Combine(app.Dir, "picked", Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "content of " + name);
            // SetLength only ever grows the file here: with bytes 10 the text is kept as written,
            // with 1572864 the file is padded to 1.5 MiB.
            using (FileStream stream = File.OpenWrite(file))
                stream.SetLength(Math.Max(bytes, stream.Length));
            return file;
        }

        /// <summary>Watches the label from now on: the function returned tells whether its text was changed off the UI thread.</summary>
        Func<bool> ChangedOffUi(Control label)
        {
            // The UI thread's id is read through app.Ui; the handler then flags any TextChanged
            // raised on another thread, and stays attached to the label.
            int ui = app.Ui(() => System.Threading.Thread.CurrentThread.ManagedThreadId);
            bool off = false;
            label.TextChanged += (sender, e) => off |= System.Threading.Thread.CurrentThread.ManagedThreadId != ui;
            return () => off;
        }

        /// <summary>Uploads a new file into the folder Contracts of the file tree and waits for its node; returns its key.</summary>
        string Uploaded(ViewTreeFiles view, string name)
        {
            string file = Sample(name, 10);
            string id = Guid.NewGuid().ToString().ToLower();
            // R02 is the folder Contracts, selected as the parent of the upload.
            Assert.True(app.WaitFor(() => view.tvView.Nodes.Find("R02", true).Length == 1), "the tree did not load");
            app.Ui(() =>
            {
                view.tvView.SelectedNode = view.tvView.Nodes.Find("R02", true).Single();
                view.branerexUpload(file, id);
            });
            Assert.True(app.WaitFor(() => view.tvView.Nodes.Find(id, true).Length == 1), "the node does not show");
            return id;
        }

        /// <summary>Drops a file on a folder of the tree list, as the Explorer's drag and drop does.</summary>
        void Drop(branerexTreeList list, string folder, string file)
        {
            app.Ui(() =>
            {
                // The folder node is made the only selection and the focused node, and the value
                // of its key field is copied to BranerexValueKey before the drop.
                Node node = Find(list, list.Nodes, folder);
                list.NodesSelection.Clear();
                list.NodesSelection.Add(node);
                list.FocusedNode = node;
                list.BranerexValueKey = node[list.BranerexFieldKey].ToString();
            });
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { file });
            // OnDragDrop is protected on Control, so it is raised by reflection with Move as both
            // allowed and chosen effect; Later is used because a failed upload answers with a box.
            app.Later(() => typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(list, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) }));
        }

        /// <summary>
        /// Depth-first search for the first node whose first column equals name; returns null when
        /// no node matches.
        /// </summary>
        static Node Find(branerexTreeList list, NodeCollection nodes, string name)
        {
            foreach (Node node in nodes)
            {
                if (Convert.ToString(node[0]) == name)
                    return node;
                Node found = Find(list, node.Nodes, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void AFileDroppedOnAFolderOfTheTreeListIsKeptAndShowsAsItsNode()
        {
            ViewTreeListFiles view = (ViewTreeListFiles)app.Document(TreeListFiles);
            // The tree can be seen where it lies: the control at its middle is the tree, and the toolbar ends above it.
            Assert.True(app.Ui(() =>
            {
                // Walks down the visible children at the tree's screen middle until it reaches
                // tlView or finds no child; the tree must be reached and the toolbar's bottom must
                // not pass below the tree's top.
                System.Drawing.Point middle = view.tlView.PointToScreen(new System.Drawing.Point(view.tlView.Width / 2, view.tlView.Height / 2));
                Control at = view;
                while (at != view.tlView && at.GetChildAtPoint(at.PointToClient(middle), GetChildAtPointSkip.Invisible) != null)
                    at = at.GetChildAtPoint(at.PointToClient(middle), GetChildAtPointSkip.Invisible);
                return at == view.tlView && view.paneltoolbar.RectangleToScreen(view.paneltoolbar.ClientRectangle).Bottom <= view.tlView.RectangleToScreen(view.tlView.ClientRectangle).Top;
            }), "the tree is hidden");
            // 1572864 bytes is 1.5 × 1024 × 1024, which the server stores as size 1.5.
            string file = Sample("contract one.txt", 1572864);
            Func<bool> offUi = ChangedOffUi(view.lblUploadingView);
            Drop(view.tlView, "Contracts", file);
            DataRow row = null;
            Assert.True(app.WaitFor(() => (row = Server("name = 'contract one.txt'").SingleOrDefault()) != null), "the row was not stored");
            string id = row["fileid"].ToString();
            Assert.Equal("R02", row["parinte"]);
            // FilePath keeps the full local path of the dropped file.
            Assert.Equal(file, row["FilePath"]);
            Assert.Equal(1.5m, row["size"]);
            Assert.True(File.Exists(Stored(id)), "the file was not kept");
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Stored(id)));
            Assert.True(app.WaitFor(() => Rows("branerexFilesIntl", "branerexKey = '" + id + "'").Length == 1), "the file's text row was not stored");
            // The node shows only once the view's own table holds the row.
            Assert.True(app.WaitFor(() => view.BranerexTableList.Select("fileid = '" + id + "'").Length == 1 && Find(view.tlView, view.tlView.Nodes, "contract one.txt") != null), "the node does not show");
            Assert.True(app.WaitFor(() => !view.pUploadOnTree.Visible && view.tlView.Enabled), "the tree stays blocked");
            Assert.False(offUi(), "the upload changed its label off the UI thread");
        }

        [Fact]
        public void ALockedFileDroppedOnTheTreeListIsNotUploadedAndLeavesTheTreeFree()
        {
            ViewTreeListFiles view = (ViewTreeListFiles)app.Document(TreeListFiles);
            string file = Sample("open contract.txt", 10);
            // FileShare.None locks the file for the whole using block, so the upload cannot read
            // it and a box naming the file is shown.
            using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Drop(view.tlView, "Contracts", file);
                Assert.Contains(file, app.Answer(DialogResult.OK));
            }
            // Base.bUploading is static and must be false again once the refused upload is over.
            Assert.True(app.WaitFor(() => !view.pUploadOnTree.Visible && view.tlView.Enabled && !Base.bUploading), "the tree stays blocked");
            Assert.Empty(Server("name = 'open contract.txt'"));
        }

        [Fact]
        public void TheCancelOfTheTreeListStopsTheTransferAndAddsNoRow()
        {
            ViewTreeListFiles view = (ViewTreeListFiles)app.Document(TreeListFiles);
            // At 400 MiB the transfer is still running when cancel is clicked.
            string file = Sample("big archive.bin", 400 * 1024 * 1024);
            Drop(view.tlView, "Documents", file);
            Assert.True(app.WaitFor(() => view.pUploadOnTree.Visible && view.lblUploadingView.Text == "Sending to server"), "the upload did not start");
            Label cancel = App.Find<Label>(view.pUploadOnTree, "btnCancelUpload");
            // btnCancelUpload is a Label, so its click is raised through the protected OnClick;
            // the confirmation box is answered Yes.
            app.Later(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(cancel, new object[] { EventArgs.Empty }));
            app.Answer(DialogResult.Yes);
            // The transfer counts as stopped once the panel is hidden and the http component is
            // idle again.
            Assert.True(app.WaitFor(() => !view.pUploadOnTree.Visible && app.Intf.httpUploadDownload.State == wodHttpDLXComLib.HttpStates.eHttpIdle), "the transfer did not stop");
            // The two-second wait gives a late row time to appear before checking none was added.
            System.Threading.Thread.Sleep(2000);
            Assert.Empty(Server("name = 'big archive.bin'"));
            Assert.False(app.Ui(() => Find(view.tlView, view.tlView.Nodes, "big archive.bin") != null));
            File.Delete(file);
            // The copies left in the startup folder with the _Upload suffix are deleted along with
            // the sample.
            foreach (string copy in Directory.GetFiles(Intf.ApplicationStartupPath, "*_Upload"))
                File.Delete(copy);
        }

        [Fact]
        public void AFileUploadedIntoTheTreeIsKeptAndShowsAsANodeOfTheFolder()
        {
            ViewTreeFiles view = (ViewTreeFiles)app.Document(TreeFiles);
            string file = Sample("offer.txt", 10);
            string id = Guid.NewGuid().ToString().ToLower();
            Assert.True(app.WaitFor(() => view.tvView.Nodes.Find("R02", true).Length == 1), "the tree did not load");
            Func<bool> offUi = ChangedOffUi(view.lblUploadingView);
            app.Ui(() =>
            {
                view.tvView.SelectedNode = view.tvView.Nodes.Find("R02", true).Single();
                view.branerexUpload(file, id);
            });
            DataRow row = null;
            Assert.True(app.WaitFor(() => (row = Server("fileid = '" + id + "'").SingleOrDefault()) != null), "the row was not stored");
            Assert.Equal("R02", row["parinte"]);
            Assert.Equal("offer.txt", row["name"]);
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Stored(id)));
            // In the plain tree the node's Name is the file key and its Text the file name.
            Assert.True(app.WaitFor(() => view.tvView.Nodes.Find(id, true).Length == 1 && view.tvView.Nodes.Find(id, true)[0].Text == "offer.txt"), "the node does not show");
            Assert.False(offUi(), "the upload changed its label off the UI thread");
        }

        [Fact]
        public void ALockedFileIsNotUploadedIntoTheTreeAndTheUserIsTold()
        {
            ViewTreeFiles view = (ViewTreeFiles)app.Document(TreeFiles);
            string file = Sample("open offer.txt", 10);
            string id = Guid.NewGuid().ToString().ToLower();
            using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                app.Ui(() => view.branerexUpload(file, id));
                Assert.Contains(file, app.Answer(DialogResult.OK));
            }
            // Base.bUploading must be back to false after the refused upload.
            Assert.True(app.WaitFor(() => !Base.bUploading), "the upload stays set");
            Assert.Empty(Server("fileid = '" + id + "'"));
        }

        [Fact]
        public void AFileDeletedFromTheTreeIsGoneFromTheServerAndTheTree()
        {
            ViewTreeFiles view = (ViewTreeFiles)app.Document(TreeFiles);
            string id = Uploaded(view, "old offer.txt");
            app.Ui(() => view.tvView.SelectedNode = view.tvView.Nodes.Find(id, true).Single());
            // btnDelete asks for confirmation, so it is clicked through Later and answered Yes.
            app.Later(() => App.Find<ToolStrip>(view, "tsMenu").Items["btnDelete"].PerformClick());
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => Server("fileid = '" + id + "'").Length == 0), "the row was not deleted");
            Assert.True(app.WaitFor(() => view.tvView.Nodes.Find(id, true).Length == 0), "the node still shows");
        }

        [Fact]
        public void AFileCutAndPastedOnAnotherFolderOfTheTreeMovesThere()
        {
            ViewTreeFiles view = (ViewTreeFiles)app.Document(TreeFiles);
            string id = Uploaded(view, "moved offer.txt");
            app.Ui(() => view.tvView.SelectedNode = view.tvView.Nodes.Find(id, true).Single());
            // app.ClickContextMenu clicks the named item of the tree's context menu; cutting the
            // file and pasting on R01 moves it there.
            app.ClickContextMenu(view.tvView, "tsmCut");
            app.Ui(() => view.tvView.SelectedNode = view.tvView.Nodes.Find("R01", true).Single());
            app.ClickContextMenu(view.tvView, "tsmPaste");
            Assert.True(app.WaitFor(() => Server("fileid = '" + id + "' and parinte = 'R01'").Length == 1), "the move was not stored");
            // The node must also sit under R01 in the tree.
            Assert.Equal("R01", app.Ui(() => view.tvView.Nodes.Find(id, true).Single().Parent.Name));
        }

        [Fact]
        public void AFileDroppedOnAGroupOfTheDocumentTreeIsKeptAndShowsAsItsNode()
        {
            ViewTreeListDocument view = (ViewTreeListDocument)app.Document(DocumentTree);
            Assert.True(app.WaitFor(() => Find(view.tlView, view.tlView.Nodes, "Fruit") != null), "the tree did not load");
            string file = Sample("price list.txt", 10);
            Func<bool> offUi = ChangedOffUi(view.lblUploadingView);
            Drop(view.tlView, "Fruit", file);
            DataRow row = null;
            // In the document tree an upload is a row of categories keyed by categoryid with
            // parent C02 for Fruit, plus an ADMI_ADJUNTOS row naming the file by its full local
            // path in both FIELNAME and FIELFILE.
            Assert.True(app.WaitFor(() => (row = Rows("categories", "name = 'price list.txt'").SingleOrDefault()) != null), "the row was not stored");
            string id = row["categoryid"].ToString();
            Assert.Equal("C02", row["parinte"]);
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Stored(id)));
            Assert.True(app.WaitFor(() => Rows("ADMI_ADJUNTOS", "FIELID = '" + id + "'").Length == 1), "the attachment row was not stored");
            DataRow attachment = Rows("ADMI_ADJUNTOS", "FIELID = '" + id + "'").Single();
            Assert.Equal(file, attachment["FIELNAME"]);
            Assert.Equal(file, attachment["FIELFILE"]);
            Assert.True(app.WaitFor(() => Find(view.tlView, view.tlView.Nodes, "price list.txt") != null), "the node does not show");
            Assert.True(app.WaitFor(() => !view.pUploadOnTree.Visible && view.tlView.Enabled), "the tree stays blocked");
            Assert.False(offUi(), "the upload changed its label off the UI thread");
        }

        [Fact]
        public void ALockedFileDroppedOnTheDocumentTreeIsNotUploadedAndLeavesTheTreeFree()
        {
            ViewTreeListDocument view = (ViewTreeListDocument)app.Document(DocumentTree);
            Assert.True(app.WaitFor(() => Find(view.tlView, view.tlView.Nodes, "Fruit") != null), "the tree did not load");
            string file = Sample("open price list.txt", 10);
            using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Drop(view.tlView, "Fruit", file);
                Assert.Contains(file, app.Answer(DialogResult.OK));
            }
            // The tree must be usable again, the static upload flag cleared and no categories row
            // added.
            Assert.True(app.WaitFor(() => !view.pUploadOnTree.Visible && view.tlView.Enabled && !Base.bUploading), "the tree stays blocked");
            Assert.Empty(Rows("categories", "name = 'open price list.txt'"));
        }
    }
}

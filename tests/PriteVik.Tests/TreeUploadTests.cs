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
    /// Uploads of the file trees of the example module (ViewTreeListFiles) against the server stand-in:
    /// the file is kept under its new key, the tree's row is stored and its node shows; the cancel stops the transfer.
    /// </summary>
    [Collection("App")]
    public class TreeUploadTests
    {
        const string TreeListFiles = "Files (tree list)";
        readonly App app;

        public TreeUploadTests(App app)
        {
            this.app = app;
        }

        string Stored(string code)
        {
            return Path.Combine(app.Dir, "data", "files", code);
        }

        DataRow[] Server(string filter)
        {
            lock (app.Server.Data)
                return app.Server.Data.Tables["repository"].Select(filter);
        }

        /// <summary>A file of this name holding its name, padded to the length given.</summary>
        string Sample(string name, int bytes)
        {
            string file = Path.Combine(app.Dir, "picked", Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "content of " + name);
            using (FileStream stream = File.OpenWrite(file))
                stream.SetLength(Math.Max(bytes, stream.Length));
            return file;
        }

        /// <summary>Drops files on the tree list's selected folder, as the Explorer's drag and drop does.</summary>
        void Drop(ViewTreeListFiles view, string folder, string file)
        {
            app.Ui(() =>
            {
                Node node = Find(view.tlView, view.tlView.Nodes, folder);
                view.tlView.NodesSelection.Clear();
                view.tlView.NodesSelection.Add(node);
                view.tlView.FocusedNode = node;
                view.tlView.BranerexValueKey = node[view.tlView.BranerexFieldKey].ToString();
            });
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { file });
            app.Later(() => typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(view.tlView, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) }));
        }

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
            string file = Sample("contract one.txt", 10);
            Drop(view, "Contracts", file);
            DataRow row = null;
            Assert.True(app.WaitFor(() => (row = Server("name = 'contract one.txt'").SingleOrDefault()) != null), "the row was not stored");
            string id = row["fileid"].ToString();
            Assert.Equal("R02", row["parinte"]);
            Assert.Equal(file, row["FilePath"]);
            Assert.True(File.Exists(Stored(id)), "the file was not kept");
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Stored(id)));
            Assert.True(app.WaitFor(() => { lock (app.Server.Data) return app.Server.Data.Tables["branerexFilesIntl"].Select("branerexKey = '" + id + "'").Length == 1; }), "the file's text row was not stored");
            Assert.True(app.WaitFor(() => view.BranerexTableList.Select("fileid = '" + id + "'").Length == 1 && Find(view.tlView, view.tlView.Nodes, "contract one.txt") != null), "the node does not show");
        }

        [Fact]
        public void TheCancelOfTheTreeListStopsTheTransferAndAddsNoRow()
        {
            ViewTreeListFiles view = (ViewTreeListFiles)app.Document(TreeListFiles);
            string file = Sample("big archive.bin", 400 * 1024 * 1024);
            Drop(view, "Documents", file);
            Assert.True(app.WaitFor(() => view.pUploadOnTree.Visible && view.lblUploadingView.Text == "Sending to server"), "the upload did not start");
            Label cancel = App.Find<Label>(view.pUploadOnTree, "btnCancelUpload");
            app.Later(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(cancel, new object[] { EventArgs.Empty }));
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => !view.pUploadOnTree.Visible && app.Intf.httpUploadDownload.State == wodHttpDLXComLib.HttpStates.eHttpIdle), "the transfer did not stop");
            System.Threading.Thread.Sleep(2000);
            Assert.Empty(Server("name = 'big archive.bin'"));
            Assert.False(app.Ui(() => Find(view.tlView, view.tlView.Nodes, "big archive.bin") != null));
            File.Delete(file);
            foreach (string copy in Directory.GetFiles(Intf.ApplicationStartupPath, "*_Upload"))
                File.Delete(copy);
        }
    }
}

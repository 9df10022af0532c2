/*
 * Drives the attachment commands of the Products view through its UI and checks their results on
 * app.Server: a stored file lies in data/files/<code>, and the product rows name it. Every file
 * passes through the file dialog form, which Pick answers, and the tests wait until the progress
 * panel pUD is hidden and Base.bUploading is false. UploadHeldOpen and DownloadLost cause failures
 * by locking or moving a file, then check the message the user gets. The export tests press a View
 * button, save under a fresh path and read the PDF, the xlsx (unpacked with XZip) or the HTML that
 * was written.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PriteVik;
using Xunit;

namespace PriteVik.Tests
{
    /// <summary>
    /// Files of a record of the example module (its grid view, its editor, the Files form, FUpload), against the server stand-in;
    /// the progress of an upload; the exports of a view.
    /// </summary>
    [Collection("App")]
    public class FileTests
    {
        readonly App app;
        readonly ViewGrid grid;

        public FileTests(App app)
        {
            this.app = app;
            // Each test opens the Products document, and the cast throws if its tab shows some
            // other kind of form.
            grid = (ViewGrid)app.Document("Products");
        }

        string Stored(string code)
        {
            // The server keeps each file under its code: a row's key such as P001 for a row
            // attachment, or the branerexKey that the Files form lists.
            return Path.Combine(app.Dir, "data", "files", code);
        }

        DataRow Product(string id)
        {
            // Single throws unless exactly one row has the id, so a missing product fails the test
            // at once.
            lock (app.Server.Data)
                return app.Server.Data.Tables["products"].Select("productid = '" + id + "'").Single();
        }

        string Sample(string name, string text)
        {
            // Each sample gets a new folder, so a name used twice (P001 note.txt) still gives two
            // separate files and never reuses one that is held open.
            string file = Path.Combine(app.Dir, "picked", Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>A file that a download wrote under the current folder's PSGTMP (the code names it with a new guid before the file's name).</summary>
        static string Downloaded(string name)
        {
            string folder = Path.Combine(Directory.GetCurrentDirectory(), "PSGTMP");
            // The "*" pattern matches any prefix before the name, and the newest file wins; null
            // when the folder does not exist yet. Callers take this value before a download and
            // wait for it to change, so an older copy does not count.
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*" + name).OrderBy(File.GetLastWriteTime).LastOrDefault() : null;
        }

        /// <summary>Answers the open or save dialog that the code shows: this file, then Open/Save.</summary>
        void Pick(string file)
        {
            Form dialog = null;
            // The file dialog is found by the type of its form, so open and save dialogs are
            // handled alike.
            Assert.True(app.WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")) != null), "no file dialog");
            // The file name box is the one editable combo of exactly type ComboBox, and Single
            // throws if the dialog shows none or more than one.
            app.Ui(() => App.All(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file);
            // The click is queued with Later because closing the dialog lets the caller's code go
            // on, and that code may open further modal forms.
            app.Later(() => App.All(dialog).OfType<Button>().Single(b => b.Text == "Open" || b.Text == "Save").PerformClick());
            Assert.True(app.WaitFor(() => !dialog.Visible), "the file dialog stayed open");
        }

        void Click(Control form, string item)
        {
            // The item is searched by name across every tool strip in the form, and Single throws
            // if there is no item or more than one.
            app.Later(() => App.All(form).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == item).PerformClick());
        }

        void Select(string id)
        {
            // The current cell goes to the name column of the row, which selects the row the
            // toolbar commands act on.
            app.Ui(() => grid.gridView.CurrentCell = grid.gridView.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["productid"].Value.ToString() == id).Cells["name"]);
        }

        /// <summary>The View toolbar's Upload on a row: the file picked is sent, kept under the row's key, and the row's attachment columns name it.</summary>
        string UploadOnGrid(string id, string text)
        {
            string file = Sample(id + " note.txt", text);
            Select(id);
            Click(grid, "btnUploadFile");
            Pick(file);
            // branerex_Attachement holds only the file's name, "P001 note.txt" here, while
            // branerex_AttachementLong holds the full path.
            Assert.True(app.WaitFor(() => File.Exists(Stored(id)) && Product(id)["branerex_Attachement"].ToString() == id + " note.txt"), "the upload did not reach the server");
            return file;
        }

        /// <summary>An upload command given a file that another program holds open: its copy fails; returns the message that tells it, answered.</summary>
        string UploadHeldOpen(Control form, string item, string file)
        {
            // FileShare.None keeps the program from reading the file, and the message is answered
            // while the handle is still open; it is released when the using block ends.
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                Click(form, item);
                Pick(file);
                return app.Answer(DialogResult.OK);
            }
        }

        /// <summary>
        /// A download while the server has lost the file (moved away meanwhile): returns the message that tells it, answered.
        /// An exception that escapes meanwhile (it would end the program) fails the test.
        /// </summary>
        string DownloadLost(string code, Action download, BaseFiles form)
        {
            Exception escaped = null;
            // The handler is added before the file is moved and removed in finally, so it only
            // covers this download.
            UnhandledExceptionEventHandler record = (sender, e) => escaped = (Exception)e.ExceptionObject;
            AppDomain.CurrentDomain.UnhandledException += record;
            // Moving the stored file away leaves the server without it while the row still names
            // it.
            File.Move(Stored(code), Stored(code) + ".away");
            try
            {
                download();
                string message = app.Answer(DialogResult.OK);
                Assert.True(app.WaitFor(() => !form.pUD.Visible));
                // The result is ignored: this only gives an escaping exception up to 2 s to appear
                // before escaped is checked.
                app.WaitFor(() => escaped != null, 2000);
                Assert.Null(escaped);
                return message;
            }
            finally
            {
                // The file is moved back even when an assertion fails, so later tests find it in
                // place.
                File.Move(Stored(code) + ".away", Stored(code));
                AppDomain.CurrentDomain.UnhandledException -= record;
            }
        }

        [Fact]
        public void AFileUploadedFromTheGridIsKeptUnderTheRowsKeyAndNamedInItsRow()
        {
            // The row's attachment value is taken before the failed upload, to show that the
            // failure left it unchanged.
            object named = app.Ui(() => grid.BranerexTableList.Select("productid = 'P001'").Single()["branerex_Attachement"]);
            Select("P001");
            Assert.Contains("P001 note.txt", UploadHeldOpen(grid, "btnUploadFile", Sample("P001 note.txt", "first attachment")));
            // The static Base.bUploading flag must fall back as well as the panel hiding, or the
            // failed upload would still count as under way.
            Assert.True(app.WaitFor(() => !grid.pUD.Visible && !Base.bUploading), "the failed upload stayed under way");
            Assert.Equal(named, app.Ui(() => grid.BranerexTableList.Select("productid = 'P001'").Single()["branerex_Attachement"]));

            // The second upload uses a new sample of the same name in another folder, now not held
            // open.
            string file = UploadOnGrid("P001", "first attachment");
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Stored("P001")));
            Assert.Equal(file, Product("P001")["branerex_AttachementLong"]);
            Assert.Equal("P001 note.txt", app.Ui(() => grid.BranerexTableList.Select("productid = 'P001'").Single()["branerex_Attachement"]));
            // After a finished upload, the progress bar is left at 100.
            Assert.Equal(100, app.Ui(() => grid.pbUD.Value));
            Assert.False(app.Ui(() => grid.pUD.Visible));
        }

        [Fact]
        public void AFileDownloadedFromTheGridComesBackByteForByte()
        {
            // The text holds a CRLF line end, so a byte comparison also shows that the line ends
            // come back unchanged.
            string file = UploadOnGrid("P002", "second attachment\r\nwith two lines");
            string before = Downloaded("P002 note.txt");
            Click(grid, "btnDownloadFile");
            string downloaded = null;
            Assert.True(app.WaitFor(() => (downloaded = Downloaded("P002 note.txt")) != before && !grid.pUD.Visible), "nothing was downloaded");
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(downloaded));
        }

        [Fact]
        public void AFileDeletedFromTheGridIsGoneFromTheServerAndItsRow()
        {
            UploadOnGrid("P003", "third attachment");
            // btnPaste is the View button that removes the row's attachment, after a confirmation
            // that Yes answers.
            Click(grid, "btnPaste");
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => !File.Exists(Stored("P003")) && Product("P003")["branerex_Attachement"].ToString() == ""), "the file is still on the server");
            // The server's column is emptied to "", while the view's own row gets DBNull.
            Assert.True(app.WaitFor(() => grid.BranerexTableList.Select("productid = 'P003'").Single()["branerex_Attachement"] == DBNull.Value));
        }

        /// <summary>The editor of a row (Products : BaseEntityFiles), opened by a double click on the row.</summary>
        BaseEntityFiles Editor(string id)
        {
            Select(id);
            // Invokes the protected OnCellDoubleClick with the current cell's column and row,
            // which raises CellDoubleClick as a real double click would.
            app.Ui(() => typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid.gridView, new object[] { new DataGridViewCellEventArgs(grid.gridView.CurrentCell.ColumnIndex, grid.gridView.CurrentCell.RowIndex) }));
            // Open returns the newest open BaseEntityFiles and fails the test with a list of the
            // open forms if none appears.
            BaseEntityFiles editor = app.Open<BaseEntityFiles>();
            Assert.True(app.WaitFor(() => editor.Visible));
            return editor;
        }

        /// <summary>Closes an editor as its window's close does: the code asks first.</summary>
        void Close(BaseEntityFiles editor)
        {
            // Close is queued because the editor asks before closing, and that message box is
            // modal.
            app.Later(() => editor.Close());
            app.Answer(DialogResult.Yes);
            // Either outcome counts as closed: the form may be disposed or only hidden.
            Assert.True(app.WaitFor(() => editor.IsDisposed || !editor.Visible));
        }

        [Fact]
        public void TheEditorsAttachmentCommandsUploadDownloadAndRemoveTheRowsFile()
        {
            BaseEntityFiles editor = Editor("P004");
            string file = Sample("P004 offer.txt", "offer for dates");
            Assert.Contains("P004 offer.txt", UploadHeldOpen(editor, "cmdUpload", file));
            Assert.True(app.WaitFor(() => !editor.pUD.Visible && !Base.bUploading), "the failed upload stayed under way");
            // WaitFor must come back false: for 2 s the row must not name the file whose upload
            // failed.
            Assert.False(app.WaitFor(() => Product("P004")["branerex_Attachement"].ToString() != "", 2000), "the row names a file that was not sent");
            Click(editor, "cmdUpload");
            Pick(file);
            Assert.True(app.WaitFor(() => File.Exists(Stored("P004")) && Product("P004")["branerex_AttachementLong"].ToString() == file), "the upload did not reach the server");
            Assert.Equal("P004 offer.txt", Product("P004")["branerex_Attachement"]);
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Stored("P004")));

            string before = Downloaded("P004 offer.txt");
            Click(editor, "cmdDownload");
            string downloaded = null;
            Assert.True(app.WaitFor(() => (downloaded = Downloaded("P004 offer.txt")) != before && !editor.pUD.Visible), "nothing was downloaded");
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(downloaded));
            // The expected text is the localized message and caption joined by "|", the same shape
            // that Answer returns.
            Assert.Equal(Base.GetIntl(ConstantsBase.Download_failed__File_not_exist_) + "|" + Base.GetIntl(ConstantsBase.Attention_), DownloadLost("P004", () => Click(editor, "cmdDownload"), editor));

            Click(editor, "cmdRemoveDoc");
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => !File.Exists(Stored("P004")) && Product("P004")["branerex_Attachement"].ToString() == ""), "the file is still on the server");
            Close(editor);
        }

        Files OpenFiles(BaseEntityFiles editor)
        {
            // The count is taken first, so the wait is for one more Files form than before, loaded
            // once Intf.aliases is empty, as App.Document also waits.
            int open = app.Ui(() => Application.OpenForms.OfType<Files>().Count());
            Click(editor, "cmdAddDoc");
            Assert.True(app.WaitFor(() => Application.OpenForms.OfType<Files>().Count() > open && app.Intf.aliases.Count == 0), "the Files form did not open");
            return app.Open<Files>();
        }

        static DataGridView List(Files files)
        {
            return App.Find<branerexDataGridView>(files, "branerexDataGridView1");
        }

        [Fact]
        public void TheFilesFormListsAttachesOpensAndRemovesTheFilesOfARowsFolder()
        {
            BaseEntityFiles editor = Editor("P005");
            Files files = OpenFiles(editor);
            // P005 is not used by any other test, so its Files form starts with an empty list.
            Assert.Equal(0, app.Ui(() => List(files).Rows.Count));
            string file = Sample("contract.txt", "the contract of eggs");
            Assert.Contains("contract.txt", UploadHeldOpen(files, "tsbtnAttachFile", file));
            Assert.True(app.WaitFor(() => !files.pUD.Visible && !Base.bUploading), "the failed upload stayed under way");
            Assert.Equal(0, app.Ui(() => List(files).Rows.Count));
            Click(files, "tsbtnAttachFile");
            Pick(file);
            Assert.True(app.WaitFor(() => List(files).Rows.Count == 1), "the file was not listed");
            // The listed file's branerexKey is the code it is stored under on the server.
            string code = app.Ui(() => List(files).Rows[0].Cells["branerexKey"].Value.ToString());
            string folder = null;
            // Attaching the first file gives the row a folder id in branerex_ID_Files.
            Assert.True(app.WaitFor(() => (folder = Product("P005")["branerex_ID_Files"].ToString()) != ""), "the row does not name its folder");
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Stored(code)));
            // The server keeps the attachment in three tables: its shown name in BranerexFiles,
            // its link to the folder in PriteVikFiles and one row for the folder in
            // PriteVikFilesLinks.
            lock (app.Server.Data)
            {
                Assert.Equal("contract.txt", app.Server.Data.Tables["BranerexFiles"].Select("branerexKey = '" + code + "'").Single()["DisplayText"]);
                Assert.Equal(folder, app.Server.Data.Tables["PriteVikFiles"].Select("priteVikFilesLink = '" + code + "'").Single()["branerexBranerexFolderID"]);
                Assert.Single(app.Server.Data.Tables["PriteVikFilesLinks"].Select("branerexKey = '" + folder + "'"));
            }
            app.Ui(() => files.Close());

            // A new Files form must read the file back from the server, which shows that it was
            // stored and not only listed.
            files = OpenFiles(editor);
            Assert.True(app.WaitFor(() => List(files).Rows.Count == 1), "the Files form does not list the file it kept");
            Assert.Equal("contract.txt", app.Ui(() => List(files).Rows[0].Cells["DisplayText"].Value));

            // This download lands in the current folder under the file's own name, not in PSGTMP
            // with a guid, so any old copy is deleted first for File.Exists to mean a new one.
            string downloaded = Path.Combine(Directory.GetCurrentDirectory(), "contract.txt");
            File.Delete(downloaded);
            Action openLink = () => app.Ui(() =>
            {
                DataGridView list = List(files);
                files.Activate();
                list.Focus();
                list.CurrentCell = list.Rows[0].Cells["LinkFile"];
                // Invokes the protected OnCellContentClick on the LinkFile cell of row 0, which
                // raises CellContentClick as a click on the link would; the whole step is an
                // Action because it runs three times.
                typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(list, new object[] { new DataGridViewCellEventArgs(list.Columns["LinkFile"].Index, 0) });
            });
            openLink();
            Assert.True(app.WaitFor(() => File.Exists(downloaded) && !files.pUD.Visible), "the file was not downloaded");
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(downloaded));
            // The copy kept open by another program: the new one cannot be written there, and the user is told.
            using (new FileStream(downloaded, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                openLink();
                Assert.Contains("contract.txt", app.Answer(DialogResult.OK));
            }
            // The failed write must also end the download, with the progress panel hidden again.
            Assert.True(app.WaitFor(() => !files.pUD.Visible));
            Assert.Equal(Base.GetIntl(ConstantsBase.Download_failed__File_not_exist_) + "|" + Base.GetIntl(ConstantsBase.Attention_), DownloadLost(code, openLink, files));

            Click(files, "tsbtnRemove");
            app.Answer(DialogResult.Yes);
            // With its only file removed, the row's branerex_ID_Files goes back to "".
            Assert.True(app.WaitFor(() => !File.Exists(Stored(code)) && Product("P005")["branerex_ID_Files"].ToString() == ""), "the file is still kept");
            Assert.Equal(0, app.Ui(() => List(files).Rows.Count));
            lock (app.Server.Data)
            {
                Assert.Empty(app.Server.Data.Tables["BranerexFiles"].Select("branerexKey = '" + code + "'"));
                Assert.Empty(app.Server.Data.Tables["PriteVikFiles"].Select("priteVikFilesLink = '" + code + "'"));
                Assert.Empty(app.Server.Data.Tables["PriteVikFilesLinks"].Select("branerexKey = '" + folder + "'"));
            }
            app.Ui(() => files.Close());
            Close(editor);
        }

        [Fact]
        public void TheFilesFormOfAViewAttachesAndRemovesAFileOfItsRow()
        {
            // The Files form is built straight over the view for row P002 and started by
            // BranerexStart; a DataSource on its list shows that loading has finished.
            Files files = app.Ui(() => { Files f = new Files(grid, "P002", "Bread", string.Empty); f.Show(); f.BranerexStart(); return f; });
            Assert.True(app.WaitFor(() => List(files).DataSource != null && app.Intf.aliases.Count == 0), "the Files form did not load");
            Click(files, "tsbtnAttachFile");
            Pick(Sample("delivery.txt", "the delivery of bread"));
            Assert.True(app.WaitFor(() => List(files).Rows.Count == 1), "the file was not listed");
            string code = app.Ui(() => List(files).Rows[0].Cells["branerexKey"].Value.ToString());
            string folder = null;
            Assert.True(app.WaitFor(() => (folder = Product("P002")["branerex_ID_Files"].ToString()) != ""), "the row does not name its folder");

            // The listed file's row is made current so that Remove acts on it.
            app.Ui(() => List(files).CurrentCell = List(files).Rows[0].Cells["Format"]);
            Click(files, "tsbtnRemove");
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => !File.Exists(Stored(code)) && Product("P002")["branerex_ID_Files"].ToString() == ""), "the file is still kept");
            lock (app.Server.Data)
                Assert.Empty(app.Server.Data.Tables["PriteVikFilesLinks"].Select("branerexKey = '" + folder + "'"));
            app.Ui(() => files.Close());
        }

        [Fact]
        public void TheFolderThatTheFilesFormGivesARowIsStoredAndKeptInTheRow()
        {
            // CallBackFiles writes the folder id to the server and also into the view's local row,
            // as the two assertions check.
            app.Ui(() => grid.CallBackFiles("P002", "F002"));
            Assert.Equal("F002", Product("P002")["branerexFolderID"]);
            Assert.Equal("F002", app.Ui(() => grid.BranerexTableList.Select("productid = 'P002'").Single()["branerexFolderID"]));
        }

        [Fact]
        public void FUploadSendsThePickedFileUnderTheKeyOfItsRow()
        {
            DataRow row = app.Ui(() => grid.BranerexTableList.Select("productid = 'P001'").Single());
            // The form is built over the view's own DataRow for P001, with view set so that it can
            // report back to the grid.
            FUpload upload = app.Ui(() => { FUpload f = new FUpload(app.Intf, row) { view = grid }; f.Show(); return f; });
            string file = Sample("price list.txt", "price list of apples");
            // Queued because pbTakeFile opens the modal file dialog that Pick then answers.
            app.Later(() => App.Find<Button>(upload, "pbTakeFile").PerformClick());
            Pick(file);
            // The picked path is shown in tbPath before anything is sent.
            Assert.Equal(file, app.Ui(() => App.Find<TextBox>(upload, "tbPath").Text));
            app.Later(() => App.Find<Button>(upload, "pbUpload").PerformClick());
            // Read once it is written: an open reader would make the server's write of the file a sharing violation.
            Assert.True(app.WaitFor(() => File.Exists(Stored("P001")) && new FileInfo(Stored("P001")).Length == new FileInfo(file).Length), "the file did not reach the server");
            // The form disposes itself once the upload is done.
            Assert.True(app.WaitFor(() => upload.IsDisposed));
            // The stored file now holds this text, replacing any earlier attachment of P001.
            Assert.Equal("price list of apples", File.ReadAllText(Stored("P001")));
        }

        [Fact]
        public void AFileThatIsNotThereIsNotSent()
        {
            // Queued because the missing file gives a modal message box, which Answer then reads.
            app.Later(() => app.Intf.SendFile("no such file"));
            Assert.Equal(Base.GetIntl(ConstantsBase.Upload_failed__File_not_exist_) + "|" + Base.GetIntl(ConstantsBase.Attention_), app.Answer(DialogResult.OK));
        }

        string Export(string button, string extension)
        {
            // The extension is passed in the picked name, ".pdf", ".xlsx" or ".html", under a new
            // guid so that exports never clash.
            string file = Path.Combine(app.Dir, "exports", Guid.NewGuid().ToString("N") + extension);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Click(grid, button);
            Pick(file);
            // A length above 0 only shows that the writing has begun; the file is read after a
            // further 500 ms.
            Assert.True(app.WaitFor(() => File.Exists(file) && new FileInfo(file).Length > 0), "nothing was exported");
            System.Threading.Thread.Sleep(500);
            return file;
        }

        string[] Names()
        {
            // The names are read in the grid's row order, which the Excel test uses for the row
            // numbers.
            return app.Ui(() => grid.gridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value.ToString()).ToArray());
        }

        [Fact]
        public void ThePdfButtonWritesTheRowsOfTheViewToAPdf()
        {
            string file = Export("tsbExpPDF", ".pdf");
            iTextSharp.text.pdf.PdfReader pdf = new iTextSharp.text.pdf.PdfReader(file);
            // Each page's content stream is decoded as ASCII, and PDF shows its literal strings in
            // parentheses, so every name and both headers must appear as "(text)".
            string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages).Select(p => Encoding.ASCII.GetString(pdf.GetPageContent(p))));
            Assert.All(Names().Concat(new[] { "Name", "Quantity" }), name => Assert.Contains("(" + name + ")", text));
        }

        [Fact]
        public void TheExcelButtonWritesTheRowsOfTheViewToAWorkbook()
        {
            string command = grid.BranerexCommand;
            // The command is swapped for a longer name and restored in finally, so that a failed
            // export does not leave the view on it.
            app.Ui(() => grid.BranerexCommand = "products_in_stock_by_warehouse_and_unit");
            string file;
            try
            {
                file = Export("tsbExpExcel", ".xlsx");
            }
            finally
            {
                app.Ui(() => grid.BranerexCommand = command);
            }
            string unpacked = file + ".parts";
            // An xlsx file is a zip archive, so it is unpacked (no password) to read its XML
            // parts.
            new XZip.ZipClass().UnPack(file, unpacked, null);
            // The sheet name is the command cut to Excel's limit of 31 characters:
            // "products_in_stock_by_warehouse_" is its first 31.
            Assert.Contains("<sheet name=\"products_in_stock_by_warehouse_\"", File.ReadAllText(Path.Combine(unpacked, "xl", "workbook.xml")));
            string sheet = File.ReadAllText(Path.Combine(unpacked, "xl", "worksheets", "sheet1.xml"));
            string[] names = Names();
            Assert.Contains("<c r=\"A1\" t=\"inlineStr\"><is><t>Name</t></is></c>", sheet);
            // Row 1 holds the headers, so grid row i is in sheet row i + 2; the first name is in
            // A2, the third in A4.
            for (int i = 0; i < names.Length; i++)
                Assert.Contains("<c r=\"A" + (i + 2) + "\" t=\"inlineStr\"><is><t>" + names[i] + "</t></is></c>", sheet);
            // A cell in E1 but none in F1 means exactly five columns were written.
            Assert.Contains("<c r=\"E1\"", sheet);
            Assert.DoesNotContain("<c r=\"F1\"", sheet);
        }

        [Fact]
        public void TheWordButtonWritesTheRowsOfTheViewToAnHtmlTable()
        {
            string html = File.ReadAllText(Export("tsbExpWord", ".html"));
            // The headers must come in this order and next to each other: Name, Unit, Quantity.
            Assert.Contains("<th>Name</th><th>Unit</th><th>Quantity</th>", html);
            Assert.All(Names(), name => Assert.Contains("<td>" + name + "</td>", html));
        }
    }
}

/*
 * Runs a one-shot upload dialog. When the form is first shown, a background worker validates the
 * stored Sync GUID with the sync web service, fetches the user's notebooks, and reads the queued
 * notes from Upload.dat and their note files. Its completion handler either fills the notebook
 * combo box and enables the controls, or shows an error and exits the application. Upload then
 * starts a second worker that converts each queued note's RTF to HTML and sends every note to the
 * chosen notebook, after which the application exits. Both workers fill form fields that the
 * UI-thread handlers read only after the worker has completed.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using NSNoteFiles = QualaTix.NSNoteFiles;
using HelperClasses = QualaTix.HelperClasses;
using SyncComServices = QualaTix.SyncComServices;

#endregion

namespace QualaTix
{
	public class UploadForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.Button btnTestFileIO;
		private System.Windows.Forms.Button btnTestConversion;
		private System.Windows.Forms.Button btnTestHTMLConversion;
		private System.Windows.Forms.GroupBox grpStatus;
		private System.Windows.Forms.Label lblProgressMsg;
		private System.Windows.Forms.ProgressBar prgProgressBar;
		private System.Windows.Forms.GroupBox grpSelectNoteBook;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnUpload;
		private System.Windows.Forms.Label lblSelectNoteBook1;
		private System.Windows.Forms.Label lblSelectNoteBook2;
		private System.Windows.Forms.ComboBox cbSelectNoteBook;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Stays -1 unless the server reports an active subscription; the completed handler treats
		/// any value not above zero as a failed validation.
		/// </summary>
		private int userDatabaseID = -1;
		private int selectedNoteBookID = -1;
		/// <summary>
		/// Set to the DatabaseName of the first queued note and used as a prefix to preselect that
		/// notebook in the combo box.
		/// </summary>
		private string currentNoteBook = string.Empty;
		/// <summary>
		/// Filled on the start-up worker thread. The combo box is sorted, so its indexes do not
		/// follow this array's order, and entries are matched by name instead.
		/// </summary>
		private SyncComServices.SyncComNoteBookInfo[] noteBooksList;
		private BackgroundWorker startContactWorker;
		private BackgroundWorker uploadNotesWorker;

		/// <summary>
		/// Starts with the bare entries read from Upload.dat; LoadNotesToUpload replaces each entry
		/// with the fully loaded note from its note file, and the upload worker then adds HTML to
		/// each entry and sends it.
		/// </summary>
		private NSNoteFiles.NSNoteList uploadNoteList = new NSNoteFiles.NSNoteList();
		/// <summary>
		/// Cleared and refilled by LoadNotesToUpload from the first queued note's database folder.
		/// </summary>
		private NSNoteFiles.NSSourceList sourcesList = new NSNoteFiles.NSSourceList();
		private NSNoteFiles.NSAuthorList authorsList = new NSNoteFiles.NSAuthorList();
		
		public UploadForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Starting server contact from Shown rather than the constructor lets the dialog
			// appear before the worker starts reporting progress into it.
			Shown += new EventHandler(UploadForm_Shown);
		}

		private void UploadForm_Shown(Object sender, EventArgs e)
		{
			userDatabaseID = -1;
			noteBooksList = null;
			lblProgressMsg.Text = "Linking with BravoTroOnline server....";
			prgProgressBar.Value = 40;
			// Everything stays disabled, Cancel included, until the completed handler confirms a
			// valid user.
			grpSelectNoteBook.Enabled = false;
			btnCancel.Enabled = false;
			btnUpload.Enabled = false;
			lblSelectNoteBook1.Enabled = false;
			lblSelectNoteBook2.Enabled = false;
			cbSelectNoteBook.Enabled = false;
			
			// create & start the background worker thread
			startContactWorker = new BackgroundWorker();
			startContactWorker.WorkerReportsProgress = true;
			startContactWorker.DoWork += new DoWorkEventHandler(startContactWorker_DoWork);
			startContactWorker.ProgressChanged += new ProgressChangedEventHandler(startContactWorker_ProgressChanged);
			startContactWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(startContactWorker_WorkerCompleted);
			startContactWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Links with the server: a Sync GUID with an active subscription gives the user's ID and
		/// notebooks, then the queued notes are loaded. Any failure leaves Result null.
		/// </summary>
		private void startContactWorker_DoWork(Object sender, DoWorkEventArgs e)
		{
			BackgroundWorker workerThread = sender as BackgroundWorker;
			e.Result = null;

			try
			{
				SyncComServices.SyncComServiceSoapClient service = new SyncComServices.SyncComServiceSoapClient();
				SyncComServices.SyncComValidationInfo userValidationInfo = service.ValidateUserSyncGUID(SyncerApp.UserSyncGUID, SyncerApp.SyncServicePW);

				if (userValidationInfo.IsValid == SyncComServices.SyncComValidationValues.SubcriptionValid)
				{
					workerThread.ReportProgress(60, "Loading NoteBooks....");
					noteBooksList = service.GetUserNoteBooks(userValidationInfo.UserDatabaseID, SyncerApp.SyncServicePW);
					LoadNotesToUpload(workerThread);
					// Assigned only after the notes are loaded. If reading Upload.dat or a note
					// file throws, the id stays -1 and the null Result produces the connection
					// error message.
					userDatabaseID = userValidationInfo.UserDatabaseID;
				}

				service.Close();
				// A non-null Result with an inactive subscription leaves userDatabaseID at -1,
				// which the completed handler reports as an invalid Sync GUID rather than a
				// connection error.
				e.Result = userValidationInfo;
			}
			catch (Exception)
			{
				e.Result = null;
			}
		}

		private void startContactWorker_ProgressChanged(Object sender, ProgressChangedEventArgs e)
		{
			// Runs on the UI thread; every report from this worker carries a string as UserState.
			lblProgressMsg.Text = (string)e.UserState;
			lblProgressMsg.Invalidate();
			prgProgressBar.Value = e.ProgressPercentage;
		}

		private void startContactWorker_WorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Result != null)
			{
				if (userDatabaseID > 0)
				{
					// populate & select the combo box item that corresponds with the current NoteBook....
					cbSelectNoteBook.Items.Clear();

					for (int i = 0; i < noteBooksList.Length; i++)
					{
						cbSelectNoteBook.Items.Add(noteBooksList[i].Name);
					}
					
					// FindString is a case-insensitive prefix match. If no item starts with the
					// current notebook name, the first notebook in the server's list is selected
					// by its exact name.
					int iSelectIndex = cbSelectNoteBook.FindString(currentNoteBook);
					if (iSelectIndex < 0) iSelectIndex = cbSelectNoteBook.FindStringExact(noteBooksList[0].Name);
					
					cbSelectNoteBook.SelectedIndex = iSelectIndex;
					
					// status message....
					lblProgressMsg.Text = string.Format("{0} notes ready to upload!", uploadNoteList.Count);
					prgProgressBar.Value = 100;
					
					// enable the controls....
					grpSelectNoteBook.Enabled = true;
					btnCancel.Enabled = true;
					btnUpload.Enabled = true;
					lblSelectNoteBook1.Enabled = true;
					lblSelectNoteBook2.Enabled = true;
					cbSelectNoteBook.Enabled = true;
				}
				else
				{
					MessageBox.Show("BravoTroOnline could not validate your Sync GUID.\n\nPlease check in your BravoTro desktop program to make sure you have entered your NSO Sync GUID correctly.", "Invalid Sync GUID", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Application.Exit();
				}
			}
			else
			{
				MessageBox.Show("There was an error in connecting to the server.  Please check your internet connection and try again.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
			}
		}

		/// <summary>
		/// This runs on the worker thread and reports 70, 80 and 90 percent. Each Upload.dat line
		/// is NoteID,DatabaseName,DatabaseFolder,FileName. BravoTroDataDirectory is joined
		/// without a separator, so it must end with one.
		/// </summary>
		private void LoadNotesToUpload(BackgroundWorker workerThread)
		{
			// load notes....
			workerThread.ReportProgress(70, "Loading notes to upload....");

			uploadNoteList.TheList.Clear();
			
			// load the list of notes to upload....
			string sUploadNoteFileName = string.Format("{0}Upload.dat",SyncerApp.BravoTroDataDirectory);
			using (System.IO.TextReader reader = new System.IO.StreamReader(sUploadNoteFileName, System.Text.Encoding.ASCII))
			{
				char[] delimiters = new char[] { ',' };
				string[] splitItem = null;
				NSNoteFiles.NSNote note;
				
				while(reader.Peek() >= 0)
				{
					// RemoveEmptyEntries drops empty fields, so "12,,Folder,File" gives three
					// parts and is skipped, as is a line with one comma too many.
					// "12,Main,Folder,SRC1.dat" gives four parts and is queued.
					splitItem = reader.ReadLine().Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

					if (splitItem != null && splitItem.Length == 4)
					{
						note = new NSNoteFiles.NSNote();
						// long.Parse throws on a non-numeric id; the exception reaches the
						// worker's catch and ends start-up with the connection error.
						note.NoteID = long.Parse(splitItem[0].Trim());
						note.DatabaseName = splitItem[1].Trim();
						note.DatabaseFolder = splitItem[2].Trim();
						note.FileName = splitItem[3].Trim();
						uploadNoteList.TheList.Add(note);
					}
				}
				
				reader.Close();
			}
			
			// load up the portions of the notes that are needed for upload....
			workerThread.ReportProgress(80, "Loading notes to upload....");
			NSNoteFiles.NSNoteList tmpNotes = new NSNoteFiles.NSNoteList();
			NSNoteFiles.NSNote currNoteFileNote = uploadNoteList.GetFirstUnloadedNote();

			// get the note book so we can preselect it
			if (currNoteFileNote != null) currentNoteBook = currNoteFileNote.DatabaseName;
				
			// Each pass loads the note file of the first entry not yet loaded and swaps in every
			// queued note that file supplies, so notes sharing a file need only one load. For
			// example, three notes from A.dat and one from B.dat take two passes.
			while (currNoteFileNote != null)
			{
				string sLoadNoteFileName = string.Format("{0}Databases\\{1}\\Notes\\{2}", SyncerApp.BravoTroDataDirectory, currNoteFileNote.DatabaseFolder, currNoteFileNote.FileName);
				tmpNotes.LoadFromNoteFile(sLoadNoteFileName);
					
				// for each note, get the needed fields from the temp list and inject those into the upload list....
				for (int i = 0; i < uploadNoteList.Count; i++)
				{
					NSNoteFiles.NSNote tmpNote = tmpNotes.GetNoteByID(uploadNoteList.TheList[i].NoteID);
					
					// no need to .Clone() here, we are loading things not overwriting things, so only values get set in the DEST object
					if (tmpNote != null && tmpNote.IsLoaded)
					{
						// The loaded note replaces the queue entry, so it must carry over the
						// location fields that were read from Upload.dat.
						tmpNote.DatabaseName = uploadNoteList.TheList[i].DatabaseName;
						tmpNote.DatabaseFolder = uploadNoteList.TheList[i].DatabaseFolder;
						tmpNote.FileName = uploadNoteList.TheList[i].FileName;
						
						uploadNoteList.TheList[i] = tmpNote;
					}
				}

				NSNoteFiles.NSNote nextNoteFileNote = uploadNoteList.GetFirstUnloadedNote();
				// A queued note that its own note file does not supply is dropped from the upload list.
				if (nextNoteFileNote == currNoteFileNote)
				{
					// Without this removal the same entry would be returned again on every pass
					// and the loop would not end.
					uploadNoteList.TheList.Remove(currNoteFileNote);
					nextNoteFileNote = uploadNoteList.GetFirstUnloadedNote();
				}
				currNoteFileNote = nextNoteFileNote;
			}
			
			// load the sources & authors....
			workerThread.ReportProgress(90, "Loading notes to upload....");
			
			sourcesList.TheList.Clear();
			authorsList.TheList.Clear();
			
			if (uploadNoteList.Count > 0)
			{
				// Sources and authors are read only for the first remaining note's database
				// folder, with each file path resolved through FindCorrectVersionOfFile.
				sourcesList.LoadFromNoteFile(SyncerApp.FindCorrectVersionOfFile(uploadNoteList.TheList[0].DatabaseFolder, "Sources.dat"));
				authorsList.LoadFromNoteFile(SyncerApp.FindCorrectVersionOfFile(uploadNoteList.TheList[0].DatabaseFolder, "Authors.dat"));
			}
		}
		
		void btnUpload_Click(object sender, EventArgs e)
		{
			lblProgressMsg.Text = "Beginning to upload notes....";
			prgProgressBar.Value = 0;
			prgProgressBar.Minimum = 0;
			// Each note reports twice (once to convert, once to upload), a final report follows,
			// and each report steps the bar by 10. Three notes therefore give a maximum of 70,
			// reached in seven steps.
			prgProgressBar.Maximum = ((uploadNoteList.Count * 2) + 1) * 10;
			prgProgressBar.Step = 10;

			grpSelectNoteBook.Enabled = false;
			btnUpload.Enabled = false;
			lblSelectNoteBook1.Enabled = false;
			lblSelectNoteBook2.Enabled = false;
			cbSelectNoteBook.Enabled = false;
			
			// get the selected NoteBook....
			selectedNoteBookID = -1;

			// Because the combo box is sorted, its index cannot address noteBooksList; the
			// selected name is matched instead, and the first equal name wins.
			string sSelectedNoteBookName = (string)cbSelectNoteBook.SelectedItem;
			
			for (int i = 0; i < noteBooksList.Length; i++)
			{
				if (noteBooksList[i].Name == sSelectedNoteBookName)
				{
					selectedNoteBookID = noteBooksList[i].NoteBookID;
					// Pushing i past the end leaves the loop at the first match.
					i = noteBooksList.Length + 1;
				}
			}
			
			// Only a notebook id above zero counts as a selection.
			if (selectedNoteBookID > 0)
			{
				uploadNotesWorker = new BackgroundWorker();
				uploadNotesWorker.WorkerReportsProgress = true;
				uploadNotesWorker.WorkerSupportsCancellation = true;
				uploadNotesWorker.DoWork += new DoWorkEventHandler(uploadNotesWorker_DoWork);
				uploadNotesWorker.ProgressChanged += new ProgressChangedEventHandler(uploadNotesWorker_ProgressChanged);
				uploadNotesWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(uploadNotesWorker_WorkerCompleted);
				uploadNotesWorker.RunWorkerAsync();
			}
			else
			{
				MessageBox.Show("Please select a NoteBook.");
			}
		}

		private void uploadNotesWorker_DoWork(Object sender, DoWorkEventArgs e)
		{
			BackgroundWorker uploadWorker = sender as BackgroundWorker;
			HelperClasses.CALNORENConvertHTML calnorenConverter = new HelperClasses.CALNORENConvertHTML();

			// All notes are converted before the service connection opens, so an exception during
			// conversion ends the worker before any note is uploaded.
			for (int i = 0; i < uploadNoteList.Count; i++)
			{
				uploadWorker.ReportProgress(0, string.Format("Converting Note {0} of {1}....",(i+1), uploadNoteList.Count));

				NSNoteFiles.NSNote noteToConvert = uploadNoteList.TheList[i];
				
				// A pending cancel skips converting the remaining notes, but their progress
				// reports are still sent.
				if (!uploadWorker.CancellationPending)
				{
					noteToConvert.NoteHTML = calnorenConverter.CovertRTFtoHTML(noteToConvert.RtfInfo);
				}
			}
			
			calnorenConverter = null;

			// ------------------- create the service connection -------------------
			SyncComServices.SyncComServiceSoapClient service = new SyncComServices.SyncComServiceSoapClient();
			
			for (int i = 0; i < uploadNoteList.Count; i++)
			{
				uploadWorker.ReportProgress(0, string.Format("Uploading Note {0} of {1}....", (i+1), uploadNoteList.Count));

				NSNoteFiles.NSNote noteToUpload = uploadNoteList.TheList[i];
				SyncComServices.SyncComNoteInfo noteInfo = new SyncComServices.SyncComNoteInfo();
				// Both timestamps are sent as UTC.
				noteInfo.CreatedDate = noteToUpload.FirstMod.ToUniversalTime();
				noteInfo.NoteBookID = selectedNoteBookID;
				noteInfo.NoteGUID = noteToUpload.TheGUID;
				noteInfo.NoteHTML = noteToUpload.NoteHTML;
				// the plain note text is not uploaded
				noteInfo.NoteTEXT = string.Empty;
				noteInfo.UpdateText = true;
				noteInfo.LastTextEditUT = noteToUpload.LastMod.ToUniversalTime();

				service.UploadAndUpdateNote(noteInfo, SyncerApp.SyncServicePW);
			}

			service.Close();

			// notify the user that the upload is done....
			uploadWorker.ReportProgress(0, "Upload Successful!");

			// The pause keeps the final message visible before the completed handler exits the
			// application.
			Thread.Sleep(700);
		}
		
		private void uploadNotesWorker_ProgressChanged(Object sender, ProgressChangedEventArgs e)
		{
			lblProgressMsg.Text = (string)e.UserState;
			lblProgressMsg.Invalidate();
			// The percentage given to ReportProgress is ignored here; each report advances the bar
			// by the Step of 10 set in btnUpload_Click.
			prgProgressBar.PerformStep();
		}

		private void uploadNotesWorker_WorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			// Exits whether the work finished, threw an exception, or was cancelled, since e is
			// not inspected.
			Application.Exit();
		}
		
		void btnCancel_Click(object sender, EventArgs e)
		{
			if (uploadNotesWorker != null)
			{
				// CancelAsync only sets CancellationPending; Application.Exit follows without
				// waiting for the worker.
				uploadNotesWorker.CancelAsync();
			}

			Application.Exit();
		}
		
		/// <summary>
		/// Shows the path FindCorrectVersionOfFile resolves for Authors.dat in the _NSMAIN_ folder.
		/// </summary>
		void btnTestFileIO_Click(object sender, EventArgs e)
		{
			string fileName = SyncerApp.FindCorrectVersionOfFile("_NSMAIN_","Authors.dat");
			MessageBox.Show(fileName, "VALID");
		}

		// TEST METHOD
		void btnTest_Click(object sender, EventArgs e)
		{
		}

		private void btnTestConversion_Click(object sender, EventArgs e)
		{
			// load the 1 note
			string sLoadNoteFileName = @"C:\Documents and Settings\Sample User\Desktop\BravoTroProPrj (main)\NoteBuddyPrj\Release\Data Files\Databases\_NSMAIN_\Notes\SRC0000001042.dat";
			NSNoteFiles.NSNoteList tmpNotes = new NSNoteFiles.NSNoteList();
			tmpNotes.LoadFromNoteFile(sLoadNoteFileName);

			NSNoteFiles.NSNote tmpNote = tmpNotes.GetNoteByID(9913);
			MessageBox.Show(tmpNote.RtfInfo);

			CalvoTia.HR.Hrn hConverter = new CalvoTia.HR.Hrn();
			hConverter.HrsSetFlags(true, 2);
			hConverter.HrsSetFlags(true, 1024);

			string sNewHTMLTest = hConverter.HrsConvertBuffer(tmpNote.RtfInfo, 2);

			MessageBox.Show(sNewHTMLTest);
			
			SyncComServices.SyncComServiceSoapClient service = new SyncComServices.SyncComServiceSoapClient();

			MessageBox.Show("Update Done");
		}

		void btnTestHTMLConversion_Click(object sender, EventArgs e)
		{
			SyncComServices.SyncComServiceSoapClient service = new SyncComServices.SyncComServiceSoapClient();
			
			// get the note content....
			string sNoteContentRtf = @"{\rtf1\ansi\ansicpg1252\uc1\deff0 {\fonttbl {\f0\fswiss\fprq2\fcharset0 Arial;}{\f1\froman\fprq2\fcharset238 Times New Roman CE;}{\f2\froman\fprq2\fcharset258 Cambria Math;}{\fH \'81\'81\'cb\'ce\'cc\'e5\'81\'81\'01Times New RomanCEP01\par {\f0 {,{\f1 }}{,{\f1 \'c0\'ce\'cf}}{,{\f1 )}}{,{\f1 ,,,,,,,,,,,,,,,,,,,,,,,,,,,}}{,{\f2 h}}{,{\f1 }}{,{\f2 h}}{,{,{\f1 }}}{,{,{\f1 }}}{,{,{\f1 c}}}}{\f0 {,{,{,{\f1 }}}}{,{,{\f1 h}}}}\par {\f0 {,{,{\f1 ,,,,,,,,,,,,,,,,,,,,,,,,,,,}}}}{,{,{,{\f2 h}}}}\par {\f0 {,{,{,{\f1 }}}}{,{,{\f1 }}}}{\f0 {,{,{,{\f2 h}}}}}\par {\f0 {,{,{,{\f1 c}}}}{,{,{\f1 }}}}\par {\f0 {,{,{,{\f2 h}}}}{,{,{\f1 }}}}\par {\f0 {,{,{,{\f1 c}}}}{,{,{\f1 }}}}\par }{,{\f0 {,{,{,{\f1 }}}}{,{,{\f1 h}}}}{\f0 {,{,{\f1 ,,,,,,,,,,,,,,,,,,,,,,,,,,,}}}}}{,{\f0 {,{,{,{\f2"
+ @"\'c3 }}}}{,{,{\f2 \'e8}}}}\par {\f0 }}";

			MessageBox.Show(sNoteContentRtf);
			
			CalvoTia.HR.Hrn hConverter = new CalvoTia.HR.Hrn();
			hConverter.HrsSetFlags(true, 2);
			hConverter.HrsSetFlags(true, 1024);
			hConverter.WebFolder = @"c:\temp";
			hConverter.PictureNamePrefix = @"c:\temp\xyz_";
			string sNewHTML = hConverter.HrsConvertBuffer(sNoteContentRtf, 1);

			MessageBox.Show(sNewHTML);
			
			for (int i = 0; i < hConverter.HrsGetPictCount(); i++)
			{
				MessageBox.Show("pic: " + hConverter.HrsGetPictName(i));
			}
			
			// load the 1 note
			string sLoadNoteFileName = @"C:\Documents and Settings\Sample User\Desktop\BravoTroProPrj (main)\NoteBuddyPrj\Release\Data Files\Databases\_NSMAIN_\Notes\SRC0000001042.dat";
			NSNoteFiles.NSNoteList tmpNotes = new NSNoteFiles.NSNoteList();
			tmpNotes.LoadFromNoteFile(sLoadNoteFileName);

			NSNoteFiles.NSNote tmpNote = tmpNotes.GetNoteByID(9913);

			tmpNote.RtfInfo = sNewHTML;

			tmpNotes.WriteToNoteFile(sLoadNoteFileName, SyncerApp.CurrentBravoTroVersion);
			
			MessageBox.Show("Update Done");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null here and the controls
			// are released through base.Dispose.
			if (disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// The progress bar's Step of 2 set here is replaced by 10 when an upload starts, and the
		/// combo box's Sorted setting is the reason notebook entries are matched by name in the
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnTest = new System.Windows.Forms.Button();
			this.btnTestFileIO = new System.Windows.Forms.Button();
			this.btnTestConversion = new System.Windows.Forms.Button();
			this.btnTestHTMLConversion = new System.Windows.Forms.Button();
			this.grpStatus = new System.Windows.Forms.GroupBox();
			this.prgProgressBar = new System.Windows.Forms.ProgressBar();
			this.lblProgressMsg = new System.Windows.Forms.Label();
			this.grpSelectNoteBook = new System.Windows.Forms.GroupBox();
			this.cbSelectNoteBook = new System.Windows.Forms.ComboBox();
			this.lblSelectNoteBook2 = new System.Windows.Forms.Label();
			this.lblSelectNoteBook1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnUpload = new System.Windows.Forms.Button();
			this.grpStatus.SuspendLayout();
			this.grpSelectNoteBook.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(35, 285);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(75, 23);
			this.btnTest.TabIndex = 0;
			this.btnTest.Text = "Test";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// btnTestFileIO
			// 
			this.btnTestFileIO.Location = new System.Drawing.Point(35, 315);
			this.btnTestFileIO.Name = "btnTestFileIO";
			this.btnTestFileIO.Size = new System.Drawing.Size(75, 23);
			this.btnTestFileIO.TabIndex = 1;
			this.btnTestFileIO.Text = "Test File IO";
			this.btnTestFileIO.UseVisualStyleBackColor = true;
			this.btnTestFileIO.Click += new System.EventHandler(this.btnTestFileIO_Click);
			// 
			// btnTestConversion
			// 
			this.btnTestConversion.Location = new System.Drawing.Point(144, 285);
			this.btnTestConversion.Name = "btnTestConversion";
			this.btnTestConversion.Size = new System.Drawing.Size(125, 23);
			this.btnTestConversion.TabIndex = 2;
			this.btnTestConversion.Text = "Test RTF Conversion";
			this.btnTestConversion.UseVisualStyleBackColor = true;
			this.btnTestConversion.Click += new System.EventHandler(this.btnTestConversion_Click);
			// 
			// btnTestHTMLConversion
			// 
			this.btnTestHTMLConversion.Location = new System.Drawing.Point(144, 314);
			this.btnTestHTMLConversion.Name = "btnTestHTMLConversion";
			this.btnTestHTMLConversion.Size = new System.Drawing.Size(125, 23);
			this.btnTestHTMLConversion.TabIndex = 3;
			this.btnTestHTMLConversion.Text = "Test HTML Conversion";
			this.btnTestHTMLConversion.UseVisualStyleBackColor = true;
			this.btnTestHTMLConversion.Click += new System.EventHandler(this.btnTestHTMLConversion_Click);
			// 
			// grpStatus
			// 
			this.grpStatus.Controls.Add(this.prgProgressBar);
			this.grpStatus.Controls.Add(this.lblProgressMsg);
			this.grpStatus.Location = new System.Drawing.Point(8, 4);
			this.grpStatus.Name = "grpStatus";
			this.grpStatus.Size = new System.Drawing.Size(288, 69);
			this.grpStatus.TabIndex = 4;
			this.grpStatus.TabStop = false;
			// 
			// prgProgressBar
			// 
			this.prgProgressBar.Location = new System.Drawing.Point(8, 31);
			this.prgProgressBar.Name = "prgProgressBar";
			this.prgProgressBar.Size = new System.Drawing.Size(273, 23);
			this.prgProgressBar.Step = 2;
			this.prgProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.prgProgressBar.TabIndex = 5;
			// 
			// lblProgressMsg
			// 
			this.lblProgressMsg.AutoSize = true;
			this.lblProgressMsg.Location = new System.Drawing.Point(8, 12);
			this.lblProgressMsg.Name = "lblProgressMsg";
			this.lblProgressMsg.Size = new System.Drawing.Size(101, 13);
			this.lblProgressMsg.TabIndex = 5;
			this.lblProgressMsg.Text = "progress message...";
			// 
			// grpSelectNoteBook
			// 
			this.grpSelectNoteBook.Controls.Add(this.cbSelectNoteBook);
			this.grpSelectNoteBook.Controls.Add(this.lblSelectNoteBook2);
			this.grpSelectNoteBook.Controls.Add(this.lblSelectNoteBook1);
			this.grpSelectNoteBook.Location = new System.Drawing.Point(8, 83);
			this.grpSelectNoteBook.Name = "grpSelectNoteBook";
			this.grpSelectNoteBook.Size = new System.Drawing.Size(288, 94);
			this.grpSelectNoteBook.TabIndex = 5;
			this.grpSelectNoteBook.TabStop = false;
			this.grpSelectNoteBook.Text = "Select NoteBook";
			// 
			// cbSelectNoteBook
			// 
			this.cbSelectNoteBook.DropDownHeight = 200;
			this.cbSelectNoteBook.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSelectNoteBook.FormattingEnabled = true;
			this.cbSelectNoteBook.IntegralHeight = false;
			this.cbSelectNoteBook.Location = new System.Drawing.Point(41, 58);
			this.cbSelectNoteBook.MaxDropDownItems = 25;
			this.cbSelectNoteBook.Name = "cbSelectNoteBook";
			this.cbSelectNoteBook.Size = new System.Drawing.Size(207, 21);
			this.cbSelectNoteBook.Sorted = true;
			this.cbSelectNoteBook.TabIndex = 8;
			// 
			// lblSelectNoteBook2
			// 
			this.lblSelectNoteBook2.AutoSize = true;
			this.lblSelectNoteBook2.Location = new System.Drawing.Point(29, 34);
			this.lblSelectNoteBook2.Name = "lblSelectNoteBook2";
			this.lblSelectNoteBook2.Size = new System.Drawing.Size(231, 13);
			this.lblSelectNoteBook2.TabIndex = 1;
			this.lblSelectNoteBook2.Text = "account that you wish to upload these notes to:";
			this.lblSelectNoteBook2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblSelectNoteBook2.UseMnemonic = false;
			// 
			// lblSelectNoteBook1
			// 
			this.lblSelectNoteBook1.AutoSize = true;
			this.lblSelectNoteBook1.Location = new System.Drawing.Point(8, 19);
			this.lblSelectNoteBook1.Name = "lblSelectNoteBook1";
			this.lblSelectNoteBook1.Size = new System.Drawing.Size(272, 13);
			this.lblSelectNoteBook1.TabIndex = 0;
			this.lblSelectNoteBook1.Text = "Please select which NoteBook in your BravoTroOnline";
			this.lblSelectNoteBook1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblSelectNoteBook1.UseMnemonic = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(16, 188);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnUpload
			// 
			this.btnUpload.Location = new System.Drawing.Point(202, 188);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new System.Drawing.Size(87, 23);
			this.btnUpload.TabIndex = 7;
			this.btnUpload.Text = "Upload";
			this.btnUpload.UseVisualStyleBackColor = true;
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// UploadForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(305, 349);
			this.Controls.Add(this.btnUpload);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpSelectNoteBook);
			this.Controls.Add(this.grpStatus);
			this.Controls.Add(this.btnTestHTMLConversion);
			this.Controls.Add(this.btnTestConversion);
			this.Controls.Add(this.btnTestFileIO);
			this.Controls.Add(this.btnTest);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UploadForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Upload Notes...";
			this.grpStatus.ResumeLayout(false);
			this.grpStatus.PerformLayout();
			this.grpSelectNoteBook.ResumeLayout(false);
			this.grpSelectNoteBook.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}

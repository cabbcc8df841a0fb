/*
 * Synchronizes each local notebook folder with the notebook it is linked to on a SOAP sync
 * service, and shows progress in a fixed dialog. When the form is shown, or Run Sync is clicked,
 * RunSync rebuilds the service client, and a first background worker validates the user, the
 * version and the sync GUID. On success a second worker loads the per-folder Sync.dat lists and
 * can first create and link missing notebooks on both sides. For each linked pair it then merges
 * custom source types and sources, downloads notes that are newer online, uploads notes that are
 * newer on the desktop, and writes the files back. Per-notebook state lives in fields that the
 * loop reloads for each pair, so the helper methods only make sense inside that loop. The worker
 * reaches the UI only through SetText (Invoke) and through the LocalProgress/OverallProgress
 * fields, which ProgressChanged copies onto the bars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;

using QualaTix.SyncComServices;
using QualaTix.NSNoteFiles;
using QualaTix.HelperClasses;

namespace QualaTix
{
	public class SyncForm : Form
	{
		// *********************************************************************
		// class level constants
		// *********************************************************************
		private const long SYNC_STATUS_SYNCED = 2112;
		/// <summary>
		/// Compared against SyncInfo.DeleteStatus: a matching note is never downloaded, and in the
		/// upload pass it only gets UpdateDirtyStatus instead of a full upload.
		/// </summary>
		private const long SYNC_STATUS_DELETED = 2112;
		/// <summary>
		/// Written into SyncStatus by UpdateDesktopNote when the downloaded note reports it is not
		/// synced.
		/// </summary>
		private const long SYNC_STATUS_UNSYNCED = -1;

		// *********************************************************************
		// class level fields
		// *********************************************************************
		private List<SyncInfoList> databaseSyncLists = new List<SyncInfoList>();
		/// <summary>
		/// Desktop notebook registry read from Databases.dat at the start of every sync pass.
		/// CreateDesktopDatabase appends to it, and CreateAndLinkAllNoteBooks writes it back to the
		/// same file.
		/// </summary>
		private NSDatabasesList databasesList = new NSDatabasesList();
		/// <summary>
		/// Sources, authors and custom source types of the notebook pair being processed. They are
		/// reloaded from that notebook's folder for each pair, merged with the online data, and
		/// written back once the pair is done.
		/// </summary>
		private NSSourceList curNoteBookSourcesList = new NSSourceList();
		private NSAuthorList curNoteBookAuthorsList = new NSAuthorList();
		private NSCustomSourceTypeList curCustomSourceTypesList = new NSCustomSourceTypeList();
		/// <summary>
		/// Used in both directions: RTF to HTML when building an upload, HTML to RTF when applying
		/// a downloaded note's text.
		/// </summary>
		private CALNORENConvertHTML htmlConverter = new CALNORENConvertHTML();

		/// <summary>
		/// Result of ValidateVersionAndSyncGUID. Its UserDatabaseID is passed to later service
		/// calls. It becomes null when the call throws, so it may only be read when connectionError
		/// is false.
		/// </summary>
		private SyncComValidationInfo userValidationInfo;
		/// <summary>
		/// Set from the constructor. When true, every exit path of this form first starts the
		/// desktop application.
		/// </summary>
		private bool openBravoTroOnFinishSync;
		/// <summary>
		/// Set from the constructor. When true, the sync worker creates and links missing notebooks
		/// on both sides before the per-pair loop.
		/// </summary>
		private bool createAndSyncAllNoteBooks;
		/// <summary>
		/// Set by the contact worker when the validation call throws, and read by its completion
		/// handler on the UI thread.
		/// </summary>
		private bool connectionError;

		/// <summary>
		/// Written on the worker thread by UpdateWorkerProgress and read on the UI thread in
		/// ProgressChanged. Both bars use the default 0-100 range, so the values passed must stay
		/// inside it.
		/// </summary>
		private int LocalProgress;
		private int OverallProgress;

		private BackgroundWorker startContactWorker;
		private BackgroundWorker syncNotesWorker;

		/// <summary>
		/// Per-note sync timestamps for the current online notebook. It is null when the download
		/// failed, and CheckOnlineNotes, CheckDesktopNotes and GetOnlineNoteSyncInfoByGUID
		/// enumerate it, so they run only after a non-null download.
		/// </summary>
		private SyncComNoteSyncInfo[] onlineNotesSyncInfoList;
		/// <summary>
		/// Null when the notebook has no Categories.dat. Downloaded category sets are then not
		/// checked against existing trees, and no category file is written.
		/// </summary>
		private NSCategoryTreeProList curNoteBookCategoryTreesList;
		/// <summary>
		/// The Sync.dat list of the pair being processed. Its folder path and online notebook ID
		/// feed almost every helper below.
		/// </summary>
		private SyncInfoList curNoteBookSyncList;
		/// <summary>
		/// Recreated on every RunSync, and shared by both workers and all helper methods.
		/// </summary>
		private SyncComServiceSoapClient syncService;


		// *********************************************************************
		// constructors
		// *********************************************************************
		public SyncForm(bool openNS, bool createAll)
		{
			// openNS decides whether the desktop app is launched on exit. createAll makes the
			// worker create and link notebooks before syncing.
			this.openBravoTroOnFinishSync = openNS;
			this.createAndSyncAllNoteBooks = createAll;

			this.InitializeComponent();

			// The sync starts on Shown rather than in the constructor. SetText uses Invoke, which
			// needs the form's window handle, and the handle exists by the time the form is shown.
			this.Shown += this.SyncForm_Shown;
		}
		// *********************************************************************
		// event handlers
		// *********************************************************************
		private void SyncForm_Shown(object sender, EventArgs e)
		{
			// The button is disabled so a second RunSync cannot start while one is in flight. It
			// comes back on a connection error or when the sync worker completes.
			this.btnRunSync.Enabled = false;
			this.RunSync();
		}

		private void btnRunSync_Click(object sender, EventArgs e)
		{
			this.btnRunSync.Enabled = false;
			this.RunSync();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// The confirmation is asked only while the note sync worker is running. Otherwise
			// Cancel exits immediately.
			if ((this.syncNotesWorker != null) && this.syncNotesWorker.IsBusy)
			{
				DialogResult result = MessageBox.Show(
					"There is a sync in progress, are you sure you wish to cancel?",
					"Sync In Progress",
					MessageBoxButtons.YesNo);

				if (result == DialogResult.Yes)
				{
					// CancelAsync only sets the worker's cancellation flag. The exit below does
					// not wait for the worker to stop.
					this.syncNotesWorker.CancelAsync(); 

					if (this.openBravoTroOnFinishSync)
					{
						this.StartBravoTroDesktop();
					}
                    Application.Exit();
				}
			}
			else
			{
				if (this.openBravoTroOnFinishSync)
				{
					this.StartBravoTroDesktop();
				}
				Application.Exit();
			}
		}

		// *********************************************************************
		// sync manager methods
		// *********************************************************************
		private void RunSync()
		{
            // A faulted WCF channel must be aborted, because Close on a faulted channel throws. A
            // healthy one is closed before it is replaced.
            if (this.syncService != null)
			{
				if (this.syncService.State == CommunicationState.Faulted)
				{
					this.syncService.Abort();
				}
				else
				{
					this.syncService.Close();
				}
			}

            this.syncService = new SyncComServiceSoapClient();
			this.connectionError = false;
			// These reset defaults, user not found and no user ID, are what the completion handler
			// sees if nothing overwrites them. On an exception the field becomes null instead.
			this.userValidationInfo = new SyncComValidationInfo();
			this.userValidationInfo.UserDatabaseID = -1;
			this.userValidationInfo.IsValid = SyncComValidationValues.UserNotFound;

			lblSyncStatus.Text = "Status:  Establishing contact with server....";
			lblDesktopNoteBook.Text = "";
			lblOnlineNoteBook.Text = "";

			lblGatherNoteBookInfoMsg.Text = "";
			lblUpdateSourcesMsg.Text = "";
			lblUpdateOnlineNotesMsg.Text = "";
			lblUpdateDesktopNotesMsg.Text = "";
			lblFinalNoteBookSyncMsg.Text = "";
			// The local bar sits at half while contact is being made, and jumps to 100 when
			// validation succeeds.
			prgLocalProgressBar.Value = 50;

			this.lblOverallProgressMsg.Text = "Overall Sync Progress:";
			this.prgOverallProgressBar.Value = 0;

			this.startContactWorker = new System.ComponentModel.BackgroundWorker();
			this.startContactWorker.DoWork += this.startContactWorker_DoWork;
			this.startContactWorker.RunWorkerCompleted += this.startContactWorker_RunWorkerCompleted;
			// Validation runs off the UI thread. Its completion handler runs back on the UI thread
			// and decides whether the note sync worker starts.
			this.startContactWorker.RunWorkerAsync();
		}

		private void startContactWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			System.Threading.Thread.Sleep(100);
			try
			{
				// Any exception here counts as a connection error rather than a validation result.
				// The completion handler then shows the connection message and re-enables Run
				// Sync.
				this.userValidationInfo = this.syncService.ValidateVersionAndSyncGUID(
					SyncerApp.UserSyncGUID, SyncerApp.CurrentBravoTroVersion, SyncerApp.SyncServicePW);
			}
			catch (Exception)
			{
				this.userValidationInfo = null;
				this.connectionError = true;
			}
		}

		private void startContactWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// if no connection error
			if (!this.connectionError)
			{
				// if subcription valid and userid > 0
				if ((this.userValidationInfo.IsValid == SyncComValidationValues.SubcriptionValid)
					&& (this.userValidationInfo.UserDatabaseID > 0))
				{
					// Only the valid-subscription case with a positive user ID goes on to sync.
					// The subscription, GUID and version failures below each show a message and
					// exit the application.
					lblSyncStatus.Text = "Status:  Contact made!  Preparing sync.....";
					prgLocalProgressBar.Value = 100;
					this.prgOverallProgressBar.Value = 5;

					// start the actual sync
					this.syncNotesWorker = new System.ComponentModel.BackgroundWorker();
					// Progress reporting must be enabled, because UpdateWorkerProgress calls
					// ReportProgress on this worker.
					this.syncNotesWorker.WorkerReportsProgress = true;
					this.syncNotesWorker.WorkerSupportsCancellation = true;
					this.syncNotesWorker.DoWork += this.syncNotesWorker_DoWork;
					this.syncNotesWorker.ProgressChanged += this.syncNotesWorker_ProgressChanged;
					this.syncNotesWorker.RunWorkerCompleted += this.syncNotesWorker_RunWorkerCompleted;
					this.syncNotesWorker.RunWorkerAsync();
				}
					// else display message about an invalid subcription
				else if (this.userValidationInfo.IsValid == SyncComValidationValues.SubcriptionNotValid)
				{
					MessageBox.Show(
						"Sorry, but your BravoTroOnline Subcription is no longer active.\n\nThe BravoTro Sync " +
						"feature requires an active BravoTroOnline Subscription.",
						"Subcription Not Active",
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop);
                    Application.Exit();
				}
					// else display message about an invalid user sync guid
 				else if (this.userValidationInfo.IsValid == SyncComValidationValues.UserNotFound)
				{
					MessageBox.Show(
							"There was an error with your Sync GUID.  Please check in BravoTro's Sync Manager " +
							"to make sure it was entered properly.",
						"Sync GUID Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop);
                    Application.Exit();
				}
					// else if version invalid display message
				else if (this.userValidationInfo.IsValid == SyncComValidationValues.InvalidVersion)
				{
					MessageBox.Show(
						"There have been updates made to BravoTro's Sync feature.\n\n" +
						"You need to go to www.product-updates.example to download the latest update for BravoTro Premium.",
						"New Version Needed!",
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop);
                    Application.Exit();
				}
			}
			else
			{
				lblSyncStatus.Text = "Status:  Connection Error.";
				prgLocalProgressBar.Value = 0;
				MessageBox.Show(
					"There was an error in connecting to the server.  Please check your internet connection and try again.",
					"Connection Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);

				// After a connection error the form stays open, and Run Sync can retry with a
				// fresh client.
				this.btnRunSync.Enabled = true;
			}
		}

		private void syncNotesWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs the whole sync on the worker thread. It loads the link lists, optionally
			// creates and links notebooks, and then processes every pair in order through gather,
			// sources, online notes, desktop notes and finalize.
			BackgroundWorker theWorker = sender as BackgroundWorker;
			// A null result tells RunWorkerCompleted to show the error message. The result becomes
			// a real object only when the loop finishes without throwing.
			e.Result = null;

			try
			{
				this.SetText(lblSyncStatus, "Status:  Loading NoteBooks information......");
				this.UpdateWorkerProgress(theWorker, 20, 10, 100);
				// The per-folder link lists are loaded before Databases.dat.
				// CreateAndLinkAllNoteBooks needs both lists, and it reloads the link lists itself
				// afterwards.
				this.LoadDatabaseSyncLists();
				this.databasesList.LoadFromNoteFile(SyncerApp.BravoTroDataDirectory + @"Databases\Databases.dat");
				this.SetText(lblSyncStatus, "Status:  NoteBooks loaded.");
				this.UpdateWorkerProgress(theWorker, 100, 15, 100);

				if (this.createAndSyncAllNoteBooks)
				{
					this.CreateAndLinkAllNoteBooks(theWorker);
				}

				if (this.databaseSyncLists.Count > 0)
				{
					// Eighty percent of the overall bar is split into six slices per pair: gather,
					// sources, sync info, online notes, desktop notes and finalize. For 2 pairs
					// each slice is 80/12, about 6.67, so starting from 15 the bar reaches about
					// 95 after both pairs. A pair without online sync info adds only three slices.
					double overallProgressPerNoteBook = 80.0 / (this.databaseSyncLists.Count * 6.0);
					double overallProgressValue = 15;

					// begin sync loop here
					for (int i = 0; i < this.databaseSyncLists.Count; i++)
					{
						this.curNoteBookSyncList = this.databaseSyncLists[i];
						overallProgressValue += overallProgressPerNoteBook;

						this.SetText(lblSyncStatus, string.Format("Syncing NoteBook Pair {0} of {1}:", i + 1, this.databaseSyncLists.Count));
						this.SetText(lblDesktopNoteBook, this.curNoteBookSyncList.DesktopNoteBookName);
						this.SetText(lblOnlineNoteBook, this.curNoteBookSyncList.OnlineNoteBookName);

						this.SetText(lblGatherNoteBookInfoMsg, "...gathering notebooks info...");
						this.SetText(lblUpdateSourcesMsg, "...");
						this.SetText(lblUpdateOnlineNotesMsg, "...");
						this.SetText(lblUpdateDesktopNotesMsg, "...");
						this.SetText(lblFinalNoteBookSyncMsg, "...");
						this.UpdateWorkerProgress(theWorker, 1, (int)overallProgressValue, 100);

						// 1.  erradicate any empty desktop guids
						string noteBookGUID = this.curNoteBookSyncList.DesktopNoteBookGUID;
						// A stored desktop GUID shorter than 10 characters is treated as missing,
						// and the GUID is looked up in Databases.dat by the notebook name.
						if (noteBookGUID.Length < 10)
						{
							// The service then checks that the user, the online notebook ID and
							// this GUID form a valid pair. If it rejects them, the else branch
							// clears the link and syncs no notes for this pair.
							noteBookGUID = this.databasesList.GetGUIDByName(this.curNoteBookSyncList.DesktopNoteBookName);
						}

						// 2.  check to make sure the noteboook/guid pair is valid
						if (this.syncService.IsValidNoteBook(
							this.userValidationInfo.UserDatabaseID,
							this.curNoteBookSyncList.OnlineNoteBookID,
							noteBookGUID,
							SyncerApp.SyncServicePW))
						{
							// 3.  load currently needed info

							// sources and authors
							this.curNoteBookSourcesList.LoadFromNoteFile(
								SyncerApp.FindCorrectVersionOfFile(this.curNoteBookSyncList.DatabaseFolder, "Sources.dat"));
							// FindCorrectVersionOfFile chooses the path inside the notebook
							// folder. The same call is repeated at the end of the pair to write
							// each list back.
							this.curNoteBookAuthorsList.LoadFromNoteFile(
								SyncerApp.FindCorrectVersionOfFile(this.curNoteBookSyncList.DatabaseFolder, "Authors.dat"));
							this.curCustomSourceTypesList.LoadFromNoteFile(
								SyncerApp.FindCorrectVersionOfFile(this.curNoteBookSyncList.DatabaseFolder, "SourceTypes.dat"));

							// categories
							this.curNoteBookCategoryTreesList = null;
							// The path is kept for the write-back at the end of the pair. When the
							// file is absent, the category list stays null.
							string catFilePath = SyncerApp.FindCorrectVersionOfFile(this.curNoteBookSyncList.DatabaseFolder, "Categories.dat");
							if (File.Exists(catFilePath))
							{
								this.curNoteBookCategoryTreesList = new NSCategoryTreeProList();
								this.curNoteBookCategoryTreesList.LoadFromNoteFile(catFilePath);
							}
							this.SetText(lblGatherNoteBookInfoMsg, "...Done!");
							this.UpdateWorkerProgress(theWorker, 1, (int)overallProgressValue, 100);

							// 4.  sources/authors sync
							overallProgressValue += overallProgressPerNoteBook;
							this.SetText(lblUpdateSourcesMsg, "...updating sources...");
							this.UpdateWorkerProgress(theWorker, 1, (int)overallProgressValue, 100);

							// custom source types first
							this.UpdateCustomSourceTypes();

							// This runs after UpdateCustomSourceTypes, and the current overall
							// value is passed in so that the sources step only moves the local
							// bar.
							this.UpdateSources(overallProgressValue, theWorker);

							this.SetText(lblUpdateSourcesMsg, "...Done!");
							this.UpdateWorkerProgress(theWorker, 100, (int)overallProgressValue, 100);

							// 5.  online notes sync
							overallProgressValue += overallProgressPerNoteBook;
							this.SetText(lblUpdateOnlineNotesMsg, "...downloading online sync info...");
							this.UpdateWorkerProgress(theWorker, 1, (int)overallProgressValue, 100);

							// download main sync info
							this.onlineNotesSyncInfoList = null;
							// A failed download is swallowed and leaves the list null. The note
							// steps are then skipped, but the link data and the sources are still
							// saved.
							try
							{
								this.onlineNotesSyncInfoList = this.syncService.DownloadNoteBookSyncInfo(
									this.curNoteBookSyncList.OnlineNoteBookID, SyncerApp.SyncServicePW);
							}
							catch (Exception)
							{ }

							if (this.onlineNotesSyncInfoList != null)
							{
								overallProgressValue += overallProgressPerNoteBook;
								this.SetText(lblUpdateOnlineNotesMsg, "...updating online notes...");
								this.UpdateWorkerProgress(theWorker, 1, (int)overallProgressValue, 100);

								// check through the list
								this.CheckOnlineNotes(overallProgressValue, theWorker);

								// Desktop notes are checked only after online notes. Notes
								// downloaded as new were added to curNoteBookSyncList, and because
								// UpdateDesktopNote copied the online timestamps into them, a
								// strict greater-than comparison does not send them back.
								this.SetText(lblUpdateOnlineNotesMsg, "...Done!");
								this.UpdateWorkerProgress(theWorker, 100, (int)overallProgressValue, 100);

								// 6.  desktop notes sync
								overallProgressValue += overallProgressPerNoteBook;
								this.SetText(lblUpdateDesktopNotesMsg, "...updating desktop notes...");
								this.UpdateWorkerProgress(theWorker, 1, (int)overallProgressValue, 100);

								this.CheckDesktopNotes(overallProgressValue, theWorker);

								this.SetText(lblUpdateDesktopNotesMsg, "...Done!");
								this.UpdateWorkerProgress(theWorker, 100, (int)overallProgressValue, 100);

								// 7.  finalize notebook sync
								overallProgressValue += overallProgressPerNoteBook;
								this.SetText(lblFinalNoteBookSyncMsg, "...finalizing notebooks sync...");
								// The sleep here is 800 ms. It only paces the display before the
								// pair is finalized.
								this.UpdateWorkerProgress(theWorker, 90, (int)overallProgressValue, 800);

								// Infos marked deleted are dropped from the list before it is
								// saved below.
								this.curNoteBookSyncList.RemoveDeletedInfos();
							}
							else
							{
								this.SetText(lblUpdateOnlineNotesMsg, "...online sync info not found!");
							}

							// The sync date and Sync.dat are saved even when the online sync info
							// could not be downloaded.
							this.curNoteBookSyncList.LastSyncDate = DateTime.Now;
							this.curNoteBookSyncList.SaveInfo();

							// save sources/authors back to file
							string fullFilePath = SyncerApp.FindCorrectVersionOfFile(
								this.curNoteBookSyncList.DatabaseFolder, "Sources.dat");
							// Sources, authors and source types are written back with the current
							// application version, whether or not the merge changed them.
							this.curNoteBookSourcesList.WriteToNoteFile(fullFilePath, SyncerApp.CurrentBravoTroVersion);

							fullFilePath = SyncerApp.FindCorrectVersionOfFile(
								this.curNoteBookSyncList.DatabaseFolder, "Authors.dat");
							this.curNoteBookAuthorsList.WriteToNoteFile(fullFilePath, SyncerApp.CurrentBravoTroVersion);
							fullFilePath = SyncerApp.FindCorrectVersionOfFile(
								this.curNoteBookSyncList.DatabaseFolder, "SourceTypes.dat");
							this.curCustomSourceTypesList.WriteToNoteFile(fullFilePath, SyncerApp.CurrentBravoTroVersion);

							// save categories if needed
							if (this.curNoteBookCategoryTreesList != null)
							{
								// catFilePath is the path the categories were loaded from, so the
								// file is overwritten in place.
								this.curNoteBookCategoryTreesList.WriteToNoteFile(catFilePath, SyncerApp.CurrentBravoTroVersion);
							}
						}
						else
						{
							// When the service rejects the pair, the online link in Sync.dat is
							// cleared and saved, and no sources or notes are touched.
							this.curNoteBookSyncList.ClearOnlineNoteBook();
							this.curNoteBookSyncList.SaveInfo();
						}

						this.SetText(lblFinalNoteBookSyncMsg, "...Done!");
						// The 1500 ms pause leaves each finished pair visible before the next one
						// starts.
						this.UpdateWorkerProgress(theWorker, 100, (int)overallProgressValue, 1500);
					}
				}

				// Any non-null object marks success, and the object itself carries no data.
				e.Result = new object();
			}
			catch (Exception)
			{
				// One exception anywhere aborts the remaining pairs. The closing status text and
				// the final progress below still run.
				e.Result = null;
			}

			// close out this worker
			this.SetText(lblSyncStatus, "Status:  All NoteBooks Successfully Updated!!!   Closing Syncer....");

			this.SetText(lblDesktopNoteBook, "");
			this.SetText(lblOnlineNoteBook, "");

			this.SetText(lblGatherNoteBookInfoMsg, "");
			this.SetText(lblUpdateSourcesMsg, "");
			this.SetText(lblUpdateOnlineNotesMsg, "");
			this.SetText(lblUpdateDesktopNotesMsg, "");
			this.SetText(lblFinalNoteBookSyncMsg, "");

			// The Cancel button belongs to the UI thread, so it is disabled through Invoke like
			// the labels.
			this.Invoke((MethodInvoker)delegate { this.btnCancel.Enabled = false; });

			// This sets both bars to 100 and pauses 1.6 s before RunWorkerCompleted shows any
			// error and exits.
			this.UpdateWorkerProgress(theWorker, 100, 100, 1600);
		}

		/// <summary>
		/// Forces the labels to repaint, since their text is set from DoWork.
		/// </summary>
		private void syncNotesWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.lblSyncStatus.Invalidate();
			this.lblDesktopNoteBook.Invalidate();
			this.lblOnlineNoteBook.Invalidate();
			this.lblGatherNoteBookInfoMsg.Invalidate();
			this.lblUpdateSourcesMsg.Invalidate();
			this.lblUpdateOnlineNotesMsg.Invalidate();
			this.lblUpdateDesktopNotesMsg.Invalidate();
			this.lblFinalNoteBookSyncMsg.Invalidate();

			// ReportProgress is always called with 0, so the bars take the values stored in the
			// fields instead of e.ProgressPercentage.
			this.prgLocalProgressBar.Value = this.LocalProgress;
			this.prgOverallProgressBar.Value = this.OverallProgress;
		}

		private void syncNotesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Run Sync is re-enabled here, although the handler exits the application right after.
			this.btnRunSync.Enabled = true;
			if (e.Result == null)
			{
				MessageBox.Show(
					"There was an error during the sync progress, not all notes may have been synced properly." +
					"\nPlease contact support if problem persists.",
					"Sync Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
			}

			// take care of starting BravoTro
			if (this.openBravoTroOnFinishSync)
			{
				this.StartBravoTroDesktop();
			}
			Application.Exit();
		}

		// *********************************************************************
		// helper methods
		// *********************************************************************
		private void LoadDatabaseSyncLists()
		{
			// The list is cleared first, so the reload after CreateAndLinkAllNoteBooks does not
			// duplicate pairs.
			this.databaseSyncLists.Clear();
			string databaseDirectory = SyncerApp.BravoTroDataDirectory + @"Databases\";

			if (Directory.Exists(databaseDirectory))
			{
				// Only subfolders that hold a Sync.dat file with a positive online notebook ID
				// become sync pairs. Other folders are ignored.
				string[] subDirectories = Directory.GetDirectories(databaseDirectory);

				if (subDirectories != null)
				{
					for (int i = 0; i < subDirectories.Length; i++)
					{
						string syncFilePath = subDirectories[i] + @"\Sync.dat";
						if (File.Exists(syncFilePath))
						{
							SyncInfoList curSyncList = new SyncInfoList();
							curSyncList.LoadInfo(syncFilePath, true);
							// The folder path is stored with a trailing backslash, because note
							// paths are built by appending "Notes\" and a file name to it.
							curSyncList.SetDatabaseFilePath(subDirectories[i] + @"\");

							if (curSyncList.OnlineNoteBookID > 0)
							{
								this.databaseSyncLists.Add(curSyncList);
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Stores both values for ProgressChanged and then blocks the worker for the given
		/// milliseconds. CheckOnlineNotes passes 50 for each note, so 200 online notes add about 10
		/// seconds of waiting.
		/// </summary>
		private void UpdateWorkerProgress(BackgroundWorker worker, int localProg, int overallProg, int sleep)
		{
			this.LocalProgress = localProg;
			this.OverallProgress = overallProg;

			worker.ReportProgress(0, null);
			System.Threading.Thread.Sleep(sleep);
		}

		/// <summary>
		/// The sync worker's steps set their labels through here, on the UI thread that owns them.
		/// </summary>
		private void SetText(Control control, string text)
		{
			// Invoke is synchronous, so the worker waits until the UI thread has set the text.
			// Labels therefore never lag behind the step being run.
			this.Invoke((MethodInvoker)delegate { control.Text = text; });
		}

		// *********************************************************************
		// *********************************************************************
		private void CreateAndLinkAllNoteBooks(BackgroundWorker worker)
		{
			// Runs in three passes over a working copy of the desktop notebooks and the user's
			// online notebooks, with pairs that are already linked removed first. Pass a creates
			// missing desktop notebooks, pass b creates missing online notebooks, and pass c
			// registers each new link online and writes a Sync.dat for it. If the online list
			// cannot be fetched, nothing is created.
			this.SetText(this.lblSyncStatus, "Gathering Online and Desktop NoteBook information.....");
			this.UpdateWorkerProgress(worker, 10, 15, 100);

			// This working copy is pruned and extended, while databasesList stays the copy written
			// to Databases.dat.
			NSDatabasesList desktopNoteBooksList = this.databasesList.CreateCopyWithMain();
			List<SyncComNoteBookInfo> onlineNoteBooksList = null;
			try
			{
				SyncComNoteBookInfo[] tempList = this.syncService.GetUserNoteBooks(
					this.userValidationInfo.UserDatabaseID, SyncerApp.SyncServicePW);
				// ToList gives a mutable list: pairs already linked are removed from it, and newly
				// created online notebooks are added to it.
				onlineNoteBooksList = tempList.ToList();
			}
			catch (Exception)
			{
			}

			if (onlineNoteBooksList != null)
			{
				List<SyncComNoteBookLinkInfo> newNoteBookLinks = new List<SyncComNoteBookLinkInfo>();

				this.SetText(this.lblSyncStatus, "Checking for already linked up NoteBooks.....");
				this.UpdateWorkerProgress(worker, 17, 15, 1000);
				// Removing already linked pairs keeps them from being matched by name or default
				// status, so no second link or duplicate notebook is made for them.
				this.RemoveAnyAlreadyLinkedNoteBooks(desktopNoteBooksList, onlineNoteBooksList);


				//  a. create all needed desktop notebooks
				this.SetText(this.lblSyncStatus, "Creating Needed Desktop NoteBooks......");
				this.UpdateWorkerProgress(worker, 25, 15, 1000);
				foreach (SyncComNoteBookInfo theOnlineInfo in onlineNoteBooksList)
				{
					// check both by name and if it is the default notebook
					NSDatabase theDesktopInfo = null;
					// The online default notebook is matched to the desktop "BravoTroMain"
					// notebook first, then by name.
					if (theOnlineInfo.IsDefault)
					{
						// The online default notebook is matched to the desktop "BravoTroMain"
						// notebook first, and only then by name.
						theDesktopInfo = desktopNoteBooksList.GetDatabaseByName("BravoTroMain");
					}

					if (theDesktopInfo == null)
					{
						theDesktopInfo = desktopNoteBooksList.GetDatabaseByName(theOnlineInfo.Name);
					}

					// if the desktop info is null, then create and add a desktop notebook
					if (theDesktopInfo == null)
					{
						// The new desktop notebook is also added to the working list. Pass b then
						// finds it by name and produces the same link, which AddNewNoteBookLink
						// drops as a duplicate.
						theDesktopInfo = this.CreateDesktopDatabase(theOnlineInfo, desktopNoteBooksList);
					}

					if (theDesktopInfo != null)
					{
						// Only desktop notebooks that were found or created get a link; a null
						// result adds none.
						this.AddNewNoteBookLink(newNoteBookLinks, theOnlineInfo.NoteBookID, theDesktopInfo.GUID, theDesktopInfo.Name);
					}
				}

				// save the new databases list file
				this.databasesList.WriteToNoteFile(
					SyncerApp.BravoTroDataDirectory + @"Databases\Databases.dat", SyncerApp.CurrentBravoTroVersion);


				//  b. create all needed online notebooks
				this.SetText(this.lblSyncStatus, "Creating Needed Online NoteBooks......");
				// By now Databases.dat has been rewritten with any notebooks that
				// CreateDesktopDatabase added to databasesList.
				this.UpdateWorkerProgress(worker, 50, 15, 1000);
				foreach (NSDatabase theDesktopInfo in desktopNoteBooksList.TheList)
				{
					// check by name and default notebook
					SyncComNoteBookInfo theOnlineInfo = null;
					// Case-insensitive match of "BravoTroMain" to the online default notebook
					// first, then by name.
					if (string.Compare(theDesktopInfo.Name, "BravoTroMain", true) == 0)
					{
						theOnlineInfo = FindDefaultOnlineNoteBook(onlineNoteBooksList);
					}

					if (theOnlineInfo == null)
					{
						theOnlineInfo = this.FindOnlineNoteBookByName(onlineNoteBooksList, theDesktopInfo.Name);
					}

					// if the online info is null, then create and add an online notebook
					if (theOnlineInfo == null)
					{
						theOnlineInfo = null;
						try
						{
							// If creation fails, theOnlineInfo stays null and this desktop
							// notebook gets no link.
							theOnlineInfo = this.syncService.CreateNewNoteBook(
								this.userValidationInfo.UserDatabaseID,
								theDesktopInfo.Name,
								SyncerApp.SyncServicePW);
						}
						catch (Exception)
						{ }

						if (theOnlineInfo != null)
						{
							// The new notebook is added to the list so that pass c can resolve its
							// link through FindOnlineNoteBookByID.
							onlineNoteBooksList.Add(theOnlineInfo);
						}
					}

					if (theOnlineInfo != null)
					{
						this.AddNewNoteBookLink(newNoteBookLinks, theOnlineInfo.NoteBookID, theDesktopInfo.GUID, theDesktopInfo.Name);
					}
				}


				//  c. match-up desktop and online notebooks, and create the needed desktop syncinfo.dat files
				this.SetText(this.lblSyncStatus, "Linking Desktop NoteBooks with Online NoteBooks......");
				this.UpdateWorkerProgress(worker, 75, 15, 1000);
				foreach (SyncComNoteBookLinkInfo theLinkInfo in newNoteBookLinks)
				{
					// A link is skipped when either side cannot be found by GUID or ID in the
					// working lists.
					NSDatabase theDesktopDatabase = desktopNoteBooksList.GetDatabaseByGUID(theLinkInfo.DesktopNoteBookGUID);
					SyncComNoteBookInfo theOnlineDatabase = this.FindOnlineNoteBookByID(onlineNoteBooksList, theLinkInfo.OnlineNoteBookID);

					if ((theDesktopDatabase != null) && (theOnlineDatabase != null))
					{
						// create the needed online link
						try
						{
							// Errors from the online link setup are ignored, and the desktop
							// Sync.dat is still written below.
							this.syncService.SetupLinkWithOnlineNoteBook(theLinkInfo);
						}
						catch (Exception)
						{ }

						// create the needed desktop sync info
						string databaseDirectory = SyncerApp.BravoTroDataDirectory + @"Databases\" +
							theDesktopDatabase.Folder + @"\";
						// The Sync.dat path is built from the notebook's Folder under the
						// Databases directory, which is the same place LoadDatabaseSyncLists
						// scans.
						string noteSyncInfoPath = databaseDirectory + "Sync.dat";
						SyncInfoList noteSyncInfo = SyncInfoList.InitializeNew(
							theOnlineDatabase.NoteBookID,
							theOnlineDatabase.Name,
							theDesktopDatabase.GUID,
							theDesktopDatabase.Name,
							noteSyncInfoPath);

						// create all needed default info
						noteSyncInfo.SetDatabaseFilePath(databaseDirectory);
						noteSyncInfo.FillNoteSyncInfo();

						// create all needed notebook files
						noteSyncInfo.SaveInfo();
					}
				}

				this.SetText(this.lblSyncStatus, "Reloading Needed Information......");
				this.UpdateWorkerProgress(worker, 95, 15, 500);
				// Reloading picks up the Sync.dat files written above, so the main loop syncs the
				// new pairs in the same run.
				this.LoadDatabaseSyncLists();
			}

			this.SetText(this.lblSyncStatus, "All NoteBooks have been successfully created and linked!");
			this.UpdateWorkerProgress(worker, 100, 15, 1200);
		}

		/// <summary>
		/// For each existing pair, finds its online notebook by ID and removes both that entry and
		/// the matching desktop notebook from the working lists. Only the first online entry with
		/// the matching ID is handled.
		/// </summary>
		private void RemoveAnyAlreadyLinkedNoteBooks(NSDatabasesList desktopNoteBooksList, List<SyncComNoteBookInfo> onlineNoteBooksList)
		{
			foreach (SyncInfoList syncList in this.databaseSyncLists)
			{
				// 1.  find out if this desktop/ online pair already exists
				int onlineIndex = -1;
				string desktopGUID = string.Empty;
				for (int i = 0; i < onlineNoteBooksList.Count; i++)
				{
					if (onlineNoteBooksList[i].NoteBookID == syncList.OnlineNoteBookID)
					{
						onlineIndex = i;
						desktopGUID = syncList.DesktopNoteBookGUID;

						// A GUID of 10 or more characters is accepted as is. Otherwise the online
						// notebook's link list is searched for a link from this installation
						// (SyncerApp.DesktopGUID) with the same notebook name, compared
						// case-insensitively.
						if (desktopGUID.Length >= 10)
						{
							break;
						}

						// if we couldn't find a proper guid, search through all of them until
						// a guid/name pair is found
						SyncComNoteBookInfo curOnlineInfo = onlineNoteBooksList[i];
						foreach (SyncComNoteBookLinkInfo curLinkInfo in curOnlineInfo.NoteBookLinksList)
						{
							if ((string.Compare(curLinkInfo.DesktopGUID, SyncerApp.DesktopGUID, true) == 0)
								&& (string.Compare(curLinkInfo.DesktopNoteBookName, syncList.DesktopNoteBookName, true) == 0))
							{
								desktopGUID = curLinkInfo.DesktopNoteBookGUID;
								break;
							}
						}

						break;
					}
				}

				// 2.  if the notebook pair was found, remove the applicable info, so it won't be
				// interfered with during creation 
				if (onlineIndex >= 0)
				{
					// remove the correct guid from the desktop lists
					desktopNoteBooksList.RemoveByGUID(desktopGUID);
					// The online entry is removed by index even when no usable desktop GUID was
					// found.
					onlineNoteBooksList.RemoveAt(onlineIndex); 
				}
			}
		}

		private NSDatabase CreateDesktopDatabase(SyncComNoteBookInfo onlineNoteBookInfo, NSDatabasesList desktopNoteBooksList)
		{
			NSDatabase newDatabase = new NSDatabase();
			// The "B" format gives a braced GUID of the form
			// {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
			newDatabase.GUID = Guid.NewGuid().ToString("B");
			newDatabase.DatabaseID = this.databasesList.CalculateNewID(onlineNoteBookInfo.NoteBookID);
			// The folder name is "DB" plus the ID padded to six digits, so ID 42 gives DB000042.
			newDatabase.Folder = string.Format("DB{0:D6}", newDatabase.DatabaseID);
			newDatabase.Name = string.Copy(onlineNoteBookInfo.Name);
			newDatabase.CreatedDate = DateTime.Now;

			string databaseFolder = SyncerApp.BravoTroDataDirectory + @"Databases\" + newDatabase.Folder + @"\";
			if (Directory.Exists(databaseFolder))
			{
				// A folder that already has this name is deleted with all its contents before the
				// notebook is created.
				Directory.Delete(databaseFolder, true);
			}

			// CreateDirectory also creates the missing parent notebook folder, so these two calls
			// build the whole tree.
			Directory.CreateDirectory(databaseFolder + "Attachments");
			Directory.CreateDirectory(databaseFolder + "Notes");

			// add in the new database to both of the in memory lists
			desktopNoteBooksList.TheList.Add(newDatabase.Clone());
			this.databasesList.TheList.Add(newDatabase.Clone());

			return newDatabase;
		}

		private SyncComNoteBookInfo FindDefaultOnlineNoteBook(List<SyncComNoteBookInfo> onlineNoteBooksList)
		{
			// Returns the first notebook flagged IsDefault, or null if there is none.
			SyncComNoteBookInfo onlineNoteBookInfo = null;

			foreach (SyncComNoteBookInfo curInfo in onlineNoteBooksList)
			{
				if (curInfo.IsDefault)
				{
					onlineNoteBookInfo = curInfo;
					break;
				}
			}

			return onlineNoteBookInfo;
		}

		private SyncComNoteBookInfo FindOnlineNoteBookByName(List<SyncComNoteBookInfo> onlineNoteBooksList, string name)
		{
			// The name match ignores case, and the first match wins.
			SyncComNoteBookInfo onlineNoteBookInfo = null;

			foreach (SyncComNoteBookInfo curInfo in onlineNoteBooksList)
			{
				if (string.Compare(curInfo.Name, name, true) == 0)
				{
					onlineNoteBookInfo = curInfo;
					break;
				}
			}

			return onlineNoteBookInfo;
		}

		private SyncComNoteBookInfo FindOnlineNoteBookByID(List<SyncComNoteBookInfo> onlineNoteBooksList, int id)
		{
			// Returns the first notebook with this ID, or null when it was never fetched or
			// created.
			SyncComNoteBookInfo onlineNoteBookInfo = null;

			foreach (SyncComNoteBookInfo curInfo in onlineNoteBooksList)
			{
				if (curInfo.NoteBookID == id)
				{
					onlineNoteBookInfo = curInfo;
					break;
				}
			}

			return onlineNoteBookInfo;
		}

		private void AddNewNoteBookLink(
			List<SyncComNoteBookLinkInfo> newNoteBookLinks, int onlineNoteBookID, string desktopNoteBookGUID, string desktopNoteBookName)
		{
			// Two links count as the same when they have the same online ID and the same desktop
			// GUID, ignoring case. The name plays no part in this.
			bool addNewLink = true;
			foreach (SyncComNoteBookLinkInfo curLink in newNoteBookLinks)
			{
				if (curLink.OnlineNoteBookID == onlineNoteBookID
					&& (string.Compare(curLink.DesktopNoteBookGUID, desktopNoteBookGUID, true) == 0))
				{
					addNewLink = false;
					break;
				}
			}

			if (addNewLink)
			{
				SyncComNoteBookLinkInfo newLinkInfo = new SyncComNoteBookLinkInfo();
				newLinkInfo.OnlineNoteBookID = onlineNoteBookID;
				newLinkInfo.DesktopNoteBookGUID = desktopNoteBookGUID;
				newLinkInfo.DesktopNoteBookName = desktopNoteBookName;
				// Each new link is stamped with this installation's desktop GUID.
				// RemoveAnyAlreadyLinkedNoteBooks later compares against that GUID.
				newLinkInfo.DesktopGUID = string.Copy(SyncerApp.DesktopGUID);

				newNoteBookLinks.Add(newLinkInfo);
			}
		}

		// *********************************************************************
		private void UpdateSources(double overallProgressValue, BackgroundWorker worker)
		{
			// download all sources
			SyncComSourceInfo[] onlineSourcesList = null;
			// If the download fails, the list stays null and no local source changes. Dirty local
			// sources are still collected and uploaded below.
			try
			{
				onlineSourcesList = this.syncService.GetNoteBookSources(
					this.curNoteBookSyncList.OnlineNoteBookID, SyncerApp.SyncServicePW);
			}
			catch (Exception)
			{ }

			this.UpdateWorkerProgress(worker, 20, (int)overallProgressValue, 100);

			// update the local copy
			this.curNoteBookSourcesList.ResetDirtyFlag();
			// The online copy wins when its LastModDate is equal or newer, so ties go online.
			// Updated or added sources are marked clean so they are not sent back.
			if ((onlineSourcesList != null) && (onlineSourcesList.Length > 0))
			{
				for (int i = 0; i < onlineSourcesList.Length; i++)
				{
					SyncComSourceInfo onlineSrc = onlineSourcesList[i];
					if (onlineSrc != null)
					{
						NSSource desktopSrc = this.curNoteBookSourcesList.GetSourceByGUID(onlineSrc.SourceGUID);
						if (desktopSrc != null)
						{
							// if online is newer, update desktop copy
							if (onlineSrc.LastModDate >= desktopSrc.LastModDate)
							{
								desktopSrc.Update(onlineSrc, this.curNoteBookAuthorsList);
								desktopSrc.IsDirty = false;
							}
						}
						else
						{
							// add in new desktop copy
							desktopSrc = new NSSource(
								this.curNoteBookSourcesList.GetMaxID() + 1, onlineSrc, this.curNoteBookAuthorsList);
							// A new local source gets the current maximum ID plus one, so a
							// maximum of 17 gives 18.
							desktopSrc.IsDirty = false;

							this.curNoteBookSourcesList.TheList.Add(desktopSrc);
						}
					}
				}
			}

			this.UpdateWorkerProgress(worker, 60, (int)overallProgressValue, 100);

			// find all needed online updates
			List<SyncComSourceInfo> infosToUpload = new List<SyncComSourceInfo>();
			for (int i = 0; i < this.curNoteBookSourcesList.Count; i++)
			{
				NSSource desktopSrc = this.curNoteBookSourcesList.TheList[i];
				// Only sources still dirty after the merge are uploaded. These are local edits
				// that are newer than the online copy, or sources that are not online at all.
				if (desktopSrc.IsDirty)
				{
					infosToUpload.Add(desktopSrc.FillSyncInfo(this.curNoteBookSyncList.OnlineNoteBookID, this.curNoteBookAuthorsList));
				}
			}

			this.UpdateWorkerProgress(worker, 80, (int)overallProgressValue, 100);

			// upload any dirty sources
			if (infosToUpload.Count > 0)
			{
				try
				{
					this.syncService.UploadSyncSources(infosToUpload.ToArray(), SyncerApp.SyncServicePW);
				}
				catch (Exception)
				{ }
			}

			this.UpdateWorkerProgress(worker, 100, (int)overallProgressValue, 100);
		}

		private void UpdateCustomSourceTypes()
		{
			// download all custom source types
			SyncComCustomSourceTypeInfo[] onlineCustomTypesList = null;
			try
			{
				// A failed download leaves the array null. No merge happens, but dirty local types
				// are still uploaded.
				onlineCustomTypesList = this.syncService.GetNoteBookCustomSourceTypes(
					this.curNoteBookSyncList.OnlineNoteBookID, SyncerApp.SyncServicePW);
			}
			catch (Exception)
			{ }

			// update the local copy
			this.curCustomSourceTypesList.ResetDirtyFlag(true);
			if ((onlineCustomTypesList != null) && (onlineCustomTypesList.Length > 0))
			{
				foreach (SyncComCustomSourceTypeInfo onlineType in onlineCustomTypesList)
				{
					NSCustomSourceType desktopType = this.curCustomSourceTypesList.GetTypeByGUID(onlineType.TheGUID);
					if (desktopType != null)
					{
						// if online is newer, update desktop copy
						if (onlineType.LastModDate >= desktopType.LastModDate)
						{
							desktopType.Update(onlineType);
							desktopType.IsDirty = false;
						}
					}
					else
					{
						// add in new desktop copy
						desktopType = new NSCustomSourceType(onlineType);
						desktopType.IsDirty = false;

						this.curCustomSourceTypesList.TheList.Add(desktopType);
					}
				}
			}

			// find all needed online updates
			List<SyncComCustomSourceTypeInfo> infosToUpload = new List<SyncComCustomSourceTypeInfo>();
			foreach (NSCustomSourceType desktopType in this.curCustomSourceTypesList.TheList)
			{
				if (desktopType.IsDirty)
				{
					infosToUpload.Add(desktopType.CreateSyncInfo(this.curNoteBookSyncList.OnlineNoteBookID));
				}
			}

			// upload any dirty source types
			if (infosToUpload.Count > 0)
			{
				try
				{
					this.syncService.UploadSyncCustomSourceTypes(infosToUpload.ToArray(), SyncerApp.SyncServicePW);
				}
				catch (Exception)
				{ }
			}
		}
		// *********************************************************************
		private void CheckOnlineNotes(double overallProgressValue, BackgroundWorker worker)
		{
			// numNotes counts only the synced online entries and is shown as the label total. The
			// loop still visits every entry.
			int numNotes = 0;
			foreach (SyncComNoteSyncInfo onlineNoteSyncInfo in this.onlineNotesSyncInfoList)
			{
				if (onlineNoteSyncInfo.IsSynced)
				{
					numNotes++;
				}
			}

			int numOnlineSyncNotes = this.onlineNotesSyncInfoList.Count();

			int onlineNoteCounter = 0;
			// The local bar is split over the entry count plus one. With 3 entries each step is
			// 24, giving 24, 48 and 72, and the final call sets 100.
			double localProgressPerNote = 96.0 / (numOnlineSyncNotes + 1);
			double localProgressValue = localProgressPerNote ;

			foreach (SyncComNoteSyncInfo onlineNoteSyncInfo in this.onlineNotesSyncInfoList)
			{
				this.SetText(lblUpdateOnlineNotesMsg, string.Format(
					"...checking online note {0} of {1}...", onlineNoteCounter + 1, numNotes));
				this.UpdateWorkerProgress(worker, (int)localProgressValue, (int)overallProgressValue, 50);

				// if found desktop sync info
				SyncInfo desktopNoteSyncInfo = this.curNoteBookSyncList.GetByNoteGUID(onlineNoteSyncInfo.NoteGUID);
				// When there is no local info, a synced online note gets a new empty info, and an
				// unsynced one is skipped. When local info exists, the note is loaded from its
				// file, and that load may return null.
				NSNote desktopNote = null;
				if ((desktopNoteSyncInfo == null) && onlineNoteSyncInfo.IsSynced)
				{
					desktopNoteSyncInfo = SyncInfo.CreateNewEmpty(onlineNoteSyncInfo.NoteGUID);
				}
				else if (desktopNoteSyncInfo != null)
				{
					desktopNote = this.LoadDesktopNote(desktopNoteSyncInfo);
				}

				if (desktopNoteSyncInfo != null)
				{
					if (desktopNote == null)
					{
						// A note that could not be loaded is replaced by a new one with the same
						// GUID. Without a positive NoteID, UpdateDesktopNote saves it as new.
						desktopNote = new NSNote(onlineNoteSyncInfo.NoteGUID);
					}

					// if any of the online edit times are greater than corresponding desktop edit times, update 
					// the desktop note
					if (this.DoesNoteNeedToBeDownloaded(onlineNoteSyncInfo, desktopNoteSyncInfo))
					{
						// download note
						SyncComNoteInfo foundOnlineInfo = null;
						try
						{
							foundOnlineInfo = this.syncService.DownloadNote(
								onlineNoteSyncInfo.NoteID, SyncerApp.SyncServicePW);
						}
						catch (Exception)
						{ }

						// A download counts only when it is non-null and its DatabaseID is
						// positive.
						if ((foundOnlineInfo != null) && (foundOnlineInfo.DatabaseID > 0))
						{
							// update desktop copies
							try
							{
								// Exceptions are swallowed for each note, so one bad note does not
								// stop the rest of the list.
								this.UpdateDesktopNote(onlineNoteSyncInfo, desktopNoteSyncInfo, foundOnlineInfo, desktopNote);
							}
							catch (Exception)
							{ }
						}
					}
				}

				localProgressValue += localProgressPerNote;
				if (onlineNoteSyncInfo.IsSynced)
				{
					onlineNoteCounter++;
				}
			}

			this.SetText(lblUpdateOnlineNotesMsg, string.Format(
				"...checking online note {0} of {1}...", numNotes, numNotes));
			this.UpdateWorkerProgress(worker, 100, (int)overallProgressValue, 1000);
		}

		/// <summary>
		/// Download is refused when the desktop info matches SYNC_STATUS_DELETED. Otherwise a newer
		/// online overall sync time is enough. When both sides are synced, any newer part (text,
		/// sources, tags or categories) also triggers it. For example, online text 500 against
		/// desktop text 400 returns true.
		/// </summary>
		private bool DoesNoteNeedToBeDownloaded(SyncComNoteSyncInfo onlineNoteSyncInfo, SyncInfo desktopNoteSyncInfo)
		{
			bool downloadNote = false;

			if (desktopNoteSyncInfo.DeleteStatus != SYNC_STATUS_DELETED)
			{

				// if overall sync status is newer on online copy
				if (onlineNoteSyncInfo.LastSyncEditUT > desktopNoteSyncInfo.LastSyncEditUT)
				{
					downloadNote = true;
				}
				else if (onlineNoteSyncInfo.IsSynced && (desktopNoteSyncInfo.SyncStatus == SYNC_STATUS_SYNCED))
				{
					if (onlineNoteSyncInfo.LastTextEditUT > desktopNoteSyncInfo.LastTextEditUT)
					{
						downloadNote = true;
					}
					else if (onlineNoteSyncInfo.LastSourcesEditUT > desktopNoteSyncInfo.LastSourcesEditUT)
					{
						downloadNote = true;
					}
					else if (onlineNoteSyncInfo.LastTagsEditUT > desktopNoteSyncInfo.LastTagsEditUT)
					{
						downloadNote = true;
					}
					else if (onlineNoteSyncInfo.LastCatsEditUT > desktopNoteSyncInfo.LastCatEditUT)
					{
						downloadNote = true;
					}
				}
			}

			return downloadNote;
		}

		//
		// updates a desktop note based on an online note info
		//
		private void UpdateDesktopNote(
			SyncComNoteSyncInfo onlineNoteSyncInfo, SyncInfo desktopNoteSyncInfo,
			SyncComNoteInfo onlineNoteInfo, NSNote desktopNote)
		{
			// first update overall sync status
			if (onlineNoteSyncInfo.LastSyncEditUT > desktopNoteSyncInfo.LastSyncEditUT)
			{
				// The synced flag is taken from the downloaded note, not from the sync info list,
				// together with the newer overall sync time.
				if (onlineNoteInfo.IsSynced)
				{
					desktopNoteSyncInfo.SyncStatus = SYNC_STATUS_SYNCED;
				}
				else
				{
					desktopNoteSyncInfo.SyncStatus = SYNC_STATUS_UNSYNCED;
				}
				desktopNoteSyncInfo.LastSyncEditUT = onlineNoteSyncInfo.LastSyncEditUT;
			}

			// if sync status == 'synced'
			if (desktopNoteSyncInfo.SyncStatus == SYNC_STATUS_SYNCED)
			{
				// update note text if needed
				if (onlineNoteSyncInfo.LastTextEditUT > desktopNoteSyncInfo.LastTextEditUT)
				{
					this.UpdateNoteText(desktopNote, onlineNoteInfo);
					desktopNoteSyncInfo.LastTextEditUT = onlineNoteSyncInfo.LastTextEditUT;
				}

				// update sources if needed
				if (onlineNoteSyncInfo.LastSourcesEditUT > desktopNoteSyncInfo.LastSourcesEditUT)
				{
					this.UpdateNoteSources(desktopNote, onlineNoteInfo);
					desktopNoteSyncInfo.LastSourcesEditUT = onlineNoteSyncInfo.LastSourcesEditUT;
				}

				// update tags if needed
				if (onlineNoteSyncInfo.LastTagsEditUT > desktopNoteSyncInfo.LastTagsEditUT)
				{
					this.UpdateNoteTags(desktopNote, onlineNoteInfo);
					desktopNoteSyncInfo.LastTagsEditUT = onlineNoteSyncInfo.LastTagsEditUT;
				}

				// update cats if needed
				if (onlineNoteSyncInfo.LastCatsEditUT > desktopNoteSyncInfo.LastCatEditUT)
				{
					this.UpdateNoteCategories(desktopNote, onlineNoteInfo);
					desktopNoteSyncInfo.LastCatEditUT = onlineNoteSyncInfo.LastCatsEditUT;
				}

				// update if it is an existing note
				if (desktopNote.NoteID > 0)
				{
					this.UpdateExistingDesktopNote(desktopNote, desktopNoteSyncInfo);
				}
				else
				{
					// The created time is converted to local time, because FirstMod feeds the DAY
					// file name for notes without a source.
					desktopNote.FirstMod = onlineNoteInfo.CreatedDate.ToLocalTime();

					// create the new note
					this.SaveNewDesktopNote(desktopNote, desktopNoteSyncInfo);
				}
			}
		}
		// *********************************************************************
		private void CheckDesktopNotes(double overallProgressValue, BackgroundWorker worker)
		{
			// The list includes infos added by CheckOnlineNotes in this pass, since
			// SaveNewDesktopNote appends to it.
			int numNotes = this.curNoteBookSyncList.Count;

			int desktopNoteCounter = 0;
			double localProgressPerNote = 96.0 / (numNotes + 1);
			double localProgressValue = localProgressPerNote;

			foreach (SyncInfo desktopNoteSyncInfo in this.curNoteBookSyncList.TheList)
			{
				this.SetText(lblUpdateDesktopNotesMsg, string.Format(
					"...checking desktop note {0} of {1}...", desktopNoteCounter + 1, numNotes));
				this.UpdateWorkerProgress(worker, (int)localProgressValue, (int)overallProgressValue, 50);

				// get online copy if found
				SyncComNoteSyncInfo foundOnlineSyncInfo = this.GetOnlineNoteSyncInfoByGUID(desktopNoteSyncInfo.NoteGUID);

				// if needed, upload/create desktop update
				if (this.DoesNoteNeedToBeUploaded(foundOnlineSyncInfo, desktopNoteSyncInfo))
				{
					// deleted notes only get their dirty status updated online
					if (desktopNoteSyncInfo.DeleteStatus == SYNC_STATUS_DELETED)
					{
						try
						{
							this.syncService.UpdateDirtyStatus(
								this.curNoteBookSyncList.OnlineNoteBookID, 
								desktopNoteSyncInfo.NoteGUID, 
								false,
								false,
								SyncerApp.SyncServicePW);
						}
						catch (Exception)
						{ }
					}
					else
					{
						// load in new note info and bind the text and cats data
						SyncComNoteInfo desktopNoteInfo = this.LoadNeededDesktopNoteInfo(foundOnlineSyncInfo, desktopNoteSyncInfo);

						// Null means the note's file or entry could not be loaded, and nothing is
						// uploaded for it.
						if (desktopNoteInfo != null)
						{
							// the plain note text is not uploaded
							desktopNoteInfo.NoteTEXT = string.Empty;

							try
							{
								// Upload errors are swallowed for each note, and the loop moves
								// on.
								this.syncService.UploadAndUpdateNote(desktopNoteInfo, SyncerApp.SyncServicePW);
							}
							catch (Exception)
							{ }
						}
					}
				}

				localProgressValue += localProgressPerNote;
				desktopNoteCounter++;
			}

			this.SetText(lblUpdateDesktopNotesMsg, string.Format(
				"...checking desktop note {0} of {1}...", numNotes, numNotes));
			this.UpdateWorkerProgress(worker, 100, (int)overallProgressValue, 1000);
		}

		private SyncComNoteSyncInfo GetOnlineNoteSyncInfoByGUID(string theGUID)
		{
			// Compares GUIDs case-insensitively, once per desktop note. It needs a non-null
			// onlineNotesSyncInfoList, which the caller's guard ensures.
			SyncComNoteSyncInfo noteSyncInfo = null;

			foreach (SyncComNoteSyncInfo curInfo in this.onlineNotesSyncInfoList)
			{
				if (string.Compare(curInfo.NoteGUID, theGUID, true) == 0)
				{
					noteSyncInfo = curInfo;
					break;
				}
			}

			return noteSyncInfo;
		}

		private bool DoesNoteNeedToBeUploaded(SyncComNoteSyncInfo onlineNoteSyncInfo, SyncInfo desktopNoteSyncInfo)
		{
			bool uploadNote = false; 

			// new desktop note needing created
			if ((onlineNoteSyncInfo == null) && desktopNoteSyncInfo.SyncStatus == SYNC_STATUS_SYNCED)
			{
				uploadNote = true;
			}
				// online note already created
			else if (onlineNoteSyncInfo != null)
			{
				// if desktop sync status is newer than online copy
				if (desktopNoteSyncInfo.LastSyncEditUT > onlineNoteSyncInfo.LastSyncEditUT)
				{
					uploadNote = true;
				}
				else if (onlineNoteSyncInfo.IsSynced && (desktopNoteSyncInfo.SyncStatus == SYNC_STATUS_SYNCED))
				{
					if (desktopNoteSyncInfo.LastTextEditUT > onlineNoteSyncInfo.LastTextEditUT)
					{
						uploadNote = true;
					}
					else if (desktopNoteSyncInfo.LastSourcesEditUT > onlineNoteSyncInfo.LastSourcesEditUT)
					{
						uploadNote = true;
					}
					else if (desktopNoteSyncInfo.LastTagsEditUT > onlineNoteSyncInfo.LastTagsEditUT)
					{
						uploadNote = true;
					}
					else if (desktopNoteSyncInfo.LastCatEditUT > onlineNoteSyncInfo.LastCatsEditUT)
					{
						uploadNote = true;
					}
				}
			}

			return uploadNote;
		}

		private SyncComNoteInfo LoadNeededDesktopNoteInfo(SyncComNoteSyncInfo onlineNoteSyncInfo, SyncInfo desktopNoteSyncInfo)
		{
			// Builds the upload payload from the desktop note and fills in only the parts newer
			// than online. When there is no online entry, it fills all of them. Each Update flag
			// tells the service which parts to apply.
			SyncComNoteInfo noteInfo = null;

			// load in new note info and bind the text and cats data
			NSNote foundDesktopNote = this.LoadDesktopNote(desktopNoteSyncInfo);
			if (foundDesktopNote != null)
			{
				// create the new SyncComNote
				noteInfo = new SyncComNoteInfo();
				// FirstMod is converted to UTC here, which mirrors the ToLocalTime applied to
				// CreatedDate on download.
				noteInfo.CreatedDate = foundDesktopNote.FirstMod.ToUniversalTime();
				noteInfo.NoteBookID = this.curNoteBookSyncList.OnlineNoteBookID;
				noteInfo.NoteGUID = foundDesktopNote.TheGUID;
				noteInfo.UpdateSync = false;

				// The sync status goes up only when there is no online entry or the desktop
				// overall sync time is newer.
				if ((onlineNoteSyncInfo == null) || (desktopNoteSyncInfo.LastSyncEditUT > onlineNoteSyncInfo.LastSyncEditUT))
				{
					if (desktopNoteSyncInfo.SyncStatus == SYNC_STATUS_SYNCED)
					{
						noteInfo.IsSynced = true;
					}
					else
					{
						noteInfo.IsSynced = false;
					}

					noteInfo.UpdateSync = true;
					noteInfo.LastSyncEditUT = desktopNoteSyncInfo.LastSyncEditUT;
				}

				if (desktopNoteSyncInfo.SyncStatus == SYNC_STATUS_SYNCED)
				{
					// all synced data is dependant on if sync status is "SYNCED"
					noteInfo.UpdateText = false;
					// Example: desktop text 900 against online 800 fills the HTML and the text and
					// sets UpdateText. Equal times leave them empty.
					if ((onlineNoteSyncInfo == null) || (desktopNoteSyncInfo.LastTextEditUT > onlineNoteSyncInfo.LastTextEditUT))
					{
						// The RTF is converted to HTML and also stored on the loaded note object,
						// but that object is not saved back to disk here.
						foundDesktopNote.NoteHTML = this.htmlConverter.CovertRTFtoHTML(foundDesktopNote.RtfInfo);
						noteInfo.NoteHTML = foundDesktopNote.NoteHTML;
						noteInfo.NoteTEXT = foundDesktopNote.NoteText;
						noteInfo.UpdateText = true;
						noteInfo.LastTextEditUT = desktopNoteSyncInfo.LastTextEditUT;
					}

					noteInfo.UpdateTags = false;
					// Tags, sources and categories follow the same rule as text: each is filled
					// and flagged only when it is newer on the desktop.
					if ((onlineNoteSyncInfo == null) || (desktopNoteSyncInfo.LastTagsEditUT > onlineNoteSyncInfo.LastTagsEditUT))
					{
						this.FillTags(noteInfo, foundDesktopNote);
						noteInfo.UpdateTags = true;
						noteInfo.LastTagsEditUT = desktopNoteSyncInfo.LastTagsEditUT;
					}

					noteInfo.UpdateSources = false;
					if ((onlineNoteSyncInfo == null) || (desktopNoteSyncInfo.LastSourcesEditUT > onlineNoteSyncInfo.LastSourcesEditUT))
					{
						this.FillSources(noteInfo, foundDesktopNote);
						noteInfo.UpdateSources = true;
						noteInfo.LastSourcesEditUT = desktopNoteSyncInfo.LastSourcesEditUT;
					}

					// categories
					noteInfo.UpdateCats = false;
					if ((onlineNoteSyncInfo == null) || (desktopNoteSyncInfo.LastCatEditUT > onlineNoteSyncInfo.LastCatsEditUT))
					{
						this.FillCategories(noteInfo, foundDesktopNote);
						noteInfo.UpdateCats = true;
						noteInfo.LastCatEditUT = desktopNoteSyncInfo.LastCatEditUT;
					}
				}
			}

			return noteInfo;
		}
		// *********************************************************************
		//  NOTE:  if the download or the desktop note is not synced, this is taken care
		//  of when the update is checked
		// *********************************************************************
		private void UpdateNoteText(NSNote desktopNote, SyncComNoteInfo updatedNoteInfo)
		{
			// prepend a "no space" paragraph style to the html
			string oldHTML = updatedNoteInfo.NoteHTML;
			// The style block is placed before the downloaded HTML, which then goes through the
			// HTML-to-RTF converter.
			string newHTML = "<style type=\"text/css/\"><!-- p " +
				"{margin:0; padding:0;} --></style>" + 
				oldHTML;

			// convert the html to rtf
			desktopNote.RtfInfo = this.htmlConverter.CovertHTMLtoRTF(newHTML);

			// update the note text
			if (updatedNoteInfo.NoteTEXT.Length > 0)
			{
				// When the online plain text is empty, NoteText falls back to the converted RTF
				// string.
				desktopNote.NoteText = updatedNoteInfo.NoteTEXT;
			}
			else
			{
				// fall back to the rtf
				desktopNote.NoteText = desktopNote.RtfInfo;
			}

			// update the note last mod date
			desktopNote.LastMod = updatedNoteInfo.LastTextEditUT.ToLocalTime();
		}

		private void UpdateNoteSources(NSNote downloadNote, SyncComNoteInfo theNoteInfo)
		{
			// Both lists are rebuilt from scratch. Sources not found locally by GUID are dropped,
			// and a per-note source text is kept only when it is non-empty. This relies on
			// UpdateSources having added the online sources earlier in the same pair.
			downloadNote.SourceIDsList = new List<long>();
			downloadNote.SourceInfoList = new NSNoteSourceInfoList();
			if (theNoteInfo.NoteSourceInfoList != null)
			{
				foreach (SyncComNoteSourceInfo theSourceInfo in theNoteInfo.NoteSourceInfoList)
				{
					NSSource downloadSource = this.curNoteBookSourcesList.GetSourceByGUID(theSourceInfo.SourceGUID);
					if (downloadSource != null)
					{
						downloadNote.SourceIDsList.Add(downloadSource.SourceID);

						if ((theSourceInfo.NoteInfo != null) && (theSourceInfo.NoteInfo.Length > 0))
						{
							downloadNote.SourceInfoList.TheList.Add(new NSNoteSourceInfo(theSourceInfo.SourceGUID, theSourceInfo.NoteInfo));
						}
					}
				}
			}
		}

		private void UpdateNoteCategories(NSNote downloadNote, SyncComNoteInfo theNoteInfo)
		{
			// Each of the three category sets is rebuilt from the online tree. When the notebook
			// has category trees, the set is then checked against them.
			downloadNote.CategorySet1 = new NSCategoryTreePro(theNoteInfo.CategorySet1);
			if (this.curNoteBookCategoryTreesList != null)
			{
				this.curNoteBookCategoryTreesList.CheckForExistingCategories(downloadNote.CategorySet1);
			}

			downloadNote.CategorySet2 = new NSCategoryTreePro(theNoteInfo.CategorySet2);
			if (this.curNoteBookCategoryTreesList != null)
			{
				this.curNoteBookCategoryTreesList.CheckForExistingCategories(downloadNote.CategorySet2);
			}

			downloadNote.CategorySet3 = new NSCategoryTreePro(theNoteInfo.CategorySet3);
			if (this.curNoteBookCategoryTreesList != null)
			{
				this.curNoteBookCategoryTreesList.CheckForExistingCategories(downloadNote.CategorySet3);
			}
		}

		private void UpdateNoteTags(NSNote downloadNote, SyncComNoteInfo theNoteInfo)
		{
			// Tags are joined as "name, ". The final Trim removes only the trailing space, so tags
			// a and b give "a, b,". Blank or null tag entries are skipped.
			downloadNote.KeyWords = string.Empty;
			if ((theNoteInfo.TagsList != null) && (theNoteInfo.TagsList.Length > 0))
			{
				for (int i = 0; i < theNoteInfo.TagsList.Length; i++)
				{
					SyncComTagInfo tagInfo = theNoteInfo.TagsList[i];
					if ((tagInfo != null) && (tagInfo.Name.Trim().Length > 0))
					{
						downloadNote.KeyWords = downloadNote.KeyWords + tagInfo.Name + ", ";
					}
				}
			}
			downloadNote.KeyWords = downloadNote.KeyWords.Trim();
		}

		private void FillTags(SyncComNoteInfo theNoteInfo, NSNote theNote)
		{
			// Splitting on commas with empty entries removed turns "a, b," back into a and b.
			// Empty keywords leave TagsList null.
			theNoteInfo.TagsList = null;
			char[] theSplitter = { ',' };
			string[] tagStrings = theNote.KeyWords.Split(theSplitter, StringSplitOptions.RemoveEmptyEntries);

			if ((tagStrings != null) && (tagStrings.Length > 0))
			{
				theNoteInfo.TagsList = new SyncComTagInfo[tagStrings.Length];
				for (int i = 0; i < tagStrings.Length; i++)
				{
					SyncComTagInfo curTagInfo = new SyncComTagInfo();
					// Tags are sent with DatabaseID -1 and the current online notebook ID.
					curTagInfo.DatabaseID = -1;
					curTagInfo.NoteBookID = this.curNoteBookSyncList.OnlineNoteBookID;
					curTagInfo.Name = tagStrings[i].Trim();

					theNoteInfo.TagsList[i] = curTagInfo;
				}
			}
		}

		private void FillSources(SyncComNoteInfo theNoteInfo, NSNote theNote)
		{
			theNoteInfo.NoteSourceInfoList = null;
			if (theNote.SourceIDsList != null)
			{
				// The array has one slot per source ID. An ID with no local source leaves its slot
				// null.
				theNoteInfo.NoteSourceInfoList = new SyncComNoteSourceInfo[theNote.SourceIDsList.Count];

				for (int i = 0; i < theNote.SourceIDsList.Count; i++)
				{
					NSSource curSrc = this.curNoteBookSourcesList.GetSourceByID(theNote.SourceIDsList[i]);
					if (curSrc != null)
					{
						SyncComNoteSourceInfo newInfo = new SyncComNoteSourceInfo();
						newInfo.SourceGUID = string.Copy(curSrc.TheGUID);
						newInfo.NoteInfo = theNote.GetSourceNoteInfo(curSrc.TheGUID);
						

						theNoteInfo.NoteSourceInfoList[i] = newInfo;
					}
				}
			}
		}

		private void FillCategories(SyncComNoteInfo theNoteInfo, NSNote theNote)
		{
			// All three category sets are converted with the current online notebook ID. The
			// note's sets must be non-null here.
			theNoteInfo.CategorySet1 = theNote.CategorySet1.FillSyncTree(this.curNoteBookSyncList.OnlineNoteBookID);
			theNoteInfo.CategorySet2 = theNote.CategorySet2.FillSyncTree(this.curNoteBookSyncList.OnlineNoteBookID);
			theNoteInfo.CategorySet3 = theNote.CategorySet3.FillSyncTree(this.curNoteBookSyncList.OnlineNoteBookID);
		}
		// *********************************************************************
		//
		// database synchronization methods
		//
		// *********************************************************************
		private NSNote LoadDesktopNote(SyncInfo noteSyncInfo)
		{
			NSNote returnVal = null;

			// One note file holds several notes, so the whole file is loaded and the note is
			// picked by GUID. The result is null when the file or the note is missing.
			string theFilePath = this.curNoteBookSyncList.DatabaseFilePath + @"Notes\" + noteSyncInfo.FileName;
			if (File.Exists(theFilePath))
			{
				NSNoteList tempList = new NSNoteList();
				tempList.LoadFromNoteFile(theFilePath);

				returnVal = tempList.GetNoteByGUID(noteSyncInfo.NoteGUID);

				tempList = null;
			}

			return returnVal;
		}

		private string FormatNoteFileName(NSNote theNote)
		{
			string returnVal = string.Empty;
			long theSourceID = -1;

			// Only the first source ID decides the file. A note with no source, or with a first ID
			// of 0 or less, goes by its creation day.
			if ((theNote.SourceIDsList != null) && (theNote.SourceIDsList.Count > 0))
			{
				theSourceID = theNote.SourceIDsList[0];
			}

			if (theSourceID > 0)
			{
				// The source ID is padded to ten digits, so source 42 gives SRC0000000042.dat.
				returnVal = string.Format("SRC{0:D10}.dat", theSourceID);
			}
			else
			{
				// The name uses the month and day, each padded to two digits, then the year
				// unpadded. Month 7 and day 9 give DAY0709 followed by the year.
				returnVal = string.Format("DAY{0:D2}{1:D2}{2}.dat",
					theNote.FirstMod.Month, theNote.FirstMod.Day, theNote.FirstMod.Year);
			}

			return returnVal;
		}

		private void SaveNewDesktopNote(NSNote theNewNote, SyncInfo noteSyncInfo)
		{
			// The note takes the maximum plus one, and the shared maximum then grows by three. A
			// maximum of 100 gives note 101 and a new maximum of 103.
			theNewNote.NoteID = SyncerApp.MaxDesktopNoteID + 1;
            SyncerApp.MaxDesktopNoteID += 3;

			// fill in the rest of the file info
			noteSyncInfo.LocalID = theNewNote.NoteID;
			noteSyncInfo.NoteGUID = theNewNote.TheGUID;
			// The file name is computed after the sources and FirstMod have been applied, because
			// it depends on both.
			noteSyncInfo.FileName = this.FormatNoteFileName(theNewNote);

			// add to the local sync info list
			this.curNoteBookSyncList.TheList.Add(noteSyncInfo);

			// now add the note to the list
			string noteFilePath = this.curNoteBookSyncList.DatabaseFilePath + @"Notes\" + noteSyncInfo.FileName;
			NSNoteList curNoteList = new NSNoteList();
			// The note is appended to the existing file, or it starts a new file when none exists.
			if (File.Exists(noteFilePath))
			{
				curNoteList.LoadFromNoteFile(noteFilePath);
			}
			curNoteList.AddNote(theNewNote);
			curNoteList.WriteToNoteFile(noteFilePath, SyncerApp.CurrentBravoTroVersion);
		}

		private void UpdateExistingDesktopNote(NSNote theNote, SyncInfo noteSyncInfo)
		{
			// oldNoteFilePath and oldNoteList describe the destination file when the note has to
			// move. newNoteList holds the note's current file.
			string oldNoteFilePath = string.Empty;

			// load the incumbent list
			NSNoteList oldNoteList = null;
			NSNoteList newNoteList = new NSNoteList();

			string noteFilePath = this.curNoteBookSyncList.DatabaseFilePath + @"Notes\" + noteSyncInfo.FileName;
			if (File.Exists(noteFilePath))
			{
				newNoteList.LoadFromNoteFile(noteFilePath);
			}

			// The stored copy is taken out of its current file and merged with the downloaded
			// changes. If it is not found, the downloaded note is used as it is.
			NSNote incumbentNote = newNoteList.RemoveNote(noteSyncInfo.NoteGUID);
			if (incumbentNote != null)
			{
				incumbentNote.Update(theNote);
			}
			else
			{
				incumbentNote = theNote;
			}

			// get the needed file name for the updated note & check if the current file still fits
			string neededFileName = this.FormatNoteFileName(incumbentNote);
			// When the computed name still matches (ignoring case), the note goes back into its
			// current file. Otherwise it is added to the target file and the sync info takes the
			// new name.
			if (string.Compare(noteSyncInfo.FileName, neededFileName, true) == 0)
			{
				// write to the current list
				newNoteList.AddNote(incumbentNote);
			}
			else
			{
				// the note belongs in a different file now
				oldNoteList = new NSNoteList();

				// load up the file where the note needs to be saved
				oldNoteFilePath = this.curNoteBookSyncList.DatabaseFilePath + @"Notes\" + neededFileName;
				if (File.Exists(oldNoteFilePath))
				{
					oldNoteList.LoadFromNoteFile(oldNoteFilePath);
				}

				// add the note
				oldNoteList.AddNote(incumbentNote);

				// update the synchinfo 
				noteSyncInfo.FileName = neededFileName;
			}

			// The current file is always rewritten. When the note moved, it is rewritten without
			// the note, and the target file is written as well.
			newNoteList.WriteToNoteFile(noteFilePath, SyncerApp.CurrentBravoTroVersion);
			if (oldNoteList != null)
			{
				oldNoteList.WriteToNoteFile(oldNoteFilePath, SyncerApp.CurrentBravoTroVersion);
			}
		}

		// *********************************************************************
		//  method to start BravoTroDesktop up
		// *********************************************************************
		private void StartBravoTroDesktop()
		{
			// Launches the main app with the "BYPASSSYNC" argument, and does nothing if
			// BravoTro.exe is missing.
			string nsDesktopPath = SyncerApp.BravoTroDirectory + @"BravoTro.exe";
			if (System.IO.File.Exists(nsDesktopPath))
			{
				System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
				startInfo.FileName = nsDesktopPath;
				// The quoted argument is passed to the launched application. Nothing is started
				// when the executable is missing.
				startInfo.Arguments = "\"BYPASSSYNC\"";

				System.Diagnostics.Process.Start(startInfo);
			}
		}

		// *********************************************************************
		//  form layout
		// *********************************************************************
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this form, so only the base disposal does real work.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed dialog: a status header, the two notebook name labels, five step rows
		/// of a static caption and a message label, the local and overall progress bars, and the
		/// two buttons. It wires btnRunSync_Click and btnCancel_Click, and it makes btnCancel the
		/// form's CancelButton, so pressing Escape runs the same cancel logic.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncForm));
			this.btnRunSync = new System.Windows.Forms.Button();
			this.prgLocalProgressBar = new System.Windows.Forms.ProgressBar();
			this.prgOverallProgressBar = new System.Windows.Forms.ProgressBar();
			this.lblOverallProgressMsg = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblSyncStatus = new System.Windows.Forms.Label();
			this.lblOnlineStatic = new System.Windows.Forms.Label();
			this.lblDesktopStatic = new System.Windows.Forms.Label();
			this.lblOnlineNoteBook = new System.Windows.Forms.Label();
			this.lblDesktopNoteBook = new System.Windows.Forms.Label();
			this.lblUpdateSourcesStatic = new System.Windows.Forms.Label();
			this.lblUpdateOnlineNotesStatic = new System.Windows.Forms.Label();
			this.lblUpdateDesktopNotesStatic = new System.Windows.Forms.Label();
			this.lblFinalNoteBookSyncStatic = new System.Windows.Forms.Label();
			this.lblUpdateSourcesMsg = new System.Windows.Forms.Label();
			this.lblUpdateOnlineNotesMsg = new System.Windows.Forms.Label();
			this.lblUpdateDesktopNotesMsg = new System.Windows.Forms.Label();
			this.lblFinalNoteBookSyncMsg = new System.Windows.Forms.Label();
			this.lblGatherNoteBookInfoStatic = new System.Windows.Forms.Label();
			this.lblGatherNoteBookInfoMsg = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnRunSync
			// 
			this.btnRunSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRunSync.Location = new System.Drawing.Point(548, 356);
			this.btnRunSync.Margin = new System.Windows.Forms.Padding(4);
			this.btnRunSync.Name = "btnRunSync";
			this.btnRunSync.Size = new System.Drawing.Size(155, 34);
			this.btnRunSync.TabIndex = 1;
			this.btnRunSync.Text = "Run Sync";
			this.btnRunSync.UseVisualStyleBackColor = true;
			this.btnRunSync.Click += new System.EventHandler(this.btnRunSync_Click);
			// 
			// prgLocalProgressBar
			// 
			this.prgLocalProgressBar.Location = new System.Drawing.Point(17, 245);
			this.prgLocalProgressBar.Margin = new System.Windows.Forms.Padding(4);
			this.prgLocalProgressBar.Name = "prgLocalProgressBar";
			this.prgLocalProgressBar.Size = new System.Drawing.Size(686, 27);
			this.prgLocalProgressBar.Step = 2;
			this.prgLocalProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.prgLocalProgressBar.TabIndex = 7;
			// 
			// prgOverallProgressBar
			// 
			this.prgOverallProgressBar.Location = new System.Drawing.Point(17, 311);
			this.prgOverallProgressBar.Margin = new System.Windows.Forms.Padding(4);
			this.prgOverallProgressBar.Name = "prgOverallProgressBar";
			this.prgOverallProgressBar.Size = new System.Drawing.Size(686, 27);
			this.prgOverallProgressBar.Step = 2;
			this.prgOverallProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.prgOverallProgressBar.TabIndex = 9;
			// 
			// lblOverallProgressMsg
			// 
			this.lblOverallProgressMsg.AutoSize = true;
			this.lblOverallProgressMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOverallProgressMsg.Location = new System.Drawing.Point(19, 288);
			this.lblOverallProgressMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblOverallProgressMsg.Name = "lblOverallProgressMsg";
			this.lblOverallProgressMsg.Size = new System.Drawing.Size(191, 18);
			this.lblOverallProgressMsg.TabIndex = 8;
			this.lblOverallProgressMsg.Text = "overall progress message...";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(17, 356);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(155, 34);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblSyncStatus
			// 
			this.lblSyncStatus.AutoSize = true;
			this.lblSyncStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSyncStatus.Location = new System.Drawing.Point(19, 8);
			this.lblSyncStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSyncStatus.Name = "lblSyncStatus";
			this.lblSyncStatus.Size = new System.Drawing.Size(206, 25);
			this.lblSyncStatus.TabIndex = 11;
			this.lblSyncStatus.Text = "Syncing NoteBooks:";
			this.lblSyncStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOnlineStatic
			// 
			this.lblOnlineStatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOnlineStatic.Location = new System.Drawing.Point(30, 67);
			this.lblOnlineStatic.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblOnlineStatic.Name = "lblOnlineStatic";
			this.lblOnlineStatic.Size = new System.Drawing.Size(148, 29);
			this.lblOnlineStatic.TabIndex = 12;
			this.lblOnlineStatic.Text = "Online NoteBook:";
			this.lblOnlineStatic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDesktopStatic
			// 
			this.lblDesktopStatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDesktopStatic.Location = new System.Drawing.Point(31, 39);
			this.lblDesktopStatic.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDesktopStatic.Name = "lblDesktopStatic";
			this.lblDesktopStatic.Size = new System.Drawing.Size(148, 29);
			this.lblDesktopStatic.TabIndex = 13;
			this.lblDesktopStatic.Text = "Desktop NoteBook:";
			this.lblDesktopStatic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOnlineNoteBook
			// 
			this.lblOnlineNoteBook.AutoSize = true;
			this.lblOnlineNoteBook.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOnlineNoteBook.Location = new System.Drawing.Point(184, 71);
			this.lblOnlineNoteBook.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblOnlineNoteBook.Name = "lblOnlineNoteBook";
			this.lblOnlineNoteBook.Size = new System.Drawing.Size(210, 20);
			this.lblOnlineNoteBook.TabIndex = 14;
			this.lblOnlineNoteBook.Text = "Fucking Online Notebook";
			// 
			// lblDesktopNoteBook
			// 
			this.lblDesktopNoteBook.AutoSize = true;
			this.lblDesktopNoteBook.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDesktopNoteBook.Location = new System.Drawing.Point(184, 43);
			this.lblDesktopNoteBook.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDesktopNoteBook.Name = "lblDesktopNoteBook";
			this.lblDesktopNoteBook.Size = new System.Drawing.Size(226, 20);
			this.lblDesktopNoteBook.TabIndex = 15;
			this.lblDesktopNoteBook.Text = "Fucking Desktop Notebook";
			// 
			// lblUpdateSourcesStatic
			// 
			this.lblUpdateSourcesStatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUpdateSourcesStatic.Location = new System.Drawing.Point(61, 127);
			this.lblUpdateSourcesStatic.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblUpdateSourcesStatic.Name = "lblUpdateSourcesStatic";
			this.lblUpdateSourcesStatic.Size = new System.Drawing.Size(191, 20);
			this.lblUpdateSourcesStatic.TabIndex = 16;
			this.lblUpdateSourcesStatic.Text = "Updating Sources:";
			this.lblUpdateSourcesStatic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUpdateOnlineNotesStatic
			// 
			this.lblUpdateOnlineNotesStatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUpdateOnlineNotesStatic.Location = new System.Drawing.Point(61, 155);
			this.lblUpdateOnlineNotesStatic.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblUpdateOnlineNotesStatic.Name = "lblUpdateOnlineNotesStatic";
			this.lblUpdateOnlineNotesStatic.Size = new System.Drawing.Size(191, 20);
			this.lblUpdateOnlineNotesStatic.TabIndex = 17;
			this.lblUpdateOnlineNotesStatic.Text = "Updating Online Notes:";
			this.lblUpdateOnlineNotesStatic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUpdateDesktopNotesStatic
			// 
			this.lblUpdateDesktopNotesStatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUpdateDesktopNotesStatic.Location = new System.Drawing.Point(61, 184);
			this.lblUpdateDesktopNotesStatic.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblUpdateDesktopNotesStatic.Name = "lblUpdateDesktopNotesStatic";
			this.lblUpdateDesktopNotesStatic.Size = new System.Drawing.Size(191, 20);
			this.lblUpdateDesktopNotesStatic.TabIndex = 18;
			this.lblUpdateDesktopNotesStatic.Text = "Updating Desktop Notes:";
			this.lblUpdateDesktopNotesStatic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFinalNoteBookSyncStatic
			// 
			this.lblFinalNoteBookSyncStatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFinalNoteBookSyncStatic.Location = new System.Drawing.Point(61, 213);
			this.lblFinalNoteBookSyncStatic.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblFinalNoteBookSyncStatic.Name = "lblFinalNoteBookSyncStatic";
			this.lblFinalNoteBookSyncStatic.Size = new System.Drawing.Size(191, 20);
			this.lblFinalNoteBookSyncStatic.TabIndex = 19;
			this.lblFinalNoteBookSyncStatic.Text = "Finalizing NoteBooks Sync:";
			this.lblFinalNoteBookSyncStatic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUpdateSourcesMsg
			// 
			this.lblUpdateSourcesMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblUpdateSourcesMsg.AutoEllipsis = true;
			this.lblUpdateSourcesMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUpdateSourcesMsg.Location = new System.Drawing.Point(259, 127);
			this.lblUpdateSourcesMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblUpdateSourcesMsg.Name = "lblUpdateSourcesMsg";
			this.lblUpdateSourcesMsg.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblUpdateSourcesMsg.Size = new System.Drawing.Size(414, 20);
			this.lblUpdateSourcesMsg.TabIndex = 20;
			this.lblUpdateSourcesMsg.Text = "...updating sources...";
			this.lblUpdateSourcesMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUpdateOnlineNotesMsg
			// 
			this.lblUpdateOnlineNotesMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblUpdateOnlineNotesMsg.AutoEllipsis = true;
			this.lblUpdateOnlineNotesMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUpdateOnlineNotesMsg.Location = new System.Drawing.Point(259, 155);
			this.lblUpdateOnlineNotesMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblUpdateOnlineNotesMsg.Name = "lblUpdateOnlineNotesMsg";
			this.lblUpdateOnlineNotesMsg.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblUpdateOnlineNotesMsg.Size = new System.Drawing.Size(414, 20);
			this.lblUpdateOnlineNotesMsg.TabIndex = 21;
			this.lblUpdateOnlineNotesMsg.Text = "...updating online note 1 of 200...";
			this.lblUpdateOnlineNotesMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUpdateDesktopNotesMsg
			// 
			this.lblUpdateDesktopNotesMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblUpdateDesktopNotesMsg.AutoEllipsis = true;
			this.lblUpdateDesktopNotesMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUpdateDesktopNotesMsg.Location = new System.Drawing.Point(259, 184);
			this.lblUpdateDesktopNotesMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblUpdateDesktopNotesMsg.Name = "lblUpdateDesktopNotesMsg";
			this.lblUpdateDesktopNotesMsg.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblUpdateDesktopNotesMsg.Size = new System.Drawing.Size(414, 20);
			this.lblUpdateDesktopNotesMsg.TabIndex = 22;
			this.lblUpdateDesktopNotesMsg.Text = "...updating desktop note 1 of 200...";
			this.lblUpdateDesktopNotesMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFinalNoteBookSyncMsg
			// 
			this.lblFinalNoteBookSyncMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblFinalNoteBookSyncMsg.AutoEllipsis = true;
			this.lblFinalNoteBookSyncMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFinalNoteBookSyncMsg.Location = new System.Drawing.Point(259, 213);
			this.lblFinalNoteBookSyncMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblFinalNoteBookSyncMsg.Name = "lblFinalNoteBookSyncMsg";
			this.lblFinalNoteBookSyncMsg.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblFinalNoteBookSyncMsg.Size = new System.Drawing.Size(414, 20);
			this.lblFinalNoteBookSyncMsg.TabIndex = 23;
			this.lblFinalNoteBookSyncMsg.Text = "...finalizing notebooks sync...";
			this.lblFinalNoteBookSyncMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblGatherNoteBookInfoStatic
			// 
			this.lblGatherNoteBookInfoStatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGatherNoteBookInfoStatic.Location = new System.Drawing.Point(61, 99);
			this.lblGatherNoteBookInfoStatic.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblGatherNoteBookInfoStatic.Name = "lblGatherNoteBookInfoStatic";
			this.lblGatherNoteBookInfoStatic.Size = new System.Drawing.Size(191, 20);
			this.lblGatherNoteBookInfoStatic.TabIndex = 24;
			this.lblGatherNoteBookInfoStatic.Text = "Gathering NoteBooks Info:";
			this.lblGatherNoteBookInfoStatic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblGatherNoteBookInfoMsg
			// 
			this.lblGatherNoteBookInfoMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblGatherNoteBookInfoMsg.AutoEllipsis = true;
			this.lblGatherNoteBookInfoMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGatherNoteBookInfoMsg.Location = new System.Drawing.Point(259, 99);
			this.lblGatherNoteBookInfoMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblGatherNoteBookInfoMsg.Name = "lblGatherNoteBookInfoMsg";
			this.lblGatherNoteBookInfoMsg.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblGatherNoteBookInfoMsg.Size = new System.Drawing.Size(414, 20);
			this.lblGatherNoteBookInfoMsg.TabIndex = 25;
			this.lblGatherNoteBookInfoMsg.Text = "...gathering notebooks info...";
			this.lblGatherNoteBookInfoMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SyncForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(721, 402);
			this.Controls.Add(this.lblGatherNoteBookInfoMsg);
			this.Controls.Add(this.lblGatherNoteBookInfoStatic);
			this.Controls.Add(this.lblFinalNoteBookSyncMsg);
			this.Controls.Add(this.lblUpdateDesktopNotesMsg);
			this.Controls.Add(this.lblUpdateOnlineNotesMsg);
			this.Controls.Add(this.lblUpdateSourcesMsg);
			this.Controls.Add(this.lblFinalNoteBookSyncStatic);
			this.Controls.Add(this.lblUpdateDesktopNotesStatic);
			this.Controls.Add(this.lblUpdateOnlineNotesStatic);
			this.Controls.Add(this.lblUpdateSourcesStatic);
			this.Controls.Add(this.lblDesktopNoteBook);
			this.Controls.Add(this.lblOnlineNoteBook);
			this.Controls.Add(this.lblDesktopStatic);
			this.Controls.Add(this.lblOnlineStatic);
			this.Controls.Add(this.lblSyncStatus);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.prgOverallProgressBar);
			this.Controls.Add(this.lblOverallProgressMsg);
			this.Controls.Add(this.prgLocalProgressBar);
			this.Controls.Add(this.btnRunSync);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.Name = "SyncForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BravoTro Syncer (beta)";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Stays null, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Disabled while contacting the server or syncing. Its click handler reruns RunSync after
		/// a connection error.
		/// </summary>
		private System.Windows.Forms.Button btnRunSync;
		/// <summary>
		/// Shows progress within the current step. Set at 50 and then 100 while contacting, and
		/// after that driven through LocalProgress.
		/// </summary>
		private System.Windows.Forms.ProgressBar prgLocalProgressBar;
		/// <summary>
		/// Shows the whole run. It starts at 0, reaches 5 after contact and 15 after loading, then
		/// grows by pair slices up to 100.
		/// </summary>
		private System.Windows.Forms.ProgressBar prgOverallProgressBar;
		private System.Windows.Forms.Label lblOverallProgressMsg;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Top status line, which the worker updates at every stage and between notebook pairs.
		/// </summary>
		private System.Windows.Forms.Label lblSyncStatus;
		private System.Windows.Forms.Label lblOnlineStatic;
		private System.Windows.Forms.Label lblDesktopStatic;
		private System.Windows.Forms.Label lblOnlineNoteBook;
		private System.Windows.Forms.Label lblDesktopNoteBook;
		private System.Windows.Forms.Label lblUpdateSourcesStatic;
		private System.Windows.Forms.Label lblUpdateOnlineNotesStatic;
		private System.Windows.Forms.Label lblUpdateDesktopNotesStatic;
		private System.Windows.Forms.Label lblFinalNoteBookSyncStatic;
		private System.Windows.Forms.Label lblUpdateSourcesMsg;
		private System.Windows.Forms.Label lblUpdateOnlineNotesMsg;
		private System.Windows.Forms.Label lblUpdateDesktopNotesMsg;
		private System.Windows.Forms.Label lblFinalNoteBookSyncMsg;
		private System.Windows.Forms.Label lblGatherNoteBookInfoStatic;
		private System.Windows.Forms.Label lblGatherNoteBookInfoMsg;
	}
}

/*
 * Shows a ribbon window where a typist corrects speech-recognized text for the current job, with
 * the text kept in step with audio playback. ShowSRForm builds a fresh view model and loads the
 * document. It tries a saved XAML file first, then the correction XML parsed into a flow document,
 * and finally the plain RTF. It also links the job's audio handler and the view model both ways:
 * position changes drive highlighting, and word clicks reposition the audio. Ribbon clicks and
 * editor changes update the view model and the user settings together. Saving renames the RTF to a
 * backup, writes RTF (plus XAML when correction data exists), then removes the backup. Completing
 * or incompleting raises SpeechRec so the host can act on the job; ShowSRForm must run first,
 * since it creates viewModel.
 */
#region

using System;
using System.ComponentModel;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Markup;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DrabeTia.Client.Modules.SpeechRecognition.Document;
using DrabeTia.Client.Modules.SpeechRecognition.Models;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;
using DrabeTia.Client.Modules.SpeechRecognition.Xml;
using Drabetia.Dictation.Core.Services.Media.Vox;
using Clipboard=System.Windows.Forms.Clipboard;
using DataFormats=System.Windows.Forms.DataFormats;
using DataObject=System.Windows.Forms.DataObject;
using TextDataFormat=System.Windows.Forms.TextDataFormat;
using DrabeTia.Client.SRSynching;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Client.Shared;
using DrabeTia.Client.Properties;
using Drabetia.Dictation.Data;
#endregion

namespace DrabeTia.Client.Modules.SpeechRecognition.Views
{
	public class SpeechRecCorrectionForm : RibbonForm
	{
		/// <summary>
		/// Raised with the job number and a reason: SpeechCorrectionComplete from
		/// DocumentCorrected, SpeechCorrectionIncomplete from DocumentIncomplete.
		/// </summary>
		public event PlaybackEventHandler SpeechRec;

		protected virtual void OnSpeechRec(PlaybackEventArgs e)
		{
			if (SpeechRec != null)
			{
				SpeechRec(this, e);
			}
		}

		/// <summary>
		/// Static members are shared by every instance in the process, so
		/// formFirstTimeInitializeDone makes FormFirstTimeInit apply the stored size once per
		/// process rather than once per form.
		/// </summary>
		public class staticClassMembers
		{
			public static bool UseSpellChecker { get; set; }
			public static bool formFirstTimeInitializeDone { get; set; }
		}
		#region Private Fields

		/// <summary>
		/// Supplies the VOX, XAML, XML and RTF file names, the audio handler and the typist
		/// settings used throughout; set once in the constructor.
		/// </summary>
		private readonly TypistCurrentJob currentJob;

		/// <summary>
		/// Used to temporarily disable toolbar event processing while toolbar is being programmatically.
		/// </summary>
		private bool updatingToolbar;

		private string language;

		/// <summary>
		/// Replaced by a new model on each ShowSRForm call and null before the first one, so every
		/// handler that touches it relies on ShowSRForm having run.
		/// </summary>
		private SpeechCorrectionModel viewModel;

		/// <summary>
		/// Last playback position in seconds, kept so that turning highlighting back on can restore
		/// the highlight at the current audio point.
		/// </summary>
		private float audioPosition;

		#endregion

		#region Designer Fields

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupPlayback;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
		private DevExpress.XtraBars.BarButtonItem barButtonCorrectionComplete;
		private DevExpress.XtraBars.BarCheckItem barCheckSpellingAuto;
		private DevExpress.XtraBars.BarCheckItem barCheckShowChanges;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOptions;
		private DevExpress.XtraBars.BarButtonItem barButtonIncomplete;
		private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
		private DevExpress.XtraBars.BarButtonItem barButtonUndo;
		private DevExpress.XtraBars.BarButtonItem barButtonRedo;
		private System.Windows.Forms.PictureBox pictureBoxSpeech;
		private DevExpress.XtraBars.BarCheckItem barButtonHighlighting;
		private System.Windows.Forms.Integration.ElementHost elementHost;
		private DevExpress.XtraBars.BarButtonItem barButtonXaml;
		private DevExpress.XtraBars.BarCheckItem barMouseNavigation;
		private DevExpress.XtraBars.BarEditItem barFont;
		private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit;
		private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
		private DevExpress.XtraBars.BarListItem barListItemFontSize;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupAppearance;
		private DevExpress.XtraBars.BarEditItem barEditItemFontSize;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxFontSize;
		private DevExpress.XtraBars.BarEditItem barEditItemHighlightForeground;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repositoryItemHighlightColorPickEdit;
		private DevExpress.XtraBars.BarEditItem barEditItemHighlightBackground;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repositoryItemBackgroundColorPickEdit;
		private DevExpress.XtraBars.BarButtonGroup barButtonGroup2;
		private DevExpress.XtraBars.BarButtonGroup barButtonGroup3;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupCorrection;

		#endregion

		#region Constructors

		/// <summary>
		/// The pickers' automatic colours are set to the model defaults, so choosing "automatic"
		/// gives the same colours the document uses when no setting is stored.
		/// </summary>
		public SpeechRecCorrectionForm(TypistCurrentJob currentJob)
		{
			InitializeComponent();

			this.currentJob = currentJob;

			repositoryItemBackgroundColorPickEdit.AutomaticColor = SpeechCorrectionModel.DefaultHighlightBackground.ToWindowsFormsColor();
			repositoryItemHighlightColorPickEdit.AutomaticColor = SpeechCorrectionModel.DefaultHighlightForeground.ToWindowsFormsColor();
		}

		#endregion

		#region Public Methods

		// Initializes the form when first loaded and invoked thru the AddInInterface.
		// The SR toolbar is displayed at the bottom of the typists screen
		public void ShowSRForm()
		{
			// Any exception is logged and swallowed; because Visible is set only at the very end,
			// a failure leaves the form unshown.
			try
			{
				Logger.Debug("Initializing the Speech Rec Correction Form");

				// Jobs that need no speech-recognition check return before anything is loaded, so
				// the form stays hidden and viewModel keeps its previous value.
				if (!currentJob.IsSRCheckRequired)
					return;

				if (!staticClassMembers.formFirstTimeInitializeDone)
				{
					FormFirstTimeInit();
				}

				// default
				ribbonControl1.ApplicationDocumentCaption = LangStrings.JobInfoCaptionFormat(currentJob.JobNumber, currentJob.Author("A_NAME").GetSafeString());

				// read in settings
				barButtonHighlighting.Checked = Settings.Default.SpeechRecognitionCorrectionHighlighting;

				viewModel = new SpeechCorrectionModel();

				// Both stay 0 when the first segment starts at or before the end of the header;
				// the correction times are then parsed with no offset.
				double audioStart = 0;
				double audioEnd = 0;

				#region Calculate start of dictation

				// for syncing, if VOX header specifies seg zero, then relative to time not sync'ing - so turn it off
				using (var fs = File.Open(currentJob.FilenameVOX, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					var header = VoxAudioFileReader.ReadHeader(fs);
					var seg = header.Segments[header.FirstSeg];

					// Only when the first segment starts after the header can the start of the dictation be calculated.
					int dataOffset = seg.StartLocation - AudioFileHeader.headerLength;

					if (dataOffset > 0)
					{
						double avgBytesPerSec = currentJob.audioMethodHandler.AverageBytesPerSec;

						audioStart = dataOffset / avgBytesPerSec;
						audioEnd = header.TotVoiceLen / avgBytesPerSec;
					}
				}

				#endregion

				#region Event handlers

				// Pushes each playback position to the model for word highlighting. Updates are
				// skipped when only plain RTF was loaded, since that has no word timings, and when
				// highlighting is off. The handler position is in thousandths, so 12,500 becomes
				// 12.5 s.
				currentJob.AudioPositionChanged += delegate
				{
					if (viewModel.IsCorrectionDataMissing)
						return;

					if (!Settings.Default.SpeechRecognitionCorrectionHighlighting)
						return;

					audioPosition = currentJob.audioMethodHandler.Position/1000f;
					viewModel.AudioPosition = audioPosition;
				};

				#endregion

				#region Appearance Settings

				viewModel.FontSize = Convert.ToInt32(Settings.Default.SpeechRecognitionCorrectionFontSize);

				barEditItemFontSize.EditValue = viewModel.FontSize;

				// The fallback font stays unless the saved name both constructs and appears in the
				// installed system families; any exception from the test is swallowed and the
				// fallback is kept.
				string fontFamily = "Segoe UI";
				if (!string.IsNullOrWhiteSpace(Settings.Default.SpeechRecognitionCorrectionFont))
				{
					try
					{
						var fontTest = new FontFamily(Settings.Default.SpeechRecognitionCorrectionFont);
						if (Fonts.SystemFontFamilies.Contains(fontTest))
						{
							fontFamily = Settings.Default.SpeechRecognitionCorrectionFont;
						}
					}
					catch
					{

					}
				}
				viewModel.FontFamily = fontFamily;

				barFont.EditValue = fontFamily;

				// A missing or unparsable setting yields the model default; the WPF brush and the
				// picker colour come from the same parsed value, so the view and the ribbon agree.
				var highlightBackground = ColourHelpers.ParseColor(Settings.Default.SpeechRecognitionCorrectionHighlightBackground, SpeechCorrectionModel.DefaultHighlightBackground.Color);
				viewModel.HighlightBackground = new SolidColorBrush(highlightBackground);
				barEditItemHighlightBackground.EditValue = highlightBackground.ToWindowsFormsColor();

				var highlightForeground = ColourHelpers.ParseColor(Settings.Default.SpeechRecognitionCorrectionHighlightForeground, SpeechCorrectionModel.DefaultHighlightForeground.Color);
				viewModel.HighlightForeground = new SolidColorBrush(highlightForeground);
				barEditItemHighlightForeground.EditValue = highlightForeground.ToWindowsFormsColor();

				barMouseNavigation.Checked = viewModel.IsMouseNavigationEnabled = Settings.Default.SpeechRecognitionCorrectionSyncAudio;
				// A clicked word moves playback only while the audio is stopped or paused; during
				// any other state the click is ignored. Start seconds are scaled to thousandths,
				// so 3.25 s becomes 3250.
				viewModel.WordClicked += (sender, args) =>
				{
					if (currentJob.audioMethodHandler.AudioState != AudioStates.stopped && currentJob.audioMethodHandler.AudioState != AudioStates.paused)
						return;

					currentJob.audioMethodHandler.Reposition(args.AudioStartPosition*1000.0);
				};

				#endregion

				// Hosts the WPF editor inside the Windows Forms window; the model's commands are
				// directed at the control's text box.
				var control = new SpeechRecognitionCorrection(viewModel);
				elementHost.Child = control;
				viewModel.CommandTarget = control.textBox;

				// Keeps the Undo and Redo buttons enabled in step with the model.
				viewModel.PropertyChanged += ViewModelOnPropertyChanged;

				#region Load rich text file

				// Load order is XAML, then correction XML, then RTF; each later source is tried
				// only while Document is still null. A XAML file that fails to load is logged, and
				// loading falls through to the XML.
				if (File.Exists(currentJob.FilenameXaml))
				{
					try
					{
						Logger.Debug("Existing XAML correction file found: " + currentJob.FilenameXaml);
						// if Drabetia XAML file already exists, then use that 
						using (var fs = File.Open(currentJob.FilenameXaml, FileMode.Open, FileAccess.Read, FileShare.Read))
						{
							// A root element that is not a FlowDocument makes the cast throw,
							// which the catch below logs.
							viewModel.Document = (FlowDocument) XamlReader.Load(fs);
						}
					}
					catch (Exception e)
					{
						Logger.Error("Couldn't load XAML correction file", e);
					}
				}
					
				if (viewModel.Document == null)
				{
					try
					{
						if (!File.Exists(currentJob.FilenameXML))
						{
							Logger.Error("There is no matching Dragon correction XML: " + currentJob.FilenameXML);
						}
						else
						{
							// Read with code page 1252, the encoding the correction files declare.
							var xml = File.ReadAllText(currentJob.FilenameXML, Encoding.GetEncoding(1252));

							// <?xml version=\"1.0\" encoding=\"windows-1252\"?><BODY></BODY>
							// <?xml version="1.0" encoding="windows-1252"?><BODY><VOICE utf8--encoded="false" utf16-encoded="true"><ElementChange Action="delete" Text="Delete That" Start="7.98999999999978" End="8.6150000000002"/></VOICE><VOICE utf8--encoded="false" utf16-encoded="true"><Correct Start="16.0149999999999" End="16.7399999999998"><Alt><OriginalText>bummed</OriginalText><CorrectedText>bomb</CorrectedText><Selection avg-confidence="75" first-word-confidence="75" last-word-confidence="75" word-count="2"/><Result index="0" confidence="75" start-time="0" end-time="0" originaltext="DUMNED">bummed</Result><Result index="1" confidence="58" start-time="0" end-time="0" originaltext="BOB">bomb</Result></Alt></Correct><Delete Start="85.1949999999998" End="85.1949999999998" Text="Tell"/></VOICE><VOICE utf8--encoded="false" utf16-encoded="true"><Change Start="85.2839999999998" End="85.6619999999998"><ChangeText>on</ChangeText></Change></VOICE><VOICE utf8--encoded="false" utf16-encoded="true"><ElementChange Action="insert" Text="dot" Start="85.6619999999998" End="85.6619999999998"/></VOICE></BODY>
							// we've had client files that have been corrupt, so ignore it
							if (xml.Equals("<?xml version=\"1.0\" encoding=\"windows-1252\"?><BODY></BODY>", StringComparison.OrdinalIgnoreCase))
							{
								Logger.Info("Correction XML came from WSR; WSR is not supported yet, so ignoring.");
								// in which case we'll go on to load the RTF 
							}
							else
							{
								#region Handle Disabling Synching

								// When the last End time in the XML already reaches within 2 s of
								// the dictation end, the XML times are taken to count from the
								// file start and the offset is dropped. Example: audioStart 2.0
								// and audioEnd 60.0; End="59.1" gives 61.1 > 60, so audioStart
								// becomes 0. End="40" gives 42, so the offset is kept.
								if (audioStart > 0)
								{
									// trailing change element uses "End" attribute for a relative time
									int i = xml.LastIndexOf("End=\"");
									if (i > 0)
									{
										// The search for the closing quote starts after the five
										// characters of End=" so that the value itself is what
										// gets extracted.
										int j = xml.IndexOf("\"", i + 5);
										if (j > i)
										{
											double xmlEnd = xml.Substring(i + 5, j - i - 5).GetSafeDouble();
											// allow 2 sec for rounding errors
											if (xmlEnd + 2 > audioEnd)
											{
												audioStart = 0;
											}
										}
									}
								}

								#endregion

								// Word times in the parsed nodes are adjusted by audioStart, so
								// highlighting and repositioning match positions in the audio
								// file.
								var concordance = new ConcordanceParser().Parse(xml, audioStart);

								var converter = new ConcordanceToDocumentConverter();
								viewModel.Document = converter.Convert(concordance.Nodes);
							}

						}
					}
					catch (Exception e)
					{
						Logger.Error("Couldn't read in correction XML file", e);
					}
				}

				// Fallback to plain text: IsCorrectionDataMissing stops position updates and XAML
				// saving, and the playback and appearance groups are hidden. A missing RTF file
				// throws here, and the outer catch leaves the form hidden.
				if (viewModel.Document == null)
				{
					Logger.Warning("Correction data couldn't be loaded, so disabling syncing and loading RTF");
					viewModel.Document = new FlowDocument();

					using (var fs = File.OpenRead(currentJob.FilenameRTF))
					{
						new TextRange(viewModel.Document.ContentStart, viewModel.Document.ContentEnd).Load(fs, DataFormats.Rtf);
					}

					viewModel.IsCorrectionDataMissing = true;
					ribbonPageGroupPlayback.Visible = false;
					ribbonPageGroupAppearance.Visible = false;
				}
				else
				{
					viewModel.IsCorrectionDataMissing = false;
					ribbonPageGroupPlayback.Visible = true;
					ribbonPageGroupAppearance.Visible = true;
				}

				// Normalize is applied to whichever of the three sources produced the document.
				viewModel.Document.Normalize();

				#endregion

				barCheckSpellingAuto.Checked = Settings.Default.SpellAutoCheck;
				viewModel.IsSpellCheckEnabled = barCheckSpellingAuto.Checked;

				// Reached only when every step above succeeded; this is the point where the form
				// appears.
				Text = ribbonControl1.ApplicationCaption;
				Visible = true;
			}
			catch (Exception e)
			{
				Logger.Error("Exception in SpeechRecCorrectionForm.ShowSRForm", e);
			}
		}

		/// <summary>
		/// Only the undo/redo availability properties drive ribbon state; other property names are
		/// ignored.
		/// </summary>
		private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			switch (args.PropertyName)
			{
				case "IsUndoEnabled":
					barButtonUndo.Enabled = viewModel.IsUndoEnabled;
					break;
				case "IsRedoEnabled":
					barButtonRedo.Enabled = viewModel.IsRedoEnabled;
					break;
			}
		}


		/// <summary>
		///     Invoked from the SRAddInInterface.Invoke method. 
		///     Saves the document, returns its text and hides the form.
		///     When the correction is complete the text is also placed on the clipboard.
		/// </summary>
		/// <param name="isComplete">true when the correction was completed</param>
		/// <param name="correctedText"></param>
		public void HideSRForm(bool isComplete, out string correctedText)
		{
			Logger.Debug("SpeechRecCorrectionForm HideSRForm isComplete=" + isComplete);

			// Stays empty if anything fails before GetContents, so the caller receives an empty
			// string on error.
			correctedText = String.Empty;

			try
			{
				// Always clear out any content on the clipboard to prevent it from being accidentally pasted.
				// By not clearing out a job's content from the clipboard, text from a different job could
				// be written into a transcript.
				//
				// Ignore contents of the clipboard after we clear it. If we don't clear it, we don't wan't it.
				Clipboard.Clear();

				// If there's still content on the clipboard afterwards we notify the user that it needs to be cleared manually. 
				// Unlikely to occur as everything I've ever read has suggested clearing the clipboard works first time. :/
				if (Clipboard.ContainsText() || Clipboard.ContainsData(DataFormats.Text))
				{
					System.Windows.Forms.MessageBox.Show("The clipboard was NOT automatically cleared. Please do so manually.", "Drabetia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}

				// Saving happens before the contents are read; DocumentSave reports its own errors
				// to the user.
				DocumentSave();

				correctedText = viewModel.GetContents();

				if (isComplete)
				{
					// Place the corrected text into clipboard.
					var dataObject = new DataObject();
					// data object will be converted to ole data object, which needs CF_TEXT - will need to add unicode
					dataObject.SetText(correctedText, TextDataFormat.Text);
					// Passing false means the data is not kept on the clipboard after the
					// application exits.
					Clipboard.SetDataObject(dataObject, false);
				}

				Hide();
			}
			catch (Exception exc)
			{
				Logger.Error("Exception in SpeechRecCorrectionForm.HideSRForm", exc);
			}
			finally
			{
				// If there't still no content on the clipboard afterwards tell the user to paste manually instead.
				// Either:
				// 1. The clipboard is write protected and can't be written too despite no errors.
				// 2. The user has no permission to use the clipboard.
				if (isComplete && !Clipboard.ContainsData(DataFormats.Text))
				{
					System.Windows.Forms.MessageBox.Show("The corrected text was not copied to the clipboard. Please Incomplete the job and re-open it to copy the corrected text manually.", "Drabetia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Stored sizes of zero or less keep the designer size. If an exception occurs, the flag
		/// stays false and the sizes are tried again on the next ShowSRForm.
		/// </summary>
		private void FormFirstTimeInit()
		{
			try
			{
				// Initialize corr form height, width, and location
				if (currentJob.ClsTypistSettings.PlaybarHeight > 0)
				{
					Height = currentJob.ClsTypistSettings.PlaybarHeight;
				}
				if (currentJob.ClsTypistSettings.PlaybarWidth > 0)
				{
					Width = currentJob.ClsTypistSettings.PlaybarWidth;
				}
				staticClassMembers.formFirstTimeInitializeDone = true;
			}
			catch (Exception e)
			{
				Logger.Error("Exception in SpeechRecCorrectionForm.FormFirstTimeInit", e);
			}
		}

		/// <summary>
		/// A user close while the form is visible is cancelled and turned into an incomplete with a
		/// save prompt. Any other reason, or a hidden form, saves the settings and stores the
		/// window size back into the typist settings.
		/// </summary>
		private void SpeechRecCorrectionForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing && Visible == true)
				{
					// Prevent the user from closing our form.
					e.Cancel = true;

					// And Incomplete the document they were editing if
					// the user is doing is causing document work not to be saved.
					// Better to incomplete the document than loose work.
					if (!DocumentIncomplete(true))
						return;
				}
				else
				{
					// Save the user's current settings to disk.
					Settings.Default.Save();

					// Update our environment variables.
					currentJob.ClsTypistSettings.PlaybarHeight = Height;
					currentJob.ClsTypistSettings.PlaybarWidth = Width;
				}
			}
			catch (Exception exc)
			{
				Logger.Error("Error in SpeechRecCorrectionForm_FormClosing", exc);
			}
		}

		/// <summary>
		/// Does not save; it only confirms (when the setting asks for confirmation) and notifies
		/// the host through SpeechRec.
		/// </summary>
		private void DocumentCorrected()
		{
			if (currentJob.ClsTypistSettings.ConfirmEndJobCommands)
			{
				if (currentJob.TypistPlaybar.ShowQuestionMessage(LangStrings.SpeechRecConfirmCorrectionsComplete) !=
				    System.Windows.Forms.DialogResult.Yes)
					return;
			}

			OnSpeechRec(new PlaybackEventArgs(currentJob.JobNumber, Constants.playbarEventReason.SpeechCorrectionComplete));
		}

		/// <summary>
		///     Incompletes the document.
		/// </summary>
		private bool DocumentIncomplete(bool confirmSave)
		{
			if (currentJob.ClsTypistSettings.ConfirmEndJobCommands)
			{
				if (currentJob.TypistPlaybar.ShowQuestionMessage(LangStrings.ConfirmDocumentIncomplete) !=
				    System.Windows.Forms.DialogResult.Yes)
					return false;
			}

			if (confirmSave)
			{
				///Always prompt to save because we'd rather save someone's work than loose it.
				///An editors corrections are their work - if they've made any - even if they were
				///about to Incomplete. Better to have them confirm incomplete and have the document saved
				///That to have them not confirm and work be lost.
				if (!DocumentSavePrompt())
					return false;
			}
			else
			{
				// The ribbon Incomplete button takes this branch and saves without asking.
				DocumentSave();
			}

			Hide();

			OnSpeechRec(new PlaybackEventArgs(currentJob.JobNumber, Constants.playbarEventReason.SpeechCorrectionIncomplete));

			return true;
		}

		/// <summary>
		///     Prompts the user to save the document if there are any unsaved changes.
		/// </summary>
		/// <returns>true if the form can continue closeing; false if we're to cancel.</returns>
		private bool DocumentSavePrompt()
		{
			try
			{
				if (viewModel.HasUnsavedChanges)
				{
					var result = System.Windows.Forms.MessageBox.Show(LangStrings.PromptToSaveAlteredFile, "Drabetia",
						System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);

					// If the users hit the [Cancel] button, then stop processing the
					// closing of the form.
					if (result == System.Windows.Forms.DialogResult.Cancel)
						return false;

					// If the user wants to save their changes and we cannot save them
					// then exit.
					if (result == System.Windows.Forms.DialogResult.Yes && DocumentSave() == false)
						return false;
				}

				return true;
			}
			catch (Exception exc)
			{
				Logger.Error("Exception in SpeechRecCorrectionForm.DocumentSavePrompt", exc);
				return false;
			}
		}

		/// <summary>
		///     Save the document as a new RTF file, and as XAML when correction data is present.
		///     The existing RTF file is kept as a backup until the save has succeeded.
		/// </summary>
		private bool DocumentSave()
		{
			try
			{
				///Rename the recognized text file to a backup, save, then remove the backup.
				///If something goes wrong, the recognized text is left in the backup file.
				string backupFile = String.Empty;
				if (File.Exists(currentJob.FilenameRTF))
				{
					if (currentJob.haveAccess(currentJob.FilenameRTF, true, FileIOPermissionAccess.AllAccess))
					{
						// ChangeExtension swaps only the extension, so 123.rtf becomes 123.bu in
						// the same folder; an older backup is deleted first so that File.Move does
						// not fail on an existing target.
						backupFile = Path.ChangeExtension(currentJob.FilenameRTF, ".bu");
						if (File.Exists(backupFile))
						{
							if (currentJob.haveAccess(backupFile, true, FileIOPermissionAccess.AllAccess))
							{
								File.Delete(backupFile);
							}
							else
							{
								throw new InvalidOperationException("No access to recognized text backup file during save operation");
							}
						}
						File.Move(currentJob.FilenameRTF, backupFile);
					}
					else
					{
						throw new InvalidOperationException("No access to recognized text file during save operation");
					}
				}

				
				viewModel.Save(currentJob.FilenameRTF);

				if (!viewModel.IsCorrectionDataMissing)
				{
					viewModel.SaveXaml(currentJob.FilenameXaml);
				}

				// An empty backupFile means no RTF existed before this save, so there is nothing
				// to remove.
				if (backupFile.Length > 0
					&& File.Exists(backupFile)
					&& currentJob.haveAccess(backupFile, true, FileIOPermissionAccess.AllAccess))
				{
					File.Delete(backupFile);
				}

				return true;
			}
			catch (Exception exc)
			{
				Logger.Error("Exception in SpeechRecCorrectionForm.DocumentSave", exc);
				System.Windows.Forms.MessageBox.Show(LangStrings.SpeechRecErrorSavingFile, "Drabetia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

				return false;
			}
		}

		#endregion

		/// <summary>
		/// Dispatches on the clicked item's Name string, so these cases must match the Name values
		/// set in InitializeComponent. Items not listed here fall through without effect.
		/// </summary>
		private void ribbonControl1_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				if (updatingToolbar)
					return;

				switch (e.Item.Name)
				{
					case "barCheckSpellingAuto":
						// The chained assignment keeps the checkbox, the model and the stored
						// setting equal.
						Settings.Default.SpellAutoCheck = viewModel.IsSpellCheckEnabled = barCheckSpellingAuto.Checked;
						break;
					case "barCheckShowChanges":
						break;
					case "barButtonUndo":
						viewModel.Undo();
						break;
					case "barButtonRedo":
						viewModel.Redo();
						break;
					case "barButtonIncomplete":
						DocumentIncomplete(false);
						break;
					case "barButtonCorrectionComplete":
						DocumentCorrected();
						break;
					case "barButtonHighlighting":
						Settings.Default.SpeechRecognitionCorrectionHighlighting = barButtonHighlighting.Checked;
						// -1 clears the highlight. Turning highlighting back on reuses the last
						// position stored by the audio handler rather than waiting for the next
						// update.
						if (!barButtonHighlighting.Checked)
						{
							viewModel.AudioPosition = -1;
						}
						else
						{
							viewModel.AudioPosition = audioPosition;
						}
						break;
					case "barMouseNavigation":
						Settings.Default.SpeechRecognitionCorrectionSyncAudio = viewModel.IsMouseNavigationEnabled = barMouseNavigation.Checked;
						break;
				}
			}
			catch (Exception exc)
			{
				Logger.Error("Exception in SpeechRecCorrectionForm.ribbonControl1_ItemClick", exc);
			}
		}

		/// <summary>
		/// The default name is the VOX file name with a .xaml extension, in the VOX folder;
		/// cancelling the dialog saves nothing.
		/// </summary>
		private void barButtonXaml_ItemClick(object sender, ItemClickEventArgs e)
		{
			var myFileName = Path.ChangeExtension(currentJob.FilenameVOX, "xaml");

			using (var saveFileDialog = new System.Windows.Forms.SaveFileDialog())
			{
				saveFileDialog.OverwritePrompt = true;
				saveFileDialog.DefaultExt = "xaml";
				saveFileDialog.FileName = Path.GetFileName(myFileName);
				saveFileDialog.InitialDirectory = Path.GetDirectoryName(myFileName);
				saveFileDialog.Filter = "XAML Files (*.xaml)|*.xaml|All Files (*.*)|*.*";
				if (saveFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
					return;

				myFileName = saveFileDialog.FileName;
			}

			viewModel.SaveXaml(myFileName);
		}

		private void barEditItemFontSize_EditValueChanged(object sender, EventArgs e)
		{
			// The combo box does not accept null input, so EditValue normally holds one of its
			// listed sizes; the value is persisted for the next ShowSRForm.
			viewModel.FontSize = Convert.ToInt32(barEditItemFontSize.EditValue);
			Settings.Default.SpeechRecognitionCorrectionFontSize = viewModel.FontSize;
		}

		private void barFont_EditValueChanged(object sender, EventArgs e)
		{
			viewModel.FontFamily = (string) barFont.EditValue;
			Settings.Default.SpeechRecognitionCorrectionFont = viewModel.FontFamily;
		}

		private void barEditItemHighlightForeground_EditValueChanged(object sender, EventArgs e)
		{
			// Stored as the WPF colour's string form, which ShowSRForm reads back through
			// ColourHelpers.ParseColor on the next load.
			var colour = (System.Drawing.Color) barEditItemHighlightForeground.EditValue;

			Settings.Default.SpeechRecognitionCorrectionHighlightForeground = colour.ToWpfColor().ToString();
			viewModel.HighlightForeground = colour.ToSolidColorBrush();
		}

		private void barEditItemHighlightBackground_EditValueChanged(object sender, EventArgs e)
		{
			var colour = (System.Drawing.Color)barEditItemHighlightBackground.EditValue;

			Settings.Default.SpeechRecognitionCorrectionHighlightBackground = colour.ToWpfColor().ToString();
			viewModel.HighlightBackground = colour.ToSolidColorBrush();
		}

		#region Designer

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container that owns the application menu; the base class then
			// releases the form itself.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: every ribbon item routes clicks through ribbonControl1_ItemClick by
		/// Name. The XAML export and show-changes items are set never to be visible, and the editor
		/// host starts empty until ShowSRForm assigns its child.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeechRecCorrectionForm));
			this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
			this.barButtonCorrectionComplete = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonIncomplete = new DevExpress.XtraBars.BarButtonItem();
			this.barCheckSpellingAuto = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckShowChanges = new DevExpress.XtraBars.BarCheckItem();
			this.barButtonUndo = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonRedo = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonHighlighting = new DevExpress.XtraBars.BarCheckItem();
			this.barButtonXaml = new DevExpress.XtraBars.BarButtonItem();
			this.barMouseNavigation = new DevExpress.XtraBars.BarCheckItem();
			this.barFont = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemFontEdit = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
			this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
			this.barListItemFontSize = new DevExpress.XtraBars.BarListItem();
			this.barEditItemFontSize = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemComboBoxFontSize = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.barEditItemHighlightForeground = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemHighlightColorPickEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
			this.barEditItemHighlightBackground = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemBackgroundColorPickEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
			this.barButtonGroup2 = new DevExpress.XtraBars.BarButtonGroup();
			this.barButtonGroup3 = new DevExpress.XtraBars.BarButtonGroup();
			this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroupCorrection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupOptions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupPlayback = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupAppearance = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.pictureBoxSpeech = new System.Windows.Forms.PictureBox();
			this.elementHost = new System.Windows.Forms.Integration.ElementHost();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFontSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHighlightColorPickEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemBackgroundColorPickEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpeech)).BeginInit();
			this.SuspendLayout();
			// 
			// ribbonControl1
			// 
			this.ribbonControl1.ApplicationButtonDropDownControl = this.applicationMenu;
			resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
			this.ribbonControl1.ExpandCollapseItem.Id = 0;
			this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.ribbonControl1.ExpandCollapseItem,
				this.barButtonCorrectionComplete,
				this.barCheckSpellingAuto,
				this.barCheckShowChanges,
				this.barButtonIncomplete,
				this.barButtonUndo,
				this.barButtonRedo,
				this.barButtonHighlighting,
				this.barButtonXaml,
				this.barMouseNavigation,
				this.barFont,
				this.barButtonGroup1,
				this.barListItemFontSize,
				this.barEditItemFontSize,
				this.barEditItemHighlightForeground,
				this.barEditItemHighlightBackground,
				this.barButtonGroup2,
				this.barButtonGroup3});
			this.ribbonControl1.MaxItemId = 38;
			this.ribbonControl1.Name = "ribbonControl1";
			this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
				this.ribbonPage1});
			this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemFontEdit,
				this.repositoryItemComboBoxFontSize,
				this.repositoryItemHighlightColorPickEdit,
				this.repositoryItemBackgroundColorPickEdit});
			this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
			this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonCorrectionComplete);
			this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonIncomplete);
			this.ribbonControl1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ribbonControl1_ItemClick);
			// 
			// applicationMenu
			// 
			this.applicationMenu.ItemLinks.Add(this.barButtonCorrectionComplete);
			this.applicationMenu.ItemLinks.Add(this.barButtonIncomplete);
			this.applicationMenu.Name = "applicationMenu";
			this.applicationMenu.Ribbon = this.ribbonControl1;
			// 
			// barButtonCorrectionComplete
			// 
			resources.ApplyResources(this.barButtonCorrectionComplete, "barButtonCorrectionComplete");
			this.barButtonCorrectionComplete.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonCorrectionComplete.Glyph")));
			this.barButtonCorrectionComplete.Id = 0;
			this.barButtonCorrectionComplete.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonCorrectionComplete.LargeGlyph")));
			this.barButtonCorrectionComplete.Name = "barButtonCorrectionComplete";
			// 
			// barButtonIncomplete
			// 
			resources.ApplyResources(this.barButtonIncomplete, "barButtonIncomplete");
			this.barButtonIncomplete.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonIncomplete.Glyph")));
			this.barButtonIncomplete.Id = 4;
			this.barButtonIncomplete.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonIncomplete.LargeGlyph")));
			this.barButtonIncomplete.Name = "barButtonIncomplete";
			// 
			// barCheckSpellingAuto
			// 
			resources.ApplyResources(this.barCheckSpellingAuto, "barCheckSpellingAuto");
			this.barCheckSpellingAuto.Glyph = ((System.Drawing.Image)(resources.GetObject("barCheckSpellingAuto.Glyph")));
			this.barCheckSpellingAuto.Id = 1;
			this.barCheckSpellingAuto.Name = "barCheckSpellingAuto";
			// 
			// barCheckShowChanges
			// 
			resources.ApplyResources(this.barCheckShowChanges, "barCheckShowChanges");
			this.barCheckShowChanges.Id = 2;
			this.barCheckShowChanges.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barCheckShowChanges.LargeGlyph")));
			this.barCheckShowChanges.Name = "barCheckShowChanges";
			this.barCheckShowChanges.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// barButtonUndo
			// 
			resources.ApplyResources(this.barButtonUndo, "barButtonUndo");
			this.barButtonUndo.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonUndo.Glyph")));
			this.barButtonUndo.Id = 5;
			this.barButtonUndo.Name = "barButtonUndo";
			// 
			// barButtonRedo
			// 
			resources.ApplyResources(this.barButtonRedo, "barButtonRedo");
			this.barButtonRedo.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonRedo.Glyph")));
			this.barButtonRedo.Id = 6;
			this.barButtonRedo.Name = "barButtonRedo";
			// 
			// barButtonHighlighting
			// 
			resources.ApplyResources(this.barButtonHighlighting, "barButtonHighlighting");
			this.barButtonHighlighting.Glyph = global::DrabeTia.Client.Properties.Resources.text_loudspeaker;
			this.barButtonHighlighting.Id = 18;
			this.barButtonHighlighting.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
			this.barButtonHighlighting.Name = "barButtonHighlighting";
			// 
			// barButtonXaml
			// 
			resources.ApplyResources(this.barButtonXaml, "barButtonXaml");
			this.barButtonXaml.Id = 19;
			this.barButtonXaml.Name = "barButtonXaml";
			this.barButtonXaml.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barButtonXaml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonXaml_ItemClick);
			// 
			// barMouseNavigation
			// 
			resources.ApplyResources(this.barMouseNavigation, "barMouseNavigation");
			this.barMouseNavigation.Glyph = global::DrabeTia.Client.Properties.Resources.TextEditor_01_16x16;
			this.barMouseNavigation.Id = 20;
			this.barMouseNavigation.Name = "barMouseNavigation";
			// 
			// barFont
			// 
			resources.ApplyResources(this.barFont, "barFont");
			this.barFont.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.barFont.Edit = this.repositoryItemFontEdit;
			this.barFont.Glyph = global::DrabeTia.Client.Properties.Resources.TextEditor_02_16x16;
			this.barFont.Id = 21;
			this.barFont.Name = "barFont";
			this.barFont.EditValueChanged += new System.EventHandler(this.barFont_EditValueChanged);
			// 
			// repositoryItemFontEdit
			// 
			this.repositoryItemFontEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemFontEdit.Buttons"))))});
			this.repositoryItemFontEdit.Name = "repositoryItemFontEdit";
			// 
			// barButtonGroup1
			// 
			resources.ApplyResources(this.barButtonGroup1, "barButtonGroup1");
			this.barButtonGroup1.Id = 22;
			this.barButtonGroup1.Name = "barButtonGroup1";
			// 
			// barListItemFontSize
			// 
			resources.ApplyResources(this.barListItemFontSize, "barListItemFontSize");
			this.barListItemFontSize.Id = 23;
			this.barListItemFontSize.Name = "barListItemFontSize";
			this.barListItemFontSize.Strings.AddRange(new object[] {
				"8",
				"9",
				"10",
				"11",
				"12",
				"14",
				"16",
				"18",
				"21",
				"24",
				"28",
				"32"});
			// 
			// barEditItemFontSize
			// 
			resources.ApplyResources(this.barEditItemFontSize, "barEditItemFontSize");
			this.barEditItemFontSize.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.barEditItemFontSize.Edit = this.repositoryItemComboBoxFontSize;
			this.barEditItemFontSize.Id = 24;
			this.barEditItemFontSize.Name = "barEditItemFontSize";
			this.barEditItemFontSize.EditValueChanged += new System.EventHandler(this.barEditItemFontSize_EditValueChanged);
			// 
			// repositoryItemComboBoxFontSize
			// 
			this.repositoryItemComboBoxFontSize.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			resources.ApplyResources(this.repositoryItemComboBoxFontSize, "repositoryItemComboBoxFontSize");
			this.repositoryItemComboBoxFontSize.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxFontSize.Buttons"))))});
			this.repositoryItemComboBoxFontSize.Items.AddRange(new object[] {
				resources.GetString("repositoryItemComboBoxFontSize.Items"),
				resources.GetString("repositoryItemComboBoxFontSize.Items1"),
				resources.GetString("repositoryItemComboBoxFontSize.Items2"),
				resources.GetString("repositoryItemComboBoxFontSize.Items3"),
				resources.GetString("repositoryItemComboBoxFontSize.Items4"),
				resources.GetString("repositoryItemComboBoxFontSize.Items5"),
				resources.GetString("repositoryItemComboBoxFontSize.Items6"),
				resources.GetString("repositoryItemComboBoxFontSize.Items7"),
				resources.GetString("repositoryItemComboBoxFontSize.Items8"),
				resources.GetString("repositoryItemComboBoxFontSize.Items9"),
				resources.GetString("repositoryItemComboBoxFontSize.Items10"),
				resources.GetString("repositoryItemComboBoxFontSize.Items11"),
				resources.GetString("repositoryItemComboBoxFontSize.Items12"),
				resources.GetString("repositoryItemComboBoxFontSize.Items13"),
				resources.GetString("repositoryItemComboBoxFontSize.Items14"),
				resources.GetString("repositoryItemComboBoxFontSize.Items15")});
			this.repositoryItemComboBoxFontSize.Name = "repositoryItemComboBoxFontSize";
			this.repositoryItemComboBoxFontSize.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// barEditItemHighlightForeground
			// 
			resources.ApplyResources(this.barEditItemHighlightForeground, "barEditItemHighlightForeground");
			this.barEditItemHighlightForeground.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.barEditItemHighlightForeground.Edit = this.repositoryItemHighlightColorPickEdit;
			this.barEditItemHighlightForeground.Id = 29;
			this.barEditItemHighlightForeground.Name = "barEditItemHighlightForeground";
			this.barEditItemHighlightForeground.EditValueChanged += new System.EventHandler(this.barEditItemHighlightForeground_EditValueChanged);
			// 
			// repositoryItemHighlightColorPickEdit
			// 
			resources.ApplyResources(this.repositoryItemHighlightColorPickEdit, "repositoryItemHighlightColorPickEdit");
			this.repositoryItemHighlightColorPickEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemHighlightColorPickEdit.Buttons"))))});
			this.repositoryItemHighlightColorPickEdit.Name = "repositoryItemHighlightColorPickEdit";
			// 
			// barEditItemHighlightBackground
			// 
			resources.ApplyResources(this.barEditItemHighlightBackground, "barEditItemHighlightBackground");
			this.barEditItemHighlightBackground.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.barEditItemHighlightBackground.Edit = this.repositoryItemBackgroundColorPickEdit;
			this.barEditItemHighlightBackground.Id = 30;
			this.barEditItemHighlightBackground.Name = "barEditItemHighlightBackground";
			this.barEditItemHighlightBackground.EditValueChanged += new System.EventHandler(this.barEditItemHighlightBackground_EditValueChanged);
			// 
			// repositoryItemBackgroundColorPickEdit
			// 
			resources.ApplyResources(this.repositoryItemBackgroundColorPickEdit, "repositoryItemBackgroundColorPickEdit");
			this.repositoryItemBackgroundColorPickEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemBackgroundColorPickEdit.Buttons"))))});
			this.repositoryItemBackgroundColorPickEdit.Name = "repositoryItemBackgroundColorPickEdit";
			// 
			// barButtonGroup2
			// 
			resources.ApplyResources(this.barButtonGroup2, "barButtonGroup2");
			this.barButtonGroup2.Id = 36;
			this.barButtonGroup2.Name = "barButtonGroup2";
			// 
			// barButtonGroup3
			// 
			resources.ApplyResources(this.barButtonGroup3, "barButtonGroup3");
			this.barButtonGroup3.Id = 37;
			this.barButtonGroup3.Name = "barButtonGroup3";
			// 
			// ribbonPage1
			// 
			this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.ribbonPageGroupCorrection,
				this.ribbonPageGroupOptions,
				this.ribbonPageGroupPlayback,
				this.ribbonPageGroupAppearance});
			this.ribbonPage1.Name = "ribbonPage1";
			resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
			// 
			// ribbonPageGroupCorrection
			// 
			this.ribbonPageGroupCorrection.ItemLinks.Add(this.barButtonCorrectionComplete);
			this.ribbonPageGroupCorrection.ItemLinks.Add(this.barButtonIncomplete);
			this.ribbonPageGroupCorrection.Name = "ribbonPageGroupCorrection";
			this.ribbonPageGroupCorrection.ShowCaptionButton = false;
			resources.ApplyResources(this.ribbonPageGroupCorrection, "ribbonPageGroupCorrection");
			// 
			// ribbonPageGroupOptions
			// 
			this.ribbonPageGroupOptions.ItemLinks.Add(this.barCheckShowChanges);
			this.ribbonPageGroupOptions.ItemLinks.Add(this.barButtonRedo);
			this.ribbonPageGroupOptions.ItemLinks.Add(this.barButtonUndo);
			this.ribbonPageGroupOptions.ItemLinks.Add(this.barCheckSpellingAuto);
			this.ribbonPageGroupOptions.Name = "ribbonPageGroupOptions";
			this.ribbonPageGroupOptions.ShowCaptionButton = false;
			resources.ApplyResources(this.ribbonPageGroupOptions, "ribbonPageGroupOptions");
			// 
			// ribbonPageGroupPlayback
			// 
			this.ribbonPageGroupPlayback.ItemLinks.Add(this.barButtonHighlighting);
			this.ribbonPageGroupPlayback.ItemLinks.Add(this.barMouseNavigation);
			this.ribbonPageGroupPlayback.ItemLinks.Add(this.barButtonXaml);
			this.ribbonPageGroupPlayback.Name = "ribbonPageGroupPlayback";
			this.ribbonPageGroupPlayback.ShowCaptionButton = false;
			resources.ApplyResources(this.ribbonPageGroupPlayback, "ribbonPageGroupPlayback");
			// 
			// ribbonPageGroupAppearance
			// 
			this.ribbonPageGroupAppearance.ItemLinks.Add(this.barEditItemHighlightForeground);
			this.ribbonPageGroupAppearance.ItemLinks.Add(this.barEditItemHighlightBackground);
			this.ribbonPageGroupAppearance.ItemLinks.Add(this.barFont, false, "", "", true);
			this.ribbonPageGroupAppearance.ItemLinks.Add(this.barEditItemFontSize, false, "", "", true);
			this.ribbonPageGroupAppearance.Name = "ribbonPageGroupAppearance";
			this.ribbonPageGroupAppearance.ShowCaptionButton = false;
			resources.ApplyResources(this.ribbonPageGroupAppearance, "ribbonPageGroupAppearance");
			// 
			// ribbonStatusBar1
			// 
			resources.ApplyResources(this.ribbonStatusBar1, "ribbonStatusBar1");
			this.ribbonStatusBar1.Name = "ribbonStatusBar1";
			this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
			// 
			// pictureBoxSpeech
			// 
			this.pictureBoxSpeech.BackColor = System.Drawing.Color.White;
			this.pictureBoxSpeech.Image = global::DrabeTia.Client.Properties.Resources.arrow_right_green_16x16;
			resources.ApplyResources(this.pictureBoxSpeech, "pictureBoxSpeech");
			this.pictureBoxSpeech.Name = "pictureBoxSpeech";
			this.pictureBoxSpeech.TabStop = false;
			// 
			// elementHost
			// 
			resources.ApplyResources(this.elementHost, "elementHost");
			this.elementHost.Name = "elementHost";
			this.elementHost.Child = null;
			// 
			// SpeechRecCorrectionForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.elementHost);
			this.Controls.Add(this.pictureBoxSpeech);
			this.Controls.Add(this.ribbonStatusBar1);
			this.Controls.Add(this.ribbonControl1);
			this.Name = "SpeechRecCorrectionForm";
			this.Ribbon = this.ribbonControl1;
			this.StatusBar = this.ribbonStatusBar1;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SpeechRecCorrectionForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFontSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHighlightColorPickEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemBackgroundColorPickEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpeech)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

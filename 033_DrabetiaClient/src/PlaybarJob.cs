/*
 * Runs a small always-on-top playbar window for the job being typed. Clicks, keyboard shortcuts
 * and slider moves become audio calls on the current job, and the job's audio events become button
 * and slider state. ShowPlaybar prepares and shows the form for a job. CloseJob ends it: it saves
 * properties, asks for confirmation, writes which bar links are visible to an XML file, and raises
 * the Playbar event with the reason. The properties side is driven only through events published
 * on the aggregator. The Tag of the rewind, forward and position items is a flag: code sets it
 * true before changing that item so the item's own handler returns without sending a second audio
 * command, and a finally block resets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Practices.Prism.Events;
using DrabeTia.Client.Playbar.Properties;
using DrabeTia.Client.Resources;
using Views = DrabeTia.Client.Playbar.Properties.Views;


namespace DrabeTia.Client
{
	public partial class PlaybarJob : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// The job this playbar drives. Every audio command goes through its AudioMethods, and its
		/// settings object supplies volume, speed, saved position and the option flags read below.
		/// </summary>
		internal TypistCurrentJob currentJob;
		/// <summary>
		/// Carries the properties-side events (show, hide, save, initialize, uninitialize). Each
		/// publish site turns a null GetEvent result into a PropertiesException, then logs it and
		/// swallows it.
		/// </summary>
		private IEventAggregator eventAggregator;
		/// <summary>
		/// Path of LinkListUsed.xml in the user's working directory. Only ShowPlaybar sets it, so
		/// SaveLinksToXML during CloseJob relies on ShowPlaybar having run first for this job.
		/// </summary>
		private string xmlFilePath;
		/// <summary>
		/// Captured on the thread that constructs the form. The job's audio event handlers Post
		/// their UI updates to it, so those updates run on that thread.
		/// </summary>
		private System.Threading.SynchronizationContext syncContext;
		/// <summary>
		/// Raised with the job number and a reason: pbrEngaged when shown, the close reason from
		/// CloseJob, and pbrCorrectionComplete from SRCheckEnding.
		/// </summary>
		public event PlaybackEventHandler Playbar;
		/// <summary>
		/// Raises Playbar synchronously, so subscribers finish before the caller continues. The
		/// null check makes it a no-op when nothing is attached.
		/// </summary>
		protected virtual void OnPlaybar(PlaybackEventArgs e)
		{
			if (Playbar != null)
			{
				Playbar(this, e);
			}
		}
		/// <summary>
		/// Corrected-text window, created lazily by buttonDisplayCorrectedText_ItemClick and reused
		/// until disposed. HidePlaybar hides it when it is visible.
		/// </summary>
		FormCorrectedText rtbForm = null;
		/// <summary>
		/// State returned by the main form's Minimize in ShowPlaybar and restored in HidePlaybar.
		/// It keeps the enum default, Normal, if MinimizeToTaskbar was off when the playbar was
		/// shown.
		/// </summary>
		System.Windows.Forms.FormWindowState previousMainWindowState;

		private System.Collections.Hashtable fileExtensionImageIndex = new System.Collections.Hashtable();

		//Creating the form
		public PlaybarJob(TypistCurrentJob currentJob, IEventAggregator eventAggregator)
		{
			// The designer items must exist before the job events are hooked and before the
			// shortcut block below assigns to them.
			InitializeComponent();
			this.currentJob = currentJob;
			// Five audio events of the job are hooked here. Their handlers keep the play, rewind
			// and forward buttons, the position slider and the time caption in step with the job's
			// audio state.
			this.currentJob.AudioPositionChanged += new AudioPositionChangedEventHandler(currentJob_AudioPositionChanged);
			this.currentJob.AudioPlayStarted += new AudioPlayStartedEventHandler(currentJob_AudioPlayStarted);
			this.currentJob.AudioPlayStopped += new AudioPlayStoppedEventHandler(currentJob_AudioPlayStopped);
			this.currentJob.AudioWindStarted += new AudioWindStartedEventHandler(currentJob_AudioWindStarted);
			this.currentJob.AudioWindStopped += new AudioWindStoppedEventHandler(currentJob_AudioWindStopped);
			this.eventAggregator = eventAggregator;
			// The form must be constructed on the UI thread for the posted handlers to reach its
			// controls.
			syncContext = System.Threading.SynchronizationContext.Current;
			//Applying playbar shortcuts from the Registry in case the group policy is enabled
			try
			{
				// Lookup order is the current user's key, then the machine key, then the 32-bit
				// view under Wow6432Node. The first value found wins, so a per-user value
				// overrides both machine values.
				string key = "HKEY_CURRENT_USER\\SOFTWARE\\Drabetia\\General";
				// GetValue returns null when the key or the value is missing. A value stored as a
				// number makes the string cast throw; the catch below logs it and the buttons get
				// no shortcuts.
				string allowPlaybarShortcuts = (string)Microsoft.Win32.Registry.GetValue(key, "AllowPlaybarShortcuts", null);
				if(allowPlaybarShortcuts == null)
				{
					key = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Drabetia\\General";
					allowPlaybarShortcuts = (string)Microsoft.Win32.Registry.GetValue(key, "AllowPlaybarShortcuts", null);
					if(allowPlaybarShortcuts == null)
					{
						key = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Drabetia\\General";
						allowPlaybarShortcuts = (string)Microsoft.Win32.Registry.GetValue(key, "AllowPlaybarShortcuts", null);
					}
				}
				// Only a value equal to true in any letter case enables shortcuts. For example
				// TRUE enables them, while 1 or yes leave them off.
				if(allowPlaybarShortcuts != null && allowPlaybarShortcuts.ToLower().CompareTo("true") == 0)
				{
					//Start button
					DevExpress.XtraBars.BarShortcut startShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.W);
					// The display string matters beyond menus: LocalizeForm, called after this
					// block, copies ShortcutKeyDisplayString into each button's tooltip as a
					// second line.
					this.buttonStart.ItemShortcut = startShortcut;
					this.buttonStart.ShortcutKeyDisplayString = "CTRL+W";
					//Rewind button
					DevExpress.XtraBars.BarShortcut rewindShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.R);
					this.buttonRewind.ItemShortcut = rewindShortcut;
					this.buttonRewind.ShortcutKeyDisplayString = "CTRL+R";
					//Play button
					DevExpress.XtraBars.BarShortcut playShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.P);
					this.buttonPlay.ItemShortcut = playShortcut;
					this.buttonPlay.ShortcutKeyDisplayString = "CTRL+P";
					//Forward button
					DevExpress.XtraBars.BarShortcut forwardShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.F);
					this.buttonForward.ItemShortcut = forwardShortcut;
					this.buttonForward.ShortcutKeyDisplayString = "CTRL+F";
					//End button
					DevExpress.XtraBars.BarShortcut endShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.E);
					this.buttonEnd.ItemShortcut = endShortcut;
					this.buttonEnd.ShortcutKeyDisplayString = "CTRL+E";
					//Complete button
					DevExpress.XtraBars.BarShortcut completeShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.C);
					this.buttonComplete.ItemShortcut = completeShortcut;
					this.buttonComplete.ShortcutKeyDisplayString = "CTRL+C";
					//Incomplete button
					DevExpress.XtraBars.BarShortcut incompleteShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.I);
					this.buttonIncomplete.ItemShortcut = incompleteShortcut;
					this.buttonIncomplete.ShortcutKeyDisplayString = "CTRL+I";
					//Next job button
					DevExpress.XtraBars.BarShortcut nextJobShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.J);
					this.buttonNextJob.ItemShortcut = nextJobShortcut;
					this.buttonNextJob.ShortcutKeyDisplayString = "CTRL+J";
					//SR complete button
					DevExpress.XtraBars.BarShortcut corrCompleteShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.V);
					this.buttonCorrectionComplete.ItemShortcut = corrCompleteShortcut;
					this.buttonCorrectionComplete.ShortcutKeyDisplayString = "CTRL+V";
					//Previous bookmark button
					DevExpress.XtraBars.BarShortcut previousBookmarkShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.B);
					this.buttonPreviousBookmark.ItemShortcut = previousBookmarkShortcut;
					this.buttonPreviousBookmark.ShortcutKeyDisplayString = "CTRL+B";
					//Next bookmark button
					DevExpress.XtraBars.BarShortcut nextBookmarkShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.N);
					this.buttonNextBookmark.ItemShortcut = nextBookmarkShortcut;
					this.buttonNextBookmark.ShortcutKeyDisplayString = "CTRL+N";
					//Add bookmark button
					DevExpress.XtraBars.BarShortcut addBookmarkShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.L);
					this.buttonAddBookmark.ItemShortcut = addBookmarkShortcut;
					this.buttonAddBookmark.ShortcutKeyDisplayString = "CTRL+L";
					//Remove bookmark button
					DevExpress.XtraBars.BarShortcut removeBookmarkShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.K);
					this.buttonRemoveBookmark.ItemShortcut = removeBookmarkShortcut;
					this.buttonRemoveBookmark.ShortcutKeyDisplayString = "CTRL+K";
				}	
			}
			catch(Exception ex1)
			{
				// Any failure while reading the registry is logged. The form is still built, only
				// without shortcuts.
				DrabeTia.Libraries.Diagnostics.Logger.Error("Couldn't load playbar shortcuts", ex1);
			}
			// Runs after the shortcut block so the tooltips can include the shortcut text.
			LocalizeForm();
			this.VisibleChanged += new EventHandler(PlaybarJob_VisibleChanged);
		}
		
		private void PlaybarJob_VisibleChanged(object sender, EventArgs e)
		{
			// Fires on both showing and hiding. HidePlaybar sets Visible false before unchecking
			// the buttons, so this handler still sees them checked and sends the pause.
			if(this.buttonPlay.Checked || this.buttonRewind.Checked || this.buttonForward.Checked)
				currentJob.AudioMethods(audioFunction.voPause);
		}

		#region ShowPlaybar
		/// <summary>
		/// Prepares the reused form for the current job and shows it. It syncs volume and speed,
		/// resets and then filters item visibility, sets the title and shows the form, then raises
		/// pbrEngaged. It may publish ShowPropertiesEvent and minimize the main window. Finally it
		/// applies the saved link visibility and fires the open-job integration event.
		/// </summary>
		public void ShowPlaybar()
		{
			this.AutoSize = true;
			// Reading Handle forces the window handle to be created before the bar items are
			// changed below.
			IntPtr h = this.Handle;
			//Initialize properties controller if the audio method supports bookmarks
			if(this.currentJob.audioMethodHandler.SupportsBookmarks)
				InitializeBookmarkController();
			else
				UninitializeBookmarkController();

			// The null test must come first because the int cast would fail on null. An equal
			// value is left alone. Example: settings volume 7 with the slider at 7 assigns
			// nothing; with the slider at 5 it is set to 7.
			if(this.barEditItemVolume.EditValue == null || (int)this.barEditItemVolume.EditValue != currentJob.ClsTypistSettings.Volume)
				this.barEditItemVolume.EditValue = currentJob.ClsTypistSettings.Volume;
	
			// Same rule for speed, read from the job's Speed property, which
			// repositoryItemZoomTrackBarSpeed_EditValueChanged writes when the user moves the
			// slider.
			if(this.barEditItemSpeed.EditValue == null || (int)this.barEditItemSpeed.EditValue != currentJob.Speed)
				this.barEditItemSpeed.EditValue = currentJob.Speed;
			
			// The bar must sit in the standalone dock control. barTypistAudioPlayer_DockChanged
			// enforces the same rule when the user drags it elsewhere.
			if (barTypistAudioPlayer.DockStyle != DevExpress.XtraBars.BarDockStyle.Standalone)
				barTypistAudioPlayer.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;

			// The flag is static, so the saved screen position is applied once per process, not
			// for each later job or new instance.
			if (!StaticClassMembers.formFirstTimeInitializeDone)
				FormFirstTimeInit();
			
			// Visibility set for a previous job stays on the items. Everything is therefore reset
			// before the audio-method and SR rules below hide what does not apply.
			ShowAllButtons();
			//We hide the bookmark buttons if the current audio method doesn't support them
			HideInvalidButtons(currentJob.audioMethodHandler);
			
			// Example: SR check required and DisplaySRForm on shows the correction-complete
			// button. Either flag false hides it.
			if (currentJob.IsSRCheckRequired && currentJob.ClsTypistSettings.DisplaySRForm)
				buttonCorrectionComplete.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			else
				buttonCorrectionComplete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// Corrected text is offered only once the SR check is done and the correction button
			// is hidden. With the check done but the correction button still shown, this button
			// stays hidden.
			if (currentJob.IsSRCheckDone && buttonCorrectionComplete.Visibility==DevExpress.XtraBars.BarItemVisibility.Never)
				buttonDisplayCorrectedText.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			else
				buttonDisplayCorrectedText.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

			// The title is formatted from the job number and the author name, which is passed
			// through GetSafeString before formatting.
			this.Text = DrabeTia.Client.Resources.LangStrings.JobInfoCaptionFormat(currentJob.JobNumber, Utility.GetSafeString(currentJob.Author("A_NAME")));
			this.Show();

			//tell other applications that a playbar has been created
			OnPlaybar(new PlaybackEventArgs(currentJob.JobNumber, Constants.playbarEventReason.pbrEngaged));
			
			// only show properties if the client isnt set to auto hide them and either theres a file or (the client isnt set to save visibility and normally would show properties)
			if (!currentJob.ClsTypistSettings.AutoHideProperties)
			{
				// Properties open when the job has entries in ZipFiles or were visible last time.
				// AutoHideProperties on suppresses both cases.
				if (currentJob.ZipFiles.Count > 0 || StaticClassMembers.propertiesWereVisibleLastTime)
				{
					try
					{
						// A missing event reaches the catch through the throw below, so a
						// properties failure is only logged and never stops the playbar from
						// showing.
						ShowPropertiesEvent showPropertiesEvent = eventAggregator.GetEvent<ShowPropertiesEvent>();
						if (showPropertiesEvent == null)
							throw new PropertiesException("Could not get showPropertiesEvent from the aggregator");
						showPropertiesEvent.Publish(new ShowPropertiesEventArgs(currentJob, this));
					}
					catch (Exception e)
					{
						DrabeTia.Libraries.Diagnostics.Logger.Error("PlaybarJob.ShowPlaybar() was unable to Publish showPropertiesEvent event", e);
					}
				}
			}

			//Minimize main window if the option is enabled (putting the playbar in focus)
			if(currentJob.ClsTypistSettings.MinimizeToTaskbar)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Debug("Job opened; minimizing the Typist window.");
				// Minimize returns the main window's previous state, which HidePlaybar restores.
				// Activate then puts focus on the playbar.
				previousMainWindowState = currentJob.MainForm.Minimize();
				this.Activate();
			}

			// The same path is read here at show time and rewritten by SaveLinksToXML at close.
			xmlFilePath = string.Join("\\", new string[] { currentJob.ClsTypistSettings.UserWorkingDirectory, "LinkListUsed.xml" });
			// Runs last, so link visibility from the file is applied on top of the item visibility
			// set above. A link hidden in the file stays hidden even when its item is set to
			// Always.
			DisableButtonsFromXML();
			currentJob.MainForm.FireIntegrationEvent(eTypistEvents.TypistEvent_OpenJob, currentJob.JobNumber.ToString());
		}
		/// <summary>
		/// Publishes InitializePropertiesEvent. ShowPlaybar calls it only when the audio method
		/// supports bookmarks. Failures, including a missing event, are logged and swallowed.
		/// </summary>
		internal void InitializeBookmarkController()
		{
			try
			{
				InitializePropertiesEvent initializePropertiesEvent = eventAggregator.GetEvent<InitializePropertiesEvent>();
				if (initializePropertiesEvent == null)
					throw new PropertiesException("Could not get InitializePropertiesEvent from the aggregator");
				initializePropertiesEvent.Publish(new InitializePropertiesEventArgs());
			}
			catch (Exception e)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("PlaybarJob.ShowPlaybar() was unable to Publish InitializePropertiesEventArgs event", e);
			}
		}
		/// <summary>
		/// Counterpart used when bookmarks are unsupported and again from HidePlaybar. Errors are
		/// logged and swallowed in the same way.
		/// </summary>
		internal void UninitializeBookmarkController()
		{
			try
			{
				UninitializePropertiesEvent uninitializePropertiesEvent = eventAggregator.GetEvent<UninitializePropertiesEvent>();
				if (uninitializePropertiesEvent == null)
					throw new PropertiesException("Could not get UninitializePropertiesEvent from the aggregator");
				uninitializePropertiesEvent.Publish(new UninitializePropertiesEventArgs());
			}
			catch (Exception e)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("PlaybarJob.ShowPlaybar() was unable to Publish InitializePropertiesEventArgs event", e);
			}
		}
		/// <summary>
		/// Must run after ShowAllButtons: it only hides and never shows, so without that reset a
		/// slider hidden for one job would stay hidden for the next.
		/// </summary>
		private void HideInvalidButtons(DrabeTia.Client.SRSynching.BaseAudioMethods audioMethodHandler)
		{
			if (!audioMethodHandler.SupportsBookmarks)
				HideBookmarkButtons();
			if (!audioMethodHandler.SupportsVolumeChange)
				HideVolumeSlider();
		}
		private void HideVolumeSlider()
		{
			this.barEditItemVolume.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		}
		private void HideBookmarkButtons()
		{
			this.buttonAddBookmark.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.buttonRemoveBookmark.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.buttonNextBookmark.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.buttonPreviousBookmark.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		}
		/// <summary>
		/// Sets the bookmark, audio, position, volume and speed items to Always. The reject button
		/// is shown only when the settings allow rejecting and the job is not confidential, so a
		/// confidential job never shows it.
		/// </summary>
		internal void ShowAllButtons()
		{
			this.buttonAddBookmark.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			this.buttonRemoveBookmark.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			this.buttonNextBookmark.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			this.buttonPreviousBookmark.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			this.buttonSubItemAudio.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			this.barEditPosition.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			this.barEditItemVolume.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			this.barEditItemSpeed.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			this.buttonSaveReject.Visibility = (currentJob.ClsTypistSettings.AllowedToRejectJobs && !currentJob.JobIsConfidential) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
		}
		#endregion

		#region XML
		/// <summary>
		/// Reads the Link entries written by SaveLinksToXML, for example a Link element with
		/// Visible False and text buttonNextJob. The text must name a non-public instance field
		/// holding a BarItem. The bar link whose item name matches it, ignoring case, gets the
		/// saved visibility.
		/// </summary>
		private void DisableButtonsFromXML()
		{
			try
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(xmlFilePath);
				if (fi.Exists)
				{
					System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
					// A null resolver stops the loader from fetching external DTDs or entities the
					// file refers to.
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(xmlFilePath);
					System.Xml.XmlNodeList linkList = xmlDoc.GetElementsByTagName("Link");
					IEnumerable<System.Xml.XmlNode> linkListIEnumerable = linkList.OfType<System.Xml.XmlNode>();

					Type playbarJob = this.GetType();

					foreach (System.Xml.XmlNode temp in linkListIEnumerable)
					{
						// GetField is case-sensitive and sees only non-public instance fields. A
						// public field such as barTypistAudioPlayer, or a misspelt name, gives
						// null and is skipped.
						System.Reflection.FieldInfo field = playbarJob.GetField(temp.InnerText, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
						if (field != null)
						{
							object buttonObject = field.GetValue(this);

							if (buttonObject is DevExpress.XtraBars.BarItem)
							{
								DevExpress.XtraBars.BarItem button = (DevExpress.XtraBars.BarItem)buttonObject;
								System.Xml.XmlAttribute visibleAttribute = temp.Attributes["Visible"];
								// A missing Visible attribute means visible. A value bool.Parse
								// rejects throws, and the outer catch then abandons the remaining
								// links.
								bool visibility = (visibleAttribute == null || bool.Parse(visibleAttribute.Value));
								// SingleOrDefault throws if two links have matching names, which
								// the catch also handles by abandoning the rest. An item that is
								// not on the bar gives null and is skipped.
								DevExpress.XtraBars.LinkPersistInfo link = barTypistAudioPlayer.LinksPersistInfo.Cast<DevExpress.XtraBars.LinkPersistInfo>().SingleOrDefault(x => x.Item.Name.Equals(temp.InnerText, StringComparison.OrdinalIgnoreCase));
								if (link != null)
								{
									link.Link.Visible = visibility;
								}
							}}
					}
				}
			}
			catch (Exception ex1)
			{
				// A missing file is not an error and never reaches here. Read or parse failures
				// are logged as warnings, and links already set keep their state.
				DrabeTia.Libraries.Diagnostics.Logger.Warning("Error getting information from LinkListUsed.xml", ex1);
			}
		}
		#endregion

		#region HidePlaybar
		/// <summary>
		/// Reverses ShowPlaybar. It hides the corrected-text window and the playbar, clears the
		/// transport buttons, hides and uninitializes the properties side, and restores the main
		/// window when MinimizeToTaskbar is on.
		/// </summary>
		public void HidePlaybar()
		{
			// Errors from the corrected-text window are ignored so that hiding the playbar always
			// continues.
			try
			{
				if (rtbForm != null)
				{
					if (!rtbForm.IsDisposed)
					{
						if (rtbForm.Visible)
						{
							rtbForm.HideMe();
						}
					}
				}
			}
			catch
			{
			}

			if (this.Visible)
			{
				// Visible is cleared before the buttons, so PlaybarJob_VisibleChanged pauses while
				// they are still checked. Unchecking a checked rewind or forward button then runs
				// its CheckedChanged handler, which sends voStandBy because the Tag flags are
				// false here.
				this.Visible = false;
				this.buttonRewind.Checked = false;
				this.buttonPlay.Checked = false;
				this.buttonForward.Checked = false;
			}
			try
			{
				HidePropertiesEvent hidePropertiesEvent = eventAggregator.GetEvent<HidePropertiesEvent>();
				if (hidePropertiesEvent == null)
					throw new PropertiesException("Could not get hidePropertiesEvent from the aggregator");
				hidePropertiesEvent.Publish(new HidePropertiesEventArgs());
			}
			catch (Exception e)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("PlaybarJob.HidePlaybar() was unable to Publish hidePropertiesEvent event", e);
			}
			UninitializeBookmarkController();
			//Maximize main window when job is closing if it's minimized
			if(currentJob.ClsTypistSettings.MinimizeToTaskbar)
				currentJob.MainForm.SetWindowState(previousMainWindowState);
		}
		public void HideSRCheckButtons()
		{
			buttonCorrectionComplete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		}
		#endregion

		#region Native Prompt Methods
		/// <summary>
		/// Delegates to the main form's error prompt, passing the job's TypistPlaybar, and returns
		/// the user's choice.
		/// </summary>
		public System.Windows.Forms.DialogResult ShowErrorMessage(string message)
		{
			// this is odd:
			// if this form was not focused, it would be as if the playbagr didnt exist when showing errors
			this.Focus();
			return currentJob.MainForm.ShowErrorPrompt(message, currentJob.TypistPlaybar);
		}
		/// <summary>
		/// Same pattern for a question prompt, returning the user's answer.
		/// </summary>
		public System.Windows.Forms.DialogResult ShowQuestionMessage(string message)
		{
			this.Focus();
			return currentJob.MainForm.ShowQuestionMessage(message, currentJob.TypistPlaybar);
		}
		#endregion

		#region FormFirstTimeInit
		/// <summary>
		/// A saved left of 0 skips restoring whatever the top is; this also covers the 0,0 that
		/// FormClosing stores for an off-screen location. Screen.FromPoint returns the nearest
		/// screen even for a point outside every screen, so the Contains test is what rejects, say,
		/// a saved (-1200, 300) once no screen covers it. The designer location is then kept.
		/// </summary>
		private void FormFirstTimeInit()
		{
			if (currentJob.ClsTypistSettings.PlaybarLeft != 0) //Set the playbar position (applicationSettings.Playbar coordinates are (0,0) we don't use it)
			{
				System.Windows.Forms.Screen s = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point(currentJob.ClsTypistSettings.PlaybarLeft, currentJob.ClsTypistSettings.PlaybarTop));
				if (s.Bounds.Contains(new System.Drawing.Point(currentJob.ClsTypistSettings.PlaybarLeft, currentJob.ClsTypistSettings.PlaybarTop)))
					this.Location = new System.Drawing.Point(currentJob.ClsTypistSettings.PlaybarLeft, currentJob.ClsTypistSettings.PlaybarTop);
			}
			// Set even when no position was applied, so later shows never retry.
			StaticClassMembers.formFirstTimeInitializeDone = true;
		}
		#endregion

		#region CloseJob
		/// <summary>
		/// Closes this playbar object and updates the settings that are no longer applicable.
		/// </summary> 
		public bool CloseJob(Constants.playbarEventReason Reason)
		{
			// Properties are saved before any check, so they are kept even when the close is then
			// refused. A save-and-reject skips the save.
			if(Reason != Constants.playbarEventReason.pbrSaveReject)
				SaveJobProperties();
			// Only a job that is starting or being typed can close. Any other status returns false
			// with no prompt, no XML write and no event.
			if (!(currentJob.TypingStatus == TypingStatusEnum.StartingJob || currentJob.TypingStatus == TypingStatusEnum.Typing))
				return default(bool);
			
			// The keys of the shared FileList are the paths checked. The warning text joins the
			// short names of those in use with spaces.
			System.Collections.Hashtable fileNames = Views.PropertiesView.FileList;
			List<string> openedFileNames = CheckAllFiles(fileNames);
			string msg = LangStrings.FileOpenWhileJobIncompleteWarningFormat(string.Join(" ", openedFileNames));
			// If any file is in use and the user answers OK to the warning, the close is refused.
			// Any other answer, or no file in use, lets it continue.
			if (!CanCloseJob(openedFileNames, msg))
				return false;

			// With confirmations on: complete and next-job ask the complete question;
			// close-document and end-request close silently; every other reason except save-reject
			// asks whether to leave the document incomplete. Any answer but Yes returns false.
			if (currentJob.ClsTypistSettings.ConfirmEndJobCommands && Reason != Constants.playbarEventReason.pbrSaveReject)
			{
				if (Reason == Constants.playbarEventReason.pbrComplete || Reason == Constants.playbarEventReason.pbrNextJob)
				{
					if (currentJob.MainForm.ShowQuestionMessage(LangStrings.ConfirmCompleteJob, currentJob.TypistPlaybar) != DialogResult.Yes)
						return default(bool);
				}
				else
				{
					switch (Reason)
					{
						case Constants.playbarEventReason.pbrCloseDocument:
						case Constants.playbarEventReason.pbrEndRequest:
							break;
						default:
							if (currentJob.MainForm.ShowQuestionMessage(LangStrings.ConfirmDocumentIncomplete, currentJob.TypistPlaybar) != DialogResult.Yes)
								return default(bool);
							break;
					}
				}
			}
			//end the speech recognition check when the document is closed
			if (Reason == Constants.playbarEventReason.pbrCloseDocument || 
				Reason == Constants.playbarEventReason.pbrEndRequest)
			{
				// Closing while the correction button is still shown ends the SR check without
				// confirmation and without pbrCorrectionComplete, because SRCheckEnding gets
				// false.
				if (currentJob.IsSRCheckRequired && buttonCorrectionComplete.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
					SRCheckEnding(false);
			}
			// Overwrites the file each close. An exception from here propagates out of CloseJob
			// before the Playbar event is raised.
			SaveLinksToXML();
			//raise the event that the form was closed 
			OnPlaybar(new PlaybackEventArgs(currentJob.JobNumber, Reason));
			// Cleared last, after the Playbar subscribers have run, so the next job starts with an
			// empty shared list.
			Views.PropertiesView.FileList.Clear();
			return true;
		}
		/// <summary>
		/// Writes each bar link's item name and Link.Visible to xmlFilePath, replacing the file.
		/// bool.ToString writes True or False, which bool.Parse in DisableButtonsFromXML reads
		/// back. Example output: a LinkList root holding Link elements such as one with Visible
		/// True and text buttonStart.
		/// </summary>
		private void SaveLinksToXML()
		{
			//create a dictionary that contains buttons and their visibility
			Dictionary<string, bool> visibleButtons = new Dictionary<string, bool>();
			foreach (DevExpress.XtraBars.LinkPersistInfo temp in barTypistAudioPlayer.LinksPersistInfo)
			{
				// Dictionary.Add throws if two links have the same item name. Nothing here catches
				// it.
				visibleButtons.Add(temp.Item.Name, temp.Link.Visible);
			}
			//write the xml file
			System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(xmlFilePath, null);
			writer.WriteStartDocument();
			writer.WriteComment("List of links which are wanted on the playbar");
			writer.WriteStartElement("LinkList");

			foreach(var entry in visibleButtons)
			{
				writer.WriteStartElement("Link");
				writer.WriteAttributeString("Visible", entry.Value.ToString());
				writer.WriteString(entry.Key);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Close();
		}
		/// <summary>
		/// With no file in use it returns true without showing anything. It returns false only when
		/// the warning comes back as OK.
		/// </summary>
		private bool CanCloseJob(List<string> openedFileNames, string msg)
		{
			if (openedFileNames.Count > 0 && currentJob.MainForm.ShowWarningMessageWithOkButton(msg) == DialogResult.OK)
				return false;
			return true;
		}
		/// <summary>
		/// Collects Path.GetFileName of each key that FileInUse reports as held. For example, a key
		/// ending in \work\a.doc adds a.doc.
		/// </summary>
		private List<string> CheckAllFiles(System.Collections.Hashtable fileNames)
		{
			var currentlyUnusedFileNames = new List<string>();
			foreach (System.Collections.DictionaryEntry temp in fileNames)
			{
				string fileName = temp.Key.ToString();
				if (FileInUse(fileName))
				{
					currentlyUnusedFileNames.Add(System.IO.Path.GetFileName(fileName));
				}
			}
			return currentlyUnusedFileNames;
		}
		#region FileInUse
		/// <summary>
		/// Tests by opening the file with FileMode.Open, which also requests write access, and
		/// closing it at once. A null path, a successful open, a missing file (an IOException
		/// without the phrase) and denied access all count as not in use.
		/// </summary>
		private bool FileInUse(string path)
		{
			if (path == null)
				return false;

			try
			{
				using (var s = new System.IO.FileStream(path, System.IO.FileMode.Open))
				{
				}
				return false;
			}
			catch (System.IO.IOException ex)
			{
				// Only an IOException whose text contains this phrase counts as in use; any other
				// wording counts as not in use. UnauthorizedAccessException is not an IOException,
				// so it is handled separately below.
				if (ex.ToString().Contains("The process cannot access the file"))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (System.UnauthorizedAccessException)
			{
				// A read-only or access-denied file is not held open by another process.
				return false;
			}
		}
		#endregion
		/// <summary>
		/// Asks the properties side to save through SavePropertiesEvent. Errors are logged so that
		/// CloseJob carries on.
		/// </summary>
		private void SaveJobProperties()
		{
			try
			{
				SavePropertiesEvent savePropertiesEvent = eventAggregator.GetEvent<SavePropertiesEvent>();
				if (savePropertiesEvent == null)
					throw new PropertiesException("Could not get savePropertiesEvent from the aggregator");
				savePropertiesEvent.Publish(new SavePropertiesEventArgs());
			}
			catch (Exception e)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("PlaybarJob.SaveJobProperties() was unable to Publish savePropertiesEvent event", e);
			}
		}
		#endregion

		#region SRBUTTONS
		/// <summary>
		/// SRCheckEnding hides correction complete button and if EndJob calls the form with done so the typist can start the next job
		/// </summary>
		public void SRCheckEnding(bool isCheckComplete)
		{
			// Confirmation applies only when the setting is on and the check is being completed. A
			// No leaves the correction button visible and raises nothing. The prompt is given no
			// owner window.
			if (currentJob.ClsTypistSettings.ConfirmEndJobCommands & isCheckComplete)
			{
				if (currentJob.MainForm.ShowQuestionMessage(LangStrings.SpeechRecConfirmCorrectionsComplete, null) != System.Windows.Forms.DialogResult.Yes)
					return;
			}
			//Hides the Correction complete button
			HideSRCheckButtons();
			// Only a completed check raises pbrCorrectionComplete. The call from CloseJob passes
			// false and just hides the button.
			if (isCheckComplete)
				OnPlaybar(new PlaybackEventArgs(currentJob.JobNumber, Constants.playbarEventReason.pbrCorrectionComplete));
		}
		#endregion

		#region BUTTONS
		private void buttonComplete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Job-ending buttons go through the shared application commands instead of calling
			// CloseJob here.
			Commands.Playbar.ApplicationCommands.JobComplete.Execute();
		}

		private void buttonIncomplete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Commands.Playbar.ApplicationCommands.JobIncomplete.Execute();;
		}

		private void buttonNextJob_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Commands.Playbar.ApplicationCommands.NextJob.Execute();
		}

		/// <summary>
		/// Does nothing when the RTF file is absent. The window is created once and recreated only
		/// after it has been disposed. Load or show errors are swallowed.
		/// </summary>
		private void buttonDisplayCorrectedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			//Check if the selected job has text to display
			if (!System.IO.File.Exists(currentJob.FilenameRTF))
				return;
			try
			{
				//Create new window
				if (this.rtbForm == null || rtbForm.IsDisposed)
					this.rtbForm = new FormCorrectedText();
				//Load the file and show the window
				this.rtbForm.LoadRTF(currentJob.FilenameRTF, DrabeTia.Client.Resources.LangStrings.SpeechRecognitionCorrectedText, DrabeTia.Client.Resources.LangStrings.Ok, DrabeTia.Client.Resources.LangStrings.Copy); 
				this.rtbForm.Show();
				
			}
			catch
			{
				//It is important to have the buttons displayed even if an error occurs
			}
		}

		private void buttonCorrectionComplete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				//We tell the dictation system that the correction is completed
				currentJob.MainForm.FireIntegrationEvent(eTypistEvents.TypistEvent_CorrectionCompleted, string.Empty);
				// The integration event is fired before SRCheckEnding, so it goes out even when
				// the user then declines the confirmation.
				SRCheckEnding(true);
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in buttonCorrectionComplete_ItemClick", ex1);
			}
		}

		private void buttonPropertiesShow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				// Same publish as ShowPlaybar, but run whenever the button is clicked, regardless
				// of AutoHideProperties or attached files.
				ShowPropertiesEvent showPropertiesEvent = eventAggregator.GetEvent<ShowPropertiesEvent>();
				if (showPropertiesEvent == null)
					throw new PropertiesException("Could not get showPropertiesEvent from the aggregator");
				showPropertiesEvent.Publish(new ShowPropertiesEventArgs(currentJob, this));
			}
			catch (Exception ex)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error(ex.Message);
			}
		}

		/// <summary>
		/// Only swaps the tooltip text and glyph between pause and play. The audio commands come
		/// from buttonPlay_ItemClick and PlayToggle. AudioPlayStarted and AudioWindStarted set
		/// Checked directly, and their change in look arrives through this handler.
		/// </summary>
		private void buttonPlay_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				if (buttonPlay.Checked)
				{
					// update tooltip (seems to be as close as we can get to updating the buttons)
					var args = new DevExpress.Utils.SuperToolTipSetupArgs();
					args.Contents.Text = LangStrings.PauseCaption;
					buttonPlay.SuperTip.Setup(args);

					// replace the image
					buttonPlay.Glyph = Properties.Resources.PauseNormal; 
				}
				else
				{

					// update tooltip (seems to be as close as we can get to updating the buttons)
					var args = new DevExpress.Utils.SuperToolTipSetupArgs();
					args.Contents.Text = LangStrings.PlayCaption;
					buttonPlay.SuperTip.Setup(args);

					// replace the image
					buttonPlay.Glyph = Properties.Resources.Play1Normal;
				}
					
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in buttonPlay_CheckedChanged", ex1);
			}
		}

		/// <summary>
		/// Maps the button state to a command. Checked sends voPlay. Unchecked sends voPause, with
		/// an extra argument of 1 when rewind or forward is checked.
		/// </summary>
		private void buttonPlay_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!this.buttonPlay.Checked)
			{
				if (buttonRewind.Checked || buttonForward.Checked)
					//Stop rewind or forward
					this.currentJob.AudioMethods(audioFunction.voPause, 1);
				else
					this.currentJob.AudioMethods(audioFunction.voPause); //Pause
			}
			else
				this.currentJob.AudioMethods(audioFunction.voPlay); //Play
		}
		/// <summary>
		/// Decides from the job's AudioState, not from the buttons. Playing pauses. Winding first
		/// sends voStandBy and then voPlay. Any other state plays directly.
		/// </summary>
		internal void PlayToggle()
		{
			if (this.currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.playing)
				this.currentJob.AudioMethods(audioFunction.voPause);
			else
			{
				if (this.currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.winding)
					this.currentJob.AudioMethods(audioFunction.voStandBy);
				this.currentJob.AudioMethods(audioFunction.voPlay);
			}
		}
		private void buttonStart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Commands.Playbar.ApplicationCommands.GotoStart.Execute();
		}

		/// <summary>
		/// A checked wind button is unchecked with its Tag set, so its CheckedChanged handler
		/// returns at once instead of sending voStandBy; then the job seeks to the start. The
		/// finally block resets both flags even if the seek throws. The handlers need this, since
		/// they read Tag as a bool on every change.
		/// </summary>
		internal void GotoStart()
		{
			try
			{
				//If fast back button is checked, we set its property so the checked changed event won't be triggered and uncheck it
				if (buttonRewind.Checked)
				{
					buttonRewind.Tag = true;
					buttonRewind.Checked = false;
				}
				//If fast forward button is checked, we set its property so the checked changed event won't be triggered and uncheck it
				if (buttonForward.Checked) 
				{
					buttonForward.Tag = true;
					buttonForward.Checked = false;
				}
				//Now we go to the start
				currentJob.AudioMethods(audioFunction.voGotoStart);
			}
			finally
			{
				this.buttonRewind.Tag = false;
				this.buttonForward.Tag = false;
			}
		}

		private void buttonEnd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Commands.Playbar.ApplicationCommands.GotoEnd.Execute();
		}
		/// <summary>
		/// Same flag pattern as GotoStart, ending with voGotoEnd.
		/// </summary>
		internal void GotoEnd()
		{
			try
			{
				//If fast back button is checked, we set its property so the checked changed event won't be triggered and uncheck it
				if (buttonRewind.Checked)
				{
					buttonRewind.Tag = true;
					buttonRewind.Checked = false;
				}
				//If fast forward button is checked, we set its property so the checked changed event won't be triggered and uncheck it
				if (buttonForward.Checked)
				{
					buttonForward.Tag = true;
					buttonForward.Checked = false;
				}
				//Now we go to the end position
				currentJob.AudioMethods(audioFunction.voGotoEnd);
			}
			finally
			{
				this.buttonRewind.Tag = false;
				this.buttonForward.Tag = false;
			}
		}

		/// <summary>
		/// ShowErrorMessage displays dialogs when there's a problem
		/// </summary>
		/// <param name="message">Message derived from the exception</param>
		public DialogResult ShowErrorMessage(string message, MessageBoxButtons buttons)
		{
			string txt = "Drabetia";
			try
			{
				txt = "Drabetia";
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Couldn't get the resource string with ID of 102 in ShowErrorMessage.", ex1);
			}
			// Shown as an error box with the caller's buttons and a fixed caption. The user's
			// choice is returned unchanged.
			return MessageBox.Show(message, txt, buttons, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Tag true means code changed the state and has handled the audio, so nothing is sent.
		/// Checking rewind unchecks forward silently, keeping one wind direction at a time, and
		/// sends voRewind. Unchecking sends voStandBy. Example: with forward on, clicking rewind
		/// sends only voRewind.
		/// </summary>
		private void buttonRewind_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				if ((bool)this.buttonRewind.Tag == true)
					return;
				if (this.buttonRewind.Checked)
				{
					//Set fast forward button checkbox to false if needed so only one fast action can happen at a time
					if (this.buttonForward.Checked)
					{
						this.buttonForward.Tag = true;
						this.buttonForward.Checked = false;
					}
					this.currentJob.AudioMethods(audioFunction.voRewind); //Rewind method of the audio methods class
				}
				else
					this.currentJob.AudioMethods(audioFunction.voStandBy);
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in buttonRewind_CheckedChanged", ex1);
			}
			finally
			{
				// Only the forward flag set above is reset here. The rewind flag belongs to
				// whichever caller set it and is reset in that caller's finally.
				this.buttonForward.Tag = false;
			}
		}

		/// <summary>
		/// Mirror of buttonRewind_CheckedChanged: checking forward silently unchecks rewind and
		/// sends voForward, and unchecking sends voStandBy.
		/// </summary>
		private void buttonForward_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				if ((bool)this.buttonForward.Tag == true)
					return;
				if (this.buttonForward.Checked)
				{
					//Set rewind button checkbox to false if needed so only one fast action can happen at a time
					if (this.buttonRewind.Checked)
					{
						this.buttonRewind.Tag = true;
						this.buttonRewind.Checked = false;
					}
					this.currentJob.AudioMethods(audioFunction.voForward); //Forward method of the audio methods class
				}
				else
					this.currentJob.AudioMethods(audioFunction.voStandBy);
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in buttonForward_CheckedChanged", ex1);
			}
			finally
			{
				this.buttonRewind.Tag = false;
			}
		}
		private void buttonNextBookmark_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Commands.Playbar.ApplicationCommands.NextBookmark.Execute();
		}

		private void buttonPreviousBookmark_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Commands.Playbar.ApplicationCommands.PreviousBookmark.Execute();
		}

		private void buttonAddBookmark_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Commands.Playbar.ApplicationCommands.AddBookmark.Execute();
		}

		private void buttonRemoveBookmark_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Commands.Playbar.ApplicationCommands.RemoveBookmark.Execute();
		}
		private void buttonRemoveAllBookmarks_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Commands.Playbar.ApplicationCommands.RemoveAllBookmarks.Execute();
		}
		/// <summary>
		/// After the jump, UpdateSliderPosition refreshes the slider and time caption. Its flag
		/// stops the new slider value from being sent back as a seek.
		/// </summary>
		internal void NextBookmark()
		{
			currentJob.AudioMethods(audioFunction.voNextBookmark);
			UpdateSliderPosition();
		}

		internal void PreviousBookmark()
		{
			currentJob.AudioMethods(audioFunction.voPreviousBookmark);
			UpdateSliderPosition();
		}
		internal void AddBookmark()
		{
			currentJob.AudioMethods(audioFunction.voAddBookmark);
		}
		internal void RemoveBookmark()
		{
			currentJob.AudioMethods(audioFunction.voRemoveBookmark);
		}
		internal void RemoveAllBookmarks()
		{
			currentJob.AudioMethods(audioFunction.voRemoveAllBookmarks);
		}
		internal void EditBookmark()
		{
			currentJob.AudioMethods(audioFunction.voEditBookmark);
		}
		/// <summary>
		/// Tag brackets the assignment so that repositoryItemTrackBarPosition_EditValueChanged
		/// ignores it. Without the flag, the refresh would issue a voPosition seek to where
		/// playback already is.
		/// </summary>
		private void UpdateSliderPosition()
		{
			this.barEditPosition.Tag = true;
			this.barEditPosition.EditValue = currentJob.PositionSlider;
			this.barStaticItemSecs.Caption = currentJob.PositionString;
			this.barEditPosition.Tag = false;
		}
		/// <summary>
		/// Sends a voPosition seek with the track bar value. The designer sets the range to 0 to
		/// 10000, so dragging to 5000 seeks to that slider value. Changes made by code are skipped
		/// through the Tag flag. The sender is the in-place TrackBarControl.
		/// </summary>
		private void repositoryItemTrackBarPosition_EditValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				//if this.barEditPosition.Tag is true then the position was changed internally, so we return to not cause a loop
				if ((bool)this.barEditPosition.Tag == true)
					return;

				DevExpress.XtraEditors.TrackBarControl ctlTrackBarPosition = sender as DevExpress.XtraEditors.TrackBarControl;
				currentJob.AudioMethods(audioFunction.voPosition, ctlTrackBarPosition.Value);
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in repositoryItemTrackBarPosition_EditValueChanged", ex1);
			}
		}
		/// <summary>
		/// Volume goes straight to the audio method as voVolume with the zoom track bar value.
		/// </summary>
		private void repositoryItemZoomTrackBarVolume_EditValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				DevExpress.XtraEditors.ZoomTrackBarControl ctlTrackBarVolume = sender as DevExpress.XtraEditors.ZoomTrackBarControl;
				this.currentJob.AudioMethods(audioFunction.voVolume, ctlTrackBarVolume.Value);
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in repositoryItemZoomTrackBarVolume_EditValueChanged", ex1);
			}
		}

		/// <summary>
		/// Speed is stored on the job rather than sent as an audio command. ShowPlaybar reads it
		/// back to position the slider.
		/// </summary>
		private void repositoryItemZoomTrackBarSpeed_EditValueChanged(object sender, System.EventArgs e)
		{
			try 
			{
				DevExpress.XtraEditors.ZoomTrackBarControl ctlTrackBarSpeed = sender as DevExpress.XtraEditors.ZoomTrackBarControl;
				this.currentJob.Speed = ctlTrackBarSpeed.Value;
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in repositoryItemZoomTrackBarSpeed_EditValueChanged", ex1);
			}
		}
		/// <summary>
		/// The bar item's own EditValueChanged only notifies integrations. The repository item
		/// handlers above apply the value.
		/// </summary>
		private void barEditItemVolume_EditValueChanged(object sender, System.EventArgs e)
		{
			currentJob.MainForm.FireIntegrationEvent(eTypistEvents.TypistEvent_Volume, string.Empty);
		}

		private void barEditItemSpeed_EditValueChanged(object sender, System.EventArgs e)
		{
			currentJob.MainForm.FireIntegrationEvent(eTypistEvents.TypistEvent_Speed, string.Empty);
		}
		#endregion

		#region EVENT HANDLERS

		#region currentJob Audio Event Handlers

		/// <summary>
		/// Skipped when the form is disposing or disposed. Otherwise it posts the update to the
		/// captured context, where the position Tag guards the slider set so the change is not sent
		/// back as a seek.
		/// </summary>
		private void currentJob_AudioPositionChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.Disposing || this.IsDisposed) return;
				syncContext.Post(new System.Threading.SendOrPostCallback(delegate(object state)
				{
					try
					{
						this.barEditPosition.Tag = true;
						this.barEditPosition.EditValue = currentJob.PositionSlider;
						this.barStaticItemSecs.Caption = currentJob.PositionString;
					}
					catch (Exception ex1)
					{
						DrabeTia.Libraries.Diagnostics.Logger.Error("Error in currentJob_AudioPositionChanged", ex1);
					}
					finally
					{
						this.barEditPosition.Tag = false;
					}
				}), null);
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in currentJob_AudioPositionChanged", ex1);
			}
			finally
			{
				this.barEditPosition.Tag = false;
			}
		}

		/// <summary>
		/// Posts a release of the play button's Down state when playback stops.
		/// </summary>
		private void currentJob_AudioPlayStopped(object sender, EventArgs e)
		{
			try
			{
				if (this.Disposing || this.IsDisposed) return;
				syncContext.Post(new System.Threading.SendOrPostCallback(delegate(object state)
				{
					try
					{
						if (this.buttonPlay.Down)
							this.buttonPlay.Down = false;
					}
					catch (Exception ex1)
					{
						DrabeTia.Libraries.Diagnostics.Logger.Error("Error in currentJob.currentJob_AudioPlayStopped", ex1);
					}
				}), null);
			}
			catch (Exception ex1)
			{ DrabeTia.Libraries.Diagnostics.Logger.Error("Error in currentJob.currentJob_AudioPlayStopped", ex1); }
		}

		/// <summary>
		/// Clears any checked wind button with its Tag set, so no voStandBy goes out while playback
		/// starts. When the job is loaded it checks play, which runs buttonPlay_CheckedChanged to
		/// show the pause glyph.
		/// </summary>
		private void currentJob_AudioPlayStarted(object sender, EventArgs e)
		{
			try
			{
				if (this.Disposing || this.IsDisposed) return;
				syncContext.Post(new System.Threading.SendOrPostCallback(delegate(object state)
				{
					try
					{
						if (this.buttonRewind.Checked)
						{
							this.buttonRewind.Tag = true;
							this.buttonRewind.Checked = false;
						}
						if (this.buttonForward.Checked)
						{
							this.buttonForward.Tag = true;
							this.buttonForward.Checked = false;
						}
						//if pass control was released before job was register to send segment back then this next piece of code helps to set the play button to be in play mode
						if (this.currentJob.IsJobLoaded && !this.buttonPlay.Checked)
							this.buttonPlay.Checked = true;
					}
					catch (Exception ex1)
					{
						DrabeTia.Libraries.Diagnostics.Logger.Error("Error in currentJob.currentJob_AudioPlayStarted", ex1);
					}
					finally
					{
						this.buttonRewind.Tag = false;
						this.buttonForward.Tag = false;
					}
				}), null);
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in currentJob.currentJob_AudioPlayStarted", ex1);
			}
		}

		/// <summary>
		/// Ignored when the audio method cannot wind. Otherwise both wind buttons are unchecked
		/// with their flags set, so their handlers send no standby back to the job.
		/// </summary>
		private void currentJob_AudioWindStopped(object sender, EventArgs e)
		{
			try
			{
				if (!currentJob.audioMethodHandler.SupportsFastForwardAndRewind)
					return;
				if (this.buttonRewind.Checked)
				{
					this.buttonRewind.Tag = true;
					this.buttonRewind.Checked = false;
				}
				if (this.buttonForward.Checked)
				{
					this.buttonForward.Tag = true;
					this.buttonForward.Checked = false;
				}
			}
			finally
			{
				this.buttonForward.Tag = false;
				this.buttonRewind.Tag = false;
			}
		}

		/// <summary>
		/// The event args are cast to AudioWindEventArgs. Forward true checks forward and unchecks
		/// rewind; false does the reverse. Play is unchecked either way. Every wind change has its
		/// Tag set, so no wind command is re-sent. Args of another type give null, and reading
		/// Forward then throws into the inner catch.
		/// </summary>
		private void currentJob_AudioWindStarted(object sender, EventArgs e)
		{
			try
			{
				if (this.Disposing || this.IsDisposed) return;
				syncContext.Post(new System.Threading.SendOrPostCallback(delegate(object state)
				{
					try
					{
						AudioWindEventArgs evt = e as AudioWindEventArgs;
						if (evt.Forward)
						{
							if (!this.buttonForward.Checked)
							{
								this.buttonForward.Tag = true;
								this.buttonForward.Checked = true;
							}
							if (this.buttonRewind.Checked)
							{
								this.buttonRewind.Tag = true;
								this.buttonRewind.Checked = false;
							}
						}
						else
						{
							if (this.buttonForward.Checked)
							{
								this.buttonForward.Tag = true;
								this.buttonForward.Checked = false;
							}
							if (!this.buttonRewind.Checked)
							{
								this.buttonRewind.Tag = true;
								this.buttonRewind.Checked = true;
							}
						}
						if (this.buttonPlay.Checked)
							this.buttonPlay.Checked = false;
					}
					catch (Exception ex1)
					{
						DrabeTia.Libraries.Diagnostics.Logger.Error("Error in currentJob.currentJob_AudioWindStarted", ex1);
					}
					finally
					{
						this.buttonRewind.Tag = false;
						this.buttonForward.Tag = false;
					}
				}), null);
			}
			catch (Exception ex1)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in currentJob.currentJob_AudioWindStarted", ex1);
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Clicking X while visible is cancelled and turned into CloseJob with pbrCloseDocument, so
		/// saving and confirmations run and the window stays if the close is refused. Any other
		/// close, including a hidden form, stores the location for FormFirstTimeInit, or 0,0 when
		/// the point is on no screen, which switches restoring off.
		/// </summary>
		private void PlaybarJob_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing && this.Visible) //User is pressing the X, which wants to close the update
				{
					e.Cancel = true;
					//Remove the playbar from the taskbar if the Wait For Download Job option is enabled
					bool wait = FormMain.GetWaitForDownloadJobFormValue();
					// With the wait-for-download option on, the window is taken off the taskbar
					// and returned from minimized to normal.
					if(wait)
					{
						this.ShowInTaskbar = false;
						this.WindowState = System.Windows.Forms.FormWindowState.Normal;
					}
					this.CloseJob(Constants.playbarEventReason.pbrCloseDocument);
				}
				else //To be sure playbar is destroyed as well. This will only occur when playbar is already closing and there is a problem with the form. 
				{
					System.Windows.Forms.Screen s = System.Windows.Forms.Screen.FromPoint(this.Location);
					if (s.Bounds.Contains(this.Location))
					{
						currentJob.ClsTypistSettings.PlaybarLeft = this.Location.X;
						currentJob.ClsTypistSettings.PlaybarTop = this.Location.Y;
					}
					else
					{
						currentJob.ClsTypistSettings.PlaybarLeft = 0;
						currentJob.ClsTypistSettings.PlaybarTop = 0;
					}
				}
			}
			catch (Exception ex1)
			{
				// Errors are both shown to the user in an error box and logged.
				this.ShowErrorMessage(ex1.Message, System.Windows.Forms.MessageBoxButtons.OK);
				DrabeTia.Libraries.Diagnostics.Logger.Error("Error in PlaybarJobAttachments_FormClosing", ex1);
			}
		}

		private void barTypistAudioPlayer_DockChanged(object sender, System.EventArgs e)
		{
			// Any dock change away from standalone is undone at once.
			if (barTypistAudioPlayer.DockStyle != DevExpress.XtraBars.BarDockStyle.Standalone)
			{
				barTypistAudioPlayer.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			}
			else
			{
				//the following test fixes a lockup caused by clicking the sub controls while the bar is docked
				if(barTypistAudioPlayer.StandaloneBarDockControl != null)
					barTypistAudioPlayer.StandaloneBarDockControl = null;
			}
		}
		#region barEditPosition_ItemPress
		private void barEditPosition_ItemPress(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			//Stops FF and Rewind if pressed down
			try
			{
				//If user in a fast mode is clicking on the position slider we stop it to prevent audio from playing at a fast pace
				if (this.buttonRewind.Checked)
				{
					// The flags are set before unchecking, so the wind handlers return without
					// sending voStandBy. The finally block resets both flags.
					this.buttonRewind.Tag = true;
					this.buttonRewind.Checked = false;
				}
				if (this.buttonForward.Checked)
				{
					this.buttonForward.Tag = true;
					this.buttonForward.Checked = false;
				}

			}
			finally
			{
				this.buttonForward.Tag = false;
				this.buttonRewind.Tag = false;
			}
		}
		#endregion
		#endregion
		#endregion

		#region WordProcessor Button Tooltips
		/// <summary>
		/// Localizes the form including tooltips, titles etc.
		/// </summary>
		private void LocalizeForm()
		{
			// Each call builds a fresh SuperToolTip. Button and check items get the shortcut text
			// as a second item when the constructor set one; the sub item and the position editor
			// get the title only. The volume, speed, reject, remove-all and edit-bookmark items
			// are not given a tooltip here.
			SetupToolTipButton(Resources.LangStrings.PlaybarStart, ref buttonStart);
			SetupToolTipButton(Resources.LangStrings.PlaybarProperties, ref buttonPropertiesShow);
			SetupToolTipButton(Resources.LangStrings.PlaybarPreviousBookmark, ref buttonPreviousBookmark);
			SetupToolTipButton(Resources.LangStrings.PlaybarNextJob, ref buttonNextJob);
			SetupToolTipButton(Resources.LangStrings.PlaybarNextBookmark, ref buttonNextBookmark);
			SetupToolTipButton(Resources.LangStrings.PlaybarAddBookmark, ref buttonAddBookmark);
			SetupToolTipButton(Resources.LangStrings.PlaybarRemoveBookmark, ref buttonRemoveBookmark);
			SetupToolTipButton(Resources.LangStrings.PlaybarIncomplete, ref buttonIncomplete);
			SetupToolTipButton(Resources.LangStrings.PlaybarEnd, ref buttonEnd);
			SetupToolTipButton(Resources.LangStrings.PlaybarComplete, ref buttonComplete);
			SetupToolTipButton(Resources.LangStrings.PlaybarCorrectionComplete, ref buttonCorrectionComplete);
			SetupToolTipButton(Resources.LangStrings.PlaybarCorrectedText, ref buttonDisplayCorrectedText);
			SetupToolTipCheck(Resources.LangStrings.PlaybarForward, ref buttonForward);
			SetupToolTipCheck(Resources.LangStrings.PlaybarRewind, ref buttonRewind);
			SetupToolTipCheck(Resources.LangStrings.PlaybarPlay, ref buttonPlay);
			SetupToolTipSubItem(Resources.LangStrings.PlaybarAudio, ref buttonSubItemAudio);
			SetupToolTipEdit(Resources.LangStrings.PlaybarPosition, ref barEditPosition);
		}

		private void SetupToolTipSubItem(string title, ref DevExpress.XtraBars.BarSubItem button)
		{
			DevExpress.Utils.SuperToolTip superTooltip = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem titleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem itemTooltip = new DevExpress.Utils.ToolTipItem();

			// Initialize Caption Tooltip
			titleItem1.Text = title;
			//fill in the tooltips
			superTooltip.Items.Add(title);
			button.SuperTip = superTooltip;
		}
		private void SetupToolTipEdit(string title, ref DevExpress.XtraBars.BarEditItem button)
		{
			DevExpress.Utils.SuperToolTip superTooltip = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem titleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem itemTooltip = new DevExpress.Utils.ToolTipItem();

			// Initialize Caption Tooltip
			titleItem1.Text = title;
			//fill in the tooltips
			superTooltip.Items.Add(title);
			button.SuperTip = superTooltip;
		}
		private void SetupToolTipCheck(string title, ref DevExpress.XtraBars.BarCheckItem button)
		{
			DevExpress.Utils.SuperToolTip superTooltip = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem titleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem itemTooltip = new DevExpress.Utils.ToolTipItem();

			// Initialize Caption Tooltip
			titleItem1.Text = title;
			itemTooltip.Text = button.ShortcutKeyDisplayString;
			//fill in the tooltips
			superTooltip.Items.Add(title);
			// Empty when the registry did not enable shortcuts, so only the title is added.
			if (itemTooltip.Text.Length > 0)
				superTooltip.Items.Add(itemTooltip);
			button.SuperTip = superTooltip;
		}
		private void SetupToolTipButton(string title, ref DevExpress.XtraBars.BarButtonItem button)
		{
			DevExpress.Utils.SuperToolTip superTooltip = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem titleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem itemTooltip = new DevExpress.Utils.ToolTipItem();

			// Initialize Caption Tooltip
			titleItem1.Text = title;
			itemTooltip.Text = button.ShortcutKeyDisplayString;
			//fill in the tooltips
			superTooltip.Items.Add(title);
			// Same rule as for check items: the shortcut line is added only when one was set.
			if (itemTooltip.Text.Length > 0)
				superTooltip.Items.Add(itemTooltip);
			button.SuperTip = superTooltip;
		}
		#endregion

		/// <summary>
		/// Minimizing always puts the playbar on the taskbar. In Normal state with the
		/// wait-for-download option on, it comes off again. The option is read again on each resize
		/// so a change made while the playbar is open takes effect.
		/// </summary>
		private void PlaybarJob_Resize(object sender, EventArgs e)
		{
			//Minimized, put back in taskbar
			if (System.Windows.Forms.FormWindowState.Minimized == this.WindowState)
				this.ShowInTaskbar = true;
			//if the Wait For Download Job option has changed while the provide job form still open
			bool wait = FormMain.GetWaitForDownloadJobFormValue();
			if(wait && this.WindowState == System.Windows.Forms.FormWindowState.Normal)
				this.ShowInTaskbar = false;
		}

		#region Start, Rewind, Play, Fast Forward, End - Logic
		/// <summary>
		/// Toggles forward directly. When checked it sends voStandBy and unchecks; otherwise it
		/// checks forward, unchecks rewind and sends voForward. Every Checked change has its flag
		/// set, so the CheckedChanged handlers send no second command.
		/// </summary>
		internal void Forward()
		{
			try
			{
				if (this.buttonForward.Checked)
				{
					this.currentJob.AudioMethods(audioFunction.voStandBy);
					this.buttonForward.Tag = true;
					this.buttonForward.Checked = false;
				}
				else
				{
					this.buttonForward.Tag = true;
					this.buttonForward.Checked = true;
					if (this.buttonRewind.Checked)
					{
						this.buttonRewind.Tag = true;
						this.buttonRewind.Checked = false;
					}
					this.currentJob.AudioMethods(audioFunction.voForward);
				}
			}
			finally
			{
				this.buttonRewind.Tag = false;
				this.buttonForward.Tag = false;
			}
		}
		/// <summary>
		/// Mirror of Forward for rewind, sending voRewind or voStandBy and silently unchecking
		/// forward when it was on.
		/// </summary>
		internal void Rewind()
		{
			try
			{
				if (this.buttonRewind.Checked)
				{
					this.currentJob.AudioMethods(audioFunction.voStandBy);
					this.buttonRewind.Tag = true;
					this.buttonRewind.Checked = false;
				}
				else
				{
					this.buttonRewind.Tag = true;
					this.buttonRewind.Checked = true;
					if (this.buttonForward.Checked)
					{
						this.buttonForward.Tag = true;
						this.buttonForward.Checked = false;
					}
					this.currentJob.AudioMethods(audioFunction.voRewind);
				}
			}
			finally
			{
				this.buttonRewind.Tag = false;
				this.buttonForward.Tag = false;
			}
		}
		/// <summary>
		/// Clicking the time caption flips the CountdownTimer setting between true and false.
		/// </summary>
		private void barStaticItemSecs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (currentJob.ClsTypistSettings.CountdownTimer)
				currentJob.ClsTypistSettings.CountdownTimer = false;
			else
				currentJob.ClsTypistSettings.CountdownTimer = true;
		}
		#endregion

		/// <summary>
		/// Save-and-reject goes through the shared command. CloseJob with pbrSaveReject skips
		/// property saving and the confirmation questions.
		/// </summary>
		private void buttonSaveReject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Commands.Playbar.ApplicationCommands.SaveReject.Execute();
		}


	}
}

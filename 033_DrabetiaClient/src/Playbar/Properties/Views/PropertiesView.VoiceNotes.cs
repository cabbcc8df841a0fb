/*
 * Starts and stops playback of a bookmark's voice note on the properties form, and keeps the
 * voice-note button caption in step with playback. Starting a note looks up its file by the
 * bookmark id and detaches the handler from any earlier player. It then creates a new player and
 * subscribes to its stopped event, so the caption resets when playback ends on its own. Stopping
 * acts only when a player exists and reports that it is playing. Exceptions in either path are
 * shown through the job's main form instead of propagating.
 */
using System;
using System.Windows.Forms;
using DrabeTia.Client.Bookmarks;
using DrabeTia.Client.Resources;
using Drabetia.Client.Bookmarks;
using Drabetia.Client.Bookmarks.Models;
using Drabetia.Client.Bookmarks.views;
using DrabeTia.Client.Models;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Playbar.Properties.Views
{
	public partial class PropertiesView : DevExpress.XtraEditors.XtraForm, IPropertiesView, IBookmarksView
	{

		internal void PlayVoiceNoteStart(IJobBookmark bookmark)
		{
			try
			{
				Logger.Debug("PlayVoiceNoteStart");

				// A null bookmark or a bookmark list with no data source cancels playback; only
				// the second case logs a warning.
				if (bookmark == null || bookmarksBindingSource.DataSource == null)
				{
					if (bookmark != null)
					{
						Logger.Warning("Attempting to play a bookmark voice note while model is null, Attempt will be ignored");
						bookmark = null;
					}
					return;
				}

				// play note for selected item
				string filename = GetVoiceNoteFilename(bookmark.Id);
				// A null or empty filename returns at once, leaving any current player and the
				// caption unchanged.
				if (String.IsNullOrEmpty(filename))
				{
					return;
				}

				Logger.Debug("PlayVoiceNoteStart filename=" + filename);

				if (voiceNotes != null)
				{
					// Unhooking the old player keeps a late stop event from it from resetting the
					// caption while the new note plays.
					voiceNotes.StoppedPlaying -= voiceNotes_StoppedPlaying;
				}
				voiceNotes = null;
				voiceNotes = new VoiceNotes(filename);
				voiceNotes.StoppedPlaying += voiceNotes_StoppedPlaying;
				btnVoiceNote.Caption = LangStrings.ButtonStopVoiceNote;
				voiceNotes.StartPlaying();
			}
			catch (Exception ex)
			{
				currentJob.MainForm.ShowErrorMessage(ex.Message, MessageBoxButtons.OK, null);
			}
		}

		private void voiceNotes_StoppedPlaying(object sender, EventArgs e)
		{
			Logger.Debug("voiceNotes_StoppedPlaying event");

			// reset button caption on finishing of play by timer
			btnVoiceNote.Caption = LangStrings.ButtonPlayVoiceNote;
		}

		internal void PlayVoiceNoteStop()
		{
			try
			{
				Logger.Debug("PlayVoiceNoteStop");

				if (bookmarksBindingSource.DataSource == null)
				{
					Logger.Warning("Attempting to stop playing a bookmark voice note while model is null, Attempt will be ignored");
					return;
				}

				// stop playing note for selected item
				if (voiceNotes == null || !VoiceNotePlaying())
				{
					Logger.Debug("PlayVoiceNoteStop failed");
					return;
				}

				btnVoiceNote.Caption = LangStrings.ButtonPlayVoiceNote;
				voiceNotes.StopPlaying(false);
			}
			catch (Exception ex)
			{
				currentJob.MainForm.ShowErrorMessage(ex.Message, MessageBoxButtons.OK, null);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only when disposing is true; base disposal runs in both
			// cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

	}
}

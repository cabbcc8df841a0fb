/*
 * Shows a modal dialog for editing a bookmark's text. Initialize binds a clone of the given
 * bookmark to the memo box, so typing never changes the caller's object, and it reads
 * Bookmarks.JobNumber, so Bookmarks must be set first. Save normalizes line endings, publishes the
 * clone through the event aggregator and hides the dialog; Cancel only hides it, which drops the
 * edits.
 */
using Microsoft.Practices.Prism.Events;
using System;
using System.Windows.Forms;
using DrabeTia.Client.Bookmarks;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Client.Bookmarks.Models;
using Drabetia.Client.Bookmarks.views;
using Logger = DrabeTia.Libraries.Diagnostics.Logger;

namespace Drabetia.Client.Bookmarks.Views
{
  public class BookmarkEditDiagueBoxView : DevExpress.XtraEditors.XtraForm, IBookmarkEditDiagueBoxView
  {
    private readonly IEventAggregator eventAggregator;
    private IBookmarksCollection Model;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton cancelButton1;
    private DevExpress.XtraEditors.SimpleButton saveButton;
    private DevExpress.XtraEditors.LabelControl bookmarkLabel;
    private DevExpress.XtraEditors.MemoEdit notesMemo;
    private System.Windows.Forms.BindingSource bookmarkBindingSource;

    public IBookmarksCollection Bookmarks { get { return Model; } set { Model = value; } }

    private IJobBookmark Bookmark
    {
      get
      {
        return bookmarkBindingSource.DataSource as IJobBookmark;
      }
      set
      {
        bookmarkBindingSource.DataSource = value;
      }
    }
  
    public BookmarkEditDiagueBoxView(IEventAggregator eventAggregator)
    {
      InitializeComponent();

      Disposed += BookmarkEditDiagueBoxView_Disposed;
      this.eventAggregator = eventAggregator;
    }

    private void BookmarkEditDiagueBoxView_Disposed(object sender, EventArgs e)
    {
      Logger.Debug("BookmarkEditDiagueBoxView" + GetHashCode() + " has been disposed");
    }
    public void Initialize(IJobBookmark bookmark)
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(BookmarkEditDiagueBoxView));

      // The cast needs Clone to return a JobBookmark; the binding source then points at this copy.
      Bookmark = (JobBookmark)bookmark.Clone();

      bookmarkLabel.Text = string.Format(resources.GetString("bookmarkLabel.Text"), Bookmark.Position);
      Text = string.Format(resources.GetString("$this.Text"), Bookmarks.JobNumber);
      
    }


    /// <summary>
    /// false tells the binding source that the property list is unchanged, so the memo only
    /// re-reads the values.
    /// </summary>
    public void RefreshBookmarkBindings()
    {
      bookmarkBindingSource.ResetBindings(false);
    }

    public void ShowAddEditDialog()
    {
     ShowDialog();
    }

    internal void saveButton_Click(object sender, EventArgs e)
    {
      try
      {
        // Maps every line ending to CRLF, for example a\nb\rc\r\nd becomes a\nb\nc\nd after the
        // first two replaces and a\r\nb\r\nc\r\nd after the last.
        Bookmark.Text = Bookmark.Text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");

          var updSubscriber = eventAggregator.GetEvent<BookmarkUpdateEvent>();
          if(updSubscriber == null)
          {
            throw new BookmarksException("Could not get UpdateEvent from the aggregator");
          }
          updSubscriber.Publish(new BookmarkUpdateEventArgs(Bookmark));
      }
      catch (Exception ex)
      {
        Logger.Error("Error in BookmarkController.OnDeleteSelectedBookmarkEvent(DeleteSelectedBookmarksEventArgs) " + ex.Message);
      }
      finally
      {
        // Runs in finally, so the dialog closes whether the publish succeeded or was logged.
        Hide();
      }
    }


    internal void cancelButton_Click(object sender, EventArgs e)
    {
      Hide();
    }

    public void Hide()
    {
      notesMemo.Focus();
      base.Hide();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Binds notesMemo's Text to the bookmark's Text through bookmarkBindingSource.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookmarkEditDiagueBoxView));
      this.cancelButton1 = new DevExpress.XtraEditors.SimpleButton();
      this.saveButton = new DevExpress.XtraEditors.SimpleButton();
      this.bookmarkLabel = new DevExpress.XtraEditors.LabelControl();
      this.notesMemo = new DevExpress.XtraEditors.MemoEdit();
      this.bookmarkBindingSource = new System.Windows.Forms.BindingSource(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.notesMemo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bookmarkBindingSource)).BeginInit();
      this.SuspendLayout();
      // 
      // cancelButton1
      // 
      resources.ApplyResources(this.cancelButton1, "cancelButton1");
      this.cancelButton1.Name = "cancelButton1";
      this.cancelButton1.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // saveButton
      // 
      resources.ApplyResources(this.saveButton, "saveButton");
      this.saveButton.Name = "saveButton";
      this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
      // 
      // bookmarkLabel
      // 
      resources.ApplyResources(this.bookmarkLabel, "bookmarkLabel");
      this.bookmarkLabel.Name = "bookmarkLabel";
      // 
      // notesMemo
      // 
      this.notesMemo.AllowDrop = true;
      resources.ApplyResources(this.notesMemo, "notesMemo");
      this.notesMemo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bookmarkBindingSource, "Text", true));
      this.notesMemo.Name = "notesMemo";
      // 
      // BookmarkEditDiagueBoxView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.notesMemo);
      this.Controls.Add(this.bookmarkLabel);
      this.Controls.Add(this.saveButton);
      this.Controls.Add(this.cancelButton1);
      this.Name = "BookmarkEditDiagueBoxView";
      this.TopMost = true;
      ((System.ComponentModel.ISupportInitialize)(this.notesMemo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bookmarkBindingSource)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}

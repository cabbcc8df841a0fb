/*
 * Holds one bookmark's data and raises PropertyChanged only when a setter actually changes a
 * value. PlayState and PlayStateIndex share one int field, and Position is a string formed from
 * PositionSecs, so each of these setters notifies both names of its pair. Clone goes through the
 * copy constructor, which gives the copy its own file list. Equality and hashing use id, text,
 * both positions and attached files, but not play state or voice note.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Drabetia.Client.Bookmarks.Models;
using DrabeTia.Client.HelperMethods;

namespace Drabetia.Client.Bookmarks.Models
{
  public class JobBookmark : IJobBookmark
  {
    /// <summary>
    /// Kept as an int so PlayStateIndex returns it directly, while PlayState casts it back to the
    /// enum.
    /// </summary>
    private int _PlayState = (int)PlayState.Stop;
    private int _Id;
    private string _Text;
    private long _PositionSecs;
    /// <summary>
    /// Starts empty, so a bookmark built from an id alone still has a list; the setter can still
    /// store null, which GetHashCode and Equals both handle.
    /// </summary>
    private List<string> attachedFiles = new List<string>();
    private string _VoiceNote;
    private long _PositionMilliseconds;

    public event PropertyChangedEventHandler PropertyChanged;
    public event PropertyChangingEventHandler PropertyChanging;

    private PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

    public JobBookmark(int id)
    {
      _Id = id;
    }

    public JobBookmark(int id, string text, int positionSecs, int positionMilliseconds, PlayState playState = PlayState.Stop)
    {
      _Id = id;
      _PlayState = (int)playState;
      _Text = text;
      _PositionSecs = positionSecs;
      PositionMilliseconds = positionMilliseconds;
      attachedFiles = new List<string>();
      _VoiceNote = "";
    }

    /// <summary>
    /// ToList gives the copy its own list, so adding or removing files on one bookmark leaves the
    /// other alone; a null AttachedFiles on the source makes ToList throw.
    /// </summary>
    public JobBookmark(IJobBookmark bookmark)
    {
      this._Id = bookmark.Id;
      this._Text = bookmark.Text;
      this._PositionSecs = bookmark.PositionSecs;
      _PlayState = (int)bookmark.PlayState;
      this._PositionMilliseconds = bookmark.PositionMilliseconds;

      this.attachedFiles = bookmark.AttachedFiles.ToList();
      _VoiceNote = bookmark.VoiceNote;
    }

    public object Clone()
    {
      return new JobBookmark(this);
    }

    ~JobBookmark()
    {
    }

    public int Id { get { return _Id; } }

    public PlayState PlayState
    {
      get { return (PlayState)PlayStateIndex; }
      set
      {
        if (PlayState != value)
        {
          // The PlayStateIndex setter already raises both notices, and the two calls below raise
          // them again.
          PlayStateIndex = (int)value;
          NotifyPropertyChanged("PlayState");
          NotifyPropertyChanged("PlayStateIndex");
        }
      }
    }

    public int PlayStateIndex
    {
      get { return _PlayState; }
      set
      {
        if (_PlayState != value)
        {
          _PlayState = value;
          NotifyPropertyChanged("PlayState");
          NotifyPropertyChanged("PlayStateIndex");
        }
      }
    }

    public string Text
    {
      get
      {
        if (_Text == null)
          return "";
        return _Text;
      }
      set
      {
        if (_Text != value)
        {
          _Text = value;
          NotifyPropertyChanged("Text");
        }
      }
    }

    public long PositionSecs
    {
      get { return _PositionSecs; }
      set
      {
        if (_PositionSecs != value)
        {
          _PositionSecs = value;
          // Position is computed from this value, so its listeners are told as well.
          NotifyPropertyChanged("PositionSecs");
          NotifyPropertyChanged("Position");
        }
      }
    }

    public List<string> AttachedFiles
    {
      get { return attachedFiles; }
      set
      {
        // Compares references, so assigning another list with the same files still notifies, while
        // adding to the current list raises nothing.
        if (attachedFiles != value)
        {
          attachedFiles = value;
          NotifyPropertyChanged("AttachedFiles");
        }
      }
    }

    public string Position
    {
      get { return TimeHelperMethods.GetTimeFormatFromSeconds((int)PositionSecs); }
      set
      {
        if (Position != value)
        {
          // If the parsed seconds equal the old value, the PositionSecs setter stays silent, but
          // the two calls below still fire because the text differed.
          PositionSecs = TimeHelperMethods.GetSecondsFromTime(value);
          NotifyPropertyChanged("Position");
          NotifyPropertyChanged("PositionSecs");
        }
      }
    }

    /// <summary>
    /// Separate from PositionSecs; changing one neither updates nor notifies the other.
    /// </summary>
    public long PositionMilliseconds
    {
      get { return _PositionMilliseconds; }
      set
      {
        if (_PositionMilliseconds != value)
        {
          _PositionMilliseconds = value;
          NotifyPropertyChanged("PositionMilliseconds");
        }
      }
    }

    public string VoiceNote 
    { 
      get
      {
        if (_VoiceNote == null)
          return "";
        return _VoiceNote; 
      }
      set
      {
        if (_VoiceNote != value)
        {
          _VoiceNote = value;
          NotifyPropertyChanged("VoiceNote");
        }
      }
    }

    public override int GetHashCode()
    {
      // XOR makes the hash ignore file order, so a file listed twice cancels itself out; a null
      // text adds 1.
      int hash = (_Text != null ? _Text.GetHashCode() : 1)
          ^ _Id.GetHashCode()
          ^ _PositionSecs.GetHashCode()
          ^ _PositionMilliseconds.GetHashCode();

      if (attachedFiles != null)
        foreach (string file in attachedFiles)
          hash ^= file.GetHashCode();

      return hash;
    }

    public override bool Equals(object o)
    {
      // Two bookmarks are equal when the fields that make up the hash match; null is never equal.
      JobBookmark other = o as JobBookmark;
      if (other == null)
        return false;
      // A null text and an empty one compare unequal here, although Text returns an empty string
      // for both.
      return _Id == other._Id
          && string.Equals(_Text, other._Text)
          && _PositionSecs == other._PositionSecs
          && _PositionMilliseconds == other._PositionMilliseconds
          && (attachedFiles == other.attachedFiles
              || (attachedFiles != null && other.attachedFiles != null && attachedFiles.SequenceEqual(other.attachedFiles)));
    }


    void NotifyPropertyChanged(string name)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }


    void SendPropertyChanging()
    {
      if ((this.PropertyChanging != null))
      {
        this.PropertyChanging(this, emptyChangingEventArgs);
      }
    }
  }
}

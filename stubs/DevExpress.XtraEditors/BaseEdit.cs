// Stand-in for the DevExpress editor base (DevExpress.XtraEditors.BaseEdit), a third-party library no
// registry serves. Each editor of this stand-in is the Windows Forms control that does its work (a
// TextEdit is a TextBox, a CheckEdit a CheckBox, ...), so what they share is this interface rather than
// a base class; every editor is a Control.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public interface BaseEdit
	{
		/// <summary>The settings the editor shows.</summary>
		RepositoryItem Properties { get; }

		/// <summary>The edited value (text, number, date, checked state, chosen item's value, ...).</summary>
		object EditValue { get; set; }

		event EventHandler EditValueChanged;
	}
}

/*
 * Base for the program's editing panels: it hands data loading and saving to an optional binder,
 * and checks to an optional validator. When either is supplied, it gets a back-reference to the
 * panel. The panel starts disabled and is enabled by bindData and disabled by unbindData when a
 * binder is present. storeInCache and validate report success when their collaborator is absent,
 * and clearErrors does nothing. Dispose detaches handlers, then disposes the binder and the
 * component container.
 */
using System;
using System.ComponentModel;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	[DesignerCategory("Code")]
	internal abstract class AbstractPanel : System.Windows.Forms.Panel
	{
		public const int MARGIN = 20;
		public const int CELL = 25;
		public const int LEFT_OFFSET = 6;
		public const int TOP_OFFSET = 6;
		public const int CONTROL_HEIGHT = 20;
		public const int CONTROL_WIDTH = 100;
		public const int X_GAP = 20;
		public const int Y_GAP = 10;
		public const int PICKER_MIN_YEAR = 1900;
		public const int PICKER_MAX_YEAR = 2100;
		public const int PICKER_DIGIT_OFFSET = 35;
		public const int PANEL_PADDING = 12;

		protected const int FORM_WIDTH = 580;

		private readonly Container m_components;
		private AbstractDataBinder m_binder;

		private AbstractValidator m_validator;

		public AbstractPanel ()
		{
			m_components = new Container ();
			m_binder = null;
			m_validator = null;
			// Input stays blocked until bindData loads an object into the panel.
			Enabled = false;
		}

		public AbstractPanel (AbstractDataBinder binder) : this ()
		{
			m_binder = binder;
			if (m_binder != null) {
				m_binder.Panel = this;
			}
		}

		public AbstractPanel (AbstractDataBinder binder, AbstractValidator validator) : this ()
		{
			m_binder = binder;
			if (m_binder != null) {
				m_binder.Panel = this;
			}
			m_validator = validator;
			if (m_validator != null) {
				m_validator.Panel = this;
			}
		}

		/// <summary>
		/// Returns true without a binder, so a panel without one never blocks a save.
		/// </summary>
		public bool storeInCache (bool checkForRequired)
		{
			if (m_binder == null) {
				return true;
			}
			return m_binder.storeInCache (checkForRequired);
		}

		public FolderDetailsValidator FolderDetailsValidator {
			get { return m_validator as FolderDetailsValidator; }
		}

		public bool validate (bool checkForRequired)
		{
			if (m_validator == null) {
				return true;
			}
			return m_validator.validate (checkForRequired);
		}

		public void clearErrors ()
		{
			if (m_validator == null) {
				return;
			}
			m_validator.clearPanelErrors ();
		}

		public void bindData (Guid objectGuid)
		{
			if (m_binder != null) {
				m_binder.bindData (objectGuid);
				Enabled = true;
			}
		}

		/// <summary>
		/// Passes Guid.Empty as the object id. Unlike the Guid overload, this one enables the panel
		/// even when no binder is set.
		/// </summary>
		public void bindData ()
		{
			bindData (Guid.Empty);
			Enabled = true;
		}

		public void unbindData ()
		{
			if (m_binder != null) {
				m_binder.unbindData ();
				Enabled = false;
			}
		}

		/// <summary>
		/// Reads through the binder without a null check, so it is only usable on panels built with
		/// a binder.
		/// </summary>
		public Guid ObjectGuid {
			get { return m_binder.ObjectGuid; }
		}

		public RalviVik.MFP.RALRIVEX.Common.Data.IXDARELDataSet BoundIXDARELDataSet {
			get { return m_binder.IXDARELDataSet; }
		}

		public Container Components {
			get { return m_components; }
		}

		/// <summary>
		/// Handlers are detached before the binder is disposed. The field is then nulled, so later
		/// storeInCache or bindData calls take their no-binder branches.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing) {
				detachHandlers ();
				if (m_binder != null) {
					m_binder.Dispose ();
					m_binder = null;
				}
				if (m_components != null) {
					m_components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// This version does nothing. Subclasses must override this with their own implementation.
		/// </summary>
		protected virtual void attachHandlers ()
		{
		}

		/// <summary>
		/// This version does nothing. Subclasses must override this with their own implementation.
		/// </summary>
		protected virtual void detachHandlers ()
		{
		}

		protected AbstractDataBinder Binder {
			get { return m_binder; }
		}

		/// <summary>
		/// Components added here are disposed together with the panel.
		/// </summary>
		protected void addComponent (IComponent component)
		{
			if (m_components == null) {
				return;
			}
			m_components.Add (component);
		}
	}
}

/*
 * A WinForms panel split into a top area and an optional bottom panel. The top area holds a left
 * panel and a right panel with a vertical splitter between them. A horizontal splitter sits above
 * the bottom panel. The Visible properties show or hide a panel together with its splitter and
 * then relayout. The name and Guid properties are plain stored values that this class never reads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	/// <summary>
	/// Marks the class as code only, so the designer opens it as code.
	/// </summary>
	[DesignerCategory("Code")]
	public class StandardThreePartsPanel : Panel
	{
		const int HORIZONTAL_SPLITTER_MIN_SIZE = 20;
		const int HORIZONTAL_SPLITTER_MIN_EXTRA = 200;
		/// <summary>
		/// Matches the 322 literal in initializeComponent and the right panel's starting width.
		/// </summary>
		const int VERTICAL_SPLITTER_MIN_SIZE = 322;
		const int VERTICAL_SPLITTER_MIN_EXTRA = 322;

		/// <summary>
		/// Public key parts for color settings, not used inside this class.
		/// </summary>
		public const string UI_COLOR_SETTINGS = "UIColorSettings";
		public const string CONTROL_SPECIAL_BACKGROUND_COLOR = ".ControlSpecialBackGroundColor";

		private System.ComponentModel.Container m_components;
		private System.Windows.Forms.Panel m_leftPanel;
		private System.Windows.Forms.Panel m_rightPanel;
		private System.Windows.Forms.Panel m_bottomPanel;
		private System.Windows.Forms.Panel m_topPanel;
		private System.Windows.Forms.Splitter m_verticalSplitter;
		private System.Windows.Forms.Splitter m_horizontalSplitter;
		private string	m_centerName;
		private string	m_viewName;
		private Guid m_instanceGuid;

		public StandardThreePartsPanel(): base()
		{
			// This call is required by the Windows.Forms Designer.
			initializeComponent();

		}

		/// <summary>
		/// The showBottomPanel value is applied after initializeComponent, because the panels only
		/// exist once it has run.
		/// </summary>
		public StandardThreePartsPanel(bool showBottomPanel) : base()
		{
			// This call is required by the Windows.Forms Designer.
			initializeComponent();
			m_bottomPanel.Visible = showBottomPanel;
			m_horizontalSplitter.Visible = showBottomPanel;

		}

		public Panel RightPanel
		{
			get
			{
				return m_rightPanel;
			}
		}

		public Panel LeftPanel
		{
			get
			{
				return m_leftPanel;
			}
		}

		public Panel BottomPanel
		{
			get
			{
				return m_bottomPanel;
			}
		}

		public string CenterName 
		{
			get { return m_centerName; }
			set { m_centerName = value; }
		}

		public string ViewName 
		{
			get { return m_viewName; }
			set { m_viewName = value; }
		}

		public Guid        InstanceGuid 
		{
			get { return m_instanceGuid; }
			set { m_instanceGuid = value; }
		}
 
		public bool BottomPanelVisible
		{
			get { return m_bottomPanel.Visible; }
			set 
			{
				// Skips the relayout when the value does not change.
				if ( m_bottomPanel.Visible != value )
				{
					m_bottomPanel.Visible = value;
					m_horizontalSplitter.Visible = value;
					this.PerformLayout(); 
				}
			}
		}

		public bool   RightPanelVisible
		{
			get { return m_rightPanel.Visible; }
			set 
			{
				if ( m_rightPanel.Visible != value )
				{
					m_rightPanel.Visible = value;
					m_verticalSplitter.Visible = value;
					this.PerformLayout(); 
				}
			}
		}

		public bool   LeftPanelVisible
		{
			get { return m_leftPanel.Visible; }
			// The vertical splitter is shared by the left and right setters, so it follows
			// whichever setter ran last.
			set 
			{
				if ( m_leftPanel.Visible != value )
				{
					m_leftPanel.Visible = value;
					m_verticalSplitter.Visible = value;
					// With the left panel hidden, the right panel switches from Right to Fill and
					// takes the whole top area. Showing the left panel again puts it back on the
					// right edge.
					if ( value )
						m_rightPanel.Dock = DockStyle.Right;
					else
						m_rightPanel.Dock = DockStyle.Fill;
					
					this.PerformLayout(); 
				}
			}
		}

		protected Splitter VerticalSplitter
		{
			get { return m_verticalSplitter; }
		}

		protected Splitter HorizontalSplitter
		{
			get { return m_horizontalSplitter; }
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// m_components holds every child panel and splitter, so disposing it disposes them
				// all.
				if( m_components != null )
					m_components.Dispose();

				m_components = null;
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void initializeComponent()
		{
			// Suspends layout so docking is worked out once, at ResumeLayout(true), after all
			// controls are added.
			this.SuspendLayout();
			
			m_components = new Container();
			m_verticalSplitter = new Splitter();
			m_components.Add(m_verticalSplitter);
			m_verticalSplitter.Dock = DockStyle.Right;
			m_verticalSplitter.MinSize = 322;
			m_verticalSplitter.MinExtra = 322;

			m_horizontalSplitter = new Splitter();
			m_components.Add(m_horizontalSplitter);
			m_horizontalSplitter.MinSize = HORIZONTAL_SPLITTER_MIN_SIZE;
			m_horizontalSplitter.MinExtra= HORIZONTAL_SPLITTER_MIN_EXTRA;
			m_horizontalSplitter.Dock= DockStyle.Bottom;

			m_topPanel = new Panel();
			m_components.Add(m_topPanel);
			m_topPanel.Dock = DockStyle.Fill;

			m_bottomPanel = new Panel();
			m_components.Add(m_bottomPanel);
			m_bottomPanel.Dock = DockStyle.Bottom;

			
			m_leftPanel = new Panel();
			m_components.Add(m_leftPanel);
			m_leftPanel.Dock = DockStyle.Fill;


			m_rightPanel = new Panel();
			m_components.Add(m_rightPanel);
			m_rightPanel.Dock = DockStyle.Right;
			// Starts at 322, the same as the splitter's MinSize, so the right panel opens at its
			// minimum width.
			m_rightPanel.Width = 322;
			

			// WinForms docks the control added last first. Here the right panel takes the right
			// edge, the splitter docks against it, and the left panel fills the rest. A Splitter
			// resizes the control docked just before it, so this order matters.
			m_topPanel.Controls.Add(m_leftPanel);
			m_topPanel.Controls.Add(m_verticalSplitter);
			m_topPanel.Controls.Add(m_rightPanel);

			// The same rule applies here: the bottom panel docks first, the horizontal splitter
			// sits above it, and the top panel fills the remaining space.
			Controls.Add(m_topPanel);
			Controls.Add(m_horizontalSplitter);
			Controls.Add(m_bottomPanel);

			this.ResumeLayout(true);
		}
		#endregion
	}
}

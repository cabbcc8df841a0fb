/*
 * Composes the templates screen on the three-part base panel. The details editor fills the left
 * panel, the template grid fills the right panel, and the bottom panel is hidden. Each child is
 * built with its own new data binder, and the details panel also gets a new validator. Both
 * children are registered in a Container, which is disposed when this panel is disposed.
 */
using RalviVik.MFP.RALRIVEX.Common.Util;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
   /// <summary>
   /// Implements the templates main panel UI.
   /// </summary>
   internal sealed class TemplatesMainPanel : StandardThreePartsPanel
   {
      private const int MIN_RIGHT_PANEL_WIDTH = 150;
      /// <summary>
      /// The right panel starts 250 wide, with 150 as the splitter's minimum size.
      /// </summary>
      private const int RIGHT_PANEL_WIDTH = 250;

      /// <summary>
      /// Owns the two child panels so that disposing it disposes them too.
      /// </summary>
      private readonly Container m_components;

      private TemplateDetailsPanel m_templateDetailsPanel;
      private TemplateGridPanel m_templateGridPanel;

      /// <summary>
      /// Creates a new instance of TemplatesMainPanel and populates it with the
      /// children controls.
      /// </summary>
      public TemplatesMainPanel()
      {
         m_components = new Container();
         initializeComponent();
      }

      #region Public Properties
      /// <summary>
      /// Returns details panel.
      /// </summary>
      public TemplateDetailsPanel TemplateDetailsPanel
      {
         get
         {
            return m_templateDetailsPanel;
         }
      }
      /// <summary>
      /// Returns grid panel.
      /// </summary>
      public TemplateGridPanel TemplateGridPanel
      {
         get
         {
            return m_templateGridPanel;
         }
      }
      #endregion
      #region Private Methods

      protected override void Dispose(bool disposing)
      {
         if (disposing && m_components != null)
         {
            m_components.Dispose();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// Design time method to lay out the components onto the form.
      /// </summary>
      private void initializeComponent()
      {
         SuspendLayout();

         // A MinExtra of 450 reserves room for the details editor, whose fields reach x 600 and
         // scroll beyond that (AutoScroll).
         VerticalSplitter.MinExtra = 450;
         VerticalSplitter.MinSize = MIN_RIGHT_PANEL_WIDTH;
         RightPanel.Width = RIGHT_PANEL_WIDTH;

         RightPanel.BorderStyle = BorderStyle.FixedSingle;
         LeftPanel.BorderStyle = BorderStyle.FixedSingle;

         BottomPanelVisible = false;

         m_templateDetailsPanel = new TemplateDetailsPanel(new TemplateDetailsDataBinder(), new TemplateDetailsValidator());
         // Registering the child lets m_components.Dispose release it in Dispose.
         m_components.Add(m_templateDetailsPanel);
         m_templateDetailsPanel.Dock = DockStyle.Fill;

         m_templateGridPanel = new TemplateGridPanel(new TemplateGridDataBinder());
         m_components.Add(m_templateGridPanel);
         m_templateGridPanel.Dock = DockStyle.Fill;

         LeftPanel.Controls.Add(m_templateDetailsPanel);
         RightPanel.Controls.Add(m_templateGridPanel);

         ResumeLayout(false);
      }
      #endregion
   }
}

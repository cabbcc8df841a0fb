using System.ComponentModel;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
   /// <summary>
   /// Implements the folders main panel UI: the folder details on the left, the folder grid on the
   /// right, as TemplatesMainPanel is for templates.
   /// </summary>
   internal sealed class FoldersMainPanel : StandardThreePartsPanel
   {
      private const int MIN_RIGHT_PANEL_WIDTH = 150;
      private const int RIGHT_PANEL_WIDTH = 250;

      private readonly Container m_components;

      private FolderDetailsPanel m_folderDetailsPanel;
      private FolderGridPanel m_folderGridPanel;

      /// <summary>
      /// Creates a new instance of FoldersMainPanel and populates it with the children controls.
      /// </summary>
      public FoldersMainPanel()
      {
         m_components = new Container();
         initializeComponent();
      }

      #region Public Properties
      /// <summary>
      /// Returns details panel.
      /// </summary>
      public FolderDetailsPanel FolderDetailsPanel
      {
         get
         {
            return m_folderDetailsPanel;
         }
      }
      /// <summary>
      /// Returns grid panel.
      /// </summary>
      public FolderGridPanel FolderGridPanel
      {
         get
         {
            return m_folderGridPanel;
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

         VerticalSplitter.MinExtra = 450;
         VerticalSplitter.MinSize = MIN_RIGHT_PANEL_WIDTH;
         RightPanel.Width = RIGHT_PANEL_WIDTH;

         RightPanel.BorderStyle = BorderStyle.FixedSingle;
         LeftPanel.BorderStyle = BorderStyle.FixedSingle;

         BottomPanelVisible = false;

         m_folderDetailsPanel = new FolderDetailsPanel(new FolderDetailsDataBinder(), new FolderDetailsValidator());
         m_components.Add(m_folderDetailsPanel);
         m_folderDetailsPanel.Dock = DockStyle.Fill;

         m_folderGridPanel = new FolderGridPanel(new FolderGridDataBinder());
         m_components.Add(m_folderGridPanel);
         m_folderGridPanel.Dock = DockStyle.Fill;

         LeftPanel.Controls.Add(m_folderDetailsPanel);
         RightPanel.Controls.Add(m_folderGridPanel);

         ResumeLayout(false);
      }
      #endregion
   }
}

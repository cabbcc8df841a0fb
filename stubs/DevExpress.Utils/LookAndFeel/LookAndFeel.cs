// Stand-in for the DevExpress look-and-feel settings (DevExpress.LookAndFeel), a third-party library no
// registry serves. They only choose a look: controls here are drawn by Windows Forms, so the settings
// are kept (a control's own, or the application's default one) and change nothing on screen.
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle
	{
		Flat,
		UltraFlat,
		Style3D,
		Office2003,
		Skin
	}

	public class UserLookAndFeel
	{
		private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();

		public UserLookAndFeel()
		{
			UseDefaultLookAndFeel = true;
			Style = LookAndFeelStyle.Skin;
		}

		/// <summary>The application's shared look and feel, which controls follow while UseDefaultLookAndFeel is set.</summary>
		public static UserLookAndFeel Default
		{
			get { return defaultLookAndFeel; }
		}

		public LookAndFeelStyle Style { get; set; }

		public bool UseDefaultLookAndFeel { get; set; }

		public string SkinName { get; set; }
	}

	/// <summary>The component a form drops in to set the application's default look and feel.</summary>
	[ToolboxItem(true)]
	public class DefaultLookAndFeel : Component
	{
		public DefaultLookAndFeel()
		{
		}

		public DefaultLookAndFeel(IContainer container)
		{
			container.Add(this);
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return UserLookAndFeel.Default; }
		}
	}
}

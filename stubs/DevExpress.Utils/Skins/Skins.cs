// Stand-in for the DevExpress skin libraries (DevExpress.Skins.SkinManager, DevExpress.UserSkins
// OfficeSkins/BonusSkins), a third-party library no registry serves. Skins only choose a look, and the
// controls here are drawn by Windows Forms, so registering them just records their availability.
namespace DevExpress.Skins
{
	public static class SkinManager
	{
		/// <summary>Whether forms are to be drawn with the skin (set by EnableFormSkins).</summary>
		public static bool AllowFormSkins { get; private set; }

		public static void EnableFormSkins()
		{
			AllowFormSkins = true;
		}
	}
}

namespace DevExpress.UserSkins
{
	public static class OfficeSkins
	{
		public static bool Registered { get; private set; }

		public static void Register()
		{
			Registered = true;
		}
	}

	public static class BonusSkins
	{
		public static bool Registered { get; private set; }

		public static void Register()
		{
			Registered = true;
		}
	}
}

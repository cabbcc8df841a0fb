/*
 * Validates the settings panel before saving. Username, organisation and unique ID element must be
 * filled, and the confirmation box must match the password. Each failure is set on the base
 * ErrorProvider, and the result is true only when no error remains.
 */
using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Administration
{
   /// <summary>
   /// Validator for settings data entry fields.
   /// </summary>
   internal sealed class SettingsValidator : AbstractValidator
   {
      #region construction
      public SettingsValidator()
      {
      }
      #endregion

      #region public functions
      public override bool validate(bool checkForRequired)
      {
         return base.validate(checkForRequired);
      }
      #endregion
      #region protected functions
      protected override bool checkControlsData(bool checkForRequired)
      {
         // Clearing first makes HasErrors reflect this pass only, not leftovers from an earlier
         // check.
         clearErrors();

         this.checkForRequired(SettingsPanel.UsernameBox);
         this.checkForRequired(SettingsPanel.OrganisationBox);
         this.checkForRequired(SettingsPanel.UniqueIDElementBox);

         // An ordinal, case-sensitive comparison; two empty boxes count as matching.
         if (SettingsPanel.PasswordBox.Text != SettingsPanel.ConfirmPasswordBox.Text)
         {
            ErrorProvider.SetError(SettingsPanel.ConfirmPasswordBox, Resources.DifferenceInPasswords);
         }

         return !HasErrors;
      }
      #endregion
      #region private properties
      private SettingsPanel SettingsPanel
      {
         get
         {
            // The as cast gives null when the base Panel is some other panel type.
            return Panel as SettingsPanel;
         }
      }
      #endregion
   }
}

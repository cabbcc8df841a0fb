/*
 * Builds and shows a modal message box as an ordinary Form so that button captions, the background
 * color, a help keyword and a "Don't ask again" checkbox can be customised. Every public Show
 * overload fills in defaults and ends in the eleven-argument Show. That overload checks the
 * captions against the button set, creates the form and calls createLabel, createButtons and
 * createIcon in that order, then freezes the size, shows the dialog and disposes it. The
 * background color travels through the static m_hasColor and m_backgroundColor, which the shorter
 * overloads set or clear on the way. Each button carries its DialogResult in Tag, and
 * buttonPressed copies it to the form to close it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Administration.Api;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    //STANDARD MESSAGE BOX
    public class StandardMessageBox
    {
        //CONSTANTS
        private const Int32 BUTTON_WIDTH = 100;
        private const Int32 BUTTON_HEIGHT = 25;
        /// <summary>
        /// Starting size createLabel gives every dialog before fitting the text; the height becomes
        /// DIALOG_HEIGHT_BIG when the checkbox is shown.
        /// </summary>
        private const Int32 DIALOG_WIDTH = 500;
        private const Int32 DIALOG_HEIGHT = 130;
        private const Int32 DIALOG_HEIGHT_BIG = 150;
        private const Int32 MAX_DIALOG_WIDTH = 700;
        /// <summary>
        /// Upper bound on the dialog height; text that would need more is placed in a scrolling
        /// area instead.
        /// </summary>
        private const Int32 MAX_DIALOG_HEIGHT = 500;
        private const Int32 DIALOG_MARGIN = 10;
        /// <summary>
        /// The icon occupies 32 x 32 pixels at the top left, and the text starts at x = 72 to clear
        /// it.
        /// </summary>
        private const Int32 ICON_WIDTH_HEIGHT = 32;
        /// <summary>
        /// Subtracted from the wrap width when measuring, so the measured text wraps slightly
        /// narrower than the box that shows it.
        /// </summary>
        private const Int32 TOLERANCE = 15;

        //STATIC VARIABLES
        private static bool m_hasColor;
        /// <summary>
        /// Read by the core Show. m_hasColor is true only after a backgroundColor overload, and
        /// every other overload sets it false on the way. A direct call to the core overload
        /// therefore reuses whatever the previous call left.
        /// </summary>
        private static string m_backgroundColor;

        // create a checkbox for a standard message "Don't ask again"
        private static CheckBox m_dontAskAgainCheckBox;

        /// <summary>
        /// Only static members are used; the private constructor prevents instances.
        /// </summary>
        private StandardMessageBox()
        {
        }

        //PUBLIC STATIC METHODS
        //=============================================================================================
        //Show method overloading 
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            // The shorter overloads fill in Button1 as default, captions from getButtonCaptions
            // and no help provider before reaching the core Show.
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Captions come from resources; an unsupported button set yields null, which the core
            // Show rejects with ArgumentException.
            string[] buttonCaptions = getButtonCaptions(buttons);
            return Show(owner, text, caption, buttons, icon, defaultButton, buttonCaptions);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool showDontAskAgain)
        {
            string[] buttonCaptions = getButtonCaptions(buttons);
            return Show(owner, text, caption, buttons, icon, defaultButton, buttonCaptions, showDontAskAgain);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, HelpProvider helpProvider, HelpNavigator helpNavigator, String keyword)
        {
            // Clears any color left by an earlier backgroundColor overload so this box uses the
            // system color.
            m_hasColor = false;
            string[] buttonCaptions = getButtonCaptions(buttons);
            return Show(owner, text, caption, buttons, icon, defaultButton, buttonCaptions, helpProvider, helpNavigator, keyword, false);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string[] buttonCaptions)
        {
            m_hasColor = false;
            return Show(owner, text, caption, buttons, icon, defaultButton, buttonCaptions, null, HelpNavigator.TableOfContents, String.Empty, false);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string[] buttonCaptions, bool showDontAskAgain)
        {
            m_hasColor = false;
            return Show(owner, text, caption, buttons, icon, defaultButton, buttonCaptions, null, HelpNavigator.TableOfContents, String.Empty, showDontAskAgain);
        }

        /// <summary>
        /// Core overload. It throws ArgumentException when the caption count does not match the
        /// button set, and InvalidOperationException in a non-interactive Windows session, both
        /// before any window is created.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string[] buttonCaptions, HelpProvider helpProvider, HelpNavigator helpNavigator, string keyword, bool showDontAskButton)
        {
            if (!checkButtons(buttons, buttonCaptions))
            {
                throw new ArgumentException("There is no exact matching between buttons count and buttons captions!", "buttonCaptions, buttons");
            }

            // A modal dialog cannot be shown in a non-interactive session such as a service, so
            // this fails early instead. Mono reports every session as non-interactive, so the
            // check holds on Windows only (elsewhere a missing display fails on its own).
            if (SystemInformation.UserInteractive == false && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                throw new InvalidOperationException("Method was not invoked in user interactive mode!");
            }

            Form messageDialog = new Form();
            messageDialog.SuspendLayout();

            //
            // add context-sensitive-help
            //
            if (helpProvider != null)
            {
                // Registers the navigator and keyword for the dialog form with the caller's
                // provider; with a null provider no help is attached.
                helpProvider.SetHelpNavigator(messageDialog, helpNavigator);
                helpProvider.SetHelpKeyword(messageDialog, keyword);
            }

            //
            // fix the background color
            //
            if (m_hasColor == true && m_backgroundColor != null && m_backgroundColor != String.Empty)
            {
                // Reached only after a backgroundColor overload stored a non-empty string;
                // ColorUtils.GetARGBColor turns it into the color.
                messageDialog.BackColor = ColorUtils.GetARGBColor(m_backgroundColor);
            }
            else
            {
                // The back color is set before createLabel because createTextBox copies it to the
                // text box, which must match the form to look like a label.
                messageDialog.BackColor = SystemColors.Control;
            }

            // Fixed border, no taskbar entry, and centred on the screen rather than over the
            // owner.
            messageDialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            messageDialog.ShowInTaskbar = false;
            messageDialog.StartPosition = FormStartPosition.CenterScreen;
            //
            // set the caption of the messagebox if it exists
            //
            if (caption != null)
            {
                // A null caption leaves the title empty.
                messageDialog.Text = caption;
            }
            //
            // remove the minimize, maximize and exit buttons
            //
            messageDialog.ControlBox = false;
            //
            // add the text to the messagebox
            //
            createLabel(messageDialog, text, showDontAskButton);

            //
            // setup the buttons - OK, CANCEL, RETRY, IGNORE, YES, NO, ABORT
            //
            createButtons(messageDialog, buttons, buttonCaptions, defaultButton);
            //
            // attach the icon
            //
            createIcon(messageDialog, icon);

            // createLabel has already set the final height, and createButtons places the buttons
            // against the bottom of that client area, so the order of the three calls matters.
            // Locking MinimumSize and MaximumSize to that size keeps it fixed.
            messageDialog.MinimumSize = messageDialog.Size;
            messageDialog.MaximumSize = messageDialog.Size;
            // After ShowDialog returns, the form is disposed explicitly, since a form closed from
            // ShowDialog is hidden rather than disposed; the result is read before disposal.
            messageDialog.ResumeLayout(true);

            //
            // show the message box
            //
            DialogResult result = messageDialog.ShowDialog(owner);

            //
            // kill the message box
            //
            messageDialog.Dispose();

            //
            // that's it...
            //
            return result;
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string backgroundColor)
        {
            // Stores the color in the static fields, from which the core Show reads it.
            m_hasColor = true;
            m_backgroundColor = backgroundColor;
            string[] buttonCaptions = getButtonCaptions(buttons);
            return Show(owner, text, caption, buttons, icon, defaultButton, buttonCaptions, null, HelpNavigator.TableOfContents, String.Empty, false);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string backgroundColor, bool showDontAskButton)
        {
            m_hasColor = true;
            m_backgroundColor = backgroundColor;
            string[] buttonCaptions = getButtonCaptions(buttons);
            return Show(owner, text, caption, buttons, icon, defaultButton, buttonCaptions, null, HelpNavigator.TableOfContents, String.Empty, showDontAskButton);
        }

        #region Properties
        public static CheckBox DontAskAgainCheckBox
        {
            // Refers to the checkbox created by the latest Show call that requested one with
            // non-empty text, so its Checked state can be read after that call returns. It is null
            // until such a call and is not cleared by later calls without one.
            get { return m_dontAskAgainCheckBox; }
        }
        #endregion

        //PRIVATE STATIC METHODS
        //=============================================================================================
        private static void createButtons(Form dialog, MessageBoxButtons buttons, string[] captions, MessageBoxDefaultButton defaultButton)
        {
            // Buttons are laid out in one row, BUTTON_HEIGHT + DIALOG_MARGIN above the bottom of
            // the client area, so the dialog height must be final before this runs.
            Button first = null;
            Button second = null;
            Button third = null;

            // A button set outside the six handled cases adds no buttons; checkButtons has already
            // rejected those sets.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    first = new Button();
                    first.FlatStyle = FlatStyle.System;
                    first.Text = captions[0];
                    first.TextAlign = ContentAlignment.MiddleCenter;
                    // Tag holds the DialogResult that buttonPressed copies to the form.
                    first.Tag = DialogResult.OK;
                    // Centred horizontally: with a client width of 484 the button's left is (484 -
                    // 100) / 2 = 192.
                    first.SetBounds((dialog.ClientRectangle.Width - BUTTON_WIDTH) / 2, dialog.ClientRectangle.Height - BUTTON_HEIGHT - DIALOG_MARGIN, BUTTON_WIDTH, BUTTON_HEIGHT);
                    first.Click += new EventHandler(buttonPressed);
                    dialog.Controls.Add(first);
                    // Only Button1 makes OK the accept button; with a single button no cancel
                    // button is set.
                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        dialog.AcceptButton = first;
                        dialog.ActiveControl = first;
                    }
                    break;

                case MessageBoxButtons.OKCancel:
                case MessageBoxButtons.YesNo:
                case MessageBoxButtons.RetryCancel:
                    first = new Button();
                    first.FlatStyle = FlatStyle.System;
                    first.Text = captions[0];
                    first.TextAlign = ContentAlignment.MiddleCenter;
                    // The pair spans 100 + 10 + 100 = 210 pixels and is centred: with a client
                    // width of 484 the first button starts at (484 - 210) / 2 = 137 and the second
                    // at 137 + 100 + 10 = 247.
                    first.SetBounds((dialog.ClientRectangle.Width - 200 - DIALOG_MARGIN) / 2, dialog.ClientRectangle.Height - BUTTON_HEIGHT - DIALOG_MARGIN, BUTTON_WIDTH, BUTTON_HEIGHT);
                    first.Click += new EventHandler(buttonPressed);

                    second = new Button();
                    second.FlatStyle = FlatStyle.System;
                    second.Text = captions[1];
                    second.TextAlign = ContentAlignment.MiddleCenter;
                    second.SetBounds(first.Location.X + first.Width + DIALOG_MARGIN, first.Location.Y, BUTTON_WIDTH, BUTTON_HEIGHT);
                    second.Click += new EventHandler(buttonPressed);

                    // All three button sets share this layout; only the results stored in Tag
                    // differ.
                    if (buttons == MessageBoxButtons.OKCancel)
                    {
                        first.Tag = DialogResult.OK;
                        second.Tag = DialogResult.Cancel;
                    }
                    else if (buttons == MessageBoxButtons.RetryCancel)
                    {
                        first.Tag = DialogResult.Retry;
                        second.Tag = DialogResult.Cancel;
                    }
                    else if (buttons == MessageBoxButtons.YesNo)
                    {
                        first.Tag = DialogResult.Yes;
                        second.Tag = DialogResult.No;
                    }

                    dialog.Controls.Add(first);
                    dialog.Controls.Add(second);
                    // Esc clicks the second button, so it returns Cancel or, for YesNo, No.
                    dialog.CancelButton = second;

                    // A Button3 default sets no accept button here.
                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        dialog.AcceptButton = first;
                        dialog.ActiveControl = first;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        dialog.AcceptButton = second;
                        dialog.ActiveControl = second;
                    }
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                case MessageBoxButtons.YesNoCancel:
                    first = new Button();
                    first.FlatStyle = FlatStyle.System;
                    first.Text = captions[0];
                    first.TextAlign = ContentAlignment.MiddleCenter;
                    // Three buttons span 3 x 100 + 2 x 10 = 320 pixels and are centred; with a
                    // client width of 484 they start at 82, 192 and 302.
                    first.SetBounds((dialog.ClientRectangle.Width - 300 - 20) / 2, dialog.ClientRectangle.Height - BUTTON_HEIGHT - DIALOG_MARGIN, BUTTON_WIDTH, BUTTON_HEIGHT);
                    first.Click += new EventHandler(buttonPressed);

                    second = new Button();
                    second.FlatStyle = FlatStyle.System;
                    second.Text = captions[1];
                    second.TextAlign = ContentAlignment.MiddleCenter;
                    second.SetBounds(first.Location.X + first.Width + DIALOG_MARGIN, first.Location.Y, BUTTON_WIDTH, BUTTON_HEIGHT);
                    second.Click += new EventHandler(buttonPressed);

                    third = new Button();
                    third.FlatStyle = FlatStyle.System;
                    third.Text = captions[2];
                    third.TextAlign = ContentAlignment.MiddleCenter;
                    third.SetBounds(second.Location.X + second.Width + DIALOG_MARGIN, second.Location.Y, BUTTON_WIDTH, BUTTON_HEIGHT);
                    third.Click += new EventHandler(buttonPressed);

                    if (buttons == MessageBoxButtons.AbortRetryIgnore)
                    {
                        first.Tag = DialogResult.Abort;
                        second.Tag = DialogResult.Retry;
                        third.Tag = DialogResult.Ignore;
                    }
                    else if (buttons == MessageBoxButtons.YesNoCancel)
                    {
                        first.Tag = DialogResult.Yes;
                        second.Tag = DialogResult.No;
                        third.Tag = DialogResult.Cancel;
                    }

                    dialog.Controls.Add(first);
                    dialog.Controls.Add(second);
                    dialog.Controls.Add(third);
                    // Esc clicks the third button, returning Ignore or Cancel.
                    dialog.CancelButton = third;

                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        dialog.AcceptButton = first;
                        dialog.ActiveControl = first;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        dialog.AcceptButton = second;
                        dialog.ActiveControl = second;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button3)
                    {
                        dialog.AcceptButton = third;
                        dialog.ActiveControl = third;
                    }
                    break;
            }
        }

        private static void createLabel(Form dialog, string text, bool showDontAskAgain)
        {
            // The base size is set first, even for empty text, so createButtons always works from
            // a defined client area.
            dialog.Width = DIALOG_WIDTH;
            dialog.Height = DIALOG_HEIGHT;

            // With no text there is no text box, and no checkbox either, even when one was
            // requested.
            if (text == null || text.Length == 0)
            {
                return;
            }

            // The wrap width leaves room for the icon and margins: with a client width of 484 it
            // is 484 - 32 - 50 = 402, and the text is measured at 402 - 15 = 387.
            Int32 maxWidth = dialog.ClientRectangle.Width - ICON_WIDTH_HEIGHT - 50;
            Graphics gfx = dialog.CreateGraphics();
            StringFormat format = new StringFormat();

            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;
            // MeasureTrailingSpaces counts trailing spaces in the measured width; NoClip lets
            // glyphs overhang the layout rectangle.
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;

            //measure the string to see how big the textbox will have to be
            SizeF size = gfx.MeasureString(text, dialog.Font, maxWidth - TOLERANCE, format);
            gfx.Dispose();

            // A read-only text box shows the message in place of a label, so the text can be
            // selected.
            TextBox txtLabel = createTextBox(dialog);
            txtLabel.Text = text;

            if (showDontAskAgain)
            {
                // A new checkbox replaces the static one on each such call; whichever branch below
                // lays out the text also positions and adds it.
                m_dontAskAgainCheckBox = new CheckBox();
                m_dontAskAgainCheckBox.Text = Resources.DontAskAgain;
                m_dontAskAgainCheckBox.TextAlign = ContentAlignment.MiddleRight;
                m_dontAskAgainCheckBox.Checked = false;

                // The taller base height gives the checkbox room; it applies before the size check
                // below, which uses the new client height.
                dialog.Height = DIALOG_HEIGHT_BIG;
            }

            // The text fits when its measured height stays within the client height less 55 pixels
            // for the button row; with a 100-pixel client area, text up to 45 pixels tall fits
            // without resizing.
            if ((Int32)size.Height > dialog.ClientRectangle.Height - BUTTON_HEIGHT - 30)
            {
                //now see if we need to do a scrolling text box or make the dialog taller
                Int32 maxHeight = (Int32)size.Height + BUTTON_HEIGHT + 40 + (dialog.Height - dialog.ClientRectangle.Height);

                // maxHeight adds the 65-pixel button row and the border thickness to the text
                // height. For example, 120 pixels of text with 30 pixels of border and caption
                // give 120 + 25 + 40 + 30 = 215, which is under 500, so the dialog grows to 215.
                if (maxHeight < MAX_DIALOG_HEIGHT)
                {
                    // The text box then fills the enlarged client area down to the button row.
                    dialog.Height = maxHeight;
                    //textbox is small enough to fit into form
                    txtLabel.SetBounds(72, DIALOG_MARGIN, maxWidth, dialog.ClientRectangle.Height - BUTTON_HEIGHT - 30);
                    dialog.Controls.Add(txtLabel);

                    if (showDontAskAgain)
                    {
                        if (m_dontAskAgainCheckBox != null)
                        {
                            // The checkbox overlaps the last 20 pixels of the text area at its
                            // left edge and is brought in front of it; it is 150 pixels wide.
                            m_dontAskAgainCheckBox.SetBounds(txtLabel.Left, (txtLabel.Bottom - 20), DIALOG_HEIGHT_BIG, BUTTON_HEIGHT);
                            dialog.Controls.Add(m_dontAskAgainCheckBox);
                            m_dontAskAgainCheckBox.BringToFront();
                        }
                    }
                    return;
                }
                // Text that would need 500 pixels or more caps the dialog at 500 and shows the
                // text in an auto-scrolling area with the bounds the text box would otherwise have
                // had.
                dialog.Height = MAX_DIALOG_HEIGHT;
                ScrollableControl scroller = new ScrollableControl();
                scroller.AutoScroll = true;
                scroller.SetBounds(72, DIALOG_MARGIN, maxWidth, dialog.ClientRectangle.Height - BUTTON_HEIGHT - 30);

                // The text box inside is sized to the measured text plus 40 pixels of height, so
                // the scroll range covers all of it.
                txtLabel.SetBounds(0, 0, (Int32)size.Width - 20, (Int32)size.Height + 40);
                scroller.Controls.Add(txtLabel);
                dialog.Controls.Add(scroller);

                if (showDontAskAgain)
                {
                    if (m_dontAskAgainCheckBox != null)
                    {
                        m_dontAskAgainCheckBox.SetBounds(scroller.Left, (scroller.Bottom - 20), DIALOG_HEIGHT_BIG, BUTTON_HEIGHT);
                        dialog.Controls.Add(m_dontAskAgainCheckBox);
                        m_dontAskAgainCheckBox.BringToFront();
                    }
                }
            }
            else
            {
                //textbox is small enough to fit into form
                txtLabel.SetBounds(72, DIALOG_MARGIN, maxWidth, dialog.ClientRectangle.Height - BUTTON_HEIGHT - 30);
                // Fitting text keeps the 130- or 150-pixel dialog, and the text box fills the area
                // above the button row.
                dialog.Controls.Add(txtLabel);

                if (showDontAskAgain)
                {
                    if (m_dontAskAgainCheckBox != null)
                    {
                        if (m_dontAskAgainCheckBox != null)
                        {
                            m_dontAskAgainCheckBox.SetBounds(txtLabel.Left, (txtLabel.Bottom - 20), DIALOG_HEIGHT_BIG, BUTTON_HEIGHT);
                            dialog.Controls.Add(m_dontAskAgainCheckBox);
                            m_dontAskAgainCheckBox.BringToFront();
                        }
                    }
                }
            }
        }

        private static void createIcon(Form dialog, MessageBoxIcon iconType)
        {
            // No icon means no image label; the text position is the same either way.
            if (iconType == MessageBoxIcon.None)
            {
                return;
            }

            Image image = null;

            try
            {
                switch (iconType)
                {
                    // Only these four values map to images; aliases such as Information, Error,
                    // Stop and Warning share their values and land in the same cases.
                    case MessageBoxIcon.Asterisk: //INFORMATION
                        image = Resources.Image_Info_32x32;
                        break;

                    case MessageBoxIcon.Hand: //ERROR
                        image = Resources.Image_Error_32x32;
                        break;

                    case MessageBoxIcon.Exclamation: //WARNING
                        image = Resources.Image_Caution_32x32;
                        break;

                    case MessageBoxIcon.Question: //QUESTION
                        image = Resources.Image_Question_32x32;
                        break;

                    case MessageBoxIcon.None: //NONE
                        break;
                }
            }
            catch (ArgumentException exc)
            {
                // A resource lookup that throws ArgumentException is written to the trace output,
                // and the dialog is shown without an icon.
                System.Diagnostics.Trace.WriteLine(exc.StackTrace);
            }

            if (image == null)
            {
                return;
            }

            //create the label holding the icon at the top-left of the dialog
            Label label = new Label();
            label.Image = image;
            // Placed at (10, 20), left of the text box, which starts at x = 72.
            label.SetBounds(DIALOG_MARGIN, 20, ICON_WIDTH_HEIGHT, ICON_WIDTH_HEIGHT);
            dialog.Controls.Add(label);
        }

        private static void buttonPressed(object sender, EventArgs args)
        {
            // Each button was added straight to the dialog form, so its Parent is that Form;
            // setting DialogResult closes the modal dialog with the value stored in Tag.
            Button clicked = (Button)sender;
            Form parent = (Form)(clicked.Parent);
            parent.DialogResult = (DialogResult)clicked.Tag;
        }

        private static bool checkButtons(MessageBoxButtons buttons, string[] captions)
        {
            // Null or empty captions fail, which also covers the null that getButtonCaptions
            // returns for an unsupported button set.
            if (captions == null || captions.Length == 0)
            {
                return false;
            }

            // The count must equal the number of buttons createButtons makes for the set, since
            // that method indexes captions 0 to 2 without further checks.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    return captions.Length == 1;

                case MessageBoxButtons.OKCancel:
                case MessageBoxButtons.YesNo:
                case MessageBoxButtons.RetryCancel:
                    return captions.Length == 2;

                case MessageBoxButtons.AbortRetryIgnore:
                case MessageBoxButtons.YesNoCancel:
                    return captions.Length == 3;

                default:
                    return false;
            }
        }

        private static TextBox createTextBox(Form dialog)
        {
            TextBox textBox = new TextBox();
            textBox.BackColor = dialog.BackColor;
            textBox.Multiline = true;
            textBox.WordWrap = true;
            textBox.TextAlign = HorizontalAlignment.Left;
            textBox.ReadOnly = true;
            // Default cursor, no border and no tab stop keep the text box from looking or acting
            // like an input field.
            textBox.Cursor = Cursors.Default;
            textBox.BorderStyle = BorderStyle.None;
            textBox.AcceptsReturn = true;
            textBox.AcceptsReturn = false;
            textBox.TabStop = false;
            return textBox;
        }


        private static string[] getButtonCaptions(MessageBoxButtons buttons)
        {
            // Returns one caption per button, in the order createButtons places them.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    return new string[] { Resources.oktext };

                case MessageBoxButtons.OKCancel:
                    return new string[] { Resources.oktext, Resources.canceltext };

                case MessageBoxButtons.RetryCancel:
                    return new string[] { Resources.RETRYTEXT, Resources.canceltext };

                case MessageBoxButtons.YesNo:
                    return new string[] { Resources.YES_TEXT, Resources.NO_TEXT };

                case MessageBoxButtons.AbortRetryIgnore:
                    return new string[] { Resources.ABORT_TEXT, Resources.RETRYTEXT, Resources.IGNORE_TEXT };

                case MessageBoxButtons.YesNoCancel:
                    return new string[] { Resources.YES_TEXT, Resources.NO_TEXT, Resources.canceltext };

                default:
                    return null;
            }
        }
    }
}

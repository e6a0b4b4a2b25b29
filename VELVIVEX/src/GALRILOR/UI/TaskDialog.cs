/*
 * Builds a throwaway auto-sizing Form whose single top-down FlowLayoutPanel stacks the icon,
 * headline, content, optional collapsible details, command buttons, optional Cancel button and
 * footer in that order. Each command button's click handler writes its index into a local captured
 * by the closure and closes the modal form. ShowCommandBox returns that local after ShowDialog
 * ends, before the using block disposes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALRILOR.UI
{
    public enum eSysIcons
    {
        None,
        Information,
        Question,
        Warning,
        Error,
    }

    /// <summary>
    /// Message box with one command button per choice, built as a plain Form.
    /// </summary>
    public static class TaskDialog
    {
        /// <summary>
        /// Shows one button per '|'-separated item of commandButtons and returns the index of the
        /// one chosen, or -1 when the dialog is cancelled or closed. expandedInfo is shown under a
        /// link that reads collapsedControlText and, once opened, expandedControlText. No caller
        /// reads a verification state, so verificationText is not shown.
        /// </summary>
        public static int ShowCommandBox(IWin32Window owner, string title, string mainInstruction, string content,
                                         string expandedInfo, string footer, string verificationText,
                                         string commandButtons, bool showCancelButton,
                                         eSysIcons mainIcon, eSysIcons footerIcon,
                                         string expandedControlText, string collapsedControlText)
        {
            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                // With no owner there is no parent to centre on, so the screen is used.
                form.StartPosition = (owner == null) ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                // GrowAndShrink makes the form fit the panel; the fixed dialog border keeps the
                // user from resizing it.
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                FlowLayoutPanel panel = new FlowLayoutPanel
                {
                    FlowDirection = FlowDirection.TopDown,
                    AutoSize = true,
                    Padding = new Padding(10),
                    WrapContents = false,
                };
                form.Controls.Add(panel);

                Icon icon = ToIcon(mainIcon);
                if (icon != null)
                    panel.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Size = icon.Size });

                // The headline uses the form's font family at 1.2 times its size, in bold.
                AddLabel(panel, mainInstruction, new Font(form.Font.FontFamily, form.Font.Size * 1.2f, FontStyle.Bold));
                AddLabel(panel, content, null);

                if (!string.IsNullOrEmpty(expandedInfo))
                {
                    Label details = AddLabel(panel, expandedInfo, null);
                    details.Visible = false;
                    LinkLabel toggle = new LinkLabel { AutoSize = true, Text = collapsedControlText };
                    toggle.LinkClicked += (s, e) =>
                    {
                        details.Visible = !details.Visible;
                        toggle.Text = details.Visible ? expandedControlText : collapsedControlText;
                    };
                    panel.Controls.Add(toggle);
                    // The link was added last; moving it to the details label's index places it
                    // just above the hidden details, which shift down one place.
                    panel.Controls.SetChildIndex(toggle, panel.Controls.GetChildIndex(details));
                }

                int result = -1;
                // Empty items are dropped before numbering, so "Save||Discard" gives two buttons
                // with indices 0 and 1; a null commandButtons gives none.
                string[] commands = (commandButtons ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < commands.Length; i++)
                {
                    // A copy per iteration, so each handler returns its own index rather than the
                    // loop variable's final value.
                    int index = i;
                    Button button = new Button { Text = commands[i], AutoSize = true, MinimumSize = new Size(300, 0), TextAlign = ContentAlignment.MiddleLeft };
                    // Setting DialogResult on a modal form closes it.
                    button.Click += (s, e) => { result = index; form.DialogResult = DialogResult.OK; };
                    panel.Controls.Add(button);
                }

                if (showCancelButton)
                {
                    // Cancel leaves result at -1; as the form's CancelButton it is also pressed by
                    // Esc.
                    Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                    form.CancelButton = cancel;
                    panel.Controls.Add(cancel);
                }

                if (!string.IsNullOrEmpty(footer))
                {
                    Label footerLabel = AddLabel(panel, footer, null);
                    Icon smallIcon = ToIcon(footerIcon);
                    if (smallIcon != null)
                    {
                        // The footer icon is scaled to 16x16, and the 18-pixel left padding keeps
                        // the text clear of it.
                        footerLabel.Image = new Bitmap(smallIcon.ToBitmap(), 16, 16);
                        footerLabel.ImageAlign = ContentAlignment.MiddleLeft;
                        footerLabel.Padding = new Padding(18, 0, 0, 0);
                    }
                }

                form.ShowDialog(owner);
                return result;
            }
        }

        /// <summary>
        /// For empty text this returns a Label that is not added to parent, so callers can set its
        /// properties without a null check and nothing blank shows. The 400-pixel maximum width
        /// makes long text wrap.
        /// </summary>
        private static Label AddLabel(Control parent, string text, Font font)
        {
            if (string.IsNullOrEmpty(text))
                return new Label();

            Label label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0) };
            if (font != null)
                label.Font = font;
            parent.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// None, or any value other than the four named icons, gives null, which callers treat as
        /// no icon.
        /// </summary>
        private static Icon ToIcon(eSysIcons icon)
        {
            switch (icon)
            {
                case eSysIcons.Information: return SystemIcons.Information;
                case eSysIcons.Question: return SystemIcons.Question;
                case eSysIcons.Warning: return SystemIcons.Warning;
                case eSysIcons.Error: return SystemIcons.Error;
                default: return null;
            }
        }
    }
}

/*
 * Serves fixed UI strings from the Text of labels on a single StringHolder control that is created
 * lazily and never displayed. The first access of any static property builds the control, which
 * runs InitializeComponent and fills every label. Later accesses reuse that same instance and just
 * read one label's Text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.GALRILOR.UI
{
    /// <remarks>
    /// This class defines UserControl to hold string values defined in the resource file
    /// for faster access.
    /// 
    /// Any UserControl from the resource file can be used with the one exception.
    /// The UserControl must consist of a single Label and nothing else.
    /// 
    /// Example:
    /// internal static string MyStringName
    /// {
    ///     get
    ///     {
    ///         return Instance.MyStringName_.Text;
    ///     }
    /// }
    /// </remarks>
    internal class StringHolder : UserControl
    {
        /// <summary>
        /// Static backing field, null until the first string is requested and never reset by this
        /// class.
        /// </summary>
        private static StringHolder Instance_;
        private static StringHolder Instance
        {

            get
            {
                // The instance is built on first use and returned for every later call.
                if (Instance_ == null)
                {
                    Instance_ = new StringHolder();
                }
                return Instance_;
            }
        }

        internal static string BindingButtonText
        {
            get
            {
                return Instance.BindingButtonText_.Text;
            }
        }

        internal static string ShowAllSelectionItemText
        {
            get
            {
                return Instance.ShowAllSelectionItemText_.Text;
            }
        }

        internal static string NotSynchronizedMessageText
        {
            get
            {
                return Instance.NotSynchronizedMessageText_.Text;
            }
        }

        internal static string ErrorMessageCaptionText
        {
            get 
            {
                return Instance.ErrorMessageCaptionText_.Text;
            }
        }

        internal static string EventsCategoryGrupBoxText
        {
            get
            {
                return Instance.EventsCategoryGrupBoxText_.Text;
            }
        }

        /// <summary>
        /// The property name and the label name differ: ActionCategoryGrupBoxText reads
        /// ActionCategoriesGroupBoxText_.
        /// </summary>
        internal static string ActionCategoryGrupBoxText
        {
            get
            {
                return Instance.ActionCategoriesGroupBoxText_.Text;
            }
        }

        /// <summary>
        /// Runs InitializeComponent so that every label exists and holds its text before a property
        /// reads it.
        /// </summary>
        internal StringHolder()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BindingButtonText_ = new System.Windows.Forms.Label();
            this.ShowAllSelectionItemText_ = new System.Windows.Forms.Label();
            this.NotSynchronizedMessageText_ = new System.Windows.Forms.Label();
            this.ErrorMessageCaptionText_ = new System.Windows.Forms.Label();
            this.EventsCategoryGrupBoxText_ = new System.Windows.Forms.Label();
            this.ActionCategoriesGroupBoxText_ = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // BindingButtonText_
            // 
            this.BindingButtonText_.AutoSize = true;
            this.BindingButtonText_.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BindingButtonText_.Location = new System.Drawing.Point(3, 10);
            this.BindingButtonText_.Name = "BindingButtonText_";
            this.BindingButtonText_.Size = new System.Drawing.Size(47, 13);
            this.BindingButtonText_.TabIndex = 0;
            this.BindingButtonText_.Text = "&Bindings";
            // 
            // ShowAllSelectionItemText_
            // 
            this.ShowAllSelectionItemText_.AutoSize = true;
            this.ShowAllSelectionItemText_.Location = new System.Drawing.Point(56, 10);
            this.ShowAllSelectionItemText_.Name = "ShowAllSelectionItemText_";
            this.ShowAllSelectionItemText_.Size = new System.Drawing.Size(48, 13);
            this.ShowAllSelectionItemText_.TabIndex = 1;
            this.ShowAllSelectionItemText_.Text = "Show All";
            // 
            // NotSynchronizedMessageText_
            // 
            this.NotSynchronizedMessageText_.AutoSize = true;
            this.NotSynchronizedMessageText_.Location = new System.Drawing.Point(3, 32);
            this.NotSynchronizedMessageText_.Name = "NotSynchronizedMessageText_";
            this.NotSynchronizedMessageText_.Size = new System.Drawing.Size(657, 13);
            this.NotSynchronizedMessageText_.TabIndex = 2;
            this.NotSynchronizedMessageText_.Text = "Displayed data is not up to date. Press ‘Ok’ button to close the dialog. You will be able to continue after reopening \'Event Manager\' dialog.";
            // 
            // ErrorMessageCaptionText_
            // 
            this.ErrorMessageCaptionText_.AutoSize = true;
            this.ErrorMessageCaptionText_.Location = new System.Drawing.Point(6, 49);
            this.ErrorMessageCaptionText_.Name = "ErrorMessageCaptionText_";
            this.ErrorMessageCaptionText_.Size = new System.Drawing.Size(29, 13);
            this.ErrorMessageCaptionText_.TabIndex = 3;
            this.ErrorMessageCaptionText_.Text = "Error";
            // 
            // EventsCategoryGrupBoxText_
            // 
            this.EventsCategoryGrupBoxText_.AutoSize = true;
            this.EventsCategoryGrupBoxText_.Location = new System.Drawing.Point(59, 49);
            this.EventsCategoryGrupBoxText_.Name = "EventsCategoryGrupBoxText_";
            this.EventsCategoryGrupBoxText_.Size = new System.Drawing.Size(88, 13);
            this.EventsCategoryGrupBoxText_.TabIndex = 4;
            this.EventsCategoryGrupBoxText_.Text = "Event Categories";
            // 
            // ActionCategoriesGroupBoxText_
            // 
            this.ActionCategoriesGroupBoxText_.AutoSize = true;
            this.ActionCategoriesGroupBoxText_.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ActionCategoriesGroupBoxText_.Location = new System.Drawing.Point(150, 49);
            this.ActionCategoriesGroupBoxText_.Name = "ActionCategoriesGroupBoxText_";
            this.ActionCategoriesGroupBoxText_.Size = new System.Drawing.Size(90, 13);
            this.ActionCategoriesGroupBoxText_.TabIndex = 5;
            this.ActionCategoriesGroupBoxText_.Text = "Action Categories";
            // 
            // StringHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionCategoriesGroupBoxText_);
            this.Controls.Add(this.EventsCategoryGrupBoxText_);
            this.Controls.Add(this.ErrorMessageCaptionText_);
            this.Controls.Add(this.NotSynchronizedMessageText_);
            this.Controls.Add(this.ShowAllSelectionItemText_);
            this.Controls.Add(this.BindingButtonText_);
            this.Name = "StringHolder";
            this.Size = new System.Drawing.Size(669, 750);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// These labels are read by the static properties. Only their Text is used, so the
        /// locations and sizes set in InitializeComponent have no effect on the returned strings.
        /// </summary>
        private Label BindingButtonText_;
        private Label ShowAllSelectionItemText_;
        private Label NotSynchronizedMessageText_;
        private Label ErrorMessageCaptionText_;
        private Label EventsCategoryGrupBoxText_;
        private Label ActionCategoriesGroupBoxText_;
    }
}

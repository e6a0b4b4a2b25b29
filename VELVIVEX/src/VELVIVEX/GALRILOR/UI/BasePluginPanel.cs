/*
 * Gives plugin panels a default IUIPluginPanel implementation for subclasses to extend. The
 * constructor sets default item colors, which subclasses can replace through the protected
 * write-only setters. The hosting form supplies the shared event manager and subscribes to
 * SelectionChanged. ShowItems and ShowBindings switch the panel between its normal view and a
 * bindings view of one target descriptor, and subclasses report selection through
 * OnSelectionChanged.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.GALRILOR.UI.Shared;
namespace VELVIVEX.GALRILOR.UI
{
	public class BasePluginPanel : System.Windows.Forms.UserControl, IUIPluginPanel
	{
		#region Data Members
		
		protected IUIEventManager EventManager_;
		protected Color SelectedItemBackground_;
		protected Color BoundItemBackground_;
		protected Color ItemBackground_;
		protected Color SelectedItemForeground_;
		protected Color BoundItemForeground_;
		protected Color ItemForeground_;
		/// <summary>
		/// True after ShowBindings and false again after ShowItems; ShowAll_ and TargetDescriptor_
		/// are set only by ShowBindings.
		/// </summary>
		protected bool IsShowBindings_;
		protected bool ShowAll_;
		protected AbstractDescriptor TargetDescriptor_;
		#endregion
		#region Designer Code
		private System.ComponentModel.IContainer components;
		#endregion
		#region Events Declarations
		/// <summary>
		/// Kept as a protected field behind the public SelectionChanged accessor so this class can
		/// raise it and drop every subscriber at once in NotDisplayed.
		/// </summary>
		protected event OnPluginPanelSelectionChanged SelectionChanged_;
		#endregion

		#region Accessors
		protected Color ItemForeground
		{
			set
			{
				ItemForeground_ = value;
			}
		}
		protected Color BoundItemForeground
		{
			set
			{
				BoundItemForeground_ = value;
			}
		}

		protected Color SelectedItemForeground
		{
			set
			{
				SelectedItemForeground_ = value;
			}
		}

		protected Color ItemBackground
		{
			set
			{
				ItemBackground_ = value;
			}
		}
		protected Color BoundItemBackground
		{
			set
			{
				BoundItemBackground_ = value;
			}
		}
		protected Color SelectedItemBackground
		{
			set
			{
				SelectedItemBackground_ = value;
			}
		}
		
		public IUIEventManager EventManager
		{
			set
			{
				EventManager_ = value;
			}
		}

		#endregion
		#region Events
		public event OnPluginPanelSelectionChanged SelectionChanged
		{
			add
			{
				SelectionChanged_ += value;
			}
			remove
			{
				SelectionChanged_ -= value;
			}
		}
		#endregion
		

		#region Constructor
		public BasePluginPanel()
		{
			InitializeComponent();
			SetDefaultCollors();
		}
		#endregion
		
		#region Interface member
		public virtual void ShowItems(System.Windows.Forms.ToolStrip toolStrip)
		{
			IsShowBindings_ = false;
		}
		public virtual void NotDisplayed()
		{
			// Clearing the delegate detaches every handler, including the one the form attaches on
			// each tree selection, so a hidden panel stops reporting selections.
			SelectionChanged_ = null;
		}
		public virtual void ShowBindings(AbstractDescriptor descriptor, bool showAll)
		{
			IsShowBindings_ = true;
			ShowAll_ = showAll;
			TargetDescriptor_ = descriptor;
		}

		/// <summary>
		/// Does nothing here; the form calls it after the binding dialog closes with OK, passing
		/// whether the descriptor still has bindings.
		/// </summary>
		public virtual void BindingStatusChanged(AbstractDescriptor descriptor, bool isBound)
		{
		}

		#endregion
		
		#region Protected procedures
		protected void OnSelectionChanged(AbstractDescriptor selection)
		{
			// With no subscribers the event is simply not raised.
			if (SelectionChanged_ != null)
			{
				SelectionChanged_(this, new PluginPanelSelectionEventArgs(selection));
			}
		}
		protected void OnSelectionChanged(AbstractDescriptor selection, BindingDescriptor bindingDescriptor)
		{
			if (SelectionChanged_ != null)
			{
				SelectionChanged_(this, new PluginPanelSelectionEventArgs(selection, bindingDescriptor));
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Defaults: plain items are black on white, bound items black on cyan, and the selected
		/// item white on dark red.
		/// </summary>
		private void SetDefaultCollors()
		{
			ItemBackground_ = System.Drawing.Color.White;
			SelectedItemBackground_ = System.Drawing.Color.DarkRed;
			BoundItemBackground_ = System.Drawing.Color.Cyan;
			ItemForeground_ = System.Drawing.Color.Black;
			SelectedItemForeground_ = System.Drawing.Color.White;
			BoundItemForeground_ = System.Drawing.Color.Black;
		}

		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BasePluginPanel
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "BasePluginPanel";
			this.Size = new System.Drawing.Size(326, 332);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}

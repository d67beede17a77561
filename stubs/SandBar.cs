// TD.SandBar: a small working replacement for the TD.SandBar menu and toolbar library, written
// from the program's callers (fMain, fMarkupEditorForm, MediaPlayerRenderer and the editors).
// It is built on the WinForms ToolStrip classes: a ToolBar is a ToolStrip, each item wraps one
// ToolStripItem, and the renderer classes paint through a ToolStripRenderer adapter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TD.SandBar
{
	public delegate void MenuPopupEventHandler(object sender, MenuPopupEventArgs e);
	public delegate void ToolBarItemEventHandler(object sender, ToolBarItemEventArgs e);

	public class MenuPopupEventArgs : EventArgs
	{
	}

	public class ToolBarItemEventArgs : EventArgs
	{
		private ToolbarItemBase item;

		public ToolBarItemEventArgs(ToolbarItemBase item)
		{
			this.item = item;
		}

		public ToolbarItemBase Item
		{
			get { return item; }
		}
	}

	/// <summary>
	/// The items of a bar or a menu: each one puts its separator (shown for BeginGroup) and its item
	/// into the ToolStrip item list it stands for.
	/// </summary>
	public class ToolbarItemBaseCollection : CollectionBase
	{
		private ToolStripItemCollection items;

		internal ToolbarItemBaseCollection(ToolStripItemCollection items)
		{
			this.items = items;
		}

		public int Add(ToolbarItemBase item)
		{
			return List.Add(item);
		}

		public void AddRange(ToolbarItemBase[] items)
		{
			foreach (ToolbarItemBase item in items)
				List.Add(item);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			items.Add(((ToolbarItemBase)value).separator);
			items.Add(((ToolbarItemBase)value).item);
		}

		protected override void OnClearComplete()
		{
			items.Clear();
		}
	}

	public abstract class ToolbarItemBase
	{
		internal ToolStripItem item;
		internal ToolStripSeparator separator = new ToolStripSeparator();
		private Icon icon;
		private bool beginGroup;
		internal ToolbarItemBaseCollection menuItems;

		protected ToolbarItemBase(ToolStripItem item)
		{
			this.item = item;
			item.Tag = this;
			separator.Available = false;
			if (item is ToolStripDropDownItem)
				((ToolStripDropDownItem)item).DropDownOpening += new EventHandler(Opening);
		}

		public string Text
		{
			get { return item.Text; }
			set { item.Text = value; }
		}

		public string ToolTipText
		{
			get { return item.ToolTipText; }
			set { item.ToolTipText = value; }
		}

		public Icon Icon
		{
			get { return icon; }
			set
			{
				icon = value;
				item.Image = (value == null) ? null : value.ToBitmap();
			}
		}

		/// <summary>Index into the ImageList of the bar that holds the item (or its menu).</summary>
		public int ImageIndex
		{
			get { return item.ImageIndex; }
			set { item.ImageIndex = value; }
		}

		public bool BeginGroup
		{
			get { return beginGroup; }
			set
			{
				beginGroup = value;
				separator.Available = value && item.Available;
			}
		}

		public virtual bool Enabled
		{
			get { return item.Enabled; }
			set { item.Enabled = value; }
		}

		public bool Visible
		{
			get { return item.Available; }
			set
			{
				item.Available = value;
				separator.Available = value && beginGroup;
			}
		}

		public object Tag { get; set; }

		/// <summary>The items of this item's drop-down menu.</summary>
		public ToolbarItemBaseCollection MenuItems
		{
			get
			{
				if (menuItems == null)
					menuItems = new ToolbarItemBaseCollection(Menu.Items);
				return menuItems;
			}
		}

		internal virtual ToolStripDropDown Menu
		{
			get { return ((ToolStripDropDownItem)item).DropDown; }
		}

		internal ToolBar Bar
		{
			get
			{
				ToolStripItem top = item;
				while (top.Owner is ToolStripDropDown && ((ToolStripDropDown)top.Owner).OwnerItem != null)
					top = ((ToolStripDropDown)top.Owner).OwnerItem;
				return top.Owner as ToolBar;
			}
		}

		// A menu takes the ImageList and the painter of the bar it drops from.
		internal void Opening(object sender, EventArgs e)
		{
			ToolBar bar = Bar;
			if (bar == null)
				return;
			Menu.ImageList = bar.ImageList;
			Menu.Renderer = ((ToolStrip)bar).Renderer;
		}
	}

	public class ButtonItem : ToolbarItemBase
	{
		private MenuButtonItem buddyMenu;

		public ButtonItem() : base(new ToolStripButton())
		{
			item.Click += new EventHandler(Clicked);
		}

		/// <summary>The menu item this button stands for: the button runs it and follows its Enabled and Checked.</summary>
		public MenuButtonItem BuddyMenu
		{
			get { return buddyMenu; }
			set
			{
				buddyMenu = value;
				value.buddies.Add(this);
				value.Enabled = value.Enabled;
				value.Checked = value.Checked;
			}
		}

		private void Clicked(object sender, EventArgs e)
		{
			if (buddyMenu != null)
				buddyMenu.OnActivate();
			if (Bar != null)
				Bar.OnButtonClick(this);
		}
	}

	public class LabelItem : ToolbarItemBase
	{
		public LabelItem() : base(new ToolStripLabel())
		{
		}
	}

	/// <summary>A drop-down button on a toolbar: its button part raises the bar's ButtonClick, its arrow shows MenuItems.</summary>
	public class DropDownMenuItem : ToolbarItemBase
	{
		public DropDownMenuItem() : base(new ToolStripSplitButton())
		{
			((ToolStripSplitButton)item).ButtonClick += new EventHandler(Clicked);
		}

		private void Clicked(object sender, EventArgs e)
		{
			if (Bar != null)
				Bar.OnButtonClick(this);
		}
	}

	/// <summary>A top menu on a MenuBar.</summary>
	public class MenuBarItem : ToolbarItemBase
	{
		private List<ToolStripItem> windows = new List<ToolStripItem>();

		public event MenuPopupEventHandler BeforePopup;

		public MenuBarItem() : base(new ToolStripMenuItem())
		{
			ToolStripMenuItem menu = (ToolStripMenuItem)item;
			menu.DropDownOpening += new EventHandler(Popup);
			menu.DropDownClosed += new EventHandler(Closed);
		}

		/// <summary>Whether the menu ends with the titles of its form's MDI children, the active one checked: picking one activates it.</summary>
		public bool MdiList { get; set; }

		private void Popup(object sender, EventArgs e)
		{
			if (MdiList)
			{
				foreach (ToolStripItem window in windows)
					Menu.Items.Remove(window);
				windows.Clear();
				Form form = Bar.FindForm();
				foreach (Form child in form.MdiChildren)
				{
					Form window = child;
					ToolStripMenuItem entry = new ToolStripMenuItem("&" + (windows.Count + 1) + " " + child.Text);
					entry.Checked = child == form.ActiveMdiChild;
					entry.Click += delegate { window.Activate(); };
					windows.Add(entry);
				}
				if (windows.Count > 0)
					windows.Insert(0, new ToolStripSeparator());
				Menu.Items.AddRange(windows.ToArray());
			}
			if (BeforePopup != null)
				BeforePopup(this, new MenuPopupEventArgs());
		}

		internal void Closed(object sender, EventArgs e)
		{
			MenuBar bar = Bar as MenuBar;
			if (bar != null && bar.IsHandleCreated)
				bar.BeginInvoke(new MethodInvoker(bar.MenuClosed));
		}
	}

	/// <summary>A pop-up menu: never shown on a bar, shown by Show at a point of a control.</summary>
	public class ContextMenuBarItem : MenuBarItem
	{
		// Its own strip: Mono cannot paint an item's drop-down that is shown away from its item.
		private ContextMenuStrip menu = new ContextMenuStrip();

		public ContextMenuBarItem()
		{
			item.Available = false;
			menu.Closed += delegate { Closed(this, EventArgs.Empty); };
		}

		internal override ToolStripDropDown Menu
		{
			get { return menu; }
		}

		public void Show(Control control, Point point)
		{
			Opening(this, EventArgs.Empty);
			menu.Show(control, point);
		}
	}

	public class MenuButtonItem : ToolbarItemBase
	{
		internal ArrayList buddies = new ArrayList();
		private Shortcut shortcut;

		public event EventHandler Activate;
		public event EventHandler Select;

		public MenuButtonItem() : base(new ToolStripMenuItem())
		{
			item.Click += new EventHandler(Clicked);
			item.MouseEnter += new EventHandler(Entered);
		}

		public MenuButtonItem(string text) : this()
		{
			Text = text;
		}

		public override bool Enabled
		{
			set
			{
				base.Enabled = value;
				foreach (ButtonItem b in buddies)
					b.item.Enabled = value;
			}
		}

		public bool Checked
		{
			get { return ((ToolStripMenuItem)item).Checked; }
			set
			{
				((ToolStripMenuItem)item).Checked = value;
				foreach (ButtonItem b in buddies)
					((ToolStripButton)b.item).Checked = value;
			}
		}

		/// <summary>Only shown by the item: SandBarManager runs the shortcuts, the same on every runtime.</summary>
		public Shortcut Shortcut
		{
			get { return shortcut; }
			set
			{
				shortcut = value;
				((ToolStripMenuItem)item).ShortcutKeyDisplayString = (value == Shortcut.None) ? null : new KeysConverter().ConvertToString((Keys)value);
			}
		}

		internal void OnActivate()
		{
			if (Activate != null)
				Activate(this, EventArgs.Empty);
		}

		private void Clicked(object sender, EventArgs e)
		{
			OnActivate();
		}

		private void Entered(object sender, EventArgs e)
		{
			if (Select != null)
				Select(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A bar of items. Visible reports the bar's own setting (shown once its form shows), so it can
	/// be read and toggled before the form is on screen.
	/// </summary>
	public class ToolBar : System.Windows.Forms.ToolStrip
	{
		private ToolbarItemBaseCollection buttons;
		private RendererBase renderer;
		private bool visible = true;
		private int dockLine;
		private Size preferred;
		private Point place;
		private bool placing;

		public event ToolBarItemEventHandler ButtonClick;
		public new event EventHandler VisibleChanged;

		public ToolBar()
		{
			AutoSize = false;
			Dock = DockStyle.None;
			GripStyle = ToolStripGripStyle.Hidden;
			buttons = new ToolbarItemBaseCollection(Items);
			Renderer = new Office2003Renderer();
			DrawActionsButton = true;
		}

		public ToolbarItemBaseCollection Buttons
		{
			get { return buttons; }
		}

		public new RendererBase Renderer
		{
			get { return renderer; }
			set
			{
				renderer = value;
				base.Renderer = new RendererBase.Painter(value);
			}
		}

		public new bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				base.Visible = value;
				if (Parent != null)
					Parent.PerformLayout();
				if (VisibleChanged != null)
					VisibleChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>The row (column, when docked left or right) of its container the bar sits in.</summary>
		public int DockLine
		{
			get { return dockLine; }
			set
			{
				dockLine = value;
				if (Parent != null)
					Parent.PerformLayout();
			}
		}

		/// <summary>Whether the bar takes the rest of its dock line.</summary>
		public new bool Stretch { get; set; }
		public Guid Guid { get; set; }
		public bool Closable { get; set; }
		public bool Movable { get; set; }
		public bool Tearable { get; set; }
		public bool DrawActionsButton { get; set; }

		internal void OnButtonClick(ToolbarItemBase item)
		{
			if (ButtonClick != null)
				ButtonClick(this, new ToolBarItemEventArgs(item));
		}

		// The container orders the bars of a line by the place their designer gave them.
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			if (!placing)
				place = Location;
		}

		internal int Order(bool vertical)
		{
			return vertical ? place.Y : place.X;
		}

		internal void Put(Rectangle bounds)
		{
			placing = true;
			Bounds = bounds;
			placing = false;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			Size size = GetPreferredSize(Size.Empty);
			if (size != preferred)
			{
				preferred = size;
				if (Parent != null)
					Parent.PerformLayout();
			}
		}
	}

	public class MenuBar : ToolBar
	{
		public event EventHandler ExitMenuLoop;

		public MenuBar()
		{
			Stretch = true;
		}

		internal void MenuClosed()
		{
			foreach (ToolStripItem i in Items)
				if (i is ToolStripDropDownItem && ((ToolStripDropDownItem)i).HasDropDownItems && ((ToolStripDropDownItem)i).DropDown.Visible)
					return;
			if (ExitMenuLoop != null)
				ExitMenuLoop(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A docked strip holding ToolBars: each DockLine is a row (a column when docked left or right),
	/// a MenuBar comes first, and the container takes the size of its lines.
	/// </summary>
	public class ToolBarContainer : System.Windows.Forms.Control
	{
		public SandBarManager Manager { get; set; }

		private static int Line(ToolBar bar)
		{
			return (bar is MenuBar) ? int.MinValue : bar.DockLine;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			bool vertical = (Dock == DockStyle.Left || Dock == DockStyle.Right);
			List<ToolBar> bars = new List<ToolBar>();
			foreach (Control c in Controls)
				if (c is ToolBar && ((ToolBar)c).Visible)
					bars.Add((ToolBar)c);
			bars.Sort(delegate(ToolBar a, ToolBar b)
			{
				if (Line(a) != Line(b))
					return Line(a).CompareTo(Line(b));
				if (a.Order(vertical) != b.Order(vertical))
					return a.Order(vertical).CompareTo(b.Order(vertical));
				return Controls.GetChildIndex(a).CompareTo(Controls.GetChildIndex(b));
			});
			int across = 0;
			for (int i = 0, j; i < bars.Count; i = j)
			{
				int thick = 0, length = 0;
				for (j = i; j < bars.Count && Line(bars[j]) == Line(bars[i]); j++)
				{
					bars[j].LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
					Size size = bars[j].GetPreferredSize(Size.Empty);
					thick = Math.Max(thick, vertical ? size.Width : size.Height);
					length += vertical ? size.Height : size.Width;
				}
				int along = 0, room = (vertical ? Height : Width) - length;
				for (int k = i; k < j; k++)
				{
					Size size = bars[k].GetPreferredSize(Size.Empty);
					int own = vertical ? size.Height : size.Width;
					if (bars[k].Stretch && room > 0)
					{
						own += room;
						room = 0;
					}
					bars[k].Put(vertical ? new Rectangle(across, along, thick, own) : new Rectangle(along, across, own, thick));
					along += own;
				}
				across += thick;
			}
			if (vertical)
				Width = across;
			else
				Height = across;
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (Manager == null)
			{
				base.OnPaintBackground(e);
				return;
			}
			LinearGradientBrush b = new LinearGradientBrush(ClientRectangle, Manager.Renderer.BackgroundGradientColor1, Manager.Renderer.BackgroundGradientColor2, LinearGradientMode.Horizontal);
			e.Graphics.FillRectangle(b, ClientRectangle);
			b.Dispose();
		}
	}

	/// <summary>
	/// Ties the four containers of a form together: their renderer, their saved layout and the
	/// shortcuts of their menu items, which work while the focus is in OwnerForm.
	/// </summary>
	public class SandBarManager : IMessageFilter
	{
		private RendererBase renderer = new Office2003Renderer();
		private Form ownerForm;

		public Form OwnerForm
		{
			get { return ownerForm; }
			set
			{
				ownerForm = value;
				Application.AddMessageFilter(this);
				value.Disposed += delegate { Application.RemoveMessageFilter(this); };
			}
		}

		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if ((m.Msg != 0x100 && m.Msg != 0x104) || !ownerForm.ContainsFocus)
				return false;
			Keys keys = (Keys)m.WParam.ToInt32() | Control.ModifierKeys;
			foreach (ToolBar bar in Bars())
				if (RunShortcut(bar.Buttons, keys))
					return true;
			return false;
		}

		private static bool RunShortcut(ToolbarItemBaseCollection items, Keys keys)
		{
			foreach (ToolbarItemBase i in items)
			{
				MenuButtonItem m = i as MenuButtonItem;
				if (m != null && m.Shortcut == (Shortcut)keys && m.Enabled)
				{
					m.OnActivate();
					return true;
				}
				if (i.menuItems != null && RunShortcut(i.menuItems, keys))
					return true;
			}
			return false;
		}
		public ToolBarContainer TopContainer { get; set; }
		public ToolBarContainer BottomContainer { get; set; }
		public ToolBarContainer LeftContainer { get; set; }
		public ToolBarContainer RightContainer { get; set; }

		public RendererBase Renderer
		{
			get { return renderer; }
			set
			{
				renderer = value;
				foreach (ToolBar bar in Bars())
					bar.Renderer = value;
				foreach (ToolBarContainer c in new ToolBarContainer[] { TopContainer, BottomContainer, LeftContainer, RightContainer })
					if (c != null)
						c.Invalidate();
			}
		}

		private List<ToolBar> Bars()
		{
			List<ToolBar> bars = new List<ToolBar>();
			foreach (ToolBarContainer c in new ToolBarContainer[] { TopContainer, BottomContainer, LeftContainer, RightContainer })
				if (c != null)
					foreach (Control bar in c.Controls)
						if (bar is ToolBar)
							bars.Add((ToolBar)bar);
			return bars;
		}

		private static string Key(ToolBar bar)
		{
			return (bar.Name != "") ? bar.Name : bar.Guid.ToString();
		}

		/// <summary>Saves which bars show and their dock lines, as "key,visible,dockline;" for each bar.</summary>
		public string GetLayout(bool all)
		{
			string layout = "";
			foreach (ToolBar bar in Bars())
				layout += Key(bar) + "," + bar.Visible + "," + bar.DockLine + ";";
			return layout;
		}

		/// <summary>Restores a GetLayout string. Entries that are not of that form are skipped.</summary>
		public void SetLayout(string layout)
		{
			foreach (string entry in layout.Split(';'))
			{
				string[] f = entry.Split(',');
				bool visible;
				int line;
				if (f.Length != 3 || !bool.TryParse(f[1], out visible) || !int.TryParse(f[2], out line))
					continue;
				foreach (ToolBar bar in Bars())
					if (Key(bar) == f[0])
					{
						bar.DockLine = line;
						bar.Visible = visible;
					}
			}
		}
	}

	/// <summary>
	/// The look of the bars. Everything the bars paint that is not text or an image goes through the
	/// public virtual methods, so a subclass changes what is drawn.
	/// </summary>
	public abstract class RendererBase
	{
		private Color background1, background2, toolBar1, toolBar2, border, highlightBorder;

		protected RendererBase(Color background1, Color background2, Color toolBar1, Color toolBar2, Color border, Color highlightBorder)
		{
			this.background1 = background1;
			this.background2 = background2;
			this.toolBar1 = toolBar1;
			this.toolBar2 = toolBar2;
			this.border = border;
			this.highlightBorder = highlightBorder;
		}

		public Color BackgroundGradientColor1 { get { return background1; } }
		public Color BackgroundGradientColor2 { get { return background2; } }
		public Color ToolBarGradientColor1 { get { return toolBar1; } }
		public Color ToolBarGradientColor2 { get { return toolBar2; } }
		public Color BorderColor { get { return border; } }
		public Color HighlightBorderColor { get { return highlightBorder; } }

		protected static Color InterpolateColors(Color color1, Color color2, float amount)
		{
			return Color.FromArgb((int)(color1.R + (color2.R - color1.R) * amount), (int)(color1.G + (color2.G - color1.G) * amount), (int)(color1.B + (color2.B - color1.B) * amount));
		}

		/// <summary>Paints a bar. bounds is the bar's dock area in screen coordinates.</summary>
		public virtual void DrawToolBarBackground(ToolBar toolbar, Graphics graphics, Rectangle bounds, bool vertical)
		{
			LinearGradientBrush b;
			if (toolbar is MenuBar)
				b = new LinearGradientBrush(toolbar.ClientRectangle, BackgroundGradientColor1, BackgroundGradientColor2, LinearGradientMode.Horizontal);
			else
				b = new LinearGradientBrush(toolbar.ClientRectangle, ToolBarGradientColor1, ToolBarGradientColor2, vertical ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical);
			graphics.FillRectangle(b, toolbar.ClientRectangle);
			b.Dispose();
		}

		public virtual void DrawMenuItemHighlight(Graphics graphics, MenuButtonItem item, Rectangle bounds)
		{
			if (item.Enabled)
				DrawHighlight(graphics, bounds, 0.7f);
		}

		/// <summary>Paints a hot (HotLight), pressed (Selected) or checked (Checked) button.</summary>
		public virtual void DrawButtonHighlight(Graphics graphics, Rectangle bounds, DrawItemState state, bool dropDown)
		{
			if ((state & DrawItemState.Selected) == DrawItemState.Selected)
				DrawHighlight(graphics, bounds, 0.5f);
			else if ((state & DrawItemState.HotLight) == DrawItemState.HotLight)
				DrawHighlight(graphics, bounds, 0.7f);
			else if ((state & DrawItemState.Checked) == DrawItemState.Checked)
				DrawHighlight(graphics, bounds, 0.85f);
		}

		private void DrawHighlight(Graphics graphics, Rectangle bounds, float lightness)
		{
			SolidBrush b = new SolidBrush(InterpolateColors(HighlightBorderColor, Color.White, lightness));
			graphics.FillRectangle(b, bounds);
			b.Dispose();
			Pen p = new Pen(HighlightBorderColor);
			graphics.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			p.Dispose();
		}

		/// <summary>Hands the ToolStrip painting of bars and menus to a RendererBase.</summary>
		internal class Painter : ToolStripProfessionalRenderer
		{
			private RendererBase renderer;

			public Painter(RendererBase renderer)
			{
				this.renderer = renderer;
			}

			protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
			{
				ToolBar bar = e.ToolStrip as ToolBar;
				if (bar == null)
				{
					base.OnRenderToolStripBackground(e);
					return;
				}
				Control area = (bar.Parent != null) ? bar.Parent : bar;
				renderer.DrawToolBarBackground(bar, e.Graphics, area.RectangleToScreen(area.ClientRectangle), bar.LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow);
			}

			protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
			{
				if (!(e.ToolStrip is ToolBar))
					base.OnRenderToolStripBorder(e);
			}

			protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
			{
				if (!e.Item.IsOnDropDown)
					Highlight(e, false);
				else if (e.Item.Selected && e.Item.Tag is MenuButtonItem)
					renderer.DrawMenuItemHighlight(e.Graphics, (MenuButtonItem)e.Item.Tag, new Rectangle(2, 0, e.Item.Width - 4, e.Item.Height));
			}

			protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
			{
				Highlight(e, false);
			}

			protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
			{
				Highlight(e, true);
				ToolStripSplitButton b = (ToolStripSplitButton)e.Item;
				DrawArrow(new ToolStripArrowRenderEventArgs(e.Graphics, b, b.DropDownButtonBounds, SystemColors.ControlText, ArrowDirection.Down));
			}

			private void Highlight(ToolStripItemRenderEventArgs e, bool dropDown)
			{
				DrawItemState state = DrawItemState.None;
				if (e.Item is ToolStripButton && ((ToolStripButton)e.Item).Checked)
					state |= DrawItemState.Checked;
				if (e.Item.Enabled && e.Item.Selected)
					state |= DrawItemState.HotLight;
				if (e.Item.Enabled && e.Item.Pressed)
					state |= DrawItemState.Selected;
				if (state != DrawItemState.None)
					renderer.DrawButtonHighlight(e.Graphics, new Rectangle(Point.Empty, e.Item.Size), state, dropDown);
			}
		}
	}

	public class Office2003Renderer : RendererBase
	{
		public Office2003Renderer() : base(Color.FromArgb(158, 190, 245), Color.FromArgb(196, 218, 250), Color.FromArgb(221, 236, 254), Color.FromArgb(129, 169, 226), Color.FromArgb(59, 97, 156), Color.FromArgb(0, 0, 128))
		{
		}
	}

	public class Office2002Renderer : RendererBase
	{
		public Office2002Renderer() : base(SystemColors.Control, SystemColors.Control, Color.FromArgb(239, 237, 222), Color.FromArgb(239, 237, 222), SystemColors.ControlDark, Color.FromArgb(10, 36, 106))
		{
		}
	}

	public class WhidbeyRenderer : RendererBase
	{
		public WhidbeyRenderer() : base(Color.FromArgb(229, 229, 215), Color.FromArgb(243, 242, 231), Color.FromArgb(250, 250, 246), Color.FromArgb(192, 192, 168), Color.FromArgb(147, 145, 134), Color.FromArgb(75, 75, 111))
		{
		}
	}
}

// AxDHTMLEDLib: a small replacement for the wrapper of the Windows DHTML editing ActiveX control,
// written from the program's callers (fMarkupEditorForm, fTipoftheDay). It renders no HTML: it is
// a plain control holding a multi-line TextBox in which the user edits the page's body as HTML
// text, and its DOM applies the markup editor's formatting commands to the selected text as tags.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxDHTMLEDLib
{
	public class AxDHTMLEdit : Control, ISupportInitialize
	{
		private TextBox box = new TextBox();
		private DOMDocument dom;

		public event EventHandler onclick;
		public event EventHandler onkeydown;

		public AxDHTMLEdit()
		{
			box.Multiline = true;
			box.AcceptsReturn = true;
			box.AcceptsTab = true;
			box.ScrollBars = ScrollBars.Vertical;
			box.Dock = DockStyle.Fill;
			box.Click += new EventHandler(box_Click);
			box.KeyDown += new KeyEventHandler(box_KeyDown);
			Controls.Add(box);
			dom = new DOMDocument(box);
		}

		// Stored only: there is no ActiveX control to host.
		public ContainerControl ContainingControl { get; set; }
		public AxHost.State OcxState { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Gets the whole page, "&lt;HTML&gt;&lt;BODY&gt;" + body + "&lt;/BODY&gt;&lt;/HTML&gt;\r\n",
		/// with every line break of the body as "\r\n", as the control writes them.
		/// Takes a fragment, or a whole page of which the part between the body tags is kept.
		/// </summary>
		public string DocumentHTML
		{
			get { return "<HTML><BODY>" + box.Text.Replace("\r\n", "\n").Replace("\n", "\r\n") + "</BODY></HTML>\r\n"; }
			set
			{
				string html = value == null ? "" : value;
				Match body = Regex.Match(html, "<body[^>]*>(.*)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				box.Text = body.Success ? body.Groups[1].Value : html;
			}
		}

		public DOMDocument DOM
		{
			get { return dom; }
		}

		// Mono leaves the box at one line when the control was sized on a hidden tab page.
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			PerformLayout();
		}

		private void box_Click(object sender, EventArgs e)
		{
			if (onclick != null)
				onclick(this, EventArgs.Empty);
		}

		private void box_KeyDown(object sender, KeyEventArgs e)
		{
			if (onkeydown != null)
				onkeydown(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// The editing commands, worked on the HTML text around the TextBox's selection.
	/// </summary>
	public class DOMDocument
	{
		private TextBox box;

		internal DOMDocument(TextBox box)
		{
			this.box = box;
		}

		/// <summary>
		/// Bold, Italic and Underline put the selection in b, i or u, or take the element around
		/// it away again; Justify* set the align of the div around it or put it in one; the lists
		/// make each selected line an li; Indent puts it in a blockquote and Outdent removes the one
		/// around it; ForeColor, FontName and FontSize put it in a font element, CreateLink in an a
		/// element (asking for the address when value is null).
		/// </summary>
		public void execCommand(string command, bool showUI, object value)
		{
			switch (command)
			{
				case "Bold":
					Toggle("b");
					break;
				case "Italic":
					Toggle("i");
					break;
				case "Underline":
					Toggle("u");
					break;
				case "JustifyLeft":
					Justify("left");
					break;
				case "JustifyCenter":
					Justify("center");
					break;
				case "JustifyRight":
					Justify("right");
					break;
				case "InsertOrderedList":
					List("ol");
					break;
				case "InsertUnorderedList":
					List("ul");
					break;
				case "Indent":
					Wrap("<blockquote>", box.SelectedText, "</blockquote>");
					break;
				case "Outdent":
					Match[] quote = Enclosing("blockquote");
					if (quote != null)
						Unwrap(quote, Inner(quote));
					break;
				case "ForeColor":
					Wrap("<font color=\"" + value + "\">", box.SelectedText, "</font>");
					break;
				case "FontName":
					Wrap("<font face=\"" + value + "\">", box.SelectedText, "</font>");
					break;
				case "FontSize":
					Wrap("<font size=\"" + value + "\">", box.SelectedText, "</font>");
					break;
				case "CreateLink":
					string address = value == null ? AskAddress() : value.ToString();
					if (address != null)
						Wrap("<a href=\"" + address + "\">", box.SelectedText, "</a>");
					break;
			}
		}

		/// <summary>
		/// A bool for the styles, alignments and lists; the Win32 colour (an int) for ForeColor, 0
		/// when none is set; the face or size string for FontName and FontSize, "" when none is set.
		/// </summary>
		public object queryCommandValue(string command)
		{
			switch (command)
			{
				case "Bold":
					return OpenTags("b").Count > 0;
				case "Italic":
					return OpenTags("i").Count > 0;
				case "Underline":
					return OpenTags("u").Count > 0;
				case "JustifyLeft":
					return Alignment() == "left";
				case "JustifyCenter":
					return Alignment() == "center";
				case "JustifyRight":
					return Alignment() == "right";
				case "InsertOrderedList":
					return OpenTags("ol").Count > 0;
				case "InsertUnorderedList":
					return OpenTags("ul").Count > 0;
				case "ForeColor":
					string color = FontAttribute("color");
					return color == "" ? 0 : ColorTranslator.ToWin32(ColorTranslator.FromHtml(color));
				case "FontName":
					return FontAttribute("face");
				case "FontSize":
					return FontAttribute("size");
			}
			return null;
		}

		private void Toggle(string name)
		{
			Match[] element = Enclosing(name);
			if (element != null)
				Unwrap(element, Inner(element));
			else
				Wrap("<" + name + ">", box.SelectedText, "</" + name + ">");
		}

		private void Justify(string align)
		{
			ArrayList divs = OpenTags("div");
			if (Alignment() != null)
			{
				Match div = (Match)divs[divs.Count - 1];
				int start = box.SelectionStart;
				int length = box.SelectionLength;
				string tag = Regex.Replace(div.Value, @"align\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", "align=\"" + align + "\"", RegexOptions.IgnoreCase);
				box.Select(div.Index, div.Length);
				box.SelectedText = tag;
				box.Select(start + tag.Length - div.Length, length);
			}
			else
				Wrap("<div align=\"" + align + "\">", box.SelectedText, "</div>");
		}

		/// <summary>
		/// Puts each selected line in an li of a new list, or turns the list around the selection
		/// back into lines.
		/// </summary>
		private void List(string name)
		{
			Match[] list = Enclosing(name);
			if (list != null)
				Unwrap(list, Regex.Replace(Regex.Replace(Inner(list), @"</li>\s*<li>", "\r\n", RegexOptions.IgnoreCase), @"</?li\b[^>]*>", "", RegexOptions.IgnoreCase));
			else
				Wrap("<" + name + "><li>", Regex.Replace(box.SelectedText, "\r?\n", "</li>\r\n<li>"), "</li></" + name + ">");
		}

		/// <summary>
		/// Replaces the selection with open + inner + close and selects inner.
		/// </summary>
		private void Wrap(string open, string inner, string close)
		{
			int start = box.SelectionStart;
			box.SelectedText = open + inner + close;
			box.Select(start + open.Length, inner.Length);
		}

		/// <summary>
		/// Replaces a whole element, tags included, with inner and selects inner.
		/// </summary>
		private void Unwrap(Match[] element, string inner)
		{
			box.Select(element[0].Index, element[1].Index + element[1].Length - element[0].Index);
			box.SelectedText = inner;
			box.Select(element[0].Index, inner.Length);
		}

		private string Inner(Match[] element)
		{
			int start = element[0].Index + element[0].Length;
			return box.Text.Substring(start, element[1].Index - start);
		}

		private MatchCollection Tags(string name)
		{
			return Regex.Matches(box.Text, "<(/?)" + name + @"\b[^>]*>", RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// The opening tags of the elements called name that are open where the selection starts,
		/// outermost first.
		/// </summary>
		private ArrayList OpenTags(string name)
		{
			ArrayList open = new ArrayList();
			foreach (Match m in Tags(name))
			{
				if (m.Index >= box.SelectionStart)
					break;
				if (m.Groups[1].Value == "")
					open.Add(m);
				else if (open.Count > 0)
					open.RemoveAt(open.Count - 1);
			}
			return open;
		}

		/// <summary>
		/// The opening and closing tag of the innermost element called name around the selection,
		/// or null.
		/// </summary>
		private Match[] Enclosing(string name)
		{
			ArrayList open = OpenTags(name);
			if (open.Count == 0)
				return null;
			int depth = 0;
			foreach (Match m in Tags(name))
			{
				if (m.Index < box.SelectionStart)
					continue;
				if (m.Groups[1].Value == "")
					depth++;
				else if (depth > 0)
					depth--;
				else
					return new Match[] { (Match)open[open.Count - 1], m };
			}
			return null;
		}

		/// <summary>
		/// The align of the innermost div around the selection, in lower case, or null.
		/// </summary>
		private string Alignment()
		{
			ArrayList divs = OpenTags("div");
			if (divs.Count == 0)
				return null;
			string align = Attribute(((Match)divs[divs.Count - 1]).Value, "align");
			return align == null ? null : align.ToLower();
		}

		/// <summary>
		/// The attribute as the innermost font element around the selection that has it sets it,
		/// or "".
		/// </summary>
		private string FontAttribute(string name)
		{
			ArrayList fonts = OpenTags("font");
			for (int i = fonts.Count - 1; i >= 0; i--)
			{
				string value = Attribute(((Match)fonts[i]).Value, name);
				if (value != null)
					return value;
			}
			return "";
		}

		private static string Attribute(string tag, string name)
		{
			Match m = Regex.Match(tag, @"\s" + name + @"\s*=\s*(""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
			if (!m.Success)
				return null;
			return m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value;
		}

		private static string AskAddress()
		{
			Form form = new Form();
			TextBox address = new TextBox();
			Button ok = new Button();
			Button cancel = new Button();
			address.Text = "http://";
			address.SetBounds(8, 8, 304, 20);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(156, 38, 75, 24);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(237, 38, 75, 24);
			form.Text = "Hyperlink";
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MinimizeBox = false;
			form.MaximizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			form.ClientSize = new Size(320, 70);
			form.Controls.AddRange(new Control[] { address, ok, cancel });
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			using (form)
				return form.ShowDialog() == DialogResult.OK ? address.Text : null;
		}
	}
}

// Compona SyntaxBox: a small replacement for the Compona SyntaxBox source editor control, written
// from the program's callers (fMarkupEditorForm, fAtom). It is a plain text editor with no
// colouring: a multi-line TextBox whose text the SyntaxDocument holds.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Compona.SourceCode
{
	public class TextPoint
	{
		internal int X;
		internal int Y;

		/// <summary>
		/// x is the column, y the line, both from 0.
		/// </summary>
		public TextPoint(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public class SyntaxDocument : Component
	{
		private string text = "";

		/// <summary>
		/// Raised on every change of the text, typed or set.
		/// </summary>
		public event EventHandler Change;

		internal SyntaxDocument()
		{
		}

		public SyntaxDocument(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// null is kept as "", as a TextBox does. The document is made of lines, so every line
		/// break comes back as "\r\n".
		/// </summary>
		public string Text
		{
			get { return text; }
			set
			{
				text = value == null ? "" : value.Replace("\r\n", "\n").Replace("\n", "\r\n");
				if (Change != null)
					Change(this, EventArgs.Empty);
			}
		}

		public string[] Lines
		{
			get { return text.Replace("\r\n", "\n").Split('\n'); }
			set { Text = string.Join("\r\n", value); }
		}

		// Stored only.
		public int MaxUndoBufferSize { get; set; }
		public bool Modified { get; set; }
		public int UndoStep { get; set; }
		/// <summary>Stored only: there is no colouring.</summary>
		public string SyntaxFile { get; set; }
	}
}

namespace Compona.Windows.Forms
{
	using Compona.SourceCode;

	public enum ActiveView
	{
		BottomRight
	}

	public enum BorderStyle
	{
		None
	}

	public class Caret
	{
		private TextBox box;

		internal Caret(TextBox box)
		{
			this.box = box;
		}

		public void SetPos(TextPoint pos)
		{
			box.Select(box.GetFirstCharIndexFromLine(pos.Y) + pos.X, 0);
			box.ScrollToCaret();
		}
	}

	/// <summary>
	/// The TextBox and the Document are kept in step both ways: typing sets Document.Text, and a
	/// Text set on the Document shows in the TextBox.
	/// </summary>
	public class SyntaxBoxControl : Control
	{
		private TextBox box = new TextBox();
		private SyntaxDocument document;
		private Caret caret;

		public SyntaxBoxControl()
		{
			box.Multiline = true;
			box.AcceptsReturn = true;
			box.AcceptsTab = true;
			box.WordWrap = false;
			box.ScrollBars = ScrollBars.Both;
			box.Dock = DockStyle.Fill;
			box.Font = new Font(FontFamily.GenericMonospace, 10);
			box.TextChanged += new EventHandler(box_TextChanged);
			Controls.Add(box);
			caret = new Caret(box);
			Document = new SyntaxDocument();
		}

		public SyntaxDocument Document
		{
			get { return document; }
			set
			{
				if (document != null)
					document.Change -= new EventHandler(document_Change);
				document = value;
				document.Change += new EventHandler(document_Change);
				box.Text = document.Text;
			}
		}

		/// <summary>
		/// The document's text.
		/// </summary>
		public override string Text
		{
			get { return document.Text; }
			set { document.Text = value; }
		}

		public Caret Caret
		{
			get { return caret; }
		}

		public string FontName
		{
			get { return box.Font.Name; }
			set { box.Font = new Font(value, box.Font.Size); }
		}

		// Stored only.
		public ActiveView ActiveView { get; set; }
		public TextPoint AutoListPosition { get; set; }
		public string AutoListSelectedText { get; set; }
		public bool AutoListVisible { get; set; }
		public BorderStyle BorderStyle { get; set; }
		public bool CopyAsRTF { get; set; }
		public int InfoTipCount { get; set; }
		public TextPoint InfoTipPosition { get; set; }
		public int InfoTipSelectedIndex { get; set; }
		public bool InfoTipVisible { get; set; }
		public bool LockCursorUpdate { get; set; }
		public bool ShowScopeIndicator { get; set; }
		public bool SmoothScroll { get; set; }
		public int SplitviewH { get; set; }
		public int SplitviewV { get; set; }
		public Color TabGuideColor { get; set; }
		public Color WhitespaceColor { get; set; }

		private void box_TextChanged(object sender, EventArgs e)
		{
			if (box.Text != document.Text)
				document.Text = box.Text;
		}

		// A TextBox may hold "\n" line breaks where the document has "\r\n"; the text is the same.
		private void document_Change(object sender, EventArgs e)
		{
			if (box.Text.Replace("\r\n", "\n") != document.Text.Replace("\r\n", "\n"))
				box.Text = document.Text;
		}
	}
}

// These namespaces are only named in using lines; each needs one type to exist.
namespace Compona.Windows.Forms.Printing
{
	internal class NamespacePlaceholder
	{
	}
}

namespace Compona.WindowsControls.SyntaxBox
{
	internal class NamespacePlaceholder
	{
	}
}

namespace Compona.Collections
{
	internal class NamespacePlaceholder
	{
	}
}

/*
 * Checks an Atom, RSS 1 or RSS 2 document held in a TreeView against per-format rules and lists
 * each problem in a dialog. DocumentValid reads the root node's Tag and runs CheckAtom, CheckRSS1
 * or CheckRSS2, which walk the child nodes and call the element checks. Each failed rule goes
 * through Note, which adds a list item tagged with the offending TreeNode and keeps errors ahead
 * of warnings. DocumentValid must run before the form is shown, because it sets source and fills
 * the list that the Load, Closing and selection handlers read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;

namespace Syndication_Studio
{
	public partial class fValidator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Panel panBG;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView lvErrors;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ImageList ilErrors;
		private System.Windows.Forms.CheckBox chkDisplay;
		private System.Windows.Forms.Label lblDirections;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdHelp;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Tree node currently linked to the focused list item. The focus and selection handlers
		/// color it yellow, and Closing resets it.
		/// </summary>
		public TreeNode node;
		/// <summary>
		/// TreeView holding the validated document. DocumentValid sets it, and the color and
		/// HideSelection handlers rely on it.
		/// </summary>
		public TreeView source;

		public Regex RFC822 = new Regex(@"^((Mon|Tue|Wed|Thu|Fri|Sat|Sun), )?\d{2} (Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec) (\d{2}|\d{4}) \d{2}:\d{2}(:\d{2})? (\+|\-)(\d|\d{3}|\d{2}:\d{2})", RegexOptions.None);
		public Regex URI = new Regex(@"(([a-zA-Z][0-9a-zA-Z+\-\.]*:)?/{0,2}[0-9a-zA-Z;/?:@&=+$\.\-_!~*'()%]+)?(#[0-9a-zA-Z;/?:@&=+$\.\-_!~*'()%]+)?", RegexOptions.IgnoreCase);
		public Regex URL = new Regex(@"^(((ht|f)tp(s?))\://)?[a-zA-Z0-9\-\.]+\.(com|edu|gov|mil|net|org|biz|info|name|museum|[a-z][a-z])(\:[0-9]+)*(/($|[a-zA-Z0-9\.\,\;\?\'\\\+&%\$#\=~_\-]+))*$", RegexOptions.IgnoreCase);
		public Regex EMAIL = new Regex(@"^[A-Za-z0-9](([_\.\-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\.\-]?[a-zA-Z0-9]+)*)\.([A-Za-z]{2,})$", RegexOptions.IgnoreCase);
		public Regex RSS2EMAIL = new Regex(@"^[A-Za-z0-9](([_\.\-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\.\-]?[a-zA-Z0-9]+)*)\.([A-Za-z]{2,})( \([A-Za-z0-9 ]+\))?$", RegexOptions.IgnoreCase);
		/// <summary>
		/// Digits only, so "0" and "120" match, while "-5", "1.5" and " 7" fail.
		/// </summary>
		public Regex NUMBER = new Regex(@"^[0-9]+$");
		/// <summary>
		/// Decoder used by GetValue to turn Atom content bytes into text.
		/// </summary>
		public UTF8Encoding UTF8 = new UTF8Encoding();

		public fValidator()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Confirmation mode shows the checkbox, enables Cancel and relabels Next as Ignore.
		/// Without it the designer defaults stay in place.
		/// </summary>
		public fValidator(bool ConfirmationMode)
		{
			InitializeComponent();

			chkDisplay.Visible = ConfirmationMode;
			if(ConfirmationMode)
			{
				lblDirections.Text = "This dialog is being shown because there may be something wrong with this document.";
				cmdCancel.Enabled = true;
				cmdNext.Text = "&Ignore";
			}
		}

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

		/// <summary>Returns false if the document is invalid from a structural standpoint.
		/// In this case, it is essential that the document be cancelled.</summary>
		public bool DocumentValid(TreeNode rootnode)
		{
			// Sets source before any check runs, because the later handlers read its colors and
			// HideSelection.
			source = rootnode.TreeView;
			// A root Tag of any other type gets no checks, so the list ends up holding only the
			// no-errors message.
			if(rootnode.Tag is AtomFeed)
			{
				CheckAtom(rootnode);
			}
			else if(rootnode.Tag is RSS1Channel)
			{
				CheckRSS1(rootnode);
			}
			else if(rootnode.Tag is RSS2Channel)
			{
				CheckRSS2(rootnode);
			}

			// The placeholder is added last, so it appears only when no check called Note. Its
			// image index of 0 makes the return value true.
			if(lvErrors.Items.Count == 0)
			{
				lvErrors.Items.Add("This document has no errors or warnings.", 0);
			}

			// Error notes get odd image indices and warnings get even ones, and Note places every
			// error ahead of all warnings. The first item is therefore odd exactly when at least
			// one error exists. For example, an error with index 1 gives image 1, and the method
			// returns false.
			return (lvErrors.Items[0].ImageIndex % 2 == 0);
		}

		public void CheckAtom(TreeNode feednode)
		{
			AtomFeed af = (AtomFeed)feednode.Tag;
			if(!HasValue(af.title))
			{
				Note(feednode, "Atom feeds require a Title property value.", 1, true);
			}
			// An empty link fails both this error check and the warning check below, because IsURI
			// and IsURL both return false on empty input.
			if(!IsURI(af.link))
			{
				Note(feednode, "Atom feeds require a Link property value to be a valid URI.", 1, true);
			}
			if(!IsURL(af.link))
			{
				Note(feednode, @"An Atom feed's Link property value should point to a web resource.", 1);
			}
			if(!HasValue(af.modified))
			{
				Note(feednode, @"Atom feeds require a DateModified property value.", 1, true);
			}
			// A name is required only when an author URL or email is given; an author with every
			// part empty raises nothing.
			if(HasValue(af.author.url) || HasValue(af.author.email)) // Author construct used, perform checks
			{
				if(!HasValue(af.author.name))
				{
					Note(feednode, @"An Atom feed's Author property must specify a Name sub-property value.", 1, true);
				}
			}
			if(HasValue(af.author.url) && !IsURI(af.author.url))
			{
				Note(feednode, @"An Atom feed's Author property's URL sub-property must be a valid URI or blank.", 1, true);
			}
			if(HasValue(af.author.url) && !IsURL(af.author.url))
			{
				Note(feednode, @"An Atom feed's Author property's URL sub-property should be a valid URL or blank.", 1);
			}
			if(HasValue(af.author.email) && !IsEmail(af.author.email))
			{
				Note(feednode, @"An Atom feed's Author property's Email sub-property must be a valid e-mail address or blank.", 1, true);
			}
			if(HasValue(af.id) && !IsURI(af.id))
			{
				Note(feednode, @"An Atom feed's ID property must be a valid URI or blank.", 1, true);
			}

			// Only direct children are walked here. Contributors and links under an entry are
			// reached through CheckAtomEntry, and children with other Tag types are skipped.
			foreach(TreeNode individual in feednode.Nodes)
			{
				if(individual.Tag is AtomPersonConstruct)
				{
					CheckAtomContributor(individual);
				}
				else if(individual.Tag is AtomLinkConstruct)
				{
					CheckAtomLink(individual);
				}
				else if(individual.Tag is AtomEntry)
				{
					CheckAtomEntry(individual);
				}
			}
		}

		public void CheckAtomContributor(TreeNode contributornode)
		{
			AtomPersonConstruct ap = (AtomPersonConstruct)contributornode.Tag;
			if(!HasValue(ap.name))
			{
				// GetTitle appends " (name)" only when a name exists, so an empty name adds
				// nothing to this message.
				Note(contributornode, @"Atom Contributor Name properties are not optional" + GetTitle(ap) + @".", 7, true);
			}
			if(HasValue(ap.url) && !IsURL(ap.url))
			{
				Note(contributornode, @"Atom Contributor URL property values must be a valid URL or blank" + GetTitle(ap) + @".", 7, true);
			}
			if(HasValue(ap.email) && !IsEmail(ap.email))
			{
				Note(contributornode, @"Atom Contributor Email property values must be a valid e-mail address or blank" + GetTitle(ap) + @".", 7, true);
			}
		}

		public void CheckAtomLink(TreeNode linknode)
		{
			AtomLinkConstruct al = (AtomLinkConstruct)linknode.Tag;
			if(!HasValue(al.rel))
			{
				Note(linknode, @"Atom Link Relationship properties are not optional" + GetTitle(al) + @".", 6, true);
			}
			// IsURI returns false on a null or empty href, so a missing href is reported here as
			// well as an invalid one.
			if(!IsURI(al.href))
			{
				Note(linknode, @"Atom Link HRef property values are not optional and must be a valid URI" + GetTitle(al) + @".", 6, true);
			}
		}

		public void CheckAtomEntry(TreeNode entrynode)
		{
			AtomEntry ae = (AtomEntry)entrynode.Tag;
			if(!HasValue(ae.title))
			{
				Note(entrynode, @"Atom does not allow untitled entries.", 4, true);
			}
			if(!IsURI(ae.link))
			{
				Note(entrynode, @"Atom entries require a Link property value to be a valid URI" + GetTitle(ae) + @".", 4, true);
			}
			if(!IsURL(ae.link))
			{
				Note(entrynode, @"Atom entries Link property values should point to a web resource" + GetTitle(ae) + @".", 4);
			}
			if(!HasValue(ae.modified))
			{
				Note(entrynode, @"Atom entries require a DateModified property value" + GetTitle(ae) + @".", 4, true);
			}
			// DateIssued is required only when the DynamicDates setting is off.
			if(!HasValue(ae.issued) && !fMain.settings.DynamicDates)
			{
				Note(entrynode, @"Atom entries require a DateIssued property value" + GetTitle(ae) + @".", 4, true);
			}
			if(HasValue(ae.author.url) || HasValue(ae.author.email)) // Author construct used, perform checks
			{
				if(!HasValue(ae.author.name))
				{
					Note(entrynode, @"An Atom entry's Author property must specify a Name sub-property value" + GetTitle(ae) + @".", 4, true);
				}
			}
			if(HasValue(ae.author.url) && !IsURI(ae.author.url))
			{
				Note(entrynode, @"An Atom entry's Author property's URL sub-property must be a valid URI or blank" + GetTitle(ae) + @".", 4, true);
			}
			if(HasValue(ae.author.url) && !IsURL(ae.author.url))
			{
				Note(entrynode, @"An Atom entry's Author property's URL sub-property should be a valid URL or blank" + GetTitle(ae) + @".", 4);
			}
			if(HasValue(ae.author.email) && !IsEmail(ae.author.email))
			{
				Note(entrynode, @"An Atom Entry's Author property's Email sub-property must be a valid e-mail address or blank" + GetTitle(ae) + @".", 4, true);
			}
			if(HasValue(ae.id) && !IsURI(ae.id))
			{
				Note(entrynode, @"An Atom entry's ID property must be a valid URI or blank" + GetTitle(ae) + @".", 4, true);
			}

			foreach(TreeNode individual in entrynode.Nodes)
			{
				if(individual.Tag is AtomPersonConstruct)
				{
					CheckAtomContributor(individual);
				}
				else if(individual.Tag is AtomLinkConstruct)
				{
					CheckAtomLink(individual);
				}
			}
		}

		public void CheckRSS1(TreeNode channelnode)
		{
			RSS1Channel rc = (RSS1Channel)channelnode.Tag;
			if(!IsURI(rc.about))
			{
				Note(channelnode, @"An RSS 1 Channel's About property is not optional and must be a valid URI.", 2, true);
			}
			if(!HasValue(rc.title))
			{
				Note(channelnode, @"An RSS 1 Channel's Title property is not optional.", 2, true);
			}
			if(!IsURL(rc.link))
			{
				Note(channelnode, @"An RSS 1 Channel's Link property is not optional and must be a valid URL.", 2, true);
			}
			if(!HasValue(rc.description))
			{
				Note(channelnode, @"An RSS 1 Channel's Description property is not optional.", 2, true);
			}

			// The About check runs when any other image part is filled in. The block below runs
			// when About is set, so About alone still requires the title, URL and link.
			if(HasValue(rc.image.link) || HasValue(rc.image.title) || HasValue(rc.image.url)) // Image construct used, perform checks
			{
				if(!HasValue(rc.image.about))
				{
					Note(channelnode, @"An RSS 1 Channel's Image property must have an About sub-property value.", 2, true);
				}
			}
			if(HasValue(rc.image.about))
			{
				if(!HasValue(rc.image.title))
				{
					Note(channelnode, @"An RSS 1 Channel's Image property must have a Text sub-property value.", 2, true);
				}
				if(!IsURL(rc.image.url))
				{
					Note(channelnode, @"An RSS 1 Channel's Image property's URL sub-property is not optional and must be a valid URL.", 2, true);
				}
				if(!IsURL(rc.image.link))
				{
					Note(channelnode, @"An RSS 1 Channel's Image property's Link sub-property is not optional and must be a valid URL.", 2, true);
				}
			}

			if(HasValue(rc.textinput.title) || HasValue(rc.textinput.description) || HasValue(rc.textinput.name) || HasValue(rc.textinput.link)) // TextInput construct used, perform checks
			{
				if(!HasValue(rc.textinput.about))
				{
					Note(channelnode, @"An RSS 1 Channel's TextInput property must have an About sub-property value.", 2, true);
				}
			}
			if(HasValue(rc.textinput.about))
			{
				if(!HasValue(rc.textinput.title))
				{
					Note(channelnode, @"An RSS 1 Channel's TextInput property must have a Text sub-property value.", 2, true);
				}
				if(!HasValue(rc.textinput.description))
				{
					Note(channelnode, @"An RSS 1 Channel's TextInput property must have a Description sub-property value.", 2, true);
				}
				if(!HasValue(rc.textinput.name))
				{
					Note(channelnode, @"An RSS 1 Channel's TextInput property must have a Name sub-property value.", 2, true);
				}
				if(!IsURL(rc.textinput.link))
				{
					Note(channelnode, @"An RSS 1 Channel's TextInput property's Link sub-property is not optional and must be a valid URL.", 2, true);
				}
			}

			// Every child is cast to RSS1Item, so this method requires that all children of an RSS
			// 1 channel node hold RSS1Item tags; any other Tag makes the cast throw.
			RSS1Item tag;
			foreach(TreeNode child in channelnode.Nodes)
			{
				tag = (RSS1Item)child.Tag;
				if(!IsURI(tag.about))
				{
					Note(child, @"An RSS 1 Item's About property is not optional and must be a valid URI" + GetTitle(tag) + @".", 4, true);
				}
				if(!HasValue(tag.title))
				{
					Note(child, @"An RSS 1 Item's Title property is not optional.", 4, true);
				}
				if(!IsURL(tag.link))
				{
					Note(child, @"An RSS 1 Item's Link property is not optional and must be a valid URL" + GetTitle(tag) + @".", 4, true);
				}
				if(!HasValue(tag.description))
				{
					Note(child, @"An RSS 1 Item's Description property is not optional" + GetTitle(tag) + @".", 4, true);
				}
			}
		}

		public void CheckRSS2(TreeNode channelnode)
		{
			RSS2Channel rc = (RSS2Channel)channelnode.Tag;
			if(!HasValue(rc.title))
			{
				Note(channelnode, @"An RSS 2 Channel's Title property is not optional.", 3, true);
			}
			if(!IsURL(rc.link))
			{
				Note(channelnode, @"An RSS 2 Channel's Link property is not optional.", 3, true);
			}
			if(!HasValue(rc.description))
			{
				Note(channelnode, @"An RSS 2 Channel's Description property is not optional.", 3, true);
			}
			if(HasValue(rc.managingEditor) && !IsRSS2Email(rc.managingEditor))
			{
				Note(channelnode, @"An RSS 2 Channel's ManagingEditor property must be a valid e-mail address or blank.", 3, true);
			}
			if(HasValue(rc.webMaster) && !IsRSS2Email(rc.webMaster))
			{
				Note(channelnode, @"An RSS 2 Channel's WebMaster property must be a valid e-mail address or blank.", 3, true);
			}
			if(HasValue(rc.ttl) && !IsNumber(rc.ttl))
			{
				Note(channelnode, @"An RSS 2 Channel's TimeToLive property must be a postive, whole number or blank.", 3, true);
			}

			// The image counts as used if any of its six parts is set. Title, URL and link are
			// then required, and width and height are checked only when present.
			if(HasValue(rc.image.link) || HasValue(rc.image.title) || HasValue(rc.image.url) || HasValue(rc.image.width) || HasValue(rc.image.height) || HasValue(rc.image.description)) // Image construct used, perform checks
			{
				if(!HasValue(rc.image.title))
				{
					Note(channelnode, @"An RSS 2 Channel's Image property must have a Text sub-property value.", 3, true);
				}
				if(!IsURL(rc.image.url))
				{
					Note(channelnode, @"An RSS 2 Channel's Image property's URL sub-property is not optional and must be a valid URL.", 3, true);
				}
				if(!IsURL(rc.image.link))
				{
					Note(channelnode, @"An RSS 2 Channel's Image property's Link sub-property is not optional and must be a valid URL.", 3, true);
				}
				if(HasValue(rc.image.width) && !IsNumber(rc.image.width))
				{
					Note(channelnode, @"An RSS 2 Channel's Image property's Width sub-property must be a number or blank.", 3, true);
				}
				if(HasValue(rc.image.height) && !IsNumber(rc.image.height))
				{
					Note(channelnode, @"An RSS 2 Channel's Image property's Height sub-property must be a number or blank.", 3, true);
				}
			}

			// Once any TextInput part is set, all four parts become required.
			if(HasValue(rc.textinput.title) || HasValue(rc.textinput.description) || HasValue(rc.textinput.name) || HasValue(rc.textinput.link)) // TextInput construct used, perform checks
			{
				if(!HasValue(rc.textinput.title))
				{
					Note(channelnode, @"An RSS 2 Channel's TextInput property must have a Text sub-property value.", 3, true);
				}
				if(!HasValue(rc.textinput.description))
				{
					Note(channelnode, @"An RSS 2 Channel's TextInput property must have a Description sub-property value.", 3, true);
				}
				if(!HasValue(rc.textinput.name))
				{
					Note(channelnode, @"An RSS 2 Channel's TextInput property must have a Name sub-property value.", 3, true);
				}
				if(!IsURL(rc.textinput.link))
				{
					Note(channelnode, @"An RSS 2 Channel's TextInput property's Link sub-property is not optional and must be a valid URL.", 3, true);
				}
			}

			foreach(TreeNode individual in channelnode.Nodes)
			{
				if(individual.Tag is RSS2Category)
				{
					CheckRSS2Category(individual);
				}
				else if(individual.Tag is RSS2Item)
				{
					CheckRSS2Item(individual);
				}
			}
		}

		public void CheckRSS2Item(TreeNode itemnode)
		{
			RSS2Item ri = (RSS2Item)itemnode.Tag;
			// Either field is enough; the error is raised only when both are empty.
			if(!HasValue(ri.title) && !HasValue(ri.description))
			{
				Note(itemnode, @"An RSS 2 Item must have either a Title or Description property value.", 4, true);
			}
			if(HasValue(ri.link) && !IsURL(ri.link))
			{
				Note(itemnode, @"An RSS 2 Item's Link property must be a valid URL or blank" + GetTitle(ri) + @".", 4, true);
			}
			if(HasValue(ri.author) && !IsRSS2Email(ri.author))
			{
				Note(itemnode, @"An RSS 2 Item's Author property must be a valid e-mail address or blank" + GetTitle(ri) + @".", 4, true);
			}
			// A warning rather than an error, and it is checked only when guidpermalink is true;
			// an empty guid also triggers it.
			if(ri.guidpermalink && !IsURL(ri.guid))
			{
				Note(itemnode, @"GUIDPermaLink is set to true, but GUID does not appear to be a valid URL" + GetTitle(ri) + @".", 4);
			}
			// A name is required only when a source URL is given, and the URL itself is then
			// checked separately below.
			if(!HasValue(ri.source.name) && HasValue(ri.source.url))
			{
				Note(itemnode, @"An RSS 2 Item's Source property must have a Name sub-property value" + GetTitle(ri) + @".", 4, true);
			}
			if(HasValue(ri.source.url) && !IsURL(ri.source.url))
			{
				Note(itemnode, @"An RSS 2 Item's Source property's URL property must be a valid URL" + GetTitle(ri) + @".", 4, true);
			}

			foreach(TreeNode individual in itemnode.Nodes)
			{
				if(individual.Tag is RSS2Category)
				{
					CheckRSS2Category(individual);
				}
				else if(individual.Tag is RSS2Enclosure)
				{
					CheckRSS2Enclosure(individual);
				}
			}
		}

		public void CheckRSS2Category(TreeNode categorynode)
		{
			RSS2Category rc = (RSS2Category)categorynode.Tag;
			if(!HasValue(rc.name))
			{
				Note(categorynode, @"An RSS 2 Category's Name is not optional.", 8, true);
			}
			if(HasValue(rc.domain) && !IsURL(rc.domain))
			{
				Note(categorynode, @"An RSS 2 Category's Domain should probably be a URL.", 8);
			}
		}

		public void CheckRSS2Enclosure(TreeNode enclosurenode)
		{
			RSS2Enclosure re = (RSS2Enclosure)enclosurenode.Tag;
			if(!IsURL(re.url))
			{
				Note(enclosurenode, @"An RSS 2 Enclosure's URL property is not optional and must be a valid URL.", 9, true);
			}
			// IsNumber rejects empty input, so a missing length is reported by this same check.
			if(!IsNumber(re.length))
			{
				Note(enclosurenode, @"An RSS 2 Enclosure's Length property is not optional and must be a positive, whole number.", 9, true);
			}
			if(!HasValue(re.type))
			{
				Note(enclosurenode, @"An RSS 2 Enclosure's Type property is not optional.", 9, true);
			}
		}

		public bool HasValue(string item)
		{
			return item != null && item != "";
		}

		/// <summary>
		/// Treats content of zero length as empty.
		/// </summary>
		public bool HasValue(AtomContentConstruct item)
		{
			return item.content.Length > 0;
		}

		/// <summary>
		/// Returns "" for empty content, so the GetTitle overload for entries can test against "".
		/// </summary>
		public string GetValue(AtomContentConstruct item)
		{
			if(item.content.Length == 0)
			{
				return "";
			}
			// Content bytes are decoded as UTF-8 for display only.
			return UTF8.GetString(item.content);
		}

		public string GetTitle(AtomEntry entry)
		{
			string title = GetValue(entry.title);
			// Wraps a non-empty title as " (title)" so it can be appended to a message before the
			// final period.
			return title != "" ? " (" + title + ")" : "";
		}

		public string GetTitle(AtomPersonConstruct person)
		{
			return person.name != null && person.name != "" ? " (" + person.name + ")" : "";
		}

		public string GetTitle(AtomLinkConstruct link)
		{
			return link.title != null && link.title != "" ? " (" + link.title + ")" : "";
		}

		public string GetTitle(RSS1Item item)
		{
			return item.title != null && item.title != "" ? " (" + item.title + ")" : "";
		}

		public string GetTitle(RSS2Item item)
		{
			return item.title != null && item.title != "" ? " (" + item.title + ")" : "";
		}

		/// <summary>
		/// Every validator in this group returns false for null or "" before reaching its regex. A
		/// required field that is left empty therefore fails the same check as a malformed one.
		/// </summary>
		public bool IsURI(string item)
		{
			if(!HasValue(item))
			{
				return false;
			}
			return URI.IsMatch(item);
		}

		public bool IsURL(string item)
		{
			if(!HasValue(item))
			{
				return false;
			}
			return URL.IsMatch(item);
		}

		public bool IsEmail(string item)
		{
			if(!HasValue(item))
			{
				return false;
			}
			return EMAIL.IsMatch(item);
		}

		public bool IsRSS2Email(string item)
		{
			if(!HasValue(item))
			{
				return false;
			}
			return RSS2EMAIL.IsMatch(item);
		}

		public bool IsNumber(string item)
		{
			if(!HasValue(item))
			{
				return false;
			}
			return NUMBER.IsMatch(item);
		}

		public bool IsRFC822(string item)
		{
			if(!HasValue(item))
			{
				return false;
			}
			return RFC822.IsMatch(item);
		}

		public void Note(TreeNode node, string text, int imageindex)
		{
			Note(node, text, imageindex, false);
		}

		/// <summary>
		/// The list image index is imageindex*2 for a warning and imageindex*2-1 for an error. For
		/// example, imageindex 4 gives 8 for a warning and 7 for an error, and DocumentValid relies
		/// on this odd/even split.
		/// </summary>
		public void Note(TreeNode node, string text, int imageindex, bool error)
		{
			ListViewItem item = new ListViewItem(text, imageindex * 2 + (error ? -1 : 0));
			// Storing the tree node lets lvErrors_SelectedIndexChanged find and highlight the
			// element that the message refers to.
			item.Tag = node;
			if(error)
			{
				item.ForeColor = Color.Red;
				bool inserted = false;
				// Red marks an error. The new error goes in just before the first non-red item, so
				// errors stay grouped at the top in the order found, and warnings follow them.
				foreach(ListViewItem individual in lvErrors.Items)
				{
					if(individual.ForeColor != Color.Red)
					{
						inserted = true;
						lvErrors.Items.Insert(individual.Index, item);
						break;
					}
				}
				// If no warning exists yet, the new error goes at the end, which still lies after
				// all earlier errors.
				if(!inserted)
				{
					lvErrors.Items.Add(item);
				}
			}
			else
			{
				lvErrors.Items.Add(item);
			}
			return;
		}

		private void chkDisplay_CheckedChanged(object sender, System.EventArgs e)
		{
			// Stores the checkbox state in the shared settings; nothing else in this form reads
			// it.
			fMain.settings.AutoShowValidator = chkDisplay.Checked;
		}

		private void lvErrors_Enter(object sender, System.EventArgs e)
		{
			// Highlights the remembered node only while the list has focus, so the yellow marks
			// the element behind the current message.
			if(ActiveControl == lvErrors && node != null)
			{
				node.BackColor = Color.Yellow;
				node.EnsureVisible();
			}
		}

		private void lvErrors_Leave(object sender, System.EventArgs e)
		{
			if(ActiveControl == lvErrors && node != null)
			{
				// Restores the node to the tree's own background when focus leaves the list.
				node.BackColor = source.BackColor;
			}
		}

		private void fValidator_Load(object sender, System.EventArgs e)
		{
			// Every Note passes an imageindex of at least 1, so every error or warning gets an
			// index above 0. Only the no-errors placeholder has 0. The first problem is
			// preselected, and the tree's own selection is hidden so that it does not compete with
			// the highlight.
			if(lvErrors.Items[0].ImageIndex > 0)
			{
				source.HideSelection = true;
				lvErrors.Items[0].Focused = true;
				lvErrors.Items[0].Selected = true;
			}
		}

		private void fValidator_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(node != null)
			{
				// ResetColor clears only the remembered node and its descendants.
				ResetColor(node);
			}
			// Undoes the HideSelection change made in fValidator_Load.
			source.HideSelection = false;
		}

		private void ResetColor(TreeNode node)
		{
			// Recurses through every descendant, using the node's own TreeView color rather than
			// source.
			node.BackColor = node.TreeView.BackColor;
			foreach(TreeNode child in node.Nodes)
			{
				ResetColor(child);
			}
		}

		private void lvErrors_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ActiveControl == lvErrors && node != null)
			{
				// Clears the previous highlight before node is replaced, so that only one node
				// stays yellow.
				node.BackColor = source.BackColor;
			}
			if(lvErrors.FocusedItem != null)
			{
				// The placeholder item has no Tag, so focusing it sets node to null and no
				// highlight follows.
				node = (TreeNode)lvErrors.FocusedItem.Tag;
			}
			if(ActiveControl == lvErrors && node != null)
			{
				node.BackColor = Color.Yellow;
				node.EnsureVisible();
			}
		}

		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help topic that describes this validator.
			fMain.HelpTopic(@"Use Syndication Studio Tools\Use Specification Validator");
		}
	}
}

/*
 * Checks a solution tree for problems before publishing and lists them in a dialog. CheckForErrors
 * reads the Solution, Channel and Entry objects stored in the Tag of the solution node, its child
 * nodes and their child nodes, and calls Note for each problem found. Note adds a list item that
 * keeps the tree node in its Tag; errors go in red above warnings and disable the Next button.
 * Selecting or focusing a list item highlights its tree node in yellow, and closing the form
 * restores node colours. CheckForErrors must run before the form loads, because Load reads the
 * first list item and Closing uses the stored tree.
 */
namespace Syndication_Studio {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;

	public partial class fSolutionPublisher : System.Windows.Forms.Form {
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Panel panBG;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gbErrors;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList ilErrors;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListView lvErrors;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button cmdHelp;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Tree node of the list item last selected, which is the one currently highlighted; null
		/// until an item is focused.
		/// </summary>
		public TreeNode node;
		/// <summary>
		/// TreeView that holds the checked solution, stored by CheckForErrors; its BackColor is
		/// used to un-highlight nodes.
		/// </summary>
		public TreeView source;
		public Regex URL = new Regex(@"^http\://[a-zA-Z0-9\-\.]+\.[a-zA-Z]{2,3}(/\S*)?$", RegexOptions.IgnoreCase);
		public Regex EMAIL = new Regex(@"^[A-Za-z0-9](([_\.\-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\.\-]?[a-zA-Z0-9]+)*)\.([A-Za-z]{2,})$", RegexOptions.IgnoreCase);

		public fSolutionPublisher() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Solution-level checks come first, then each channel, then each of that channel's
		/// entries. Channels and entries are named by their node text when they have a title, and
		/// otherwise by 1-based position, e.g. the third channel is "Channel #3".
		/// </summary>
		public void CheckForErrors(TreeNode solutionnode) {
			//store the source tree and grab the solution data
			source = solutionnode.TreeView;
			Solution solution = (Solution)solutionnode.Tag;

			//check for server elements errors - these elements are not error symbol worthy (though they can be)
			if(!HasValue(solution.baseurl) && solution.generateopml) {
				// Passing true as the fourth argument marks a problem as an error that blocks
				// publishing; the three-argument calls are warnings.
				Note(solutionnode, "Your Solution does not have a BaseURL setting and is generating OPML.", 1);
			}
			if(!HasValue(solution.outputpath)) {
				Note(solutionnode, "Your Solution does not have an OutputPath setting.", 1, true);
			}
			if(!HasValue(solution.emptycontent)) {
				Note(solutionnode, "Your Solution does not have an EmptyContent setting.", 1);
			}
			if(!HasValue(solution.name) && solution.generateatom) {
				Note(solutionnode, "Publishing the Atom format requires Attribution (an Author).", 1, true);
			}
			// URLSpec and EmailSpec pass empty values, so these only fire when a value is present
			// but malformed.
			if(!URLSpec(solution.baseurl)) {
				Note(solutionnode, "Your Solution's BaseURL setting is not a valid URL.", 1);
			}
			if(!EmailSpec(solution.email)) {
				Note(solutionnode, "Your Solution's Email setting is not a valid e-mail address.", 1);
			}

			//check for OPML information
			if(!HasValue(solution.title) && solution.generateopml) {
				Note(solutionnode, "You are generating OPML and your solution has no title.", 1);
			}

			//check to confirm there are channels to publish
			if(solutionnode.Nodes.Count == 0) {
				Note(solutionnode, "Your Solution does not have any Channels.", 1);
			}

			//check specific FTP errors
			if(solution.publishviaftp) {
				if(!HasValue(solution.ftpserver)) {
					Note(solutionnode, "FTP Publishing requires an FTP Server.", 1, true);
				}
				// Any port other than 21 is only a warning, so a custom port does not block
				// publishing.
				if(solution.ftpport != 21) {
					Note(solutionnode, "FTP Publishing operating on abnormal port (almost always 21).", 1);
				}
				if(!HasValue(solution.ftpusername)) {
					Note(solutionnode, "FTP Publishing requires an FTP Username.", 1, true);
				}
				if(!HasValue(solution.ftppassword)) {
					Note(solutionnode, "FTP Publishing almost always requires an FTP Password.", 1);
				}
				if(!HasValue(solution.ftppath)) {
					Note(solutionnode, "FTP Path unspecified; files will be placed in whatever folder the FTP session starts.", 1);
				}
			}

			//check each of the channel's elements
			foreach(TreeNode channelnode in solutionnode.Nodes) {
				Channel channel = (Channel)channelnode.Tag;

				//check for channel-level errors
				if(!HasValue(channel.title)) {
					Note(channelnode, "Channel #"+(channelnode.Index+1).ToString()+" does not have a Title.", 2, true);
				}
				if(!URLSpec(channel.link)) {
					if(HasValue(channel.title)) {
						Note(channelnode, "Channel \""+channelnode.Text+"\" does not have a Link that is a valid URL.", 2, true);
					} else {
						Note(channelnode, "Channel #"+(channelnode.Index+1).ToString()+" does not have a Link that is a valid URL.", 2, true);
					}
				}
				// A channel link can be filled from the solution's BaseURL, so this is an error
				// only when both are empty.
				if(!HasValue(channel.link) && !HasValue(solution.baseurl)) {
					if(HasValue(channel.title)) {
						Note(channelnode, "Channel \""+channelnode.Text+"\" does not have a Link and could not be propagated.", 2, true);
					} else {
						Note(channelnode, "Channel #"+(channelnode.Index+1).ToString()+" does not have a Link and could not be propagated.", 2, true);
					}
				}
				if(!HasValue(channel.description)) {
					if(HasValue(channel.title)) {
						Note(channelnode, "Channel \""+channelnode.Text+"\" does not have a Description.", 2, true);
					} else {
						Note(channelnode, "Channel #"+(channelnode.Index+1).ToString()+" does not have a Description.", 2, true);
					}
				}
				
				//check for channels with no entries
				if(channelnode.Nodes.Count == 0) {
					if(HasValue(channel.title)) {
						Note(channelnode, "Channel \""+channelnode.Text+"\" does not have any Entries.", 2);
					} else {
						Note(channelnode, "Channel #"+(channelnode.Index+1).ToString()+" does not have any Entries.", 2);
					}
				}
				
				//check for entry-level errors
				foreach(TreeNode entrynode in channelnode.Nodes) {
					Entry entry = (Entry)entrynode.Tag;
					if(!HasValue(entry.title)) {
						if(HasValue(channel.title)) {
							Note(entrynode, "Channel \""+channelnode.Text+"\", Entry #"+(entrynode.Index+1).ToString()+" does not have a Title.", 3, true);
						} else {
							Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry #"+(entrynode.Index+1).ToString()+" does not have a Title.", 3, true);
						}
					}
					if(!URLSpec(entry.link)) {
						if(HasValue(entry.title)) {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry \""+entrynode.Text+"\" has a Link that is not a valid URL.", 3);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry \""+entrynode.Text+"\" has a Link that is not a valid URL.", 3);
							}
						} else {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry #"+(entrynode.Index+1).ToString()+" has a Link that is not a valid URL.", 3);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry #"+(entrynode.Index+1).ToString()+" has a Link that is not a valid URL.", 3);
							}
						}
					}
					if(!URLSpec(entry.authorurl)) {
						if(HasValue(entry.title)) {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry \""+entrynode.Text+"\" has a AuthorURL that is not a valid URL.", 3);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry \""+entrynode.Text+"\" has a AuthorURL that is not a valid URL.", 3);
							}
						} else {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry #"+(entrynode.Index+1).ToString()+" has a AuthorURL that is not a valid URL.", 3);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry #"+(entrynode.Index+1).ToString()+" has a AuthorURL that is not a valid URL.", 3);
							}
						}
					}
					if(!EmailSpec(entry.authoremail)) {
						if(HasValue(entry.title)) {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry \""+entrynode.Text+"\" has a AuthorEmail that is not a valid e-mail address.", 3);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry \""+entrynode.Text+"\" has a AuthorEmail that is not a valid e-mail address.", 3);
							}
						} else {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry #"+(entrynode.Index+1).ToString()+" has a AuthorEmail that is not a valid e-mail address.", 3);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry #"+(entrynode.Index+1).ToString()+" has a AuthorEmail that is not a valid e-mail address.", 3);
							}
						}
					}
					// An entry link can be filled from its channel link or the solution BaseURL;
					// it is an error only when all three are empty.
					if(!HasValue(entry.link) && !HasValue(channel.link) && !HasValue(solution.baseurl)) {
						if(HasValue(entry.title)) {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry \""+entrynode.Text+"\" does not have a Link and could not be propagated.", 3, true);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry \""+entrynode.Text+"\" does not have a Link and could not be propagated.", 3, true);
							}
						} else {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry #"+(entrynode.Index+1).ToString()+" does not have a Link.", 3, true);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry #"+(entrynode.Index+1).ToString()+" does not have a Link.", 3, true);
							}
						}
					}
					if(!HasValue(entry.content)) {
						if(HasValue(entry.title)) {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry \""+entrynode.Text+"\" does not have Content.", 3, true);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry \""+entrynode.Text+"\" does not have Content.", 3, true);
							}
						} else {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry #"+(entrynode.Index+1).ToString()+" does not have Content.", 3, true);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry #"+(entrynode.Index+1).ToString()+" does not have Content.", 3, true);
							}
						}
					}
					// Uses the DateTime overload of HasValue, so a date left at DateTime.MinValue
					// counts as missing.
					if(!HasValue(entry.date)) {
						if(HasValue(entry.title)) {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry \""+entrynode.Text+"\" does not have Date.", 3, true);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry \""+entrynode.Text+"\" does not have Date.", 3, true);
							}
						} else {
							if(HasValue(channel.title)) {
								Note(entrynode, "Channel \""+channelnode.Text+"\", Entry #"+(entrynode.Index+1).ToString()+" does not have Date.", 3, true);
							} else {
								Note(entrynode, "Channel #"+(channelnode.Index+1)+", Entry #"+(entrynode.Index+1).ToString()+" does not have Date.", 3, true);
							}
						}
					}
				}
			}
			// Image index 6 marks the "no problems" row; the Load handler relies on it to skip
			// auto-selecting that row.
			if(lvErrors.Items.Count == 0) {
				lvErrors.Items.Add("This solution has no errors or warnings.", 6);
			}
		}
		public void Note(TreeNode node, string text, int level) {
			Note(node, text, level, false);
		}
		/// <summary>
		/// Image index is level*2 minus 2 for errors and minus 1 for warnings. For example, a level
		/// 1 error gets 0, a level 2 warning gets 3 and a level 3 error gets 4, so levels 1 to 3
		/// use indexes 0 to 5.
		/// </summary>
		public void Note(TreeNode node, string text, int level, bool error) {
			ListViewItem item = new ListViewItem(text, (level*2)+(error ? -2 : -1));
			item.Tag = node;
			if(error) {
				item.ForeColor = Color.Red;
				// Any single error disables Next; warnings leave it enabled.
				cmdNext.Enabled = false;
				bool inserted = false;
				// Puts the error before the first non-red item, so errors stay grouped at the top
				// in the order they were found, and warnings after them keep their order.
				foreach(ListViewItem individual in lvErrors.Items) {
					if(individual.ForeColor != Color.Red) {
						inserted = true;
						lvErrors.Items.Insert(individual.Index, item);
						break;
					}
				}
				// If the list holds only errors or is empty, the new error goes at the end.
				if(!inserted) {
					lvErrors.Items.Add(item);
				}
			} else {
				lvErrors.Items.Add(item);
			}
		}

		public bool HasValue(string data) {
			return !(data == null || data == "");
		}
		/// <summary>
		/// DateTime.MinValue is the unset marker for dates.
		/// </summary>
		public bool HasValue(DateTime data) {
			return !(data == DateTime.MinValue);
		}
		public bool IsURL(string item) {
			if(!HasValue(item)) {
				return false;
			}
			return URL.IsMatch(item);
		}
		public bool IsEmail(string item) {
			if(!HasValue(item)) {
				return false;
			}
			return EMAIL.IsMatch(item);
		}
		/// <summary>
		/// Returns true for null or empty input; only a non-empty string that fails the URL pattern
		/// returns false.
		/// </summary>
		public bool URLSpec(string item) {
			if(HasValue(item) && !IsURL(item)) {
				return false;
			}
			return true;
		}
		public bool EmailSpec(string item) {
			if(HasValue(item) && !IsEmail(item)) {
				return false;
			}
			return true;
		}

		private void lvErrors_Enter(object sender, System.EventArgs e) {
			// The ActiveControl check keeps highlighting to moments when the list itself has
			// focus.
			if(ActiveControl == lvErrors && node != null) {
				node.BackColor = Color.Yellow;
				node.EnsureVisible();
			}
		}

		/// <summary>
		/// Restores the highlighted node to the tree background when focus leaves the list; node
		/// stays set, so Enter can highlight it again.
		/// </summary>
		private void lvErrors_Leave(object sender, System.EventArgs e) {
			if(ActiveControl == lvErrors && node != null) {
				node.BackColor = source.BackColor;
			}
		}

		private void fSolutionPublisher_Load(object sender, System.EventArgs e) {
			// An image index below 6 means the first row is a real problem, so it gets selected.
			// Hiding the tree's own selection leaves the yellow highlight as the only marker.
			if(lvErrors.Items[0].ImageIndex < 6) {
				source.HideSelection = true;
				lvErrors.Items[0].Focused = true;
				lvErrors.Items[0].Selected = true;
			}
		}

		private void fSolutionPublisher_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if(node != null) {
				// ResetColor clears the last selected node and its descendants back to the tree
				// background.
				ResetColor(node);
			}
			source.HideSelection = false;
		}

		private void ResetColor(TreeNode node) {
			node.BackColor = node.TreeView.BackColor;
			foreach(TreeNode child in node.Nodes) {
				ResetColor(child);
			}
		}

		/// <summary>
		/// Un-highlights the old node before reading the newly focused item's node, then highlights
		/// the new one and scrolls the tree to it.
		/// </summary>
		private void lvErrors_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(ActiveControl == lvErrors && node != null) {
				node.BackColor = source.BackColor;
			}
			if(lvErrors.FocusedItem != null) {
				node = (TreeNode)lvErrors.FocusedItem.Tag;
			}
			if(ActiveControl == lvErrors && node != null) {
				node.BackColor = Color.Yellow;
				node.EnsureVisible();
			}
		}

		private void cmdHelp_Click(object sender, System.EventArgs e) {
			fMain.HelpTopic("Use Syndication Studio Tools\\Use Solution Publisher");
		}
	}
}

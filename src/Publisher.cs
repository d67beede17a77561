/*
 * Turns a tree of TreeNodes, with a Solution at the root, Channel children and Entry grandchildren
 * in each Tag, into feed files on disk. Each non-draft channel gets one file per enabled format:
 * Atom (.atom), RSS 1 (.rdf) or RSS 2 (.rss). Optional OPML directory files follow, and then an
 * optional FTP upload. The tree-level Publish must run first, because it creates the shared ftp
 * object whose LocalFiles list gathers every file path the writers open. All writers indent by
 * hand through StackDepth and LineBreak, and drop empty values through WriteString. Errors come
 * back as a message string, and null means success.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace Syndication_Studio
{
	/// <summary>
	/// This class takes a solution (tree of channels) generating the neccessary files
	/// to describe this solution.
	/// </summary>
	public class Publisher
	{
		/// <summary>
		/// Shared between Publish, GetChannelWriter and GenerateOPML. Publish creates it before any
		/// file is written and clears it after a successful upload, so the generators depend on
		/// that call having set it first.
		/// </summary>
		private static fFTPTransfer ftp;

		/// <summary>
		/// Returns null when every step succeeds; otherwise returns the message of the first
		/// failure and skips all later steps.
		/// </summary>
		public static string Publish(TreeNode solutionnode, fProgress progress)
		{
			ftp = new fFTPTransfer();

			Solution solution = (Solution) solutionnode.Tag;

			// calculate number of operations in publish tree (so we can have nice percents)
			int totalactions = (solution.generateopml ? 1 : 0);

			// Adds, for each channel, the smaller of its node count and entrylimit plus one, times
			// the number of enabled feed formats, plus one per channel when OPML is on. Draft
			// nodes are counted too. Example: three formats, 12 entries, limit 10 and OPML on
			// gives (10+1)*3+1 = 34, plus the initial 1 for OPML, so 35.
			foreach (TreeNode channelnode in solutionnode.Nodes)
			{
				totalactions += (
								((channelnode.Nodes.Count > solution.entrylimit ? solution.entrylimit : channelnode.Nodes.Count) + 1) *
								(
								(solution.generateatom ? 1 : 0) + 
								(solution.generaterss1 ? 1 : 0) + 
								(solution.generaterss2 ? 1 : 0))
								);

				if (solution.generateopml) 
				{
					totalactions++;
				}
			}

			// The total must be set before the window is shown so that each later progress.Action
			// call moves a bar of known length.
			progress.SetupTask("Publish \""+solution.title+"\"","Solution Publisher",totalactions);
			progress.Show();
			progress.Refresh();

			// Channels are published in tree order. A failed channel returns at once, so later
			// channels, the OPML files and the upload are all skipped.
			foreach (TreeNode channelnode in solutionnode.Nodes)
			{
				string ret = Publish(solution,channelnode,progress);
				if (ret != null)
				{
					return ret;
				}
			}

			if (solution.generateopml)
			{
				progress.Action("Generating OPML for Solution");

				// With separate formats, one OPML is written per enabled format, with file
				// suffixes -atom, -rdf and -rss. Otherwise a single OPML lists every enabled
				// format together.
				if (solution.separateopmlformats)
				{
					if (solution.generateatom && !GenerateOPML(solutionnode,"atom")) return "Could not generate OPML Directory for Atom in solution.";
					if (solution.generaterss1 && !GenerateOPML(solutionnode,"rdf")) return "Could not generate OPML Directory for RSS 1 in solution.";
					if (solution.generaterss2 && !GenerateOPML(solutionnode,"rss")) return "Could not generate OPML Directory for RSS 2 in solution.";
				}
				else
				{
					if (!GenerateOPML(solutionnode)) return "Could not generate OPML Directory for solution.";
				}
			}

			// Runs only after all feeds and OPML files are written, so ftp.LocalFiles already
			// holds every generated path.
			if (solution.publishviaftp)
			{
				if (!ftp.DoWork("Upload Solution: "+solution.title,"Solution Publisher",solution.ftpserver,solution.ftpport,solution.ftpusername,solution.ftppassword,solution.ftppath)) return "Could not upload \""+solution.title+"\" via FTP.";
			}

			// Reached only on success; an early return leaves the old object in place until the
			// next Publish replaces it.
			ftp = null;
			return null;
		}

		/// <summary>
		/// Writes one channel in a fixed order: Atom, then RSS 1, then RSS 2, stopping at the first
		/// format that fails. The error text names the solution title, not the channel.
		/// </summary>
		public static string Publish(Solution solution, TreeNode channelnode, fProgress progress)
		{
			if (solution.generateatom) 
			{
				if (!GenerateAtom(solution,channelnode,progress)) 
				{
					return "Could not save \""+solution.title+"\" in ATOM format.";
				}
			}
			if (solution.generaterss1) 
			{
				if (!GenerateRSS1(solution,channelnode,progress)) 
				{
					return "Could not save \""+solution.title+"\" in RSS 1 format.";
				}
			}
			if (solution.generaterss2) 
			{
				if (!GenerateRSS2(solution,channelnode,progress)) 
				{
					return "Could not save \""+solution.title+"\" in RSS 2 format.";
				}
			}
			return null;
		}

		/// <summary>
		/// Builds the path from outputpath, a backslash if it lacks one, and the MakeFileSafe'd
		/// channel title with spaces removed and lowercased. Example: "C:\out" and "My News" give
		/// "C:\out\mynews.atom" if MakeFileSafe leaves the title unchanged. outputpath must not be
		/// empty, since Substring(Length-1) throws on an empty string.
		/// </summary>
		public static XmlTextWriter GetChannelWriter(Solution solution, Channel channel, string extension)
		{
			string filename = solution.outputpath+(solution.outputpath.Substring(solution.outputpath.Length-1) == "\\" ? "" : "\\")+fMain.MakeFileSafe(channel.title).Replace(" ","").ToLower()+"."+extension;

			XmlTextWriter writer = null;
			// Any exception while opening or writing the header is swallowed. If the constructor
			// itself fails, writer stays null, which callers read as failure.
			try
			{
				writer = new XmlTextWriter(filename,Encoding.UTF8);
				// The file is queued for upload as soon as it is created, before any feed content
				// is written.
				ftp.LocalFiles.Add(filename);
				writer.WriteStartDocument();
				LineBreak(writer);
				writer.WriteComment("Generated by Syndication Studio 2004 Solution Publisher - www.feedcraft.example");
				LineBreak(writer);
			}
			catch {}

			return writer;
		}

		/// <summary>
		/// A draft channel returns true and writes no file, so it counts as success. Otherwise it
		/// writes an Atom 0.3 feed of the channel's first entrylimit non-draft entries, or one
		/// placeholder entry when none are written.
		/// </summary>
		public static bool GenerateAtom(Solution solution, TreeNode channelnode, fProgress progress)
		{

			Channel channel = (Channel) channelnode.Tag;

			if (channel.draft) 
			{
				progress.Action("Skiping Draft Channel \""+channel.title+"\"");
				return true;
			}

			XmlTextWriter writer = GetChannelWriter(solution,channel,"atom");
			if (writer == null) return false;

			progress.Action("Writing ATOM Feed of \""+channel.title+"\"");

			writer.WriteStartElement("feed");

			writer.WriteAttributeString("version","0.3");
			writer.WriteAttributeString("xmlns","http://purl.org/atom/ns#");
			// Language index 0 means unset. The channel's language wins; otherwise the solution's
			// is used; with neither, no xml:lang is written. The index selects from
			// SpecNSLangTags.tags.
			if (channel.language > 0) writer.WriteAttributeString("xml:lang",SpecNSLangTags.tags[channel.language]);
				else if (solution.language > 0) writer.WriteAttributeString("xml:lang",SpecNSLangTags.tags[solution.language]);
			LineBreak(writer);

			WriteAtomContent(writer,"title",channel.title,true,1);

			StackDepth(writer,1);
			writer.WriteStartElement("link");
			writer.WriteAttributeString("rel","alternate");
			writer.WriteAttributeString("type","text/html");
			if (channel.link != null && channel.link != "") writer.WriteAttributeString("href",channel.link);
				else writer.WriteAttributeString("href",solution.baseurl);
			writer.WriteEndElement();
			LineBreak(writer);

			WriteAtomContent(writer,"tagline",channel.description,true,1);
			WriteString(writer,"id",channel.guid,1);

			// If the channel date yields no string, the current time is used, so modified is
			// always present.
			string modified = SpecW3CDateTime.GetString(channel.date,true);
			if (modified == null || modified == "") modified = SpecW3CDateTime.GetString(DateTime.Now,true);
			WriteString(writer,"modified",modified,1);

			// The feed-level author block appears only when the solution has a name; the email
			// line inside it is dropped when empty.
			if (solution.name != null && solution.name != "")
			{
				StackDepth(writer,1);
				writer.WriteStartElement("author");
				LineBreak(writer);
				WriteString(writer,"name",solution.name,2);
				WriteString(writer,"email",solution.email,2);
				StackDepth(writer,1);
				writer.WriteEndElement();
				LineBreak(writer);
			}

			WriteAtomContent(writer,"copyright",solution.copyright,true,1);

			StackDepth(writer,1);
			writer.WriteStartElement("generator");
			writer.WriteAttributeString("url","http://www.feedcraft.example");
			writer.WriteAttributeString("version",Application.ProductVersion);
			writer.WriteString("Feedcraft Syndication Studio 2004");
			writer.WriteEndElement();
			LineBreak(writer);

			// itemcount counts only non-draft entries. With a limit of 10, the 11th non-draft
			// entry ends the loop, and any drafts after it are never reported to progress.
			bool hasnondraftitems = false;
			int itemcount = 0;
			foreach (TreeNode entrynode in channelnode.Nodes)
			{
				Entry entry = (Entry) entrynode.Tag;

				if (!entry.draft)
				{
					itemcount++;
					// The break comes before hasnondraftitems is set, so an entrylimit of zero or
					// less leaves the flag false and produces the placeholder entry.
					if (itemcount > solution.entrylimit) break;

					hasnondraftitems = true;

					progress.Action("Writing ATOM Entry \""+entry.title+"\"");

					StackDepth(writer,1);
					writer.WriteStartElement("entry");
					LineBreak(writer);

					WriteAtomContent(writer,"title",entry.title,true,2);
			
					StackDepth(writer,2);
					writer.WriteStartElement("link");
					writer.WriteAttributeString("rel","alternate");
					writer.WriteAttributeString("type","text/html");
					// The link falls back from entry to channel to solution base URL, with null
					// and empty both treated as missing.
					if (entry.link != null && entry.link != "") writer.WriteAttributeString("href",entry.link);
						else if (channel.link != null && channel.link != "") writer.WriteAttributeString("href",channel.link);
						else writer.WriteAttributeString("href",solution.baseurl);
					writer.WriteEndElement();
					LineBreak(writer);
			
					// plain is false, so entry content is marked text/html, mode escaped, and its
					// markup is written as escaped text.
					WriteAtomContent(writer,"content",entry.content,false,2);
					WriteString(writer,"id",entry.guid,2);
					
					if (entry.authorname != null && entry.authorname != "")
					{
						StackDepth(writer,2);
						writer.WriteStartElement("author");
						LineBreak(writer);
						WriteString(writer,"name",entry.authorname,3);
						WriteString(writer,"url",entry.authorurl,3);
						WriteString(writer,"email",entry.authoremail,3);
						StackDepth(writer,2);
						writer.WriteEndElement();
						LineBreak(writer);
					}
			
					WriteString(writer,"modified",SpecW3CDateTime.GetString(entry.date,true),2);
					WriteString(writer,"issued",SpecW3CDateTime.GetString(entry.date,true,true),2);
					StackDepth(writer,1);
					writer.WriteEndElement();

					LineBreak(writer);
				}
				else
				{
					progress.Action("Skipping Draft Entry \""+entry.title+"\"");
				}
			}

			// An Atom feed here always ends up with at least one entry. When none were written, a
			// placeholder built from the channel title, the solution's emptycontent and the
			// channel's emptycontentguid and date is added.
			if (!hasnondraftitems)
			{
				StackDepth(writer,1);
				writer.WriteStartElement("entry");
				LineBreak(writer);

				WriteAtomContent(writer,"title",channel.title,true,2);

				StackDepth(writer,2);
				writer.WriteStartElement("link");
				writer.WriteAttributeString("rel","alternate");
				writer.WriteAttributeString("type","text/html");
				if (channel.link != null && channel.link != "") writer.WriteAttributeString("href",channel.link);
					else writer.WriteAttributeString("href",solution.baseurl);
				writer.WriteEndElement();

				WriteAtomContent(writer,"content",solution.emptycontent,false,2);
				WriteString(writer,"id",channel.emptycontentguid,2);
					
				WriteString(writer,"modified",SpecW3CDateTime.GetString(channel.emptycontentdate,true),2);
				WriteString(writer,"issued",SpecW3CDateTime.GetString(channel.emptycontentdate,true,true),2);
				StackDepth(writer,1);
				writer.WriteEndElement();

				LineBreak(writer);
			}

			// Closes the feed root opened at the top.
			writer.WriteEndElement();

			writer.WriteEndDocument();
			writer.Close();

			return true;
		}

		/// <summary>
		/// Writes an RSS 1.0 (RDF) feed. The channel element holds an rdf:Seq of resource
		/// references, and the item elements follow as siblings of channel under rdf:RDF. The
		/// entries are walked twice with the same limit and draft rules, so the sequence and the
		/// items list the same guids in the same order.
		/// </summary>
		public static bool GenerateRSS1(Solution solution, TreeNode channelnode, fProgress progress)
		{

			Channel channel = (Channel) channelnode.Tag;

			if (channel.draft) 
			{
				progress.Action("Skiping Draft Channel \""+channel.title+"\"");
				return true;
			}

			XmlTextWriter writer = GetChannelWriter(solution,channel,"rdf");
			if (writer == null) return false;

			progress.Action("Writing RSS 1 Feed of \""+channel.title+"\"");

			writer.WriteStartElement("rdf:RDF");
			writer.WriteAttributeString("xmlns:rdf","http://www.w3.org/1999/02/22-rdf-syntax-ns#");
			writer.WriteAttributeString("xmlns:dc","http://purl.org/dc/elements/1.1/");
			writer.WriteAttributeString("xmlns:content","http://purl.org/rss/1.0/modules/content/");
			writer.WriteAttributeString("xmlns:admin","http://webns.net/mvcb/");
			writer.WriteAttributeString("xmlns","http://purl.org/rss/1.0/");
			LineBreak(writer);

			StackDepth(writer,1);
			writer.WriteStartElement("channel");
			// The channel is identified by its guid, and each item's rdf:about must match an
			// rdf:li resource in the sequence below.
			writer.WriteAttributeString("rdf:about",channel.guid);
			LineBreak(writer);

			WriteString(writer,"title",channel.title,2);
			if (channel.link != null && channel.link != "") WriteString(writer,"link",channel.link,2);
				else WriteString(writer,"link",solution.baseurl,2);
			WriteString(writer,"description",channel.description,2);

			string modified = SpecW3CDateTime.GetString(channel.date);
			if (modified == null || modified == "") modified = SpecW3CDateTime.GetString(DateTime.Now);
			WriteString(writer,"dc:date",modified,2);

			// dc:creator takes "name (email)" when both are set and either alone otherwise; with
			// neither, it is omitted.
			if ((solution.name != null && solution.name != "") || (solution.email != null && solution.email != ""))
			{
				if (solution.name == null || solution.name == "") WriteString(writer,"dc:creator",solution.email,2);
					else if (solution.email == null || solution.email == "") WriteString(writer,"dc:creator",solution.name,2);
					else WriteString(writer,"dc:creator",solution.name+" ("+solution.email+")",2);
			}

			if (channel.language > 0) WriteString(writer,"dc:language",SpecNSLangTags.tags[channel.language],2);
				else if (solution.language > 0) WriteString(writer,"dc:language",SpecNSLangTags.tags[solution.language],2);

			WriteString(writer,"dc:rights",solution.copyright,2);

			StackDepth(writer,2);
			writer.WriteStartElement("admin:generatorAgent");
			writer.WriteAttributeString("rdf:resource","http://www.feedcraft.example/products/syndicationstudio2004/");
			writer.WriteEndElement();
			LineBreak(writer);

			int itemcount = 0;
			bool hasnondraftitems = false;

			// First pass: only rdf:li references are written, with no progress messages; progress
			// is reported in the second pass.
			StackDepth(writer,2);
			writer.WriteStartElement("items");
			LineBreak(writer);

			StackDepth(writer,3);
			writer.WriteStartElement("rdf:Seq");
			LineBreak(writer);

			foreach (TreeNode entrynode in channelnode.Nodes)
			{
				Entry entry = (Entry) entrynode.Tag;

				if (!entry.draft)
				{
					itemcount++;
					// Here the flag is set before the limit check, unlike in GenerateAtom.
					hasnondraftitems = true;
					if (itemcount > solution.entrylimit) break;

					StackDepth(writer,4);
					writer.WriteStartElement("rdf:li");
					writer.WriteAttributeString("rdf:resource",entry.guid);
					writer.WriteEndElement();
					LineBreak(writer);
				}
			}

			// The placeholder reference uses emptycontentguid, which the placeholder item written
			// after the channel also carries as its rdf:about.
			if (!hasnondraftitems)
			{
				StackDepth(writer,4);
				writer.WriteStartElement("rdf:li");
				writer.WriteAttributeString("rdf:resource",channel.emptycontentguid);
				writer.WriteEndElement();
				LineBreak(writer);
			}

			StackDepth(writer,3);
			writer.WriteEndElement();
			LineBreak(writer);

			StackDepth(writer,2);
			writer.WriteEndElement();
			LineBreak(writer);

			StackDepth(writer,1);
			writer.WriteEndElement();
			LineBreak(writer);

			// now write the actual entries

			itemcount = 0;
			// Second pass writes the items themselves; itemcount was reset so the same entrylimit
			// cut-off applies as in the first pass.
			if (!hasnondraftitems)
			{
				StackDepth(writer,1);
				writer.WriteStartElement("item");
				writer.WriteAttributeString("rdf:about",channel.emptycontentguid);
				LineBreak(writer);

				WriteString(writer,"title",channel.title,2);
				if (channel.link != null && channel.link != "") WriteString(writer,"link",channel.link,2);
					else WriteString(writer,"link",solution.baseurl,2);
				WriteString(writer,"content:encoded",solution.emptycontent,2);
			
				StackDepth(writer,1);
				writer.WriteEndElement();
				LineBreak(writer);
			}
			else
			{
				foreach (TreeNode entrynode in channelnode.Nodes)
				{
					Entry entry = (Entry) entrynode.Tag;

					if (!entry.draft)
					{
						itemcount++;
						if (itemcount > solution.entrylimit) break;

						progress.Action("Writing RSS 1 Item \""+entry.title+"\"");

						StackDepth(writer,1);
						writer.WriteStartElement("item");
						writer.WriteAttributeString("rdf:about",entry.guid);
						LineBreak(writer);

						WriteString(writer,"title",entry.title,2);
						if (entry.link != null && entry.link != "") WriteString(writer,"link",entry.link,2);
							else if (channel.link != null && channel.link != "") WriteString(writer,"link",channel.link,2);
							else WriteString(writer,"link",solution.baseurl,2);
						WriteString(writer,"content:encoded",entry.content,2);

						// A missing entry date falls back to the current time, so every item has a
						// dc:date.
						string date = SpecW3CDateTime.GetString(entry.date);
						if (date == null || date == "") date = SpecW3CDateTime.GetString(DateTime.Now);
						WriteString(writer,"dc:date",date,2);

						if ((entry.authorname != null && entry.authorname != "") 
							|| (entry.authoremail != null && entry.authoremail != ""))
						{
							if (entry.authorname == null || entry.authorname == "") WriteString(writer,"dc:creator",entry.authoremail,2);
								else if (entry.authoremail == null || entry.authoremail == "") WriteString(writer,"dc:creator",entry.authorname,2);
								else WriteString(writer,"dc:creator",entry.authorname+" ("+entry.authoremail+")",2);
						}

						// Category maps to dc:subject and is dropped when empty.
						WriteString(writer,"dc:subject",entry.category,2);
			
						StackDepth(writer,1);
						writer.WriteEndElement();
						LineBreak(writer);
					}
					else
					{
						progress.Action("Skipping Draft Item \""+entry.title+"\"");
					}
				}
			}

			// Closes rdf:RDF; the channel element was already closed before the items.
			writer.WriteEndElement();

			writer.WriteEndDocument();
			writer.Close();

			return true;
		}


		/// <summary>
		/// Writes an RSS 2.0 feed, with items nested inside channel. Dates use SpecRFC822, and the
		/// same draft, limit and placeholder rules as the other formats apply.
		/// </summary>
		public static bool GenerateRSS2(Solution solution, TreeNode channelnode, fProgress progress)
		{

			Channel channel = (Channel) channelnode.Tag;

			if (channel.draft) 
			{
				progress.Action("Skiping Draft Channel \""+channel.title+"\"");
				return true;
			}

			XmlTextWriter writer = GetChannelWriter(solution,channel,"rss");
			if (writer == null) return false;

			progress.Action("Writing RSS 2 Feed of \""+channel.title+"\"");

			writer.WriteStartElement("rss");
			writer.WriteAttributeString("version","2.0");
			LineBreak(writer);

			StackDepth(writer,1);
			writer.WriteStartElement("channel");
			LineBreak(writer);

			WriteString(writer,"title",channel.title,2);
			if (channel.link != null && channel.link != "") WriteString(writer,"link",channel.link,2);
				else WriteString(writer,"link",solution.baseurl,2);
			WriteString(writer,"description",channel.description,2);

			string modified = SpecRFC822.GetString(channel.date);
			if (modified == null || modified == "") modified = SpecRFC822.GetString(DateTime.Now);
			WriteString(writer,"pubDate",modified,2);

			// managingEditor needs an email and uses the "email (name)" order, the reverse of
			// dc:creator in RSS 1.
			if (solution.email != null && solution.email != "") 
			{
				if (solution.name != null && solution.name != "") WriteString(writer,"managingEditor",solution.email+" ("+solution.name+")",2);
					else WriteString(writer,"managingEditor",solution.email,2);
			}

			if (channel.language > 0) WriteString(writer,"language",SpecNSLangTags.tags[channel.language],2);
				else if (solution.language > 0) WriteString(writer,"language",SpecNSLangTags.tags[solution.language],2);

			WriteString(writer,"copyright",solution.copyright,2);

			WriteString(writer,"generator","Feedcraft Syndication Studio 2004",2);

			int itemcount = 0;
			bool hasnondraftitems = false;

			foreach (TreeNode entrynode in channelnode.Nodes)
			{
				Entry entry = (Entry) entrynode.Tag;

				if (!entry.draft)
				{
					hasnondraftitems = true;

					itemcount++;
					if (itemcount > solution.entrylimit) break;

					progress.Action("Writing RSS 2 Item \""+entry.title+"\"");

					StackDepth(writer,2);
					writer.WriteStartElement("item");
					LineBreak(writer);

					WriteString(writer,"title",entry.title,3);
					if (entry.link != null && entry.link != "") WriteString(writer,"link",entry.link,3);
						else if (channel.link != null && channel.link != "") WriteString(writer,"link",channel.link,3);
						else WriteString(writer,"link",solution.baseurl,3);
					WriteString(writer,"description",entry.content,3);
					WriteString(writer,"pubDate",SpecRFC822.GetString(entry.date),3);

					// The item author follows the same rule: it is written only with an email, and
					// the name is appended in parentheses.
					if (entry.authoremail != null && entry.authoremail != "")
					{
						if (entry.authorname != null && entry.authorname != "") WriteString(writer,"author",entry.authoremail+" ("+entry.authorname+")",3);
							else WriteString(writer,"author",entry.authoremail,3);
					}
					
					// isPermaLink="false" tells readers that the guid is only an identifier, not
					// the item's address.
					StackDepth(writer,3);
					writer.WriteStartElement("guid");
					writer.WriteAttributeString("isPermaLink","false");
					writer.WriteString(entry.guid);
					writer.WriteEndElement();
					LineBreak(writer);

					WriteString(writer,"category",entry.category,3);
			
					StackDepth(writer,2);
					writer.WriteEndElement();
					LineBreak(writer);
				}
				else
				{
					progress.Action("Skipping Draft Item \""+entry.title+"\"");
				}
			}

			if (!hasnondraftitems)
			{
				StackDepth(writer,2);
				writer.WriteStartElement("item");
				LineBreak(writer);
				WriteString(writer,"title",channel.title,3);
				// Uses channel.link with no base URL fallback; WriteString drops the element if
				// the link is empty.
				WriteString(writer,"link",channel.link,3);
				WriteString(writer,"description",solution.emptycontent,3);
				StackDepth(writer,3);
				writer.WriteStartElement("guid");
				writer.WriteAttributeString("isPermaLink","false");
				writer.WriteString(channel.emptycontentguid);
				writer.WriteEndElement();
				LineBreak(writer);
				StackDepth(writer,2);
				writer.WriteEndElement();
				LineBreak(writer);
			}

			StackDepth(writer,1);
			writer.WriteEndElement();
			LineBreak(writer);

			// Closes rss; channel was closed just above.
			writer.WriteEndElement();

			writer.WriteEndDocument();
			writer.Close();

			return true;
		}

		/// <summary>
		/// A null format means every enabled format is listed in one file.
		/// </summary>
		public static bool GenerateOPML(TreeNode solutionnode)
		{
			return GenerateOPML(solutionnode,null);
		}

		public static bool GenerateOPML(TreeNode solutionnode, string format)
		{
			Solution solution = (Solution) solutionnode.Tag;

			// The name is the solution title, with null treated as empty, made file-safe, with
			// spaces removed and lowercased, plus "-format" when a format is given. Example: "My
			// Feeds" with "rss" gives "myfeeds-rss.opml" if MakeFileSafe leaves the title
			// unchanged.
			string filename = solution.outputpath+(solution.outputpath.Substring(solution.outputpath.Length-1) == "\\" ? "" : "\\")+fMain.MakeFileSafe(solution.title == null ? "" : solution.title).Replace(" ","").ToLower()+(format != null ? "-"+format : "")+".opml";

			XmlTextWriter writer = null;
			// Unlike GetChannelWriter, any failure here returns false at once, so a half-opened
			// writer is never used.
			try
			{
				writer = new XmlTextWriter(filename,Encoding.UTF8);
				ftp.LocalFiles.Add(filename);
				writer.WriteStartDocument();
				LineBreak(writer);
				writer.WriteComment("Generated by Syndication Studio 2004 Solution Publisher - www.feedcraft.example");
				LineBreak(writer);
			}
			catch
			{
				return false;
			}

			writer.WriteStartElement("opml");
			writer.WriteAttributeString("version","1.0");
			LineBreak(writer);

			StackDepth(writer,1);
			writer.WriteStartElement("head");
			LineBreak(writer);
			WriteString(writer,"title",solution.title,2);
			WriteString(writer,"ownerName",solution.name,2);
			WriteString(writer,"ownerEmail",solution.email,2);
			StackDepth(writer,1);
			writer.WriteEndElement();
			LineBreak(writer);

			StackDepth(writer,1);
			writer.WriteStartElement("body");
			LineBreak(writer);

			// Each xmlUrl is the base URL, a "/" if it lacks one, and the feed's file name. With no
			// base URL the address is the bare file name.
			string feedbase = solution.baseurl == null || solution.baseurl == "" || solution.baseurl.EndsWith("/") ? solution.baseurl : solution.baseurl+"/";

			// Draft channels are left out, which matches the generators writing no file for them.
			foreach (TreeNode channelnode in solutionnode.Nodes)
			{
				Channel channel = (Channel) channelnode.Tag;

				if (!channel.draft)
				{

					if (solution.generateatom)
					{
						if (format == null || format == "atom") 
						{
							StackDepth(writer,2);
							writer.WriteStartElement("outline");
							writer.WriteAttributeString("text",channel.title);
							writer.WriteAttributeString("type","atom");
							writer.WriteAttributeString("title",channel.title);
							writer.WriteAttributeString("description",channel.description);

							// The file part repeats the naming rule of GetChannelWriter, so each
							// xmlUrl points at the name the feed was saved and uploaded under.
							writer.WriteAttributeString("xmlUrl",feedbase+fMain.MakeFileSafe(channel.title).Replace(" ","").ToLower()+".atom");

							writer.WriteAttributeString("htmlUrl",channel.link);
							writer.WriteEndElement();
							LineBreak(writer);
						}
					}

					if (solution.generaterss1)
					{
						if (format == null || format == "rdf") 
						{
							StackDepth(writer,2);
							writer.WriteStartElement("outline");
							writer.WriteAttributeString("text",channel.title);
							writer.WriteAttributeString("type","rss");
							// RSS 1 and RSS 2 outlines share type "rss" and differ only in
							// version, "RSS" versus "RSS2".
							writer.WriteAttributeString("version","RSS");
							writer.WriteAttributeString("title",channel.title);
							writer.WriteAttributeString("description",channel.description);
							writer.WriteAttributeString("xmlUrl",feedbase+fMain.MakeFileSafe(channel.title).Replace(" ","").ToLower()+".rdf");
							writer.WriteAttributeString("htmlUrl",channel.link);
							writer.WriteEndElement();
							LineBreak(writer);
						}
					}

					if (solution.generaterss2)
					{
						if (format == null || format == "rss") 
						{
							StackDepth(writer,2);
							writer.WriteStartElement("outline");
							writer.WriteAttributeString("text",channel.title);
							writer.WriteAttributeString("type","rss");
							writer.WriteAttributeString("version","RSS2");
							writer.WriteAttributeString("title",channel.title);
							writer.WriteAttributeString("description",channel.description);
							writer.WriteAttributeString("xmlUrl",feedbase+fMain.MakeFileSafe(channel.title).Replace(" ","").ToLower()+".rss");
							writer.WriteAttributeString("htmlUrl",channel.link);
							writer.WriteEndElement();
							LineBreak(writer);
						}
					}

					// A blank line separates each channel's group of outlines.
					LineBreak(writer);
				}
			}

			StackDepth(writer,1);
			writer.WriteEndElement();
			LineBreak(writer);

			writer.WriteEndElement();

			writer.WriteEndDocument();
			writer.Close();

			return true;
		}

		/// <summary>
		/// Indents by two spaces per level, so depth 2 writes four spaces. WriteWhitespace keeps
		/// the indentation as whitespace rather than as text content.
		/// </summary>
		public static void StackDepth(XmlTextWriter writer, int depth)
		{
			for (int i=0;i<depth;i++)
			{
				writer.WriteWhitespace("  ");
			}
		}

		/// <summary>
		/// Writes a Windows line ending as whitespace between elements.
		/// </summary>
		public static void LineBreak(XmlTextWriter writer)
		{
			writer.WriteWhitespace("\r\n");
		}

		/// <summary>
		/// Null or empty values produce nothing at all, with no indentation and no empty element,
		/// so optional fields simply vanish. WriteElementString escapes the value.
		/// </summary>
		public static void WriteString(XmlTextWriter writer, string name, string value, int depth)
		{
			if (value != null && value != "") 
			{
				StackDepth(writer,depth);
				writer.WriteElementString(name,value);
				LineBreak(writer);
			}
		}

		/// <summary>
		/// Omitted entirely when content is empty. For plain text the mode attribute comes from
		/// fMain.AtomMode and is left out if that returns nothing. Otherwise the element is marked
		/// text/html and escaped, and WriteString escapes any markup in the content.
		/// </summary>
		public static void WriteAtomContent(XmlTextWriter writer, string name, string content, bool plain, int depth)
		{
			if (content != null && content != "") 
			{
				StackDepth(writer,depth);
				writer.WriteStartElement(name);
				if (plain) 
				{
					string mode = fMain.AtomMode(content);
					if (mode != null && mode != "") 
					{
						writer.WriteAttributeString("mode",fMain.AtomMode(content));
					}
				}
				else 
				{
					writer.WriteAttributeString("type","text/html");
					writer.WriteAttributeString("mode","escaped");
				}

				writer.WriteString(content);
				writer.WriteEndElement();
				LineBreak(writer);
			}
		}

	}
}

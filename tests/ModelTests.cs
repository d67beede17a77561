/*
 * Checks that property-grid display names set and read the lower-level fields behind them: an
 * outline's Format against its type and version, a content construct's Mode against its stored
 * mode, and the content converter's choice of escaped mode for typed text.
 */
using System.Text;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// The display names the property grid maps onto stored feed values.
	/// </summary>
	public class ModelTests
	{
		[Fact]
		public void OutlineFormatMapsToTypeAndVersion()
		{
			OPMLOutline o = new OPMLOutline();
			o.Format = "RSS 1";
			Assert.Equal("rss", o.type);
			Assert.Equal("RSS", o.version);
			o.Format = "RSS 2";
			Assert.Equal("RSS2", o.version);
			o.Format = "Atom";
			Assert.Equal("atom", o.type);
			Assert.Null(o.version);
			// Version 0.91 matches no named format, so reading falls back to the non-specific RSS
			// name. An unknown name clears the type.
			o.version = "0.91";
			o.type = "rss";
			Assert.Equal("RSS (Non-specific version)", o.Format);
			o.Format = "Gopher";
			Assert.Null(o.type);
			Assert.Equal("No format specified", o.Format);
		}

		[Fact]
		public void ContentModeMapsDisplayNamesToStoredForm()
		{
			AtomContentConstruct c = new AtomContentConstruct();
			Assert.Equal("No mode specified", c.Mode);
			c.Mode = "Base 64";
			Assert.Equal("base64", c.mode);
			Assert.Equal("Base 64", c.Mode);
			c.Mode = "No mode specified";
			Assert.Null(c.mode);
		}

		[Fact]
		public void TypedContentIsFlaggedEscapedOnlyWhenItHoldsMarkup()
		{
			AtomContentConstructConverter converter = new AtomContentConstructConverter();
			// Text containing a tag is marked escaped, while plain words get no mode.
			AtomContentConstruct markup = (AtomContentConstruct)converter.ConvertFrom(null, null, "a <b>bold</b> word");
			AtomContentConstruct plain = (AtomContentConstruct)converter.ConvertFrom(null, null, "plain words");
			Assert.Equal("escaped", markup.mode);
			Assert.Null(plain.mode);
			Assert.Equal("a <b>bold</b> word", converter.ConvertTo(null, null, markup, typeof(string)));
			markup.mode = "base64";
			// Once the mode is base64, the converter shows a placeholder instead of the text.
			Assert.StartsWith("(Encoded File Data", (string)converter.ConvertTo(null, null, markup, typeof(string)));
		}
	}
}

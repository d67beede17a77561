/*
 * Checks the date and language rules the feeds use. RFC 822 and W3C dates must read back to the
 * same instant whatever the thread's culture. Zone names read as their offsets, an unset date is
 * DateTime.MinValue, and text that is not a date throws. Language names and tags are looked up by
 * a shared index.
 */
using System;
using System.Globalization;
using System.Threading;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// The date and language rules every feed is read and written with.
	/// </summary>
	public class SpecTests
	{
		[Fact]
		public void RFC822WrittenDateReadsBackToTheSameInstant()
		{
			DateTime date = new DateTime(2004, 3, 5, 14, 30, 15, DateTimeKind.Local);
			string text = SpecRFC822.GetString(date);
			// The day name and the local offset depend on the machine's zone, so only their shape
			// is matched.
			Assert.Matches(@"^\w{3}, 05 Mar 2004 14:30:15 [+-]\d{4}$", text);
			Assert.Equal(date, SpecRFC822.GetDateTime(text));
		}

		[Fact]
		public void DatesAreWrittenAndReadTheSameWhateverTheCulture()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// Finnish day and month names differ from the English ones the formats need, so a
			// culture-dependent format would show up here.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("fi-FI");
			try
			{
				DateTime date = new DateTime(2004, 3, 5, 14, 30, 15, DateTimeKind.Local);
				string text = SpecRFC822.GetString(date);
				Assert.Matches(@"^Fri, 05 Mar 2004 14:30:15 [+-]\d{4}$", text);
				Assert.Equal(date, SpecRFC822.GetDateTime(text));
				text = SpecW3CDateTime.GetString(date);
				Assert.Matches(@"^2004-03-05T14:30:15[+-]\d\d:\d\d$", text);
				Assert.Equal(date, SpecW3CDateTime.GetDateTime(text));
			}
			finally
			{
				// The culture is put back even on failure, so later tests on this thread are not
				// run under Finnish.
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void RFC822ZoneNamesAreReadAsTheirOffsets()
		{
			DateTime gmt = SpecRFC822.GetDateTime("Sat, 07 Sep 2002 09:00:00 GMT");
			// EST is five hours behind GMT, so 04:00 EST is the same instant as 09:00 GMT.
			DateTime est = SpecRFC822.GetDateTime("Sat, 07 Sep 2002 04:00:00 EST");
			// The day name and the seconds can be left out and the text still parses.
			DateTime numeric = SpecRFC822.GetDateTime("07 Sep 2002 09:00 +0000");
			Assert.Equal(new DateTime(2002, 9, 7, 9, 0, 0, DateTimeKind.Utc), gmt.ToUniversalTime());
			Assert.Equal(gmt, est);
			Assert.Equal(gmt, numeric);
		}

		[Fact]
		public void RFC822UnsetDateIsNullBothWaysAndBadTextThrows()
		{
			// DateTime.MinValue marks an unset date: it writes as null, and null or empty text
			// reads back as it.
			Assert.Null(SpecRFC822.GetString(DateTime.MinValue));
			Assert.Equal(DateTime.MinValue, SpecRFC822.GetDateTime(null));
			Assert.Equal(DateTime.MinValue, SpecRFC822.GetDateTime(""));
			// xUnit's Assert.Throws needs the exact type, so bad text raises a plain Exception.
			Assert.Throws<Exception>(() => SpecRFC822.GetDateTime("yesterday"));
		}

		[Fact]
		public void W3CUniversalDateEndsInZAndReadsBack()
		{
			// The date is built in UTC and converted to local time, so the universal form reads
			// 14:30:15 with a Z.
			DateTime date = new DateTime(2004, 3, 5, 14, 30, 15, DateTimeKind.Utc).ToLocalTime();
			Assert.Equal("2004-03-05T14:30:15Z", SpecW3CDateTime.GetString(date, true));
			Assert.Equal(date, SpecW3CDateTime.GetDateTime("2004-03-05T14:30:15Z"));
			// The default form, with a numeric offset, also reads back to the same instant.
			Assert.Equal(date, SpecW3CDateTime.GetDateTime(SpecW3CDateTime.GetString(date)));
		}

		[Fact]
		public void W3CDateWithoutZoneReadsOnlyWhenRelaxedAsUniversalTime()
		{
			// With these arguments the written text carries no zone at all.
			string text = SpecW3CDateTime.GetString(new DateTime(2004, 3, 5, 14, 30, 15), false, true);
			Assert.Equal("2004-03-05T14:30:15", text);
			// A zoneless date is rejected by default; with the relaxed flag it is read as UTC, so
			// converting back gives 14:30:15.
			Assert.Throws<Exception>(() => SpecW3CDateTime.GetDateTime(text));
			Assert.Equal(new DateTime(2004, 3, 5, 14, 30, 15), SpecW3CDateTime.GetDateTime(text, true).ToUniversalTime());
		}

		[Fact]
		public void W3CUnsetDateIsNullBothWays()
		{
			// An unset date writes as null whatever flags are passed.
			Assert.Null(SpecW3CDateTime.GetString(DateTime.MinValue, true, true));
			Assert.Equal(DateTime.MinValue, SpecW3CDateTime.GetDateTime(null));
			Assert.Equal(DateTime.MinValue, SpecW3CDateTime.GetDateTime("", true));
		}

		[Fact]
		public void LanguageNamesAndTagsShareTheirIndex()
		{
			// Names and tags are parallel arrays, so one index from either lookup reaches both.
			int id = SpecNSLangTags.GetIDFromName("English (United Kingdom)");
			Assert.Equal("en-gb", SpecNSLangTags.tags[id]);
			Assert.Equal(id, SpecNSLangTags.GetIDFromTag("en-gb"));
			// Index 0 is returned for anything unknown; the tag lookup is case-sensitive, so
			// upper-case EN-GB also gives 0.
			Assert.Equal(0, SpecNSLangTags.GetIDFromName("Klingon"));
			Assert.Equal(0, SpecNSLangTags.GetIDFromTag("EN-GB"));
			Assert.Equal(SpecNSLangTags.GetIDFromName("Albanian"), SpecNSLangTags.GetIDFromTag("sq"));
			Assert.Equal(SpecNSLangTags.GetIDFromName("Estonian"), SpecNSLangTags.GetIDFromTag("et"));
			// A null tag gives index 0, whose name is "None Specified".
			Assert.Equal("None Specified", SpecNSLangTags.names[SpecNSLangTags.GetIDFromTag(null)]);
		}
	}
}

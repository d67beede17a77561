/*
 * Holds the small helper types that sit between the feed data and the editing UI. Two plain string
 * holders, one for a source link and one for a text input area, each carry a type converter. The
 * converter lets a property grid show them as expandable rows with a fixed field order. A language
 * table maps display names to language tags by shared index. Two static date helpers write and
 * read RFC 822 and W3C date strings, and both use DateTime.MinValue as the "no date" value that
 * stands for a null or empty string.
 */
using System;
using System.ComponentModel;
using System.Globalization;


namespace Syndication_Studio
{

  #region RSS Source classes (for permaSource tags)

  /// <summary>
  /// The converter attribute makes a property grid show this as one row that expands into Name and
  /// URL; the collapsed row's text and any typed-in edit both go through RSS2SourceConverter.
  /// </summary>
  [TypeConverter(typeof(RSS2SourceConverter))]
  [DefaultPropertyAttribute("Name")]
  public class RSS2Source
  {
    /// <summary>
    /// The public fields and the properties below share storage; the converter reads and writes
    /// these fields directly rather than going through the properties.
    /// </summary>
    public string name;
    public string url;

    [DescriptionAttribute("This is the name of the RSS feed or channel that the entry or item came from, derived from its Title.")]
    [DefaultValueAttribute(null)]
    public string Name
    {
      get { return this.name;}
      set { this.name=value;}
    }

    [DescriptionAttribute("This links to the XMLization (feed or channel) of the source.")]
    [DefaultValueAttribute(null)]
    public string URL
    {
      get { return this.url;}
      set { this.url=value;}
    }

    /// <summary>
    /// Every field is a string, and strings are immutable, so this shallow copy already gives a
    /// copy whose later edits don't reach the original.
    /// </summary>
    public RSS2Source Clone()
    {
      return (RSS2Source)(this.MemberwiseClone());
    }
  }

  public class RSS2SourceConverter : ExpandableObjectConverter 
  {
    public override object ConvertTo(ITypeDescriptorContext context,System.Globalization.CultureInfo culture,object value,Type destinationType)
    {
      // Only string output for an RSS2Source is handled here: the collapsed row shows the name
      // alone, without the URL; every other conversion falls to ExpandableObjectConverter.
      if (destinationType == typeof(string) && value is RSS2Source)
      {
        RSS2Source RSSSource = (RSS2Source)value;

        return RSSSource.name;
      }
      return base.ConvertTo(context,culture,value,destinationType);
    }
    public override bool CanConvertFrom(ITypeDescriptorContext context,Type sourceType)
    {
      // Accepting strings lets the user type straight into the collapsed row; ConvertFrom then
      // turns that text into a source.
      if (sourceType == typeof(string)) 
      {
        return true;
      }
      return base.CanConvertFrom(context,sourceType);
    }
    public override object ConvertFrom(ITypeDescriptorContext context,System.Globalization.CultureInfo culture,object value) 
    {

      // A new object is built rather than editing the existing one, so typing a name into the
      // collapsed row leaves the source with an empty URL whatever it held before.
      RSS2Source RSSSource = new RSS2Source();
      RSSSource.name = (string)value;
      RSSSource.url = "";
      return RSSSource;
    }
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,object value,System.Attribute[] attributes) 
    {
      // Sorting with an explicit name list fixes the expanded rows to Name then URL instead of
      // leaving the order to the default sort.
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
      return (pdc.Sort(new string[] { "Name", "URL" }));
    }
  }

  #endregion RSS Source classes (for permaSource tags)

  #region RSS Text Input classes

  /// <summary>
  /// Expandable in a property grid like RSS2Source, but the collapsed row only shows a fixed hint
  /// and no string-to-object conversion is offered, so it is edited only through its four sub-rows.
  /// </summary>
  [TypeConverter(typeof(RSS2TextInputConverter))]
  public class RSS2TextInput
  {
    public string title;
    public string description;
    public string name;
    public string link;

    [DescriptionAttribute("The label of the Submit button in the text input area. Although Syndication Studio will allow you to leave this unspecified, the documentation for RSS 2 requires it IF you are including text input functionality.")]
    [DefaultValueAttribute(null)]
    public string Text
    {
      // The Text property stores into the title field, so code that reads the fields finds the
      // button label under title.
      get { return this.title;}
      set { this.title=value;}
    }

    [DescriptionAttribute("This explains the text input area. Although Syndication Studio will allow you to leave this unspecified, the documentation for RSS 2 requires it IF you are including text input functionality.")]
    [DefaultValueAttribute(null)]
    public string Description
    {
      get { return this.description;}
      set { this.description=value;}
    }

    [DescriptionAttribute("This is the name of the text object in the text input area. Although Syndication Studio will allow you to leave this unspecified, the documentation for RSS 2 requires it IF you are including text input functionality.")]
    [DefaultValueAttribute(null)]
    public string Name
    {
      get { return this.name;}
      set { this.name=value;}
    }

    [DescriptionAttribute("This is the URL of the CGI script that processes text input requests. Although Syndication Studio will allow you to leave this unspecified, the documentation for RSS 2 requires it IF you are including text input functionality.")]
    [DefaultValueAttribute(null)]
    public string Link
    {
      get { return this.link;}
      set { this.link=value;}
    }

    /// <summary>
    /// All fields are strings, so this shallow copy is enough to detach the copy from the original.
    /// </summary>
    public RSS2TextInput Clone()
    {
      return (RSS2TextInput)(this.MemberwiseClone());
    }
  }

  public class RSS2TextInputConverter : ExpandableObjectConverter 
  {
    public override object ConvertTo(ITypeDescriptorContext context,System.Globalization.CultureInfo culture,object value,Type destinationType)
    {
      if (destinationType == typeof(string) && value is RSS2TextInput)
      {
        // The row text is the same whatever the fields hold, even when all four are null.
        return "(Expand this item to edit it)";
      }
      return base.ConvertTo(context,culture,value,destinationType);
    }
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,object value,System.Attribute[] attributes) 
    {
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
      // The listed order puts Text first and follows the order of the properties above, not
      // alphabetical order.
      return (pdc.Sort(new string[] { "Text", "Description", "Name", "Link" }));
    }
  }

  #endregion RSS Text Input classes

  #region Specification support classes

  /// <summary>
  /// Names and tags are read as parallel arrays: the same index gives a display name and its tag,
  /// e.g. index 26 is "English (United States)" in names and "en-us" in tags. Index 0 pairs "None
  /// Specified" with null, meaning no language. Any new entry must go into both arrays at the same
  /// position, or every later index pairs the wrong name and tag.
  /// </summary>
  public class SpecNSLangTags
  {
    public static string[] names=
                                  {"None Specified",
                                    "Afrikaans",
                                    "Albanian",
                                    "Basque",
                                    "Belarusian",
                                    "Bulgarian",
                                    "Catalan",
                                    "Chinese (Simplified)",
                                    "Chinese (Traditional)",
                                    "Croatian",
                                    "Czech",
                                    "Danish",
                                    "Dutch",
                                    "Dutch (Belgium)",
                                    "Dutch (Netherlands)",
                                    "English",
                                    "English (Australia)",
                                    "English (Belize)",
                                    "English (Canada)",
                                    "English (Ireland)",
                                    "English (Jamaica)",
                                    "English (New Zealand)",
                                    "English (Phillipines)",
                                    "English (South Africa)",
                                    "English (Trinidad)",
                                    "English (United Kingdom)",
                                    "English (United States)",
                                    "English (Zimbabwe)",
                                    "Estonian",
                                    "Faeroese",
                                    "Finnish",
                                    "French",
                                    "French (Belgium)",
                                    "French (Canada)",
                                    "French (France)",
                                    "French (Luxembourg)",
                                    "French (Monaco)",
                                    "French (Switzerland)",
                                    "Galician",
                                    "Gaelic",
                                    "German",
                                    "German (Austria)",
                                    "German (Germany)",
                                    "German (Liechtenstein)",
                                    "German (Luxembourg)",
                                    "German (Switzerland)",
                                    "Greek",
                                    "Hawaiian",
                                    "Hungarian",
                                    "Icelandic",
                                    "Indonesian",
                                    "Irish",
                                    "Italian",
                                    "Italian (Italy)",
                                    "Italian (Switzerland)",
                                    "Japanese",
                                    "Korean",
                                    "Macedonian",
                                    "Norwegian",
                                    "Polish",
                                    "Portuguese",
                                    "Portuguese (Brazil)",
                                    "Portuguese (Portugal)",
                                    "Romanian",
                                    "Romanian (Moldova)",
                                    "Romanian (Romania)",
                                    "Russian",
                                    "Russian (Moldova)",
                                    "Russian (Russia)",
                                    "Serbian",
                                    "Slovak",
                                    "Slovenian",
                                    "Spanish",
                                    "Spanish (Argentina)",
                                    "Spanish (Bolivia)",
                                    "Spanish (Chile)",
                                    "Spanish (Colombia)",
                                    "Spanish (Costa Rica)",
                                    "Spanish (Dominican Republic)",
                                    "Spanish (Ecuador)",
                                    "Spanish (El Salvador)",
                                    "Spanish (Guatemala)",
                                    "Spanish (Honduras)",
                                    "Spanish (Mexico)",
                                    "Spanish (Nicaragua)",
                                    "Spanish (Panama)",
                                    "Spanish (Paraguay)",
                                    "Spanish (Peru)",
                                    "Spanish (Puerto Rico)",
                                    "Spanish (Spain)",
                                    "Spanish (Uruguay)",
                                    "Spanish (Venezuela)",
                                    "Swedish",
                                    "Swedish (Finland)",
                                    "Swedish (Sweden)",
                                    "Turkish",
                                    "Ukranian"
                                  };
    public static string[] tags=
                                 {null,
                                   "af",
                                   "sq",
                                   "eu",
                                   "be",
                                   "bg",
                                   "ca",
                                   "zh-cn",
                                   "zh-tw",
                                   "hr",
                                   "cs",
                                   "da",
                                   "nl",
                                   "nl-be",
                                   "nl-nl",
                                   "en",
                                   "en-au",
                                   "en-bz",
                                   "en-ca",
                                   "en-ie",
                                   "en-jm",
                                   "en-nz",
                                   "en-ph",
                                   "en-za",
                                   "en-tt",
                                   "en-gb",
                                   "en-us",
                                   "en-zw",
                                   "et",
                                   "fo",
                                   "fi",
                                   "fr",
                                   "fr-be",
                                   "fr-ca",
                                   "fr-fr",
                                   "fr-lu",
                                   "fr-mc",
                                   "fr-ch",
                                   "gl",
                                   "gd",
                                   "de",
                                   "de-at",
                                   "de-de",
                                   "de-li",
                                   "de-lu",
                                   "de-ch",
                                   "el",
                                   "haw",
                                   "hu",
                                   "is",
                                   "in",
                                   "ga",
                                   "it",
                                   "it-it",
                                   "it-ch",
                                   "ja",
                                   "ko",
                                   "mk",
                                   "no",
                                   "pl",
                                   "pt",
                                   "pt-br",
                                   "pt-pt",
                                   "ro",
                                   "ro-mo",
                                   "ro-ro",
                                   "ru",
                                   "ru-mo",
                                   "ru-ru",
                                   "sr",
                                   "sk",
                                   "sl",
                                   "es",
                                   "es-ar",
                                   "es-bo",
                                   "es-cl",
                                   "es-co",
                                   "es-cr",
                                   "es-do",
                                   "es-ec",
                                   "es-sv",
                                   "es-gt",
                                   "es-hn",
                                   "es-mx",
                                   "es-ni",
                                   "es-pa",
                                   "es-py",
                                   "es-pe",
                                   "es-pr",
                                   "es-es",
                                   "es-uy",
                                   "es-ve",
                                   "sv",
                                   "sv-fi",
                                   "sv-se",
                                   "tr",
                                   "uk"
                                 };
    /// <summary>
    /// Linear search by exact, case-sensitive match, returning the index shared by both arrays. An
    /// unknown name and "None Specified" both give 0, so callers can't tell them apart.
    /// </summary>
    public static int GetIDFromName(string name)
    {   
      int i=0;
      foreach(string s in names)
      {
        if(s==name)
          return i;
        i++;
      }
      return 0; // Zero isn't a valid tag. This value is used to indicate failure.
    }
    /// <summary>
    /// The same search over tags. Matching is exact, so "en-us" gives 26 but "en-US" is not found
    /// and gives 0. A null tag matches the null at index 0, so it also gives 0.
    /// </summary>
    public static int GetIDFromTag(string tag)
    {
      int i=0;
      foreach(string s in tags)
      {
        if(s==tag)
          return i;
        i++;
      }
      return 0; // Zero isn't a valid tag. This value is used to indicate failure.
    }
  }

  /// <summary>
  /// RFC 822 dates, written in one fixed form and read in many.
  /// </summary>
  public class SpecRFC822
  {
    public static string GetString(DateTime date)
    {
      // MinValue stands for "no date", so it is written as null rather than as a year-one date.
      if(date==System.DateTime.MinValue)
      {
        return null;
      }
      // The zz specifier writes the signed two-digit hour offset, and the trailing 00 is copied as
      // literal text. A local time at offset -05:00 therefore writes as e.g. "Mon, 01 Mar 2004
      // 10:00:00 -0500", and any minutes in the offset are not written. The invariant culture
      // keeps the day and month names in English.
      return date.ToString("ddd, dd MMM yyyy HH:mm:ss zz00",CultureInfo.InvariantCulture);
    }
    public static DateTime GetDateTime(string value)
    {
      // Null and empty input both read as MinValue, the same "no date" value that GetString turns
      // back into null.
      if(value==null)
      {
        return System.DateTime.MinValue;
      }
      if(value=="")
      {
        return System.DateTime.MinValue;
      }
      // Named zones are turned into numeric offsets first, because the patterns below accept only
      // numeric offsets; e.g. "Mon, 01 Mar 2004 10:00:00 EST" becomes "Mon, 01 Mar 2004 10:00:00
      // -0500". Replace is case-sensitive and matches substrings, so only upper-case zone names
      // are handled.
      value=value.Replace("GMT","+0000");
      value=value.Replace("UT","+0000");

      value=value.Replace("EST","-0500");
      value=value.Replace("EDT","-0400");

      value=value.Replace("CST","-0600");
      value=value.Replace("CDT","-0500");

      value=value.Replace("MST","-0700");
      value=value.Replace("MDT","-0600");

      value=value.Replace("PST","-0800");
      value=value.Replace("PDT","-0700");
      // The patterns are tried in a fixed order and the first one that parses wins. Forms with the
      // weekday come before forms without it, four-digit years before two-digit years, and seconds
      // before minutes-only. The offset forms are tried in the order zzz, zz, zz00, z. The day and
      // month names are the invariant culture's English ones, whatever the current culture.
      try
      {
        // When the text carries an offset, ParseExact returns the instant converted to local time,
        // so the result is local whatever zone the string named. Each mismatch throws, and the
        // exception is swallowed so the next pattern gets its turn.
        return DateTime.ParseExact(value,"ddd, dd MMM yyyy HH:mm:ss zzz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yyyy HH:mm:ss zzz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yyyy HH:mm zzz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yyyy HH:mm zzz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yy HH:mm:ss zzz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yy HH:mm:ss zzz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yy HH:mm zzz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yy HH:mm zzz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yyyy HH:mm:ss zz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yyyy HH:mm:ss zz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yyyy HH:mm zz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yyyy HH:mm zz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yy HH:mm:ss zz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yy HH:mm:ss zz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yy HH:mm zz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yy HH:mm zz",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yyyy HH:mm:ss zz00",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yyyy HH:mm:ss zz00",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yyyy HH:mm zz00",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yyyy HH:mm zz00",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yy HH:mm:ss zz00",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yy HH:mm:ss zz00",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yy HH:mm zz00",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yy HH:mm zz00",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yyyy HH:mm:ss z",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yyyy HH:mm:ss z",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yyyy HH:mm z",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yyyy HH:mm z",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yy HH:mm:ss z",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yy HH:mm:ss z",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"ddd, dd MMM yy HH:mm z",CultureInfo.InvariantCulture);
      }
      catch{}
      try
      {
        return DateTime.ParseExact(value,"dd MMM yy HH:mm z",CultureInfo.InvariantCulture);
      }
      catch{}
      // Unlike null or empty input, which give MinValue, text that fits none of the patterns
      // throws a plain Exception, so callers need their own handling.
      throw new System.Exception("Not a valid RFC822 Date."); // This will only get hit if everything else fails.
    }
  }

  /// <summary>
  /// W3C date-time strings in the yyyy-MM-ddTHH:mm:ss form, with or without an offset.
  /// </summary>
  public class SpecW3CDateTime
  {
    public static string GetString(DateTime date)
    {
      // By default this writes local time with its numeric offset.
      return GetString(date,false,false);
    }
    public static string GetString(DateTime date,bool UTC)
    {
      return GetString(date,UTC,false);
    }
    /// <summary>
    /// Chooses one of four forms from the two flags. For a local time of 2004-03-01 10:00 at offset
    /// -05:00, neither flag gives "2004-03-01T10:00:00-05:00", UTC alone gives
    /// "2004-03-01T15:00:00Z", relaxtimezone alone gives "2004-03-01T10:00:00", and both give
    /// "2004-03-01T15:00:00". MinValue gives null, as in SpecRFC822.
    /// </summary>
    public static string GetString(DateTime date,bool UTC,bool relaxtimezone)
    {
      if(date==System.DateTime.MinValue)
      {
        return null;
      }
      if(!UTC)
      {
        if(relaxtimezone)
        {
          // MS .NET doesn't really like this... but if Atom and Echo can do it, so can we.
          return date.ToString("yyyy-MM-ddTHH:mm:ss",CultureInfo.InvariantCulture); // hard spec says ISO 8601.
        }
        else
        {
          return date.ToString("yyyy-MM-ddTHH:mm:sszzz",CultureInfo.InvariantCulture); // hard spec says ISO 8601.
        }
      }
      else
      {
        if(relaxtimezone)
        {
          // MS .NET doesn't really like this... but if Atom and Echo can do it, so can we.
          return date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss",CultureInfo.InvariantCulture); // hard spec says ISO 8601.
        }
        else
        {
          // The Z is copied as a literal marker, and it matches the text only because the value
          // was shifted to UTC first.
          return date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ",CultureInfo.InvariantCulture); // hard spec says ISO 8601.
        }
      }
    }

    public static DateTime GetDateTime(string value)
    {
      // By default the text must carry an offset.
      return GetDateTime(value,false);
    }
    public static DateTime GetDateTime(string value,bool relaxtimezone) // throws exception if the parse fails.
    {
      if(value==null)
      {
        return System.DateTime.MinValue;
      }
      if(value=="")
      {
        return System.DateTime.MinValue;
      }
      // Turns the UTC marker into a numeric offset that the zzz pattern can read, e.g.
      // "2004-03-01T15:00:00Z" becomes "2004-03-01T15:00:00+00:00".
      value=value.Replace("Z","+00:00"); // not specifically supported by .NET.
      try
      {
        // Fractional seconds are not part of the pattern, so a value such as
        // "2004-03-01T15:00:02.5Z" fails here. A match comes back as local time, converted from
        // the offset in the text.
        return DateTime.ParseExact(value,"yyyy-MM-ddTHH:mm:sszzz",CultureInfo.InvariantCulture);
      }
      catch{}

      if(relaxtimezone)
      {
        // MS .NET doesn't really like this... but if Atom and Echo can do it, so can we.
        try
        {
          // With no offset in the text, the parsed value has unspecified kind, and ToLocalTime
          // treats such a value as UTC. So "2004-03-01T15:00:00" read on a machine at offset
          // -05:00 gives 10:00 local. This path is tried only after the offset form fails, and
          // only when relaxtimezone is set.
          return DateTime.ParseExact(value,"yyyy-MM-ddTHH:mm:ss",CultureInfo.InvariantCulture).ToLocalTime();
        }
        catch{}
      }
      // Null or empty input gives MinValue, but any other text that fits neither pattern throws.
      throw new System.Exception("Not a valid W3C Date."); // This will only get hit if everything else fails.
    }
  }

  #endregion Specification support classes

}

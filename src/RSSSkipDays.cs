namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Globalization;


	/// <summary>
	/// A structure to hold the which days of the week to
	/// skip.
	/// </summary>
	[ TypeConverter(typeof(RSS2SkipDaysConverter)), DefaultProperty("Sunday") ]
	public class RSS2SkipDays {

		/// <summary>
		/// Sunday?
		/// </summary>
		public bool sunday = false;

		/// <summary>
		/// Monday?
		/// </summary>
		public bool monday = false;

		/// <summary>
		/// Tuesday?
		/// </summary>
		public bool tuesday = false;

		/// <summary>
		/// Wednesday?
		/// </summary>
		public bool wednesday = false;

		/// <summary>
		/// Thursday?
		/// </summary>
		public bool thursday = false;

		/// <summary>
		/// Friday?
		/// </summary>
		public bool friday = false;

		/// <summary>
		/// Saturday?
		/// </summary>
		public bool saturday = false;




		/// <summary>
		/// Property storing if day is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Sunday {
			// Each day is a separate flag. All start false, matching DefaultValue(false), so only
			// the days marked for skipping show bold.
			get { return sunday; }
			set { sunday = value; }
		}



		/// <summary>
		/// Property storing if day is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Monday {
			get { return monday; }
			set { monday = value; }
		}



		/// <summary>
		/// Property storing if day is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Tuesday {
			get { return tuesday; }
			set { tuesday = value; }
		}



		/// <summary>
		/// Property storing if day is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Wednesday {
			get { return wednesday; }
			set { wednesday = value; }
		}



		/// <summary>
		/// Property storing if day is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Thursday {
			get { return thursday; }
			set { thursday = value; }
		}



		/// <summary>
		/// Property storing if day is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Friday {
			get { return friday; }
			set { friday = value; }
		}



		/// <summary>
		/// Property storing if day is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Saturday {
			get { return saturday; }
			set { saturday = value; }
		}


		/// <summary>
		/// Clone an RSSSkipDays.
		/// </summary>
		/// <returns>
		/// Returns a cloned copy of the RSSSkipDays.
		/// </returns>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public RSS2SkipDays Clone() {
			// There are only bool fields, so the shallow copy is a full, independent copy.
			return (RSS2SkipDays) MemberwiseClone();
		}

	}


	/// <summary>
	/// Class to make the RSSSkipDays look nice in the
	/// property grid.
	/// </summary>
	public class RSS2SkipDaysConverter : ExpandableObjectConverter {

		/// <summary>
		/// Obvious.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// The collapsed row shows this prompt rather than the type name.
			if (destinationType == typeof(string) && value is RSS2SkipDays)
			{
				string sPropText = "(Expand this item to edit it)";
				return sPropText;
			}
			// Other conversions go to the base converter.
			return base.ConvertTo(context, culture, value, destinationType);
		}


		/// <summary>
		/// Obvious.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			// Sorting by name would start at Friday and put Sunday fourth. This list keeps
			// calendar order from Sunday to Saturday.
			return pdc.Sort(new string[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" });
		}

	}
}

namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Globalization;


	/// <summary>
	/// A structure to hold the which hours to skip.
	/// </summary>
	[ TypeConverter(typeof(RSS2SkipHoursConverter)), DefaultProperty("Hour0") ]
	public class RSS2SkipHours {

		/// <summary>
		/// Hour0?
		/// </summary>
		public bool hour0 = false;

		/// <summary>
		/// Hour1?
		/// </summary>
		public bool hour1 = false;

		/// <summary>
		/// Hour2?
		/// </summary>
		public bool hour2 = false;

		/// <summary>
		/// Hour3?
		/// </summary>
		public bool hour3 = false;

		/// <summary>
		/// Hour4?
		/// </summary>
		public bool hour4 = false;

		/// <summary>
		/// Hour5?
		/// </summary>
		public bool hour5 = false;

		/// <summary>
		/// Hour6?
		/// </summary>
		public bool hour6 = false;

		/// <summary>
		/// Hour7?
		/// </summary>
		public bool hour7 = false;

		/// <summary>
		/// Hour8?
		/// </summary>
		public bool hour8 = false;

		/// <summary>
		/// Hour9?
		/// </summary>
		public bool hour9 = false;

		/// <summary>
		/// Hour10?
		/// </summary>
		public bool hour10 = false;

		/// <summary>
		/// Hour11?
		/// </summary>
		public bool hour11 = false;

		/// <summary>
		/// Hour12?
		/// </summary>
		public bool hour12 = false;

		/// <summary>
		/// Hour13?
		/// </summary>
		public bool hour13 = false;

		/// <summary>
		/// Hour14?
		/// </summary>
		public bool hour14 = false;

		/// <summary>
		/// Hour15?
		/// </summary>
		public bool hour15 = false;

		/// <summary>
		/// Hour16?
		/// </summary>
		public bool hour16 = false;

		/// <summary>
		/// Hour17?
		/// </summary>
		public bool hour17 = false;

		/// <summary>
		/// Hour18?
		/// </summary>
		public bool hour18 = false;

		/// <summary>
		/// Hour19?
		/// </summary>
		public bool hour19 = false;

		/// <summary>
		/// Hour20?
		/// </summary>
		public bool hour20 = false;

		/// <summary>
		/// Hour21?
		/// </summary>
		public bool hour21 = false;

		/// <summary>
		/// Hour22?
		/// </summary>
		public bool hour22 = false;

		/// <summary>
		/// Hour23?
		/// </summary>
		public bool hour23 = false;




		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour0 {
			// There is one flag for each hour from 0 through 23, 24 in all. Each starts false to
			// match DefaultValue(false), so only the hours set to skip show bold. Hour0 is also
			// the class's default property.
			get { return hour0; }
			set { hour0 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour1 {
			get { return hour1; }
			set { hour1 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour2 {
			get { return hour2; }
			set { hour2 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour3 {
			get { return hour3; }
			set { hour3 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour4 {
			get { return hour4; }
			set { hour4 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour5 {
			get { return hour5; }
			set { hour5 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour6 {
			get { return hour6; }
			set { hour6 = value; }
		}




		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour7 {
			get { return hour7; }
			set { hour7 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour8 {
			get { return hour8; }
			set { hour8 = value; }
		}




		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour9 {
			get { return hour9; }
			set { hour9 = value; }
		}




		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour10 {
			// A name sort goes wrong from here on: "Hour10" sorts before "Hour2". That is why the
			// converter lists every hour explicitly.
			get { return hour10; }
			set { hour10 = value; }
		}




		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour11 {
			get { return hour11; }
			set { hour11 = value; }
		}




		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour12 {
			get { return hour12; }
			set { hour12 = value; }
		}




		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour13 {
			get { return hour13; }
			set { hour13 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour14 {
			get { return hour14; }
			set { hour14 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour15 {
			get { return hour15; }
			set { hour15 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour16 {
			get { return hour16; }
			set { hour16 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour17 {
			get { return hour17; }
			set { hour17 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour18 {
			get { return hour18; }
			set { hour18 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour19 {
			get { return hour19; }
			set { hour19 = value; }
		}




		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour20 {
			get { return hour20; }
			set { hour20 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour21 {
			get { return hour21; }
			set { hour21 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour22 {
			get { return hour22; }
			set { hour22 = value; }
		}



		/// <summary>
		/// Property storing if hour is being skipped in RSS channels.
		/// </summary>
		[ DefaultValue(false) ]
		public bool Hour23 {
			get { return hour23; }
			set { hour23 = value; }
		}


		/// <summary>
		/// Clone an RSSSkipHours.
		/// </summary>
		/// <returns>
		/// Returns a cloned copy of the RSSSkipHours.
		/// </returns>
		/// <remarks>
		/// Obvious.
		/// </remarks>
		public RSS2SkipHours Clone() {
			// There are only bool fields, so the shallow copy is complete and shares nothing with
			// the original.
			return (RSS2SkipHours) MemberwiseClone();
		}

	}


	/// <summary>
	/// Class to make the RSSSkipHours look nice in the
	/// property grid.
	/// </summary>
	public class RSS2SkipHoursConverter : ExpandableObjectConverter {

		/// <summary>
		/// Obvious.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// When collapsed, the row shows this prompt instead of the type name.
			if (destinationType == typeof(string) && value is RSS2SkipHours)
			{
				string sPropText = "(Expand this item to edit it)";
				return sPropText;
			}
			// Other target types and other values are left to the base converter.
			return base.ConvertTo(context, culture, value, destinationType);
		}


		/// <summary>
		/// Obvious.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
			// An alphabetical sort would give Hour0, Hour1, Hour10, Hour11 up to Hour19, then
			// Hour2, Hour20 and so on. This list keeps 0 to 23 in numeric order. Every name must
			// be present and spelled exactly, or that hour drops to the alphabetical tail after
			// Hour23.
			return pdc.Sort(new string[] { "Hour0", "Hour1", "Hour2", "Hour3", "Hour4", "Hour5", "Hour6", "Hour7", "Hour8", "Hour9", "Hour10", "Hour11", "Hour12", "Hour13", "Hour14", "Hour15", "Hour16", "Hour17", "Hour18", "Hour19", "Hour20", "Hour21", "Hour22", "Hour23" });
		}

	}
}

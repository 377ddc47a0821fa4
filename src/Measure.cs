/*
 * Whole-number size for the property grid where -1 means Default. It converts implicitly to and
 * from int, and its converter turns typed text into a value and writes designer code as either a
 * reference to Measure.Default or a call to the int constructor.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;

namespace quavonor.ActiveTables {
	#region Measure
	[TypeConverter(typeof(MeasureConverter))]
	public struct Measure {
		public int Value;
		public static readonly Measure Default = new Measure(-1);
		public Measure(int Value){
			this.Value = Value;
		}
		public static implicit operator Measure(int i) {
			return new Measure(i);
		}
		public static implicit operator int(Measure m) {
			return m.Value;
		}
		public override string ToString() {
			// No == is declared on Measure, so both sides convert to int and are compared by
			// value; -1 prints as Default.
			return (this == Default ? "Default" : Value.ToString());
		}
	}

	internal class MeasureConverter : StringConverter {
		public MeasureConverter() {
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			return false;
		}
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if (value is string) {
				string sValue = (string)value;
				try {
					int i = Int32.Parse(sValue);
					return (Measure)i;
				} catch (Exception) {
					// Only reached when the text is not an integer: "12" gives Measure(12), while
					// " Default " or empty text gives Default; other text falls through to the
					// base converter.
					switch (sValue.ToLower().Trim()) {
						case "default": case "":
							return Measure.Default;
					}
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override bool CanConvertTo(ITypeDescriptorContext context, Type t) {
			if (t == typeof(string))
				return true;
			if (t == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, t);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string)) {
				return value.ToString();
			}
			if (destinationType == typeof(InstanceDescriptor) && value is Measure) {
				Measure m = (Measure)value;
				// Default is emitted as the static field, so generated code keeps that meaning
				// instead of a bare -1.
				if (m == Measure.Default) {
					FieldInfo field = typeof(Measure).GetField("Default");
					return new InstanceDescriptor(field, new object[0]);
				}
				ConstructorInfo ctor = typeof(Measure).GetConstructor(new Type[] { typeof(int) });
				return new InstanceDescriptor(ctor, new object[] { m.Value });
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
	#endregion
}

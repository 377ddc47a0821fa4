/*
 * Tests of Measure through its TypeConverter, as the property grid and the designer reach it:
 * printing, typed text and the designer code it is written as.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using Xunit;

namespace quavonor.ActiveTables
{
	#region MeasureTests
	public class MeasureTests {
		/// <summary>
		/// Fetched through TypeDescriptor, so the tests use whichever converter Measure declares,
		/// as the property grid does.
		/// </summary>
		static readonly TypeConverter converter = TypeDescriptor.GetConverter(typeof(Measure));

		[Fact]
		public void PrintsMinusOneAsDefaultAndConvertsToAndFromInt() {
			// Both new Measure(-1) and Measure.Default print as "Default", while any other number
			// prints as its digits.
			Assert.Equal("Default", converter.ConvertToString(new Measure(-1)));
			Assert.Equal("Default", converter.ConvertToString(Measure.Default));
			Assert.Equal("12", converter.ConvertToString(new Measure(12)));
			// Implicit conversions both ways: int 12 becomes a Measure, and that Measure gives
			// back 12.
			Measure m = 12;
			int i = m;
			Assert.Equal(12, i);
		}

		[Fact]
		public void TypedTextGivesANumberOrDefaultAndOtherTextStaysText() {
			Assert.Equal(new Measure(12), converter.ConvertFromString("12"));
			// Surrounding spaces are ignored, and empty text also gives Default. Text that is
			// neither a number nor Default comes back as the same string instead of throwing.
			Assert.Equal(Measure.Default, converter.ConvertFromString(" Default "));
			Assert.Equal(Measure.Default, converter.ConvertFromString(""));
			Assert.Equal("abc", converter.ConvertFromString("abc"));
		}

		[Fact]
		public void DesignerCodeNamesDefaultOrCallsTheIntConstructor() {
			// For Default, the designer code references the static field named Default, and
			// invoking the descriptor reads that field back.
			InstanceDescriptor d = (InstanceDescriptor)converter.ConvertTo(Measure.Default, typeof(InstanceDescriptor));
			Assert.Equal("Default", Assert.IsAssignableFrom<FieldInfo>(d.MemberInfo).Name);
			Assert.Equal(Measure.Default, d.Invoke());

			// Any other value becomes a call to the int constructor with the number as its single
			// argument, here 7.
			d = (InstanceDescriptor)converter.ConvertTo(new Measure(7), typeof(InstanceDescriptor));
			Assert.IsAssignableFrom<ConstructorInfo>(d.MemberInfo);
			Assert.Equal(new object[] { 7 }, d.Arguments);
			Assert.Equal(new Measure(7), d.Invoke());
		}
	}
	#endregion
}

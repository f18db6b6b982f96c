/*
 * Checks the extension and helper methods by example: index bounds, culture-dependent date text,
 * enum descriptions and value tables, range checks, guards, null-safe member access, and
 * conversion and parsing that report failure rather than throw. Tests that depend on formatting
 * set the current culture first, so each expected string holds only for that culture.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using Backpack.Extensions;
using Backpack.Helpers;
using Xunit;

namespace Backpack.Tests
{
    public class ExtensionsTests
    {
        /// <summary>
        /// Small is 0 and Large is 1 by default; only Large carries a description, so the tests can
        /// see both the attribute text and the fallback to the name.
        /// </summary>
        private enum Size
        {
            Small,
            [Description("Big one")]
            Large
        }

        /// <summary>
        /// Backed by byte rather than int, which ToHashtable is expected to reject with an
        /// InvalidCastException.
        /// </summary>
        private enum Tiny : byte
        {
            One = 1
        }

        private class Order
        {
            public string Name { get; set; }
        }

        [Fact]
        public void OutOfBoundsIsTrueOnlyOutsideTheValidIndexes()
        {
            var numbers = new[] { 1, 2, 3 };
            var words = new[] { "a", "b", "c" };

            // For three items the valid indexes are 0 to 2, so -1 and 3 are out and both ends of
            // 0..2 are in.
            Assert.True(numbers.OutOfBounds(-1));
            Assert.True(numbers.OutOfBounds(3));
            Assert.False(numbers.OutOfBounds(0));
            Assert.False(numbers.OutOfBounds(2));
            Assert.True(words.OutOfBounds(3));
            Assert.False(words.OutOfBounds(2));
        }

        [Fact]
        public void DateTimeTextUsesEachPattern()
        {
            var date = new DateTime(2014, 7, 2, 15, 4, 5);
            // Invariant culture fixes month names and separators; the asserts below hold only
            // under it.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal("Wednesday, 02 July 2014", date.ToCommonDate());
            Assert.Equal("Wednesday, 02 July 2014 15:04:05", date.ToFullDateTime());
            Assert.Equal("15:04", date.ToShortTime());
            Assert.Equal("07/02/2014", date.ToShortDate());
            Assert.Equal("15:04:05", date.ToLongTime());
            Assert.Equal("Wednesday, 02 July 2014 15:04", date.ToLongDateShortTime());
            Assert.Equal("07/02/2014 15:04", date.ToShortDateShortTime());
            Assert.Equal("07/02/2014 15:04:05", date.ToShortDateLongTime());
            Assert.Equal("July 02", date.ToMonthDay());
            Assert.Equal("2014 July", date.ToYearMonth());
            // The date has no time zone, yet the GMT and Z forms keep the hour 15, so these
            // patterns label the time without shifting it.
            Assert.Equal("Wed, 02 Jul 2014 15:04:05 GMT", date.ToInternational());
            Assert.Equal("2014-07-02T15:04:05", date.ToSortableDateTime());
            Assert.Equal("2014-07-02 15:04:05Z", date.ToUniversalSortableDateTime());
            Assert.Equal("July 2, 2014", date.ToMonthDayYear());

            // The same short date pattern follows the culture: German order and dots give
            // 02.07.2014.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Assert.Equal("02.07.2014", date.ToShortDate());
        }

        [Fact]
        public void EnumDescriptionIsTheAttributeTextElseTheName()
        {
            Assert.Equal("Big one", Size.Large.ToDescriptionString());
            Assert.Equal("Small", Size.Small.ToDescriptionString());
            Assert.Equal("Big one", Size.Large.GetDescription());
            Assert.Equal("Small", Size.Small.GetDescription());
        }

        [Fact]
        public void EnumDescriptionOfAnUnnamedValueIsItsNumber()
        {
            // 5 has no named member, so both methods fall back to the number as text.
            Assert.Equal("5", ((Size)5).ToDescriptionString());
            Assert.Equal("5", ((Size)5).GetDescription());
        }

        [Fact]
        public void EnumTableMapsValuesToNames()
        {
            Hashtable table = EnumExtensions.ToHashtable(typeof(Size));

            Assert.Equal(2, table.Count);
            // Keys are the underlying int values, so an int key finds each name.
            Assert.Equal("Small", table[0]);
            Assert.Equal("Large", table[1]);
            Assert.Throws<InvalidCastException>(() => EnumExtensions.ToHashtable(typeof(Tiny)));
        }

        [Fact]
        public void InRangeIncludesTheEdgesUnlessExclusive()
        {
            Assert.True(5.InRange(1, 10));
            Assert.True(1.InRange(1, 10));
            Assert.True(10.InRange(1, 10));
            Assert.False(11.InRange(1, 10));
            Assert.False(0.InRange(1, 10));
            Assert.True("b".InRange("a", "c"));

            Assert.True(10.InRange(1, 10, true));
            // Exclusive mode compares strictly: 10.CompareTo(10) is 0, which fails the
            // less-than-zero test, and the same holds at the lower edge 1.
            Assert.False(10.InRange(1, 10, false));
            Assert.False(1.InRange(1, 10, false));
            Assert.True(9.InRange(1, 10, false));
        }

        [Fact]
        public void GuardsThrowWithTheParameterName()
        {
            var outOfRange = Assert.Throws<ArgumentOutOfRangeException>(() => Guard.InRange(11, 1, 10, "count"));
            Assert.Equal("count", outOfRange.ParamName);
            Guard.InRange(10, 1, 10, "count");
            Guard.InRange(10, 1, 10, true, "count");
            Assert.Throws<ArgumentOutOfRangeException>(() => Guard.InRange(10, 1, 10, false, "count"));

            Guard.NotNull(new object(), "item");
            Assert.Equal("item", Assert.Throws<ArgumentNullException>(() => Guard.NotNull(null, "item")).ParamName);
            Guard.NotNullOrEmpty("text", "name");
            // Empty text and empty collections are refused with ArgumentNullException as well, not
            // a separate exception type.
            Assert.Throws<ArgumentNullException>(() => Guard.NotNullOrEmpty("", "name"));
            Assert.Throws<ArgumentNullException>(() => Guard.NotNullOrEmpty((string)null, "name"));
            Guard.NotNullOrEmpty(new[] { 1 }, "list");
            Assert.Throws<ArgumentNullException>(() => Guard.NotNullOrEmpty(new int[0], "list"));
            Assert.Throws<ArgumentNullException>(() => Guard.NotNullOrEmpty((ICollection)null, "list"));
        }

        [Fact]
        public void RefDerivesFromAnItemOrGivesTheDefault()
        {
            Order order = null;

            // On a null item Ref gives the supplied default, or null when none is given, instead
            // of throwing; on a set item it gives the selected member.
            Assert.Null(order.Ref(o => o.Name));
            Assert.Equal("none", order.Ref(o => o.Name, "none"));
            Assert.Equal("Mail", new Order { Name = "Mail" }.Ref(o => o.Name, "none"));
        }

        [Fact]
        public void TryConvertUsesEitherConverter()
        {
            Assert.True(SafeConversion.TryConvert("42", out int number));
            Assert.Equal(42, number);
            // The Type-based overload converts an int to its string form and returns it boxed as
            // object.
            Assert.True(SafeConversion.TryConvert(typeof(string), 5, out object text));
            Assert.Equal("5", text);
        }

        [Fact]
        public void TryConvertFailsWithoutThrowing()
        {
            // A failed conversion returns false and leaves the out value at the type's default: 0
            // for int, null for object.
            Assert.False(SafeConversion.TryConvert("abc", out int number));
            Assert.Equal(0, number);
            Assert.False(SafeConversion.TryConvert(typeof(int), null, out object item));
            Assert.Null(item);
        }

        [Fact]
        public void ParsingFollowsTheCulture()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.True(SafeConversion.TryParse("1.5", out double current));
            Assert.Equal(1.5, current);
            // The explicit culture overrides the current one, so the German decimal comma parses
            // to 1.5.
            Assert.True(SafeConversion.TryParse("1,5", out double german, new CultureInfo("de-DE")));
            Assert.Equal(1.5, german);
            Assert.Equal(12, "12".ParseOrDefault<int>());
            Assert.Equal(2.5, "2,5".ParseOrDefault(0d, new CultureInfo("de-DE")));
        }

        [Fact]
        public void ParsingFailuresGiveTheDefault()
        {
            Assert.False(SafeConversion.TryParse("x", out int number));
            Assert.Equal(0, number);
            Assert.Equal(0, "x".ParseOrDefault<int>());
            // A supplied default replaces the type default when the text does not parse.
            Assert.Equal(7, "x".ParseOrDefault(7));
        }
    }
}

/*
 * Tests the enum description converter and the display name markup extension, using private enums
 * and a class that carry Description and DisplayName attributes.
 */
using System;
using System.ComponentModel;
using WpfControls.MakeupExtensions;
using WpfControls.Properties;
using Xunit;

namespace WpfControls.Tests
{
    public class MakeupExtensionsTests
    {
        /// <summary>
        /// DisplayNameAttribute itself cannot be placed on fields, so this subclass widens its
        /// usage so that it can mark an enum member.
        /// </summary>
        [AttributeUsage(AttributeTargets.Field)]
        private class FieldDisplayNameAttribute : DisplayNameAttribute
        {
            public FieldDisplayNameAttribute(string aName) : base(aName) { }
        }

        private enum Shape
        {
            [Description("Round")] Circle,
            Square,
            [FieldDisplayName("Three sides")] Triangle
        }

        private enum Level
        {
            [Description("Low")] Low = 1,
            High = 5
        }

        [DisplayName("Sample item")]
        private class Sample
        {
            [DisplayName("Full name")]
            public string Name { get; set; }
        }

        [Fact]
        public void EnumDescConverter_GoesBetweenValuesAndDescriptions()
        {
            var lConverter = new EnumDescConverter(typeof(Shape));

            // Names prefers Description and otherwise uses the member name, so Triangle's display
            // name does not appear here.
            Assert.Equal(new[] { "Round", "Square", "Triangle" }, lConverter.Names);
            Assert.Equal("Round", lConverter.ToDescription(Shape.Circle));
            Assert.Equal(Shape.Square, lConverter.FromDescription("Square"));
            Assert.Null(lConverter.ToDescription((object)null));
            // A null value, and a number that matches no member of Shape, both give null instead
            // of an exception.
            Assert.Null(lConverter.ToDescription((object)7));

            // Level has non-contiguous values, 1 and 5, and Names still follows declaration order.
            var lLevels = new EnumDescConverter(typeof(Level));
            Assert.Equal(new[] { "Low", "High" }, lLevels.Names);
            Assert.Equal("High", lLevels.ToDescription(Level.High));
            Assert.Equal("Low", lLevels.ToDescription((object)Level.Low));
            Assert.Equal(Level.High, lLevels.FromDescription("High"));
        }

        [Fact]
        public void EnumDescConverter_GetName_ReadsDisplayNameElseText()
        {
            // GetName reads a DisplayName attribute and otherwise falls back to the member's text.
            Assert.Equal("Three sides", EnumDescConverter.GetName(Shape.Triangle));
            Assert.Equal("Circle", EnumDescConverter.GetName(Shape.Circle));
        }

        [Fact]
        public void DisplayNameProvider_GivesDisplayNames()
        {
            Assert.Equal("Sample item", new DisplayNameProvider(new Sample(), null).ProvideValue(null));
            Assert.Equal("Full name", new DisplayNameProvider(new Sample(), "Name").ProvideValue(null));
            // An unknown property name gives the formatted PropertyNotFound message instead of
            // throwing.
            Assert.Equal(string.Format(Resources.PropertyNotFound_F2, "Missing", "Sample"),
                new DisplayNameProvider(new Sample(), "Missing").ProvideValue(null));
            // When there is no object, EmptyValue is returned.
            Assert.Equal("-", new DisplayNameProvider(null, "Name") { EmptyValue = "-" }.ProvideValue(null));
        }
    }
}

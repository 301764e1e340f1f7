/*
 * Tests the calendar path from start to end. ICalendarCustomizationParser turns one sample
 * configuration into indexed, sized and dated spread xml, and chosen spreads then go through
 * ISpreadParser with the calendar element factory. The tests cover background layout, events, day
 * styles and settings, and the overlay of a day style on a setting. They also cover number reading
 * under a decimal-comma culture and the rejection of data missing its page size, start date or
 * settings. Each test builds a fresh document, so the edits made by one test do not reach the
 * others.
 */
using System.Globalization;
using System.Xml.Linq;
using System.Xml.XPath;
using Mivolin.Domain.Enums;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Elements.Enums;
using Mivolin.ProductParsing.Interfaces;
using Xunit;

namespace Mivolin.ProductParsing.Tests;

public class CalendarTests
{
    /// <summary>
    /// Spread 0 holds three backgrounds with sources a, b and c. Spread 1 holds one background and
    /// a full calendar, and spread 2 holds two backgrounds and an empty calendar. The tests index
    /// into this fixed order.
    /// </summary>
    private static XElement Calendar() => Caller.Xml("""
        <configuration>
          <info><pageSize width="8.5" height="11"/><startDate>1/1/2027</startDate></info>
          <settings><setting type="days" section="bottom" fontSize="12" bold="true" margin="4 8"><s>Mo</s><s>Tu</s></setting></settings>
          <spreads>
            <spread><elements><background><source id="a"/></background><background><source id="b"/></background><background><source id="c"/></background></elements></spread>
            <spread><elements>
              <background/>
              <calendar startDay="1">
                <location left="10" top="20" width="300" height="200"/>
                <events><event><day>3</day><order>1</order><value>Party</value></event></events>
                <styles><day date="3" background="#ff0000" fontSize="20"><image><source id="img3"/></image></day><day date="4"/></styles>
              </calendar>
            </elements></spread>
            <spread><elements><background/><background/><calendar/></elements></spread>
          </spreads>
        </configuration>
        """);

    /// <summary>
    /// Calendar type 0 is the default. The fold test passes 1 to get a shorter first spread.
    /// </summary>
    private static IList<XElement> Spreads(XElement data, int calendarType = 0) =>
        Caller.Get<ICalendarCustomizationParser>().GetXmlSpreadElements(data, calendarType);

    [Fact]
    public async Task Calendar_GetsIndexedDatedSpreadsAndFullCalendarElements()
    {
        var spreads = Spreads(Calendar());

        Assert.Equal(new[] { "0", "1", "2" }, spreads.Select(s => s.Attribute("index")!.Value));
        Assert.All(spreads, s => Assert.Equal(("8.5", "11"), (s.Element("size")!.Attribute("width")!.Value, s.Element("size")!.Attribute("height")!.Value)));
        // The start date is 1/1/2027. Spread 1 holds that month and spread 2 is dated 2/1/2027,
        // the month after it.
        Assert.Equal("2/1/2027", spreads[2].Element("elements")!.Element("calendar")!.Attribute("date")!.Value);

        var elements = await Caller.ElementsAsync(spreads[1], ProductType.Calendar);
        var background = Assert.IsType<BackgroundElement>(elements[0]);
        // A lone background is centred and sized at the page size times 300: 8.5 × 300 = 2550 and
        // 11 × 300 = 3300.
        Assert.Equal((BackgroundAlignment.Center, 2550d, 3300d), (background.Alignment, background.Location.Width, background.Location.Height));

        var calendar = Assert.IsType<CalendarElement>(elements[1]);
        Assert.Equal((new DateOnly(2027, 1, 1), 1, 300d), (calendar.Month, calendar.FirstDayOfWeek, calendar.Location.Width));
        var calendarEvent = Assert.Single(calendar.Events);
        Assert.Equal((3, 1, "Party"), (calendarEvent.Day, calendarEvent.Order, calendarEvent.Value));
        Assert.Equal((3, "#ff0000", (int?)20, "img3"), (calendar.Styles[0].Date, calendar.Styles[0].Background, calendar.Styles[0].FontSize, calendar.Styles[0].Image!.ImageSource.ICode));
        Assert.Null(calendar.Styles[1].Image);
        // The calendar's image sources come from its day styles, so the style without an image
        // adds nothing here.
        Assert.Equal("img3", Assert.Single(((IImageSources)calendar).ImageSources).ICode);
        var setting = Assert.Single(calendar.Settings);
        Assert.Equal((CalendarSettingType.Days, CalendarSectionPosition.Bottom, 12, true), (setting.Type, setting.Section, setting.FontSize, setting.Bold));
        // The two-value margin "4 8" gives 4 for top and bottom and 8 for right and left.
        Assert.Equal((4d, 8d, 4d, 8d), (setting.Margin.Top, setting.Margin.Right, setting.Margin.Bottom, setting.Margin.Left));
        Assert.Equal(new[] { "Mo", "Tu" }, setting.Values);
    }

    [Fact]
    public async Task TwoBackgroundsOnASpread_SplitIntoHalves()
    {
        var elements = await Caller.ElementsAsync(Spreads(Calendar())[2], ProductType.Calendar);

        var upper = (BackgroundElement)elements[0];
        var lower = (BackgroundElement)elements[1];
        // Two backgrounds split the 3300 height into halves of 1650. The upper one aligns to its
        // bottom, and the lower one starts at Y 1650 and aligns to its top.
        Assert.Equal((BackgroundAlignment.Bottom, 0d, 1650d), (upper.Alignment, upper.Location.Y, upper.Location.Height));
        Assert.Equal((BackgroundAlignment.Top, 1650d, 1650d), (lower.Alignment, lower.Location.Y, lower.Location.Height));
    }

    [Fact]
    public async Task FoldInCentre_FirstSpreadIsHalfHeightWithOnlyItsFirstBackground()
    {
        // With calendar type 1 the first spread is 5.625 high instead of 11, and of its three
        // backgrounds only the first, "a", is kept.
        var first = Spreads(Calendar(), calendarType: 1)[0];

        Assert.Equal("5.625", first.Element("size")!.Attribute("height")!.Value);
        var background = Assert.IsType<BackgroundElement>(Assert.Single(await Caller.ElementsAsync(first, ProductType.Calendar)));
        // 5.625 × 300 = 1687.5, which comes out as 1688.
        Assert.Equal(("a", BackgroundAlignment.Center, 1688d), (background.ImageSource.ICode, background.Alignment, background.Location.Height));
    }

    [Fact]
    public async Task Apply_OverlaysOnlyTheValuesTheDayStyleSets()
    {
        var calendar = (CalendarElement)(await Caller.ElementsAsync(Spreads(Calendar())[1], ProductType.Calendar))[1];
        var setting = calendar.Settings[0];

        // Apply returns a new setting. The values the day style sets, background and font size,
        // win, while bold and margins come from the setting. The setting itself stays unchanged.
        var styled = setting.Apply(calendar.Styles[0]);

        Assert.Equal(("#ff0000", 20, true, 8d), (styled.Background, styled.FontSize, styled.Bold, styled.Margin.Left));
        Assert.Equal((string.Empty, 12), (setting.Background, setting.FontSize));
    }

    [Fact]
    public async Task OnADecimalCommaMachine_NumbersAreStillReadWithTheirDecimalPoint()
    {
        var machineCulture = CultureInfo.CurrentCulture;
        var decimalComma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        decimalComma.NumberFormat.NumberDecimalSeparator = ",";
        decimalComma.NumberFormat.NumberGroupSeparator = ".";
        // Swaps in a culture whose decimal separator is a comma and whose group separator is a
        // point, so a culture-sensitive parse of "8.5" or "0.5" would misread it.
        CultureInfo.CurrentCulture = decimalComma;
        try
        {
            var data = Calendar();
            data.XPathSelectElement("settings/setting")!.SetAttributeValue("margin", "0.5");
            var spreads = Spreads(data);

            Assert.Equal("8.5", spreads[1].Element("size")!.Attribute("width")!.Value);
            var elements = await Caller.ElementsAsync(spreads[1], ProductType.Calendar);
            Assert.Equal(2550d, ((BackgroundElement)elements[0]).Location.Width);
            Assert.Equal(0.5, ((CalendarElement)elements[1]).Settings[0].Margin.Top);
        }
        finally
        {
            // Restored in finally so that a failed assertion does not leave the comma culture in
            // place for later tests.
            CultureInfo.CurrentCulture = machineCulture;
        }
    }

    [Theory]
    [InlineData("info/pageSize")]
    [InlineData("info/startDate")]
    [InlineData("settings")]
    public void MissingPageSizeStartDateOrSettings_IsRejected(string path)
    {
        var data = Calendar();
        data.XPathSelectElement(path)!.Remove();

        // Removing any one of these nodes on its own makes GetXmlSpreadElements throw
        // InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => Spreads(data));
    }
}

/*
 * Tests the photo book path. IPhotoBookCustomizationParser takes a configuration holding a product
 * type, a soft set and a selected hard size set, plus optional extra pages. It returns indexed
 * spreads, each carrying the size info of its own page set, with end pages added beside the inner
 * spreads. The cover color passed in reaches only the cover spread's title and text.
 * SmartCasePhotobook with extra pages adds frosted pages and marks the spreads beside them, while
 * other book types keep the logo and skipping end pages adds nothing. A missing product kind, type
 * or set raises InvalidDataException, and so does an incomplete size info.
 */
using System.IO;
using System.Xml.Linq;
using Mivolin.Domain.Enums;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;
using Xunit;

namespace Mivolin.ProductParsing.Tests;

/// <summary>
/// Each test builds its own document through Book, so the removals made in one test do not reach
/// another.
/// </summary>
public class PhotoBookTests
{
    // Cover pages of 11 + 2 spine + 11 and inner pages of 10 + 12 in the selected hard set; the soft
    // set before it has 9 + 2 + 9 and 8 + 8.
    private static string Set(string name, string selected, double bleed, double cover, double left, double right) => $"""
        <{name} {selected}><productSize>
          <spread index="0" bleedX="{bleed}" bleedY="{bleed}"><spreadSize width="{2 * cover + 2}" height="11"/><pageSize width="{cover}" height="11"/><spineSize x="{cover}" width="2" height="11"/><pageSize x="{cover + 2}" width="{cover}" height="11"/><safeareaSize width="{2 * cover}" height="10"/></spread>
          <spread index="1" bleedX="{bleed}" bleedY="{bleed}"><spreadSize width="{left + right}" height="11"/><pageSize width="{left}" height="11"/><spineSize x="{left}" width="0" height="11"/><pageSize x="{left}" width="{right}" height="11"/><safeareaSize width="{left + right}" height="10"/></spread>
        </productSize></{name}>
        """;

    /// <summary>
    /// type fills productKind/type, which picks the book kind. extraPages is placed before the
    /// spreads and is empty by default. The three input spreads are a cover and two inner spreads,
    /// and their backgrounds have no source.
    /// </summary>
    private static XElement Book(string type, string extraPages = "") => Caller.Xml($"""
        <configuration>
          <details><bookKind>layflat</bookKind></details>
          <productKind>
            <type>{type}</type>
            {Set("softSet", "", 0.1, 9, 8, 8)}
            {Set("hardSet", "selected=\"true\"", 0.125, 11, 10, 12)}
          </productKind>
          {extraPages}
          <spreads>
            <spread><elements><background/><background/><title><location left="1" top="2" width="3" height="4" angle="-90"/></title><text/></elements></spread>
            <spread><elements><background/><background/><title/><text/></elements></spread>
            <spread><elements><background/><background/><image/></elements></spread>
          </spreads>
        </configuration>
        """);

    /// <summary>
    /// "123" goes in as the cover color, which the cover title and text later report.
    /// </summary>
    private static IList<XElement> Spreads(XElement data, bool skipEndPages = false) =>
        Caller.Get<IPhotoBookCustomizationParser>().GetXmlSpreadElements(data, "123", skipEndPages);

    private const string FrostedExtraPages = """
        <extraPages>
          <first><color>255</color><frostedColor>65280</frostedColor></first>
          <last><color>16711680</color><frostedColor>4</frostedColor><logo/></last>
        </extraPages>
        """;

    /// <summary>
    /// Reads each background's source/color, which only the end and frosted pages added by the
    /// parser carry. The input backgrounds have none.
    /// </summary>
    private static IEnumerable<string> BackgroundColors(XElement spread) =>
        spread.Element("elements")!.Elements("background").Select(b => b.Element("source")!.Element("color")!.Value);

    [Fact]
    public async Task RigidCover_GetsIndexedSizedSpreadsWithEndPagesAndCoverColor()
    {
        var data = Book("RigidCover");
        var spreads = Spreads(data);

        Assert.Equal("layflat", Caller.Get<IPhotoBookCustomizationParser>().GetXmlBookKindElement(data).Value);
        // Three input spreads become five: end pages are inserted at positions 1 and 4, each with
        // two backgrounds of color 0, and the indexes run from 0 to 4.
        Assert.Equal(5, spreads.Count);
        Assert.Equal(new[] { "0", "1", "2", "3", "4" }, spreads.Select(s => s.Attribute("index")!.Value));
        Assert.All(spreads, s => Assert.Single(s.Elements("sizeInfo")));
        Assert.Equal(new[] { "0", "0" }, BackgroundColors(spreads[1]));
        Assert.Equal(new[] { "0", "0" }, BackgroundColors(spreads[4]));

        var cover = await Caller.ElementsAsync(spreads[0], ProductType.Book);
        var title = Assert.IsType<CoverTitleElement>(cover[2]);
        Assert.Equal("123", title.CoverColor);
        // The title location keeps its raw values, and an angle of -90 is reported as 270.
        Assert.Equal((1d, 2d, 3d, 4d, 270d), (title.Location.X, title.Location.Y, title.Location.Width, title.Location.Height, title.Location.Angle));
        Assert.Equal("123", Assert.IsType<CoverTextElement>(cover[3]).CoverColor);
        var coverLeft = Assert.IsType<BackgroundElement>(cover[0]);
        // The cover left page is 11 wide, so 11 × 300 = 3300. The right background starts at 3300
        // and spans the spine plus the right page: (2 + 11) × 300 = 3900.
        Assert.Equal((BackgroundAlignment.Leftpage, 0d, 3300d, 3300d), (coverLeft.Alignment, coverLeft.Location.X, coverLeft.Location.Width, coverLeft.Location.Height));
        var coverRight = Assert.IsType<BackgroundElement>(cover[1]);
        Assert.Equal((BackgroundAlignment.Rightpage, 3300d, 3900d), (coverRight.Alignment, coverRight.Location.X, coverRight.Location.Width));
    }

    [Fact]
    public async Task InnerSpreadBackgrounds_TakeThePagesOfTheirOwnSizeInfo()
    {
        var inner = await Caller.ElementsAsync(Spreads(Book("RigidCover"))[2], ProductType.Book);

        var left = (BackgroundElement)inner[0];
        var right = (BackgroundElement)inner[1];
        // Inner pages of 10 and 12 give widths of 3000 and 3600, and the right page starts where
        // the left one ends.
        Assert.Equal((0d, 3000d), (left.Location.X, left.Location.Width));
        Assert.Equal((3000d, 3600d), (right.Location.X, right.Location.Width));
    }

    [Fact]
    public void Sizes_ComeFromTheSelectedSet()
    {
        var spreads = Spreads(Book("RigidCover"));

        Assert.All(spreads, s => Assert.Equal("0.125", s.Element("sizeInfo")!.Attribute("bleedX")!.Value));
        // Bleed 0.125 and spread width 2 × 11 + 2 = 24 come from the selected hardSet, not from
        // the softSet listed before it.
        Assert.Equal("24", spreads[0].Element("sizeInfo")!.Element("spreadSize")!.Attribute("width")!.Value);
    }

    [Fact]
    public void DefaultEndPages_AreSeparateSpreads()
    {
        var spreads = Spreads(Book("SmartCasePhotobook"));

        // The two end pages are distinct elements, each with one sizeInfo, so editing one cannot
        // change the other.
        Assert.NotSame(spreads[1], spreads[4]);
        Assert.Equal("1", spreads[1].Attribute("index")!.Value);
        Assert.Single(spreads[1].Elements("sizeInfo"));
    }

    [Fact]
    public void CoverColor_GoesOnlyOnTheCoversTitlesAndTexts()
    {
        var spreads = Spreads(Book("RigidCover"));

        // Only spread 0 gets a coverColor. The title and text of inner spread 2 have none.
        Assert.NotNull(spreads[0].Element("elements")!.Element("title")!.Element("coverColor"));
        Assert.Null(spreads[2].Element("elements")!.Element("title")!.Element("coverColor"));
        Assert.Null(spreads[2].Element("elements")!.Element("text")!.Element("coverColor"));
    }

    [Fact]
    public void SmartCaseExtraPages_AddFrostedPagesAndMarkTheSpreadsBesideThem()
    {
        var spreads = Spreads(Book("SmartCasePhotobook", FrostedExtraPages));

        // With frosted extra pages, seven spreads come out. Spread 1 has the first color on both
        // sides, and spread 2 has the first color beside the first frosted color. Inner spreads 3
        // and 4 are marked frostedSpread 0 and 1. Spread 5 has the last frosted color beside the
        // last color, and spread 6 has the last color on both sides and no logo.
        Assert.Equal(7, spreads.Count);
        Assert.Equal(new[] { "255", "255" }, BackgroundColors(spreads[1]));
        Assert.Equal(new[] { "255", "65280" }, BackgroundColors(spreads[2]));
        Assert.Equal(new[] { "4", "16711680" }, BackgroundColors(spreads[5]));
        Assert.Equal(new[] { "16711680", "16711680" }, BackgroundColors(spreads[6]));
        Assert.Null(spreads[6].Element("elements")!.Element("logo"));
        Assert.Equal(new[] { null, null, null, "0", "1", null, null }, spreads.Select(s => s.Attribute("frostedSpread")?.Value));
        // A customization loaded as a lone element, with no document above it, keeps its extra pages.
        Assert.Equal(7, Spreads(new XElement(Book("SmartCasePhotobook", FrostedExtraPages))).Count);
    }

    [Fact]
    public void OtherBooks_KeepTheLogoAndGetNoFrostedPages()
    {
        // Type Book uses none of the frosted colors: it gives five spreads, keeps the logo on the
        // last end page and marks nothing.
        var spreads = Spreads(Book("Book", FrostedExtraPages));

        Assert.Equal(5, spreads.Count);
        Assert.NotNull(spreads[4].Element("elements")!.Element("logo"));
        Assert.All(spreads, s => Assert.Null(s.Attribute("frostedSpread")));
    }

    [Fact]
    public void SkipEndPages_AddsNoPagesAndNoMarks()
    {
        // skipEndPages leaves only the three input spreads, even when extra pages are present.
        var spreads = Spreads(Book("SmartCasePhotobook", FrostedExtraPages), skipEndPages: true);

        Assert.Equal(3, spreads.Count);
        Assert.All(spreads, s => Assert.Null(s.Attribute("frostedSpread")));
    }

    [Fact]
    public void MissingProductKindTypeOrSet_IsInvalidData()
    {
        var noKind = Book("RigidCover");
        noKind.Element("productKind")!.Remove();
        // "Unknown" is not a book type the parser accepts.
        var noType = Book("Unknown");
        var noSet = Book("RigidCover");
        // Removes both softSet and hardSet, since both names end in Set.
        noSet.Element("productKind")!.Elements().Where(e => e.Name.LocalName.EndsWith("Set")).Remove();

        Assert.Throws<InvalidDataException>(() => Spreads(noKind));
        Assert.Throws<InvalidDataException>(() => Spreads(noType));
        Assert.Throws<InvalidDataException>(() => Spreads(noSet));
    }

    [Fact]
    public void GetSpreadSizeInfo_ReadsEveryPartAndRejectsAMissingOne()
    {
        var parser = Caller.Get<IPhotoBookProductSizeParser>();
        // Takes the cover spread of a set whose outer element is named sizeInfo.
        var sizeInfo = XElement.Parse(Set("sizeInfo", "", 0.125, 11, 10, 12)).Descendants("spread").First();

        var info = parser.GetSpreadSizeInfo(sizeInfo);

        Assert.Equal((24d, 0.125), (info.SpreadSize.Width, info.SpreadSize.BleedY));
        // Cover 11 + spine 2 + cover 11 puts the spine at 11 and the right page at 13, with a safe
        // area of 22 and a spread of 24.
        Assert.Equal((11d, 11d, 2d, 13d, 22d), (info.LeftPage.Width, info.Spine.X, info.Spine.Width, info.RightPage.X, info.SafeArea.Width));
        sizeInfo.Element("safeareaSize")!.Remove();
        // A missing part and a null spread both raise InvalidDataException.
        Assert.Throws<InvalidDataException>(() => parser.GetSpreadSizeInfo(sizeInfo));
        Assert.Throws<InvalidDataException>(() => parser.GetSpreadSizeInfo(null!));
    }
}

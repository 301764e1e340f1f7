/*
 * Tests the products that have a single layout. Each test builds xml and runs it through the
 * product's customization parser. Layout checks then pass the resulting spread to ISpreadParser
 * with the element factory of a chosen ProductType. The factory decides which element kinds are
 * kept, so the same spread yields different kinds for different products, and sizes come out as
 * the input size times 300. The tests also pin the version, size, material, margin and wrapping
 * checks that make the parsers throw InvalidOperationException.
 */
using System.Xml.Linq;
using Mivolin.Domain.Enums;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Interfaces;
using Xunit;

namespace Mivolin.ProductParsing.Tests;

/// <summary>
/// Collage, greeting card, canvas, smart print, wall decor and photo tiles.
/// </summary>
public class PrintProductTests
{
    /// <summary>
    /// The version attribute and the info content can be replaced, so tests can drop the version,
    /// the size or the material. The second spread is empty.
    /// </summary>
    private static XElement Collage(string version = "ver=\"2.0.0\"", string info = "<size width=\"8.5\" height=\"11\"/><material>3</material><wrapping>2</wrapping>") => Caller.Xml($"""
        <configuration {version}>
          <info>{info}</info>
          <spreads><spread><elements><background/><image/><logo/></elements></spread><spread/></spreads>
        </configuration>
        """);

    private static XElement Card(string version = "2.0.0") => Caller.Xml($"""
        <configuration ver="{version}">
          <spreads><spread><elements><background/><image><location left="10.5" top="20" width="100" height="50"/></image><qrcode/></elements></spread></spreads>
        </configuration>
        """);

    /// <summary>
    /// Passes 0.125, 0.125, 5 and 7, which the card test turns into a spread of 5.25 by 7.25.
    /// </summary>
    private static IList<XElement> CardSpreads(XElement data) =>
        Caller.Get<IGreetingCardCustomizationParser>().GetXmlSpreadElements(data, 0.125, 0.125, 5, 7);

    // One spread with everything a canvas, print or tile spread may carry.
    private static XElement Print(string remove = "<none/>") => Caller.Xml($"""
        <configuration><spreads>
          <spread><size width="4" height="6"/><margin>50</margin><wrapping>1</wrapping><elements><background/><image/><sticker/></elements></spread>
        </spreads></configuration>
        """.Replace(remove, string.Empty));

    /// <summary>
    /// Reduces the laid-out elements to their type names, in order, for comparison.
    /// </summary>
    private static async Task<string[]> KindsAsync(XElement spread, ProductType productType) =>
        (await Caller.ElementsAsync(spread, productType)).Select(e => e.GetType().Name).ToArray();

    [Fact]
    public async Task Collage_GetsIndexedSizedSpreadsMaterialAndWrapping()
    {
        var data = Collage();
        var parser = Caller.Get<ICollageCustomizationParser>();
        var spreads = parser.GetXmlSpreadElements(data);

        Assert.Equal((3, (int?)2), (parser.GetMaterialType(data), parser.GetWrappingType(data)));
        Assert.Equal(new[] { "0", "1" }, spreads.Select(s => s.Attribute("index")!.Value));
        // The info size is copied onto every spread, the empty one included.
        Assert.All(spreads, s => Assert.Equal("8.5", s.Element("size")!.Attribute("width")!.Value));
        var elements = await Caller.ElementsAsync(spreads[0], ProductType.Collage);
        var background = Assert.IsType<BackgroundElement>(elements[0]);
        // The background is centred at X 0, with 8.5 × 300 = 2550 and 11 × 300 = 3300.
        Assert.Equal((BackgroundAlignment.Center, 0d, 2550d, 3300d), (background.Alignment, background.Location.X, background.Location.Width, background.Location.Height));
        Assert.Equal(new[] { "BackgroundElement", "ImageElement", "LogoElement" }, elements.Select(e => e.GetType().Name));
    }

    [Theory]
    [InlineData("ver=\"1.9.9\"")]
    [InlineData("ver=\"2.0\"")]
    [InlineData("")]
    public void Collage_RejectsVersionsBelow200(string version)
    {
        var data = Collage(version);
        var parser = Caller.Get<ICollageCustomizationParser>();

        // A two-part "2.0" fails just as 1.9.9 and a missing version do, and all three parser
        // methods check the version.
        Assert.Throws<InvalidOperationException>(() => parser.GetXmlSpreadElements(data));
        Assert.Throws<InvalidOperationException>(() => parser.GetMaterialType(data));
        Assert.Throws<InvalidOperationException>(() => parser.GetWrappingType(data));
    }

    [Fact]
    public void Collage_RequiresSizeAndMaterialButNotWrapping()
    {
        var parser = Caller.Get<ICollageCustomizationParser>();
        // The info holds an empty wrapping and no size or material. Wrapping then reads as null,
        // while material and spreads throw.
        var data = Collage(info: "<wrapping/>");

        Assert.Null(parser.GetWrappingType(data));
        Assert.Throws<InvalidOperationException>(() => parser.GetMaterialType(data));
        Assert.Throws<InvalidOperationException>(() => parser.GetXmlSpreadElements(data));
    }

    [Fact]
    public async Task Card_GetsTrimmedSizeAndShiftedFractionalLocations()
    {
        var spread = Assert.Single(CardSpreads(Card()));

        // Each side grows by twice 0.125: 5 + 0.25 = 5.25 and 7 + 0.25 = 7.25.
        Assert.Equal(("5.25", "7.25"), (spread.Element("size")!.Attribute("width")!.Value, spread.Element("size")!.Attribute("height")!.Value));
        var elements = await Caller.ElementsAsync(spread, ProductType.Card);
        // The qrcode is dropped, leaving the background and the image.
        Assert.Equal(2, elements.Count);
        Assert.Equal((1575d, 2175d), (((BackgroundElement)elements[0]).Location.Width, ((BackgroundElement)elements[0]).Location.Height));
        var image = Assert.IsType<ImageElement>(elements[1]);
        // Left 10.5 and top 20 both move by 37, to 47.5 and 57, while the width stays 100.
        Assert.Equal((47.5, 57d, 100d), (image.Location.X, image.Location.Y, image.Location.Width));
    }

    [Fact]
    public void Card_RejectsVersionsBelow200BeforeChangingTheXml()
    {
        var data = Card("1.0.0");

        Assert.Throws<InvalidOperationException>(() => CardSpreads(data));
        // No index attribute was written, so the version check runs before the spreads are
        // changed.
        Assert.Null(data.Element("spreads")!.Element("spread")!.Attribute("index"));
    }

    [Fact]
    public async Task Canvas_BackgroundIsInsetByTheMargin()
    {
        var spread = Assert.Single(Caller.Get<ICanvasCustomizationParser>().GetXmlSpreadElements(Print()));

        var elements = await Caller.ElementsAsync(spread, ProductType.Canvas);
        var background = Assert.IsType<BackgroundElement>(elements[0]);
        // Margin 50 insets the background on each side: 4 × 300 − 2 × 50 = 1100 and 6 × 300 − 2 ×
        // 50 = 1700. The sticker is dropped.
        Assert.Equal((50d, 50d, 1100d, 1700d), (background.Location.X, background.Location.Y, background.Location.Width, background.Location.Height));
        Assert.Equal(new[] { "BackgroundElement", "ImageElement" }, elements.Select(e => e.GetType().Name));
    }

    [Theory]
    [InlineData("<size width=\"4\" height=\"6\"/>")]
    [InlineData("<margin>50</margin>")]
    [InlineData("<wrapping>1</wrapping>")]
    public void Canvas_RequiresSizeMarginAndWrapping(string node)
    {
        Assert.Throws<InvalidOperationException>(() => Caller.Get<ICanvasCustomizationParser>().GetXmlSpreadElements(Print(node)));
    }

    [Theory]
    [InlineData(ProductType.SmartPrint)]
    [InlineData(ProductType.MidnightPrint)]
    public async Task SmartPrint_LaysOutImagesOnly(ProductType productType)
    {
        var spread = Assert.Single(Caller.Get<ISmartPrintCustomizationParser>().GetXmlSpreadElements(Print()));

        // Both print types keep only the image, out of the background, image and sticker.
        Assert.Equal(new[] { "ImageElement" }, await KindsAsync(spread, productType));
    }

    [Fact]
    public async Task WallDecor_LaysOutImagesOnly()
    {
        var spread = Assert.Single(Caller.Get<IWallDecorCustomizationParser>().GetXmlSpreadElements(Print()));

        // Wall decor parses the same input, and MetalPrint keeps only the image.
        Assert.Equal(new[] { "ImageElement" }, await KindsAsync(spread, ProductType.MetalPrint));
    }

    [Fact]
    public void PrintParsers_RequireASizeOnEverySpread()
    {
        var data = Print("<size width=\"4\" height=\"6\"/>");

        // The only spread has lost its size, and both parsers reject it.
        Assert.Throws<InvalidOperationException>(() => Caller.Get<ISmartPrintCustomizationParser>().GetXmlSpreadElements(data));
        Assert.Throws<InvalidOperationException>(() => Caller.Get<IWallDecorCustomizationParser>().GetXmlSpreadElements(data));
    }

    [Fact]
    public async Task PhotoTiles_LayOutBackgroundsAndImages()
    {
        var spread = Caller.Get<IWallDecorCustomizationParser>().GetXmlSpreadElements(Print())[0];

        var elements = await Caller.ElementsAsync(spread, ProductType.TilePrint);
        Assert.Equal(new[] { "BackgroundElement", "ImageElement" }, elements.Select(e => e.GetType().Name));
        // Tiles keep the background at the full 4 × 300 by 6 × 300 with no margin inset, and drop
        // the sticker.
        Assert.Equal((1200d, 1800d), (((BackgroundElement)elements[0]).Location.Width, ((BackgroundElement)elements[0]).Location.Height));
    }
}

/*
 * Builds Collage spreads from XML through Caller.ElementsAsync and checks the element list: which
 * nodes are dropped, how indices and the frosted background order come out, and how raw values are
 * converted. Colour integers become hex strings and angles are brought within one turn. The same
 * elements are then read through the asset, image and text-source interfaces and their comparers
 * to check order and deduplication. The last test sets Unprintable and Opacity and calls UpdateXml
 * to see which XML nodes change.
 */
using System.Xml.Linq;
using Mivolin.Domain.Enums;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Elements.Attributes;
using Mivolin.ProductParsing.Helpers;
using Mivolin.ProductParsing.Interfaces;
using Xunit;

namespace Mivolin.ProductParsing.Tests;

/// <summary>
/// Spread building, the assets built elements expose, and text write-back.
/// </summary>
public class SpreadTests
{
    /// <summary>
    /// The frosted text is pasted as a raw attribute into the start tag, so an empty string gives a
    /// spread with no frostedSpread attribute at all.
    /// </summary>
    private static XElement Spread(string frosted, string elements) => Caller.Xml($"""
        <spread {frosted}><size width="10" height="10"/><elements>{elements}</elements></spread>
        """);

    /// <summary>
    /// Fourteen nodes, among them a deprecated background, a title marked depricated and an unknown
    /// tag, build into eleven elements. Three tests read values from it, so changing it shifts
    /// their expectations.
    /// </summary>
    private const string EveryKind = """
        <background><source id="bg"><color>16711680</color></source></background>
        <background deprecated="true"/>
        <background><source id="emptySource"/></background>
        <image>
          <unprintable>true</unprintable><opacity>40</opacity>
          <location left="1" top="2" width="30" height="40" angle="450"/>
          <source id="img%201" width="800" height="0"/><cropInfo left="5" top="6" width="7" height="8"/><innerRotate>-90</innerRotate>
          <mask id="m"/><overlay id="o"/><frame id="f"/><decorationColorFill>255</decorationColorFill>
          <border show="true" inner="1" width="3" color="65280"/><shadow show="1" distance="0.2" color="0"/><paddingLeft>1.5</paddingLeft>
          <dieCut>true</dieCut><upscale>true</upscale><metalInset>true</metalInset><filter>Sepia</filter><flipHorizontal>True</flipHorizontal><flipVertical>true</flipVertical>
        </image>
        <title depricated="true"/>
        <title><coverColor>gold</coverColor><unprintable>false</unprintable><opacity>100</opacity></title>
        <text><coverColor>silver</coverColor><unprintable>false</unprintable><opacity>100</opacity></text>
        <textFlow><unprintable>false</unprintable><location left="3" top="4" width="5" height="6"/></textFlow>
        <sticker><source id="st"/><transformColor>255</transformColor></sticker>
        <usticker><source id="st" width="10" height="20"/></usticker>
        <qrcode><source id="qr"/><frontColor>0</frontColor><backColor>16777215</backColor></qrcode>
        <textBubble><location width="200" height="100"/><source id="tb"><marginLeft>0.1</marginLeft><marginRight>0.15</marginRight><marginTop>0.2</marginTop></source><text>Hi</text></textBubble>
        <logo type="Custom"><source id="lg"/></logo>
        <unknown/>
        """;

    [Fact]
    public async Task GetSpreadAsync_NumbersSkipsReordersAndFillsEveryKind()
    {
        var elements = await Caller.ElementsAsync(Spread("frostedSpread=\"1\"", EveryKind), ProductType.Collage);

        // The eleven elements are numbered 0 to 10 in document order, so dropped nodes take no
        // number. The background numbered 1 then sits last because the spread is frosted, and it
        // keeps its index.
        Assert.Equal(new[] { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 1 }, elements.Select(e => e.Index));
        var background = (BackgroundElement)elements[0];
        // Colour 16711680 is 0xFF0000, giving "#ff0000". The width is 3000, not the spread's 10.
        Assert.Equal(("bg", "#ff0000", 3000d), (background.ImageSource.ICode, background.ImageSource.Color, background.Location.Width));
        var colourOnly = (BackgroundElement)elements[10];
        // A background without a colour gets an empty code and falls back to "#ffffff".
        Assert.Equal((string.Empty, "#ffffff"), (colourOnly.ImageSource.ICode, colourOnly.ImageSource.Color));

        var image = Assert.IsType<ImageElement>(elements[1]);
        Assert.Equal((true, 40), (image.Unprintable, image.Opacity));
        // Angle 450 comes back as 90, one full turn removed.
        Assert.Equal((1d, 2d, 30d, 40d, 90d), (image.Location.X, image.Location.Y, image.Location.Width, image.Location.Height, image.Location.Angle));
        // The id "img%201" is URL-unescaped to "img 1". A zero height becomes null while width 800
        // is kept.
        Assert.Equal(("img 1", string.Empty, (double?)800, (double?)null), (image.ImageSource.ICode, image.ImageSource.Color, image.ImageSource.Width, image.ImageSource.Height));
        // The crop box maps left to X and height to Height, and innerRotate -90 is normalised to
        // 270.
        Assert.Equal((5d, 8d, 270d), (image.ImageSourceLocation.X, image.ImageSourceLocation.Height, image.ImageSourceLocation.Angle));
        // decorationColorFill 255 is 0x0000FF, so both overlay and frame get "#0000ff".
        Assert.Equal(("m", "o", "#0000ff", "f", "#0000ff"), (image.Mask.ICode, image.Overlay.ICode, image.Overlay.ColorFill, image.Frame.ICode, image.Frame.ColorFill));
        Assert.Equal((true, true, 3, "#00ff00"), (image.Border.Show, image.Border.Inner, image.Border.Width, image.Border.Color));
        // show="1" counts as true, and distance 0.2 becomes 20, a factor of 100.
        Assert.Equal((true, 20, "#000000"), (image.Shadow.Show, image.Shadow.Distance, image.Shadow.Color));
        Assert.Equal((1.5, 0d), (image.Paddings.PaddingLeft, image.Paddings.PaddingTop));
        // flipHorizontal "True" reads as false while flipVertical "true" reads as true, so the
        // value is matched case-sensitively.
        Assert.Equal((true, true, true, ImageColorFilter.Sepia, false, true), (image.DieCut, image.Upscale, image.MetalInset, image.Filter, image.FlipHorizontal, image.FlipVertical));

        Assert.Equal("gold", Assert.IsType<CoverTitleElement>(elements[2]).CoverColor);
        Assert.Equal("silver", Assert.IsType<CoverTextElement>(elements[3]).CoverColor);
        var textFlow = Assert.IsType<TextElement>(elements[4]);
        // textFlow builds a TextElement that keeps its own node, so the name is still textFlow.
        Assert.Equal(("textFlow", 6d), (textFlow.Element.Name.LocalName, textFlow.Location.Height));
        var sticker = Assert.IsType<StickerElement>(elements[5]);
        Assert.Equal(("st", "#0000ff"), (sticker.ImageSource.ICode, sticker.ColorFill));
        Assert.Equal((double?)20, Assert.IsType<UStickerElement>(elements[6]).ImageSource.Height);
        var qrCode = Assert.IsType<QrCodeElement>(elements[7]);
        Assert.Equal(("#000000", "#ffffff"), (qrCode.ForegroundColor, qrCode.BackgroundColor));
        var bubble = Assert.IsType<TextBubbleElement>(elements[8]);
        // Margins are fractions of the 200 by 100 box: X = 0.1 × 200 = 20, Y = 0.2 × 100 = 20,
        // Width = 200 − 20 − 0.15 × 200 = 150, and Height = 100 − 20 = 80, since no bottom margin
        // is given.
        Assert.Equal((20d, 20d, 150d, 80d, "Hi"), (bubble.TextLocation.X, bubble.TextLocation.Y, bubble.TextLocation.Width, bubble.TextLocation.Height, bubble.TextElement.Value));
        Assert.True(Assert.IsType<LogoElement>(elements[9]).CustomLogo);
    }

    /// <summary>
    /// A frostedSpread attribute, even "0", moves the first background last when there are three
    /// elements. Two elements, or no attribute, keep document order. The bare image has an empty
    /// code, hence the empty slot.
    /// </summary>
    [Theory]
    [InlineData("frostedSpread=\"0\"", "<background><source id=\"a\"/></background><background><source id=\"b\"/></background><image/>", "b,,a")]
    [InlineData("frostedSpread=\"0\"", "<background><source id=\"a\"/></background><background><source id=\"b\"/></background>", "a,b")]
    [InlineData("", "<background><source id=\"a\"/></background><background><source id=\"b\"/></background><image/>", "a,b,")]
    public async Task FrostedBackground_MovesLastOnlyOnAMarkedSpreadWithMoreThanTwoElements(string frosted, string elements, string codes)
    {
        var built = await Caller.ElementsAsync(Spread(frosted, elements), ProductType.Collage);

        Assert.Equal(codes, string.Join(",", built.Select(e => ((IElementWithImageSource)e).ImageSource.ICode)));
    }

    [Fact]
    public async Task Assets_AreExposedAndDeduplicated()
    {
        // Adds a second st sticker, an image reusing st with mask m, and a logo without a type, so
        // the comparers meet duplicates.
        var elements = await Caller.ElementsAsync(Spread("", EveryKind + """
            <sticker><source id="st"/></sticker>
            <image><source id="st"/><mask id="m"/></image>
            <logo><source id="lg"/></logo>
            """), ProductType.Collage);

        // Single-asset elements come first in list order, followed by each multi-asset element's
        // list.
        var assets = elements.OfType<IAssetSource>()
            .Concat(elements.OfType<IAssetSources>().SelectMany(e => e.AssetSources))
            .Distinct(new AssetSourceComparer())
            .Select(a => $"{a.AssetKind}:{a.Code}");
        // Sticker:st appears once although two stickers share it, while ImageOverlayMask:m and
        // ImageMask:m both survive, so equal codes of different kinds are not duplicates. The QR
        // code's code joins its id with both colours.
        Assert.Equal(new[]
        {
            "Background:bg", "Background:", "Sticker:st", "QrCode:qr_#000000_#ffffff", "TextBubble:tb", "Sticker:", "Sticker:lg",
            "Overlay:o", "ImageOverlayMask:m", "Frame:f", "ImageMask:m",
        }, assets);

        // The backgrounds' bg code is absent here, and st appears once though several elements use
        // it.
        var images = elements.OfType<IImageSource>().Distinct(new ImageSourceComparer()).Select(i => i.ICode);
        Assert.Equal(new[] { "img 1", "st", "lg", string.Empty }, images);

        var texts = elements.OfType<ITextSource>()
            .Concat(elements.OfType<ITextSources>().SelectMany(e => e.TextSources))
            .Select(t => $"{t.Index}:{t.Xml.Name}:{t.CoverColor}");
        // The title's two entries, numbered 0 and 1, follow text and textFlow although the title
        // comes first in the spread, so they come from its ITextSources list.
        Assert.Equal(new[] { "0:text:silver", "0:textFlow:", "0:title:gold", "1:title:gold" }, texts);

        var bubble = Assert.Single(elements.OfType<IElementWithTextSource>());
        // The bubble's text XML carries a maxWidth equal to its computed text width of 150.
        Assert.Equal(("Hi", "150", 150d), (bubble.TextSource.Xml.Element("text")!.Value, bubble.TextSource.Xml.Element("maxWidth")!.Value, bubble.TextLocation.Width));
    }

    [Fact]
    public async Task UpdateXml_WritesUnprintableAndOpacityIntoExistingNodesOnly()
    {
        var elements = await Caller.ElementsAsync(Spread("", EveryKind), ProductType.Collage);
        var title = elements.OfType<CoverTitleElement>().Single();
        var text = elements.OfType<CoverTextElement>().Single();
        var textFlow = elements.OfType<TextElement>().Single();
        foreach (var element in new BaseElement[] { title, text, textFlow })
        {
            element.Unprintable = true;
            element.Opacity = 30;
        }

        title.UpdateXml();
        text.UpdateXml();
        textFlow.UpdateXml();

        // Title and text already had unprintable and opacity nodes, and both are rewritten.
        Assert.All(new[] { title.Element, text.Element }, xml => Assert.Equal(("true", "30"), (xml.Element("unprintable")!.Value, xml.Element("opacity")!.Value)));
        Assert.Equal("true", textFlow.Element.Element("unprintable")!.Value);
        // textFlow had no opacity node, and UpdateXml does not create one.
        Assert.Null(textFlow.Element.Element("opacity"));
    }
}

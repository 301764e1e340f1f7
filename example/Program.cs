// A caller of the library: dotnet run --project example -- <ProductType> <customization.xml> [arguments]
using System.Globalization;
using System.Xml.Linq;
using Microsoft.Extensions.DependencyInjection;
using Mivolin.Domain.Enums;
using Mivolin.ProductParsing;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Interfaces;

try
{
    // args[0] must name a ProductType exactly; a bad or missing argument throws, and the catch
    // below reports it with exit code 1.
    var productType = Enum.Parse<ProductType>(args[0]);
    var data = XDocument.Load(args[1]).Root!;
    // Reads numeric arguments with the invariant culture, so a value such as "0.125" keeps its
    // decimal point on a machine whose culture uses a decimal comma.
    double Number(int index) => double.Parse(args[index], CultureInfo.InvariantCulture);

    // The provider is disposed when the try block ends, because it is declared with using.
    using var provider = new ServiceCollection().AddProductParsing().BuildServiceProvider();
    // The factory chosen for the product type decides which element kinds the spread parser builds
    // from each spread.
    var factory = provider.GetRequiredService<IElementFactoryBuilder>().CreateElementFactory(productType);
    // Each product reads its own extra arguments. Book takes an optional cover color (empty if
    // absent) and keeps its end pages, Calendar takes an integer calendar type, and Card takes
    // four numbers. Every type not named here falls to the wall decor parser.
    var spreads = productType switch
    {
        ProductType.Book => provider.GetRequiredService<IPhotoBookCustomizationParser>().GetXmlSpreadElements(data, args.ElementAtOrDefault(2) ?? string.Empty, false),
        ProductType.Calendar => provider.GetRequiredService<ICalendarCustomizationParser>().GetXmlSpreadElements(data, int.Parse(args[2])),
        ProductType.Collage => provider.GetRequiredService<ICollageCustomizationParser>().GetXmlSpreadElements(data),
        ProductType.Card => provider.GetRequiredService<IGreetingCardCustomizationParser>().GetXmlSpreadElements(data, Number(2), Number(3), Number(4), Number(5)),
        ProductType.Canvas => provider.GetRequiredService<ICanvasCustomizationParser>().GetXmlSpreadElements(data),
        ProductType.SmartPrint or ProductType.MidnightPrint => provider.GetRequiredService<ISmartPrintCustomizationParser>().GetXmlSpreadElements(data),
        _ => provider.GetRequiredService<IWallDecorCustomizationParser>().GetXmlSpreadElements(data),
    };
    if (productType == ProductType.Collage)
    {
        var collageParser = provider.GetRequiredService<ICollageCustomizationParser>();
        // Material and wrapping are read only for collage data, and they are printed before the
        // spreads.
        Console.WriteLine($"material {collageParser.GetMaterialType(data)}, wrapping {collageParser.GetWrappingType(data)}");
    }

    var spreadParser = provider.GetRequiredService<ISpreadParser>();
    for (var i = 0; i < spreads.Count; i++)
    {
        Console.WriteLine($"spread {i}");
        // Spreads are built one at a time, each awaited before the next, so the output follows
        // spread order.
        foreach (var element in (await spreadParser.GetSpreadAsync(spreads[i], factory)).Elements)
        {
            var line = $"  {element.GetType().Name} Index={element.Index}";
            // Location, image source and month are appended only for elements that have them.
            if (element is IElementWithLocation { Location: var location })
                line += $" location=({location.X}, {location.Y}) {location.Width}x{location.Height}";
            if (element is IElementWithImageSource { ImageSource: var source })
                line += $" code='{source.ICode}' color='{source.Color}'";
            if (element is CalendarElement calendar)
                line += $" month={calendar.Month:yyyy-MM}";
            Console.WriteLine(line);
        }
    }
    return 0;
}
catch (Exception exception)
{
    // Any exception, an out-of-range argument included, ends with its message on standard error
    // and exit code 1.
    Console.Error.WriteLine(exception.Message);
    return 1;
}

using System.Xml.Linq;
using Microsoft.Extensions.DependencyInjection;
using Mivolin.Domain.Enums;
using Mivolin.ProductParsing.Elements;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.Tests;

/// <summary>
/// Joins the library the way a caller does: AddProductParsing, build the provider, resolve.
/// </summary>
internal static class Caller
{
    private static readonly ServiceProvider Provider = new ServiceCollection().AddProductParsing().BuildServiceProvider();

    /// <summary>
    /// Customization data is the root of its document, as a loaded customization.xml is.
    /// </summary>
    public static XElement Xml(string text) => XDocument.Parse(text).Root!;

    public static T Get<T>() where T : notnull => Provider.GetRequiredService<T>();

    public static async Task<List<BaseElement>> ElementsAsync(XElement spread, ProductType productType) =>
        (await Get<ISpreadParser>().GetSpreadAsync(spread, Get<IElementFactoryBuilder>().CreateElementFactory(productType))).Elements.ToList();
}

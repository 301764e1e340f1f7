/*
 * Checks the dependency-injection setup for product parsing. AddProductParsing must add exactly 23
 * descriptors, and every one must resolve from a built provider. The element factory builder must
 * map each supported ProductType to one factory class and throw NotSupportedException for any
 * other type.
 */
using Microsoft.Extensions.DependencyInjection;
using Mivolin.Domain.Enums;
using Mivolin.ProductParsing.ElementFactories;
using Mivolin.ProductParsing.Interfaces;
using Xunit;

namespace Mivolin.ProductParsing.Tests;

public class RegistrationTests
{
    [Fact]
    public void AddProductParsing_ResolvesEveryRegistration()
    {
        var services = new ServiceCollection().AddProductParsing();
        using var provider = services.BuildServiceProvider();

        // The exact count ties the test to the registration list, so adding or removing a
        // registration means updating this number.
        Assert.Equal(23, services.Count);
        // GetRequiredService throws when a service or one of its constructor dependencies cannot
        // be resolved, so a descriptor with a missing dependency fails here.
        Assert.All(services, descriptor => Assert.NotNull(provider.GetRequiredService(descriptor.ServiceType)));
    }

    /// <summary>
    /// Several types share a factory. MidnightPrint uses the SmartPrint one, and seven types,
    /// StretchedCanvas and CanvasPrint among them, use WallDecorElementFactory, while Canvas has
    /// its own.
    /// </summary>
    [Theory]
    [InlineData(ProductType.Book, typeof(PhotoBookElementFactory))]
    [InlineData(ProductType.Calendar, typeof(CalendarElementFactory))]
    [InlineData(ProductType.Collage, typeof(CollageElementFactory))]
    [InlineData(ProductType.Card, typeof(GreetingCardElementFactory))]
    [InlineData(ProductType.SmartPrint, typeof(SmartPrintElementFactory))]
    [InlineData(ProductType.MidnightPrint, typeof(SmartPrintElementFactory))]
    [InlineData(ProductType.MetallicPrint, typeof(WallDecorElementFactory))]
    [InlineData(ProductType.CoasterPrint, typeof(WallDecorElementFactory))]
    [InlineData(ProductType.MetalPrint, typeof(WallDecorElementFactory))]
    [InlineData(ProductType.PerspexPrint, typeof(WallDecorElementFactory))]
    [InlineData(ProductType.StretchedCanvas, typeof(WallDecorElementFactory))]
    [InlineData(ProductType.VividChroma, typeof(WallDecorElementFactory))]
    [InlineData(ProductType.CanvasPrint, typeof(WallDecorElementFactory))]
    [InlineData(ProductType.TilePrint, typeof(PhotoTilesElementFactory))]
    [InlineData(ProductType.Canvas, typeof(CanvasElementFactory))]
    public void CreateElementFactory_GivesTheFactoryOfTheProductType(ProductType productType, Type factoryType)
    {
        // IsType checks the exact runtime type, so a subclass of the expected factory fails too.
        Assert.IsType(factoryType, Caller.Get<IElementFactoryBuilder>().CreateElementFactory(productType));
    }

    [Theory]
    [InlineData(ProductType.RigidCover)]
    [InlineData(ProductType.SmartCasePhotobook)]
    public void CreateElementFactory_RejectsOtherProductTypes(ProductType productType)
    {
        Assert.Throws<NotSupportedException>(() => Caller.Get<IElementFactoryBuilder>().CreateElementFactory(productType));
    }
}

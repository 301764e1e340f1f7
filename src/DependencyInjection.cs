/*
 * Registers the product-parsing services with a Microsoft.Extensions.DependencyInjection
 * container. This lets a host resolve the parsers, version checkers, customization parsers,
 * element factory builder, build-element visitor and per-product element factories. Every
 * registration is transient, so each resolution creates a new instance and the container shares no
 * state between consumers.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Mivolin.ProductParsing.CustomizationParsers;
using Mivolin.ProductParsing.ElementFactories;
using Mivolin.ProductParsing.Interfaces;
using Mivolin.ProductParsing.Visitors;

namespace Mivolin.ProductParsing;

[ExcludeFromCodeCoverage]
public static class DependencyInjection
{
    /// <summary>
    /// Call this once during startup, before the service provider is built. The element factories
    /// are registered under their concrete classes rather than an interface, so they must be
    /// resolved by class. It returns the same collection so calls can be chained.
    /// </summary>
    public static IServiceCollection AddProductParsing(this IServiceCollection services)
    {
        services
            .AddTransient<ISpreadParser, SpreadParser>()
            .AddTransient<IXmlParser, XmlParser>()
            .AddTransient<IElementParser, ElementParser>()
            .AddTransient<ICollageVersionChecker, CollageVersionChecker>()
            .AddTransient<IGreetingCardVersionChecker, GreetingCardVersionChecker>()
            .AddTransient<IPhotoBookProductSizeParser, PhotoBookProductSizeParser>()
            .AddTransient<IPhotoBookCustomizationParser, PhotoBookCustomizationParser>()
            .AddTransient<ICalendarCustomizationParser, CalendarCustomizationParser>()
            .AddTransient<ICollageCustomizationParser, CollageCustomizationParser>()
            .AddTransient<ISmartPrintCustomizationParser, SmartPrintCustomizationParser>()
            .AddTransient<IWallDecorCustomizationParser, WallDecorCustomizationParser>()
            .AddTransient<ICanvasCustomizationParser, CanvasCustomizationParser>()
            .AddTransient<IGreetingCardCustomizationParser, GreetingCardCustomizationParser>()
            .AddTransient<IElementFactoryBuilder, ElementFactoryBuilder>()
            .AddTransient<IBuildElementVisitor, BuildElementVisitor>()
            .AddTransient<PhotoBookElementFactory>()
            .AddTransient<CalendarElementFactory>()
            .AddTransient<CollageElementFactory>()
            .AddTransient<SmartPrintElementFactory>()
            .AddTransient<WallDecorElementFactory>()
            .AddTransient<CanvasElementFactory>()
            .AddTransient<PhotoTilesElementFactory>()
            .AddTransient<GreetingCardElementFactory>();

        return services;
    }
}

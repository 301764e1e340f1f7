/*
 * Picks the element factory for a product type by resolving it from the dependency injection
 * container. Several product types share one factory, and any type not listed throws
 * NotSupportedException.
 */
using System.Xml.Linq;
using Microsoft.Extensions.DependencyInjection;
using Mivolin.Domain.Enums;
using Mivolin.ProductParsing.Interfaces;

namespace Mivolin.ProductParsing.ElementFactories;

public class ElementFactoryBuilder : IElementFactoryBuilder
{
	private readonly IServiceProvider serviceProvider;

	public ElementFactoryBuilder(IServiceProvider serviceProvider)
	{
		this.serviceProvider = serviceProvider;
	}

	/// <summary>
	/// The data argument is ignored, so the overload without data gives the same result.
	/// </summary>
	public IElementFactory CreateElementFactory(ProductType productType, XElement data)
	{
		return CreateElementFactory(productType);
	}

	public IElementFactory CreateElementFactory(ProductType productType)
	{
		// GetRequiredService throws if the chosen factory class is not registered. Whether each
		// call returns a new instance depends on how the class was registered.
		switch (productType)
		{
			case ProductType.Book:
				return serviceProvider.GetRequiredService<PhotoBookElementFactory>();
			case ProductType.Calendar:
				return serviceProvider.GetRequiredService<CalendarElementFactory>();
			case ProductType.Collage:
				return serviceProvider.GetRequiredService<CollageElementFactory>();
			case ProductType.Card:
				return serviceProvider.GetRequiredService<GreetingCardElementFactory>();
			case ProductType.SmartPrint:
			case ProductType.MidnightPrint:
				return serviceProvider.GetRequiredService<SmartPrintElementFactory>();
			// These seven wall and print types accept only image elements through
			// WallDecorElementFactory.
			case ProductType.MetallicPrint:
			case ProductType.CoasterPrint:
			case ProductType.MetalPrint:
			case ProductType.PerspexPrint:
			case ProductType.StretchedCanvas:
			case ProductType.VividChroma:
			case ProductType.CanvasPrint:
				return serviceProvider.GetRequiredService<WallDecorElementFactory>();
			case ProductType.TilePrint:
				return serviceProvider.GetRequiredService<PhotoTilesElementFactory>();
			case ProductType.Canvas:
				return serviceProvider.GetRequiredService<CanvasElementFactory>();
			default:
				throw new NotSupportedException();
		}
	}
}
